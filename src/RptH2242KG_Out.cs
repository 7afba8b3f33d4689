/*
 * Builds an ActiveReports section report entirely in code and feeds it unbound from
 * ModH2242KG_Main.gdtbMain, grouping rows by TENPO, MAKER, HINBAN and SUB1 with hidden group
 * headers and printing values in the detail and the four group footers. The constructor lays out
 * every control on a fixed column grid and wires the events. DataInitialize takes a sorted
 * snapshot and resets the totals, and FetchData hands out one row per call and copies its group
 * keys into Fields so the engine can detect breaks. Each detail format saves the row's keys, fills
 * its value columns and adds its amounts into all four level totals. Each footer prints and resets
 * its own level using those saved keys, and sub値_Set derives ratios from customer counts and the
 * store row in gdtbTenpo, leaving a cell blank when the divisor is zero.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.SectionReportModel;
using Microsoft.VisualBasic.CompilerServices;

namespace H2242KG
{
	public partial class RptH2242KG_Out : GrapeCity.ActiveReports.SectionReport
    {
        #region クラス変数宣言

        /// <summary>
        /// ラベル数の現在セット数
        /// </summary>
        private int mintI;
		/// <summary>
		/// Cursor into mRows: the index of the next row FetchData hands out, reset to 0 in
		/// DataInitialize.
		/// </summary>
		private int i;

        /// <summary>
        /// 列位置
        /// </summary>
		private int mintGyo;

        /// <summary>
        /// データの最大数
        /// </summary>
		private int mintDataMax;

        /// <summary>
        /// 明細の最大値
        /// </summary>
        private int mintDitailMax;
		private int mintMaxPage;
		/// <summary>
		/// Running page number, incremented on each page header format and reset to 0 in
		/// DataInitialize.
		/// </summary>
		private int mintPage;

        /// <summary>
        /// 改行フラグ
        /// </summary>
        private bool mbln1LinePrint;

		/// <summary>
		/// Keys of the most recently formatted detail row, saved by _Detail_Format; footers read
		/// these because FetchData has already moved mRow_Main to the first row of the next group.
		/// </summary>
		private int mintTenpo;
		private int mintMaker;
		private string mstrHinban;
		private int mintKisetu;
		private string mstrSub1;
		private string mstrSUB2;
		#endregion

		///////////////////////////////////////////////////////////////////////////////////////////
		///
		/// デザイナで設定したコントロールを使いたい場合、
		/// コントロールのプロパティを直接使用してください。
		/// このクラスはコントロールの再定義を行っています。
		/// 
		///////////////////////////////////////////////////////////////////////////////////////////
		/// 


		#region Task固有処理 

        private GroupHeader _GroupHeader1;
        private GroupFooter _GroupFooter1;
        private TextBox _txtKisetu2;
        private Label _lblH44;
        private TextBox _txtHINBAN_CD;
        private TextBox _txtKisetu;
        private TextBox _TextBox3;
        private TextBox _txtH_MIN_UKINS;
        private TextBox _txtH_MIN_UKIN;
        private TextBox _txtS_MIN_UKINS;
        private TextBox _txtS_MIN_UKIN;

		/// <summary>
		/// Row handed out by the latest FetchData call and read by _Detail_Format.
		/// </summary>
		private System.Data.DataRow mRow_Main = null;

        /// <summary>
        /// Sections created in the constructor and added to Sections in nesting order.
        /// </summary>
        private PageHeader _PageHeader;
        private GroupHeader _GrpHTENPO;
        private GroupHeader _GrpHMAKER;
        private GroupHeader _GrpHHINBAN;
        private GroupHeader _GrpHSUB1;
        private Detail _Detail;
        private GroupFooter _GrpFSUB1;
        private GroupFooter _GrpFHINBAN;
        private GroupFooter _GrpFMAKER;
        private GroupFooter _GrpFTENPO;
        private PageFooter _PageFooter;

        private TextBox txtHead;
        private Label lblDATE;
        private Label Label1;
        private Label Label3;
        private TextBox txtPGMID;
        private TextBox txtVer;
        private TextBox txtPage;
        private TextBox txtTotalPage;
        private Label Label5;
        private Label Label6;
        private Label Label4;
        private TextBox txtSEQ;
        private Label lblH_TENPO_CD;
        private Label lblH_TENPO_NM;
        private Label lblH_MAKER_CD;
        private Label lblH_MAKER_NM;
        private Label lblH_TENPO;
        private Label lblH_MAKER;
        private Label lblH5;
        private Label lblH26;
        private Label lblH25;
        private Label lblH24;
        private Label lblH23;
        private Label lblH22;
        private Label lblH21;
        private Label lblH1;
        private Label lblH2;
        private Label lblH3;
        private Label lblH14;
        private Label lblH13;
        private Label lblH12;
        private Label lblH11;
        private Label lblH10;
        private Label lblH9;
        private Label lblH8;
        private Label lblH7;
        private Label lblH4;
        private Label lblH15;
        private Label lblH41;
        private Label lblH17;
        private Label lblH18;
        private Label lblH20;
        private Label lblH19;
        private Line Line1;
        private Label lbl1;
        private Label lbl2;
        private Label lbl3;
        private Label lbl4;
        private Label lbl5;
        private Label lbl6;
        private Label lbl1Kara;
        private Label lbl2Kara;
        private Label lbl4Kara;
        private Label lbl3Kara;
        private Label lbl1From;
        private Label lbl1To;
        private Label lbl2From;
        private Label lbl2To;
        private Label lbl3From;
        private Label lbl4From;
        private Label lbl3To;
        private Label lbl4To;
        private Label lbl5Kara;
        private Label lbl6Kara;
        private Label lbl5From;
        private Label lbl6From;
        private Label lbl5To;
        private Label lbl6To;
        private Label lbl7;
        private Label lbl8;
        private Label lbl7Kara;
        private Label lbl8Kara;
        private Label lbl7From;
        private Label lbl8From;
        private Label lbl7To;
        private Label lbl8To;
        private Label lbl9;
        private Label lbl10;
        private Label lbl9Kara;
        private Label lbl9From;
        private Label lbl10From;
        private Label lbl9To;
        private Label lbl10To;
        private Label lbl10Kara;
        private Line LineHead;
        private Label lbl12;
        private Label lbl11;
        private Line Line5;
        private Line Line6;
        private Line Line7;
        private Line Line8;
        private Line Line9;
        private Line Line11;
        private Line Line12;
        private Label lbl13;
        private Label lblTENKI;
        private Label lblH42;
        private Label lblH43;
        private Line Line10;
        private TextBox txtKOSU_KOSU;
        private TextBox txtKOSU_ZENNEN;
        private TextBox txtKOSU_K_POINT;
        private TextBox txtKOSU_KOUSEI;
        private TextBox txtTENPO_KEY;
        private TextBox txtKYAKU_KYAKU;
        private TextBox txtKYAKU_ZENNEN;
        private TextBox txtKYAKU_KOUSEI;
        private TextBox txtKINGAKU_KINGAKU;
        private TextBox txtKINGAKU_ZENNEN;
        private TextBox txtKINGAKU_K_TANKA;
        private TextBox txtKINGAKU_NEBIK;
        private TextBox txtKINGAKU_P_TANKA;
        private TextBox txtKINGAKU_KOUSEI;
        private TextBox txtARARI_ARAKIN;
        private TextBox txtARARI_ZENNEN;
        private TextBox txtARARI_ARA;
        private TextBox txtARARI_KOUSEI;
        private TextBox txtMIN_UKIN;
        private TextBox txtMIN_UKINS;
        private TextBox txtZ_KOSU_KOSU;
        private TextBox txtZ_KINGAKU_KINGAKU;
        private TextBox txtZ_ARARI_ARAKIN;
        private TextBox txtYOSAN_URKEI;
        private TextBox txtYOSAN_SORI;
        private TextBox TextBox2;
        private TextBox txtZ_KYAKU_KYAKU;
        private TextBox txtSUB2_CD;
        private TextBox txtSUB2_NM;
        private Label lblDTenpo_CD;
        private Label lblDTenpo_NM;
        private Label lblDMaker_CD;
        private Label lblDMaker_NM;
        private TextBox txtSUB1_CD;
        private TextBox txtSUB1_NM;
        private Line Line3;
        private TextBox txtSA_KOUSEI;
        private TextBox txtSA_RITU;
        private TextBox txtSA_ZENNEN;
        private TextBox txtSA_KINGAKU;
        private TextBox txtSU_KTAN;
        private TextBox txtSU_NEBIK;
        private TextBox txtSU_YTAN;
        private TextBox txtSU_ZENNEN;
        private TextBox txtSU_KINGAKU;
        private TextBox txtSY_KOUSEI;
        private TextBox txtSY_ZENNEN;
        private TextBox txtSY_KYAKU;
        private TextBox txtSK_KOUSEI;
        private TextBox txtSK_YTEN;
        private TextBox txtSK_ZENNEN;
        private TextBox txtSK_KOSU;
        private TextBox txtSU_KOUSEI;
        private TextBox txtSKZ_KOSU;
        private TextBox txtSUZ_KINGAKU;
        private TextBox txtSAZ_KINGAKU;
        private TextBox txtSYZ_KYAKU;
        private TextBox txtHINBAN_CD2;
        private Label lblSTenpo_CD;
        private Label lblSTenpo_NM;
        private Label lblSMaker_CD;
        private Label lblSMaker_NM;
        private TextBox TextBox;
        private Line Line4;
        private TextBox txtHA_KOUSEI;
        private TextBox txtHA_RITU;
        private TextBox txtHA_ZENNEN;
        private TextBox txtHA_KINGAKU;
        private TextBox txtHU_KTAN;
        private TextBox txtHY_NEBIKI;
        private TextBox txtHU_YTAN;
        private TextBox txtHU_ZENNEN;
        private TextBox txtHU_KINGAKU;
        private TextBox txtHY_KOUSEI;
        private TextBox txtHY_ZENNEN;
        private TextBox txtHY_KYAKU;
        private TextBox txtHK_KOUSEI;
        private TextBox txtHK_YTEN;
        private TextBox txtHK_ZENNEN;
        private TextBox txtHK_KOSU;
        private TextBox txtHU_KOUSEI;
        private TextBox txtHKZ_KOSU;
        private TextBox txtHUZ_KINGAKU;
        private TextBox txtHAZ_KINGAKU;
        private TextBox txtHYZ_KYAKU;
        private TextBox txtHINBAN_CD1;
        private Label lblHTenpo_CD;
        private Label lblHTenpo_NM;
        private Label lblHMaker_CD;
        private Label lblHMaker_NM;
        private TextBox lblF_MAKER;
        private TextBox lblMMAKER_NM;
        private Line Line;
        private TextBox txtMAKER_ARARI_KOUSEI;
        private TextBox txtMAKER_ARARI_ARA;
        private TextBox txtMAKER_ARARI_ZENNEN;
        private TextBox txtMAKER_ARARI_ARAKIN;
        private TextBox txtMAKER_KINGAKU_P_TANKA;
        private TextBox txtMAKER_KINGAKU_NEBIK;
        private TextBox txtMAKER_KINGAKU_K_TANKA;
        private TextBox txtMAKER_KINGAKU_ZENNEN;
        private TextBox txtMAKER_KINGAKU_KINGAKU;
        private TextBox txtMAKER_KYAKU_KOUSEI;
        private TextBox txtMAKER_KYAKU_ZENNEN;
        private TextBox txtMAKER_KYAKU_KYAKU;
        private TextBox txtMAKER_KOSU_KOUSEI;
        private TextBox txtMAKER_KOSU_K_POINT;
        private TextBox txtMAKER_KOSU_ZENNEN;
        private TextBox txtMAKER_KOSU_KOSU;
        private TextBox txtMAKER_KINGAKU_KOUSEI;
        private TextBox txtMAKER_Z_KOSU_KOSU;
        private TextBox txtMAKER_Z_KINGAKU_KINGAKU;
        private TextBox txtMAKER_Z_ARARI_ARAKIN;
        private TextBox txtMAKER_YOSAN_URKEI;
        private TextBox txtMAKER_YOSAN_SORI;
        private TextBox txtMAKER_Z_KYAKU_KYAKU;
        private Label lblMMaker_CD;
        private Label lblMTenpo_CD;
        private Label lblMtenpo_NM;
        private TextBox txtTENPO_ARARI_KOUSEI;
        private TextBox txtTENPO_ARARI_ARA;
        private TextBox txtTENPO_ARARI_ZENNEN;
        private TextBox txtTENPO_ARARI_ARAKIN;
        private TextBox txtTENPO_KINGAKU_P_TANKA;
        private TextBox txtTENPO_KINGAKU_NEBIK;
        private TextBox txtTENPO_KINGAKU_K_TANKA;
        private TextBox txtTENPO_KINGAKU_ZENNEN;
        private TextBox txtTENPO_KINGAKU_KINGAKU;
        private TextBox txtTENPO_KYAKU_KOUSEI;
        private TextBox txtTENPO_KYAKU_ZENNEN;
        private TextBox txtTENPO_KYAKU_KYAKU;
        private TextBox txtTENPO_KOSU_KOUSEI;
        private TextBox txtTENPO_KOSU_K_POINT;
        private TextBox txtTENPO_KOSU_ZENNEN;
        private TextBox txtTENPO_KOSU_KOSU;
        private TextBox txtTENPO_NM;
        private TextBox lblF_TENPO;
        private Line Line2;
        private TextBox txtTENPO_KINGAKU_KOUSEI;
        private TextBox txtTENPO_Z_KOSU_KOSU;
        private TextBox txtTENPO_Z_KINGAKU_KINGAKU;
        private TextBox txtTENPO_Z_ARARI_ARAKIN;
        private TextBox txtTENPO_YOSAN_URKEI;
        private TextBox txtTENPO_YOSAN_SORI;
        private TextBox txtTENPO_Z_KYAKU_KYAKU;
        private Label lblTTenpo_CD;
        private Label lblTTENPO_NM;

        /// <summary>
        /// Private wrapper properties over the backing fields; each setter is marked Synchronized,
        /// so an assignment locks on this report instance, and the constructor assigns several of
        /// them through these setters.
        /// </summary>
        private GroupHeader GroupHeader1 { get { return _GroupHeader1; } [MethodImpl(MethodImplOptions.Synchronized)]set { _GroupHeader1 = value; } }

        private GroupFooter GroupFooter1 { get { return _GroupFooter1; } [MethodImpl(MethodImplOptions.Synchronized)]set { _GroupFooter1 = value; } }

        private TextBox txtKisetu2 { get { return _txtKisetu2; } [MethodImpl(MethodImplOptions.Synchronized)]set { _txtKisetu2 = value; } }

        private Label lblH44 { get { return _lblH44; } [MethodImpl(MethodImplOptions.Synchronized)]set { _lblH44 = value; } }

        private TextBox txtHINBAN_CD { get { return _txtHINBAN_CD; } [MethodImpl(MethodImplOptions.Synchronized)]set { _txtHINBAN_CD = value; } }

        private TextBox txtKisetu { get { return _txtKisetu; } [MethodImpl(MethodImplOptions.Synchronized)]set { _txtKisetu = value; } }

        private TextBox TextBox3 { get { return _TextBox3; } [MethodImpl(MethodImplOptions.Synchronized)]set { _TextBox3 = value; } }

        private TextBox txtH_MIN_UKINS { get { return _txtH_MIN_UKINS; } [MethodImpl(MethodImplOptions.Synchronized)]set { _txtH_MIN_UKINS = value; } }

        private TextBox txtH_MIN_UKIN { get { return _txtH_MIN_UKIN; } [MethodImpl(MethodImplOptions.Synchronized)]set { _txtH_MIN_UKIN = value; } }

        private TextBox txtS_MIN_UKINS { get { return _txtS_MIN_UKINS; } [MethodImpl(MethodImplOptions.Synchronized)]set { _txtS_MIN_UKINS = value; } }

        private TextBox txtS_MIN_UKIN { get { return _txtS_MIN_UKIN; } [MethodImpl(MethodImplOptions.Synchronized)]set { _txtS_MIN_UKIN = value; } }

		#endregion  //Task固有処理

		#region 帳票作成

        // 値の列：左端の文字位置、列の幅
        private const int mintValLeft = 49;
        private const int mintValWidth = 9;
        /// <summary>
        /// Fixed strings passed to gFnc客数_Get in place of the SUB1 or HINBAN key when a footer
        /// totals above that level.
        /// </summary>
        private const string mstrSUB_Z = "zzzzzzzzzz";
        private const string mstrHINBAN_Z = "zzzzzzzzzzzzzzz";
        /// <summary>
        /// Break keys in outer-to-inner order; they are registered as Fields, copied from each row
        /// in FetchData, and match the DataField of the four group headers.
        /// </summary>
        private static readonly string[] mstrGroupFields = { "TENPO", "MAKER", "HINBAN", "SUB1" };
        // 合計する列：数量, 前年数量, 金額, 前年金額, 値引, 粗利, 前年粗利, 最少売価, 最少売価２
        private static readonly string[] mstrTotalCols = { "D_KOSU", "ZD_KOSU", "D_URKEI", "ZD_URKEI", "D_NEBIKI", "D_SORI", "ZD_SORI", "MIN_UKIN", "MIN_UKINS" };

        /// <summary>
        /// Snapshot of gdtbMain taken in DataInitialize and sorted so that rows sharing group keys
        /// are adjacent.
        /// </summary>
        private DataRow[] mRows;
        /// <summary>
        /// Twenty-one value boxes per section, indexed by value column 0–20, in the same order that
        /// sub値_Set writes them.
        /// </summary>
        private TextBox[] mtxtDetail;
        private TextBox[] mtxtSUB1;
        private TextBox[] mtxtHINBAN;
        private TextBox[] mtxtMAKER;
        private TextBox[] mtxtTENPO;
        // 合計（0 SUB1 1 品番 2 メーカー 3 店舗）
        private decimal[][] mdecTotal = new decimal[4][];

        /// <summary>
        /// Creates the sections, registers the break fields, lays out the headings and the value
        /// boxes of each section, and hooks the data and format events; no data source is bound, so
        /// rows arrive only through FetchData.
        /// </summary>
        public RptH2242KG_Out()
        {
            _PageHeader = new PageHeader();
            // Headers are hidden and carry only DataField, which the engine compares between
            // consecutive rows to decide breaks; the matching footers show the totals.
            _GrpHTENPO = new GroupHeader { DataField = "TENPO", Visible = false };
            _GrpHMAKER = new GroupHeader { DataField = "MAKER", Visible = false };
            _GrpHHINBAN = new GroupHeader { DataField = "HINBAN", Visible = false };
            _GrpHSUB1 = new GroupHeader { DataField = "SUB1", Visible = false };
            _Detail = new Detail();
            _GrpFSUB1 = new GroupFooter();
            _GrpFHINBAN = new GroupFooter();
            _GrpFMAKER = new GroupFooter();
            _GrpFTENPO = new GroupFooter();
            _PageFooter = new PageFooter { Visible = false };
            // Order matters: headers run outer to inner, then the detail, then footers inner to
            // outer, so SUB1 closes before HINBAN, HINBAN before MAKER and MAKER before TENPO.
            Sections.AddRange(new Section[] { _PageHeader, _GrpHTENPO, _GrpHMAKER, _GrpHHINBAN, _GrpHSUB1, _Detail,
                                              _GrpFSUB1, _GrpFHINBAN, _GrpFMAKER, _GrpFTENPO, _PageFooter });
            // Unbound fields named like the group keys; FetchData sets their values and the group
            // headers read them through DataField.
            foreach (string strField in mstrGroupFields) {
                Fields.Add(strField);
            }

            // ページヘッダ：見出し、プログラムID、日付、ページ、期間
            bool blnSize = ModH2242KG_Main.gintRbn1_Type == 2 || ModH2242KG_Main.gintRbn1_Type == 4;
            // Text columns left of the value grid; the detail boxes below reuse the same left and
            // width pairs (13/10, 24/6, 31/8, 40/8), so headings and values line up.
            lblH_TENPO = fncLbl(0, 12, "店舗・メーカー");
            lblH1 = fncLbl(13, 10, "品番");
            lblH2 = fncLbl(24, 6, "季節");
            // When gintRbn1_Type is 2 or 4 the third and fourth headings read サイズ then カラー, and
            // for any other value the order is swapped; only the headings change, while the detail
            // boxes still show SUB1 then SUB2.
            lblH3 = fncLbl(31, 8, blnSize ? "サイズ" : "カラー");
            lblH4 = fncLbl(40, 8, blnSize ? "カラー" : "サイズ");
            // Value headings 0–22; index n lines up with the box at value column n built by
            // fncVal, e.g. index 7 sits at 49 + 7 * 9 = 112.
            lblH5 = fncValLbl(0, "数量");
            lblH7 = fncValLbl(1, "前年比");
            lblH8 = fncValLbl(2, "客数量");
            lblH9 = fncValLbl(3, "構成比");
            lblH10 = fncValLbl(4, "客数");
            lblH11 = fncValLbl(5, "前年比");
            lblH12 = fncValLbl(6, "構成比");
            lblH13 = fncValLbl(7, "売上");
            lblH14 = fncValLbl(8, "前年比");
            lblH15 = fncValLbl(9, "客単価");
            lblH17 = fncValLbl(10, "値引");
            lblH18 = fncValLbl(11, "点単価");
            lblH19 = fncValLbl(12, "構成比");
            lblH20 = fncValLbl(13, "粗利");
            lblH21 = fncValLbl(14, "前年比");
            lblH22 = fncValLbl(15, "粗利率");
            lblH23 = fncValLbl(16, "構成比");
            lblH24 = fncValLbl(17, "前年数量");
            lblH25 = fncValLbl(18, "前年売上");
            lblH26 = fncValLbl(19, "前年粗利");
            lblH41 = fncValLbl(20, "前年客数");
            lblH42 = fncValLbl(21, "最少売価");
            lblH43 = fncValLbl(22, "最少売価2");
            // Placed right of the 23 value columns: 49 + 23 * 9 = 256, with the date at 265, the
            // page number at 276 and the print range at 281 and 292.
            txtPGMID = fncTxt(_PageHeader, mintValLeft + 23 * mintValWidth, 8);
            txtPGMID.Text = "H2242KG";
            // The date is taken once, when the report object is constructed.
            lblDATE = fncLbl(mintValLeft + 23 * mintValWidth + 9, 10, DateTime.Today.ToString("yyyy/MM/dd"));
            txtPage = fncTxt(_PageHeader, mintValLeft + 23 * mintValWidth + 20, 4);
            // The print range text is copied from the range form's From and To boxes at
            // construction time; edits to that form made after construction do not reach this
            // report.
            lbl1From = fncLbl(mintValLeft + 23 * mintValWidth + 25, 10, ModH2242KG_Main.gFrmプリント範囲.txtFrom.Text);
            lbl1To = fncLbl(mintValLeft + 23 * mintValWidth + 36, 12, "～" + ModH2242KG_Main.gFrmプリント範囲.txtTo.Text);

            // 明細
            txtHINBAN_CD = fncTxt(_Detail, 13, 10);
            txtKisetu = fncTxt(_Detail, 24, 6);
            txtSUB1_NM = fncTxt(_Detail, 31, 8);
            txtSUB2_NM = fncTxt(_Detail, 40, 8);
            // Array order must equal the value column index, because sub値_Set fills txt[0] to
            // txt[20] by position.
            mtxtDetail = new[] {
                txtKOSU_KOSU = fncVal(_Detail, 0), txtKOSU_ZENNEN = fncVal(_Detail, 1), txtKOSU_K_POINT = fncVal(_Detail, 2),
                txtKOSU_KOUSEI = fncVal(_Detail, 3), txtKYAKU_KYAKU = fncVal(_Detail, 4), txtKYAKU_ZENNEN = fncVal(_Detail, 5),
                txtKYAKU_KOUSEI = fncVal(_Detail, 6), txtKINGAKU_KINGAKU = fncVal(_Detail, 7), txtKINGAKU_ZENNEN = fncVal(_Detail, 8),
                txtKINGAKU_K_TANKA = fncVal(_Detail, 9), txtKINGAKU_NEBIK = fncVal(_Detail, 10), txtKINGAKU_P_TANKA = fncVal(_Detail, 11),
                txtKINGAKU_KOUSEI = fncVal(_Detail, 12), txtARARI_ARAKIN = fncVal(_Detail, 13), txtARARI_ZENNEN = fncVal(_Detail, 14),
                txtARARI_ARA = fncVal(_Detail, 15), txtARARI_KOUSEI = fncVal(_Detail, 16), txtZ_KOSU_KOSU = fncVal(_Detail, 17),
                txtZ_KINGAKU_KINGAKU = fncVal(_Detail, 18), txtZ_ARARI_ARAKIN = fncVal(_Detail, 19), txtZ_KYAKU_KYAKU = fncVal(_Detail, 20) };
            // Minimum price columns 21 and 22 stay outside mtxtDetail because sub値_Set writes only
            // 21 boxes; _Detail_Format fills these two directly.
            txtMIN_UKIN = fncVal(_Detail, 21);
            txtMIN_UKINS = fncVal(_Detail, 22);

            // サブ１計
            mtxtSUB1 = new[] {
                txtSK_KOSU = fncVal(_GrpFSUB1, 0), txtSK_ZENNEN = fncVal(_GrpFSUB1, 1), txtSK_YTEN = fncVal(_GrpFSUB1, 2),
                txtSK_KOUSEI = fncVal(_GrpFSUB1, 3), txtSY_KYAKU = fncVal(_GrpFSUB1, 4), txtSY_ZENNEN = fncVal(_GrpFSUB1, 5),
                txtSY_KOUSEI = fncVal(_GrpFSUB1, 6), txtSU_KINGAKU = fncVal(_GrpFSUB1, 7), txtSU_ZENNEN = fncVal(_GrpFSUB1, 8),
                txtSU_KTAN = fncVal(_GrpFSUB1, 9), txtSU_NEBIK = fncVal(_GrpFSUB1, 10), txtSU_YTAN = fncVal(_GrpFSUB1, 11),
                txtSU_KOUSEI = fncVal(_GrpFSUB1, 12), txtSA_KINGAKU = fncVal(_GrpFSUB1, 13), txtSA_ZENNEN = fncVal(_GrpFSUB1, 14),
                txtSA_RITU = fncVal(_GrpFSUB1, 15), txtSA_KOUSEI = fncVal(_GrpFSUB1, 16), txtSKZ_KOSU = fncVal(_GrpFSUB1, 17),
                txtSUZ_KINGAKU = fncVal(_GrpFSUB1, 18), txtSAZ_KINGAKU = fncVal(_GrpFSUB1, 19), txtSYZ_KYAKU = fncVal(_GrpFSUB1, 20) };
            // Filled by _GrpFSUB1_Format from slots 7 and 8 of the total array that fncTotal_Set
            // returns.
            txtS_MIN_UKIN = fncVal(_GrpFSUB1, 21);
            txtS_MIN_UKINS = fncVal(_GrpFSUB1, 22);

            // 品番計
            mtxtHINBAN = new[] {
                txtHK_KOSU = fncVal(_GrpFHINBAN, 0), txtHK_ZENNEN = fncVal(_GrpFHINBAN, 1), txtHK_YTEN = fncVal(_GrpFHINBAN, 2),
                txtHK_KOUSEI = fncVal(_GrpFHINBAN, 3), txtHY_KYAKU = fncVal(_GrpFHINBAN, 4), txtHY_ZENNEN = fncVal(_GrpFHINBAN, 5),
                txtHY_KOUSEI = fncVal(_GrpFHINBAN, 6), txtHU_KINGAKU = fncVal(_GrpFHINBAN, 7), txtHU_ZENNEN = fncVal(_GrpFHINBAN, 8),
                txtHU_KTAN = fncVal(_GrpFHINBAN, 9), txtHY_NEBIKI = fncVal(_GrpFHINBAN, 10), txtHU_YTAN = fncVal(_GrpFHINBAN, 11),
                txtHU_KOUSEI = fncVal(_GrpFHINBAN, 12), txtHA_KINGAKU = fncVal(_GrpFHINBAN, 13), txtHA_ZENNEN = fncVal(_GrpFHINBAN, 14),
                txtHA_RITU = fncVal(_GrpFHINBAN, 15), txtHA_KOUSEI = fncVal(_GrpFHINBAN, 16), txtHKZ_KOSU = fncVal(_GrpFHINBAN, 17),
                txtHUZ_KINGAKU = fncVal(_GrpFHINBAN, 18), txtHAZ_KINGAKU = fncVal(_GrpFHINBAN, 19), txtHYZ_KYAKU = fncVal(_GrpFHINBAN, 20) };
            // Filled by _GrpFHINBAN_Format from slots 7 and 8 of the returned item total.
            txtH_MIN_UKIN = fncVal(_GrpFHINBAN, 21);
            txtH_MIN_UKINS = fncVal(_GrpFHINBAN, 22);

            // メーカー計
            lblMMAKER_NM = fncTxt(_GrpFMAKER, 0, 12);
            // The maker and store footers have no minimum price boxes, so their format handlers
            // discard the array that fncTotal_Set returns.
            mtxtMAKER = new[] {
                txtMAKER_KOSU_KOSU = fncVal(_GrpFMAKER, 0), txtMAKER_KOSU_ZENNEN = fncVal(_GrpFMAKER, 1), txtMAKER_KOSU_K_POINT = fncVal(_GrpFMAKER, 2),
                txtMAKER_KOSU_KOUSEI = fncVal(_GrpFMAKER, 3), txtMAKER_KYAKU_KYAKU = fncVal(_GrpFMAKER, 4), txtMAKER_KYAKU_ZENNEN = fncVal(_GrpFMAKER, 5),
                txtMAKER_KYAKU_KOUSEI = fncVal(_GrpFMAKER, 6), txtMAKER_KINGAKU_KINGAKU = fncVal(_GrpFMAKER, 7), txtMAKER_KINGAKU_ZENNEN = fncVal(_GrpFMAKER, 8),
                txtMAKER_KINGAKU_K_TANKA = fncVal(_GrpFMAKER, 9), txtMAKER_KINGAKU_NEBIK = fncVal(_GrpFMAKER, 10), txtMAKER_KINGAKU_P_TANKA = fncVal(_GrpFMAKER, 11),
                txtMAKER_KINGAKU_KOUSEI = fncVal(_GrpFMAKER, 12), txtMAKER_ARARI_ARAKIN = fncVal(_GrpFMAKER, 13), txtMAKER_ARARI_ZENNEN = fncVal(_GrpFMAKER, 14),
                txtMAKER_ARARI_ARA = fncVal(_GrpFMAKER, 15), txtMAKER_ARARI_KOUSEI = fncVal(_GrpFMAKER, 16), txtMAKER_Z_KOSU_KOSU = fncVal(_GrpFMAKER, 17),
                txtMAKER_Z_KINGAKU_KINGAKU = fncVal(_GrpFMAKER, 18), txtMAKER_Z_ARARI_ARAKIN = fncVal(_GrpFMAKER, 19), txtMAKER_Z_KYAKU_KYAKU = fncVal(_GrpFMAKER, 20) };

            // 店舗計
            txtTENPO_NM = fncTxt(_GrpFTENPO, 0, 12);
            // Same grid as the detail, with the store name box in front at left 0, width 12.
            mtxtTENPO = new[] {
                txtTENPO_KOSU_KOSU = fncVal(_GrpFTENPO, 0), txtTENPO_KOSU_ZENNEN = fncVal(_GrpFTENPO, 1), txtTENPO_KOSU_K_POINT = fncVal(_GrpFTENPO, 2),
                txtTENPO_KOSU_KOUSEI = fncVal(_GrpFTENPO, 3), txtTENPO_KYAKU_KYAKU = fncVal(_GrpFTENPO, 4), txtTENPO_KYAKU_ZENNEN = fncVal(_GrpFTENPO, 5),
                txtTENPO_KYAKU_KOUSEI = fncVal(_GrpFTENPO, 6), txtTENPO_KINGAKU_KINGAKU = fncVal(_GrpFTENPO, 7), txtTENPO_KINGAKU_ZENNEN = fncVal(_GrpFTENPO, 8),
                txtTENPO_KINGAKU_K_TANKA = fncVal(_GrpFTENPO, 9), txtTENPO_KINGAKU_NEBIK = fncVal(_GrpFTENPO, 10), txtTENPO_KINGAKU_P_TANKA = fncVal(_GrpFTENPO, 11),
                txtTENPO_KINGAKU_KOUSEI = fncVal(_GrpFTENPO, 12), txtTENPO_ARARI_ARAKIN = fncVal(_GrpFTENPO, 13), txtTENPO_ARARI_ZENNEN = fncVal(_GrpFTENPO, 14),
                txtTENPO_ARARI_ARA = fncVal(_GrpFTENPO, 15), txtTENPO_ARARI_KOUSEI = fncVal(_GrpFTENPO, 16), txtTENPO_Z_KOSU_KOSU = fncVal(_GrpFTENPO, 17),
                txtTENPO_Z_KINGAKU_KINGAKU = fncVal(_GrpFTENPO, 18), txtTENPO_Z_ARARI_ARAKIN = fncVal(_GrpFTENPO, 19), txtTENPO_Z_KYAKU_KYAKU = fncVal(_GrpFTENPO, 20) };

            // DataInitialize runs before the first FetchData; FetchData is then called once per
            // row until it sets EOF.
            DataInitialize += new EventHandler(RptH2242KG_Out_DataInitialize);
            FetchData += new FetchEventHandler(RptH2242KG_Out_FetchData);
            _PageHeader.Format += new EventHandler(_PageHeader_Format);
            _Detail.Format += new EventHandler(_Detail_Format);
            _GrpFSUB1.Format += new EventHandler(_GrpFSUB1_Format);
            _GrpFHINBAN.Format += new EventHandler(_GrpFHINBAN_Format);
            _GrpFMAKER.Format += new EventHandler(_GrpFMAKER_Format);
            _GrpFTENPO.Format += new EventHandler(_GrpFTENPO_Format);
        }

        /// <summary>
        /// Creates a text box at the given left and width and adds it to the given section; every
        /// data box in the report is made here.
        /// </summary>
        private TextBox fncTxt(Section sec, int intLeft, int intWidth)
        {
            TextBox txt = new TextBox { Left = intLeft, Width = intWidth };
            sec.Controls.Add(txt);
            return txt;
        }

        /// <summary>
        /// Places a box in value column intCol: for example, column 3 gives left 49 + 3 * 9 = 76
        /// and width 8.
        /// </summary>
        private TextBox fncVal(Section sec, int intCol)
        {
            return fncTxt(sec, mintValLeft + intCol * mintValWidth, mintValWidth - 1);
        }

        /// <summary>
        /// Labels are added to the page header only, so the column headings repeat on each page.
        /// </summary>
        private Label fncLbl(int intLeft, int intWidth, string strText)
        {
            Label lbl = new Label { Left = intLeft, Width = intWidth, Text = strText };
            _PageHeader.Controls.Add(lbl);
            return lbl;
        }

        /// <summary>
        /// Heading for value column intCol, on the same grid as fncVal.
        /// </summary>
        private Label fncValLbl(int intCol, string strText)
        {
            return fncLbl(mintValLeft + intCol * mintValWidth, mintValWidth - 1, strText);
        }

        // データ：gdtbMain のキー順
        private void RptH2242KG_Out_DataInitialize(object sender, EventArgs e)
        {
            // An empty filter selects all rows; the sort puts TENPO, MAKER and HINBAN outermost in
            // the same order as mstrGroupFields. KISETU sorts between HINBAN and SUB1 but is not a
            // break key, so adjacent rows with different KISETU and the same SUB1 stay in one SUB1
            // group.
            mRows = ModH2242KG_Main.gdtbMain.Select("", "TENPO, MAKER, HINBAN, KISETU, SUB1, SUB2");
            mintDataMax = mRows.Length;
            // Resetting the cursor, the page count and the totals here lets the same instance run
            // again.
            i = 0;
            mintPage = 0;
            for (int k = 0; k < mdecTotal.Length; k++) {
                mdecTotal[k] = fncTotal_New();
            }
        }

        private void RptH2242KG_Out_FetchData(object sender, FetchEventArgs eArgs)
        {
            // Once every row has been handed out, EOF ends the data.
            if (i >= mintDataMax) {
                eArgs.EOF = true;
                return;
            }
            mRow_Main = mRows[i];
            i++;
            // Group keys are copied into Fields so the hidden headers can compare them with the
            // previous row; the cursor has already advanced past this row.
            foreach (string strField in mstrGroupFields) {
                Fields[strField].Value = mRow_Main[strField];
            }
            eArgs.EOF = false;
        }

        private void _PageHeader_Format(object sender, EventArgs e)
        {
            // The page number counts page header formats since DataInitialize.
            mintPage++;
            txtPage.Text = mintPage.ToString();
        }

        // 明細：フッタは次の行を読んでから書式設定されるので、キーを残す
        private void _Detail_Format(object sender, EventArgs e)
        {
            // The same six keys are passed to gFnc客数_Get for this row's customer counts, and the
            // footers reuse them after the next fetch.
            mintTenpo = Conversions.ToInteger(mRow_Main["TENPO"]);
            mintMaker = Conversions.ToInteger(mRow_Main["MAKER"]);
            mstrHinban = Conversions.ToString(mRow_Main["HINBAN"]);
            mintKisetu = Conversions.ToInteger(mRow_Main["KISETU"]);
            mstrSub1 = Conversions.ToString(mRow_Main["SUB1"]);
            mstrSUB2 = Conversions.ToString(mRow_Main["SUB2"]);
            txtHINBAN_CD.Text = mstrHinban;
            // The season name KISETUNM is displayed, while the numeric KISETU is kept only for the
            // customer lookups.
            txtKisetu.Text = Conversions.ToString(mRow_Main["KISETUNM"]);
            txtSUB1_NM.Text = mstrSub1;
            txtSUB2_NM.Text = mstrSUB2;

            // dec follows mstrTotalCols: dec[0] is D_KOSU, dec[2] is D_URKEI, dec[5] is D_SORI and
            // dec[7] is MIN_UKIN.
            decimal[] dec = mstrTotalCols.Select(strCol => Conversions.ToDecimal(mRow_Main[strCol])).ToArray();
            // Customer counts for exactly this row's keys; sub値_Set reads [0] as the current count
            // and [1] as the count shown under the 前年客数 heading.
            sub値_Set(mtxtDetail, dec, ModH2242KG_Main.gFnc客数_Get(mintTenpo, mintMaker, mstrHinban, mintKisetu, mstrSub1, mstrSUB2));
            txtMIN_UKIN.Text = fncFmt(dec[7]);
            txtMIN_UKINS.Text = fncFmt(dec[8]);
            // The row is added to all four levels at once; each footer clears only its own level,
            // so an inner total restarts while the outer totals keep growing.
            foreach (decimal[] decTotal in mdecTotal) {
                // Example: two rows with D_KOSU 3 and 5 leave 8 in slot 0 of every level until
                // that level's footer resets it.
                for (int k = 0; k < 7; k++) {
                    decTotal[k] += dec[k];
                }
                // Starting from the decimal.MaxValue seed, rows priced 980 and 1,280 leave 980 in
                // slot 7.
                decTotal[7] = Math.Min(decTotal[7], dec[7]);
                decTotal[8] = Math.Min(decTotal[8], dec[8]);
            }
        }

        private void _GrpFSUB1_Format(object sender, EventArgs e)
        {
            // SUB1 subtotals show only when gintRbn1_Type is 3 or 4, but the total is still taken
            // and reset below, so SUB1 amounts do not carry into the next group while the footer
            // is hidden.
            _GrpFSUB1.Visible = ModH2242KG_Main.gintRbn1_Type == 3 || ModH2242KG_Main.gintRbn1_Type == 4;
            // Customer counts keyed down to SUB1, with mstrSUB_Z passed for SUB2 inside
            // fncTotal_Set.
            decimal[] dec = fncTotal_Set(0, mtxtSUB1, mintMaker, mstrHinban, mintKisetu, mstrSub1);
            txtS_MIN_UKIN.Text = fncFmt(dec[7]);
            txtS_MIN_UKINS.Text = fncFmt(dec[8]);
        }

        private void _GrpFHINBAN_Format(object sender, EventArgs e)
        {
            // Item level: the season key is passed as 9999 and SUB1 as mstrSUB_Z.
            decimal[] dec = fncTotal_Set(1, mtxtHINBAN, mintMaker, mstrHinban, 9999, mstrSUB_Z);
            txtH_MIN_UKIN.Text = fncFmt(dec[7]);
            txtH_MIN_UKINS.Text = fncFmt(dec[8]);
        }

        private void _GrpFMAKER_Format(object sender, EventArgs e)
        {
            // The maker name comes from gFncSNAME_Nm_Get with kind 2; the store footer uses kind
            // 1.
            lblMMAKER_NM.Text = ModH2242KG_Main.gFncSNAME_Nm_Get(2, mintMaker);
            // The result is discarded because this footer has no minimum price boxes.
            _ = fncTotal_Set(2, mtxtMAKER, mintMaker, mstrHINBAN_Z, 9999, mstrSUB_Z);
        }

        private void _GrpFTENPO_Format(object sender, EventArgs e)
        {
            txtTENPO_NM.Text = ModH2242KG_Main.gFncSNAME_Nm_Get(1, mintTenpo);
            // Store level passes 999999999 for the maker along with the item, season and SUB1
            // placeholders; the store key is added inside fncTotal_Set from mintTenpo.
            _ = fncTotal_Set(3, mtxtTENPO, 999999999, mstrHINBAN_Z, 9999, mstrSUB_Z);
        }

        private static decimal[] fncTotal_New()
        {
            // Seven zero sums, then two minimum slots seeded with decimal.MaxValue so the first
            // row's price replaces them through Math.Min.
            return new decimal[] { 0, 0, 0, 0, 0, 0, 0, decimal.MaxValue, decimal.MaxValue };
        }

        // 合計を表示して次のグループのために戻す（客数はその合計キーの行）
        private decimal[] fncTotal_Set(int intLevel, TextBox[] txt, int intMaker, string strHinban, int intKisetu, string strSUB1)
        {
            // A fresh array is swapped in before printing so the next group at this level starts
            // from zero; the old array is returned so the caller can print slots 7 and 8.
            decimal[] dec = mdecTotal[intLevel];
            mdecTotal[intLevel] = fncTotal_New();
            // This lookup uses the saved mintTenpo and passes mstrSUB_Z for SUB2 at every level.
            sub値_Set(txt, dec, ModH2242KG_Main.gFnc客数_Get(mintTenpo, intMaker, strHinban, intKisetu, strSUB1, mstrSUB_Z));
            return dec;
        }

        // 値の行：数量（前年比・客数量・構成比）、客数（前年比・構成比）、金額（前年比・客単価・値引・点単価・構成比）、
        // 粗利（前年比・粗利率・構成比）、前年の数量・金額・粗利・客数。構成比は店舗計（gdtbTenpo）に対して
        private void sub値_Set(TextBox[] txt, decimal[] dec, decimal[] decKyaku)
        {
            // Rows.Find searches gdtbTenpo by its primary key with the store code; with no match,
            // decTenpo is all zeros and every 構成比 cell comes out blank.
            DataRow rowTenpo = ModH2242KG_Main.gdtbTenpo.Rows.Find(mintTenpo);
            // decTenpo[0..3] are the store's D_KOSU, D_KYAKU, D_URKEI and D_SORI, the denominators
            // of the four composition columns 3, 6, 12 and 16.
            decimal[] decTenpo = rowTenpo == null ? new decimal[4]
                : new[] { "D_KOSU", "D_KYAKU", "D_URKEI", "D_SORI" }.Select(strCol => Conversions.ToDecimal(rowTenpo[strCol])).ToArray();
            // Worked row: quantity 120, prior-year quantity 100, 50 customers, sales 60,000 and
            // gross profit 18,000 give 120.0 in column 1, 2.40 in column 2, 1,200 in column 9, 500
            // in column 11 and 30.0 in column 15.
            txt[0].Text = fncFmt(dec[0]);
            txt[1].Text = fncPct(dec[0], dec[1]);
            txt[2].Text = fncDiv(dec[0], decKyaku[0], "0.00");
            txt[3].Text = fncPct(dec[0], decTenpo[0]);
            txt[4].Text = fncFmt(decKyaku[0]);
            // Customer year-on-year compares decKyaku[0] with decKyaku[1].
            txt[5].Text = fncPct(decKyaku[0], decKyaku[1]);
            txt[6].Text = fncPct(decKyaku[0], decTenpo[1]);
            txt[7].Text = fncFmt(dec[2]);
            txt[8].Text = fncPct(dec[2], dec[3]);
            txt[9].Text = fncDiv(dec[2], decKyaku[0], "#,##0");
            txt[10].Text = fncFmt(dec[4]);
            // The point unit price is sales over quantity, so a quantity of zero leaves it blank.
            txt[11].Text = fncDiv(dec[2], dec[0], "#,##0");
            txt[12].Text = fncPct(dec[2], decTenpo[2]);
            txt[13].Text = fncFmt(dec[5]);
            txt[14].Text = fncPct(dec[5], dec[6]);
            // Gross margin is profit over this line's own sales, not over the store total.
            txt[15].Text = fncPct(dec[5], dec[2]);
            txt[16].Text = fncPct(dec[5], decTenpo[3]);
            // Columns 17–20 show the prior-year figures unchanged: dec[1], dec[3], dec[6] and
            // decKyaku[1].
            txt[17].Text = fncFmt(dec[1]);
            txt[18].Text = fncFmt(dec[3]);
            txt[19].Text = fncFmt(dec[6]);
            txt[20].Text = fncFmt(decKyaku[1]);
        }

        private static string fncFmt(decimal dec)
        {
            // Thousands separators with no decimals: 1234567.6 prints as 1,234,568.
            return dec.ToString("#,##0");
        }

        // 割り算（割る数が 0 なら空欄）
        private static string fncDiv(decimal decA, decimal decB, string strFormat)
        {
            // A zero divisor returns an empty string instead of dividing; for example, 7 / 3 with
            // "0.00" gives 2.33.
            return decB == 0 ? "" : (decA / decB).ToString(strFormat);
        }

        private static string fncPct(decimal decA, decimal decB)
        {
            // Multiplies before dividing so the result is a percentage with one decimal: 45
            // against 60 gives 4500 / 60 = 75.0, and a zero base gives a blank.
            return fncDiv(decA * 100, decB, "0.0");
        }

		#endregion  //帳票作成

	}

}	//Namespaceの定義終り
