/*
 * Holds the state the whole program shares. Main reads the company, staff and output-folder
 * settings from App.config before it opens the main form. The rest is the DataTables filled during
 * aggregation, the item being totalled, and the screen and parameter choices that forms set and
 * later read. The two lookup helpers search gdtbsname and gdtbkyaku with Rows.Find, so those
 * tables need primary keys defined before either helper is called. Their key values must be passed
 * in key-column order.
 */
using System;
using System.Configuration;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace H2242KG
{
    // 客数取得の種別（subdtbDataTable_To_dtbKyaku の intType）
    public enum mFrm_PrintRng
    {
        客数_1 = 4,
        客数_2 = 5
    }

    public static class ModH2242KG_Main
    {
        // 集計中のアイテム
        public struct ItemData
        {
            public int intTenpo;
            public int intMaker;
            public string strHinban;
            public int intKisetu;
            public string strKisetuNm;
            public string strSUB1;
            public string strSUB2;
            public int intCOLOR;
            public string strCOLORNM;
            public int intSIZE;
            public string strSIZENM;
            public decimal decKosu;
            public decimal decUrkei;
            public decimal decNebiki;
            public decimal decArari;
            public decimal decMinUkin;
            public decimal decMinUkins;
            public decimal decKyaku;
        }

        // 設定（App.config）
        public static int gintIni会社;
        public static long glngIni担当者;
        public static string gstrIni出力先;

        /// <summary>
        /// Working record for the item being totalled. It is a struct field, so code changes this
        /// one shared copy in place.
        /// </summary>
        public static ItemData gItemData;
        public static DataTable gdtbMain = new DataTable();
        public static DataTable gdtbkyaku = new DataTable();
        public static DataTable gdtbTenpo = new DataTable();
        public static DataTable gdtbsname = new DataTable();

        public static clsCommDB.mclsCommDB gobjCommDB = new clsCommDB.mclsCommDB();
        public static clsSNAME.mclsSNAME gobjSname = new clsSNAME.mclsSNAME();
        public static Frmプリント範囲.mFrmプリント範囲 gFrmプリント範囲;
        public static Frm集計明細.mFrm集計明細 gFrm集計明細;

        // 画面の選択
        public static int gintChkFlag1;
        public static int gintChkFlag2;
        public static int gintRbnFlag1;
        public static int gintRbnFlag2;
        public static int gintRbn1_Type;
        public static int gintRbn2_Type;
        public static bool gblnItemTenpo;
        public static bool gblnAllTenpo;
        // パラメータ設定（カラー・サイズ：1 コード 2 カラー名 3 サイズ名 4 名称、当年実績のみ）
        public static int gintCS_Type = 1;
        public static bool gblnCurrentYearOnly;
        // 1 プレビュー 2 直接印刷 3 ＰＤＦ出力後
        public static int gintPrintType;

        public static int gint_基本8Maker = (int)Frm集計明細.mFrm集計明細.Para基本index.MAKER;
        public static string gstr_GMAKER = "GMAKER";

        [STAThread]
        public static void Main()
        {
            // Text that is not a number makes Conversions throw here, before the main form is
            // created.
            gintIni会社 = Conversions.ToInteger(ConfigurationManager.AppSettings["会社"]);
            glngIni担当者 = Conversions.ToLong(ConfigurationManager.AppSettings["担当者"]);
            gstrIni出力先 = ConfigurationManager.AppSettings["出力先"];
            Application.Run(new mFrmH2242KG());
        }

        // 名称取得（なければ空欄）
        public static string gFncSNAME_Nm_Get(int intMain, int intSub)
        {
            // The key is (MAIN, SUB), with SUB widened to long. A missing pair gives an empty
            // string rather than null.
            DataRow row = gdtbsname.Rows.Find(new object[] { intMain, (long)intSub });
            return row == null ? "" : Conversions.ToString(row["NM"]);
        }

        // 客数（当年・前年）：gdtbkyaku のそのキーの行、サブ２の空欄は "zzzzzzzzzz"
        public static decimal[] gFnc客数_Get(object objTenpo, object objMaker, object objHinban, object objKisetu, object objSUB1, object objSUB2)
        {
            // A blank sub 2 is swapped for the ten-z placeholder so it can find rows keyed under
            // that value. Only the parameter's local copy changes; the caller's variable does not.
            if (Conversions.ToString(objSUB2) == "") {
                objSUB2 = "zzzzzzzzzz";
            }
            DataRow row = gdtbkyaku.Rows.Find(new object[] { objTenpo, objMaker, objHinban, objKisetu, objSUB1, objSUB2 });
            // No matching row gives {0, 0}. Otherwise index 0 holds D_KYAKU and index 1 holds
            // ZD_KYAKU.
            return row == null ? new decimal[2] : new decimal[] { Conversions.ToDecimal(row["D_KYAKU"]), Conversions.ToDecimal(row["ZD_KYAKU"]) };
        }
    }
}
