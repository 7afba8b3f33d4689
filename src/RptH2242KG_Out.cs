using System.Runtime.CompilerServices;
using GrapeCity.ActiveReports.SectionReportModel;

namespace H2242KG
{
	public partial class RptH2242KG_Out : GrapeCity.ActiveReports.SectionReport
    {
        #region クラス変数宣言

        /// <summary>
        /// ラベル数の現在セット数
        /// </summary>
        private int mintI;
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
		/// <summary>
		/// Both counters start at 0. If they are used for page numbering, they must be set before
		/// the page header is printed, or the first page shows 0.
		/// </summary>
		private int mintMaxPage;
		private int mintPage;

        /// <summary>
        /// 改行フラグ
        /// </summary>
        private bool mbln1LinePrint;

		/// <summary>
		/// The int fields here start at 0, so an unassigned value cannot be told apart from a real
		/// 0. The string fields start at null, and comparing them against a row value uses string
		/// equality, which is case and width sensitive.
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
        /// <summary>
        /// Like the field above, each of these underscore fields is reached through a wrapper
        /// property at the end of the class, and that property's setter is synchronized. The fields
        /// from _PageHeader onward have no wrapper and are assigned directly.
        /// </summary>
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
		/// This starts out null. Anything that reads it before a row has been assigned must treat
		/// null as "no current row".
		/// </summary>
		private System.Data.DataRow mRow_Main = null;

        /// <summary>
        /// The section fields follow the nesting order of the report. The _TENPO, _MAKER, _HINBAN
        /// and _SUB1 group headers open outermost to innermost, and their footers close in the
        /// reverse order around _Detail.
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
        /// Only the setter is marked Synchronized. On an instance member this locks the report
        /// object itself while the field is assigned, so other code that locks on this report can
        /// block the assignment. The getter takes no lock, so this attribute alone does not order
        /// reads against writes.
        /// </summary>
        private GroupHeader GroupHeader1 { get { return _GroupHeader1; } [MethodImpl(MethodImplOptions.Synchronized)]set { _GroupHeader1 = value; } }

        private GroupFooter GroupFooter1 { get { return _GroupFooter1; } [MethodImpl(MethodImplOptions.Synchronized)]set { _GroupFooter1 = value; } }

        /// <summary>
        /// Same pattern as GroupHeader1: the write is locked on the report instance and the read is
        /// not.
        /// </summary>
        private TextBox txtKisetu2 { get { return _txtKisetu2; } [MethodImpl(MethodImplOptions.Synchronized)]set { _txtKisetu2 = value; } }

        private Label lblH44 { get { return _lblH44; } [MethodImpl(MethodImplOptions.Synchronized)]set { _lblH44 = value; } }

        private TextBox txtHINBAN_CD { get { return _txtHINBAN_CD; } [MethodImpl(MethodImplOptions.Synchronized)]set { _txtHINBAN_CD = value; } }

        private TextBox txtKisetu { get { return _txtKisetu; } [MethodImpl(MethodImplOptions.Synchronized)]set { _txtKisetu = value; } }

        private TextBox TextBox3 { get { return _TextBox3; } [MethodImpl(MethodImplOptions.Synchronized)]set { _TextBox3 = value; } }

        /// <summary>
        /// The paired UKINS and UKIN boxes each have their own wrapper. Both must be assigned for
        /// their values to appear together in the same section.
        /// </summary>
        private TextBox txtH_MIN_UKINS { get { return _txtH_MIN_UKINS; } [MethodImpl(MethodImplOptions.Synchronized)]set { _txtH_MIN_UKINS = value; } }

        private TextBox txtH_MIN_UKIN { get { return _txtH_MIN_UKIN; } [MethodImpl(MethodImplOptions.Synchronized)]set { _txtH_MIN_UKIN = value; } }

        private TextBox txtS_MIN_UKINS { get { return _txtS_MIN_UKINS; } [MethodImpl(MethodImplOptions.Synchronized)]set { _txtS_MIN_UKINS = value; } }

        private TextBox txtS_MIN_UKIN { get { return _txtS_MIN_UKIN; } [MethodImpl(MethodImplOptions.Synchronized)]set { _txtS_MIN_UKIN = value; } }

		#endregion  //Task固有処理

	}

}	//Namespaceの定義終り
