// Stand-in for the company library Frm集計明細: the receipt-aggregation dialog. On Load it totals RECEPT.csv
// (stand-ins' data folder) for gdatFrom..gdatTo by the grouped slots into gudtOutTable_1 and closes itself.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Frm集計明細
{
    public class mFrm集計明細 : Form
    {
        public enum Para取得index { RECEPT_A_H }
        public enum Para明細index { RECEPT_1_A }
        // スロット（gPara基本の添字）とグループコード（intGroup、0 以外）
        public enum Para基本index
        {
            TENPO, MAKER, RECEPT_A_DENPYODATE, RECEPT_A_KUBUN, RECEPT_A_DATE, RECEPT_A_DATECNG, RECEPT_A_DATE2, RECEPT_A_DATECNG2,
            TENPO_Group, HINBAN_Group, A_DENPYODATE_Group_KYAKU, A_KUBUN_Group_KYAKU, A_DENPDATE_Group1_KYAKU, A_DENPDATE_Group2_KYAKU
        }

        public struct ParaFlag { public bool blnGetFlag; }
        public struct Para基本 { public int intGroup; }

        // スロットの列（RECEPT.csv）
        private static readonly string[] mstrSlotCol = { "TENPO", "MAKER", "DENPYODATE", "KISETU", "COLOR", "COLORNM", "SIZE", "SIZENM" };
        private static readonly string[] mstrSumCol = { "KOSU", "URKEI", "NEBIKI", "ARARI" };
        private static readonly string[] mstrMinCol = { "UKIN", "UKINS" };

        public ParaFlag[] gPara取得 = new ParaFlag[1];
        public ParaFlag[] gPara明細 = new ParaFlag[1];
        public Para基本[] gPara基本 = new Para基本[mstrSlotCol.Length];
        public DateTime gdatFrom;
        public DateTime gdatTo;
        public DataTable gudtOutTable_1 = new DataTable();

        public void sub取得_new() { gPara取得 = new ParaFlag[1]; }
        public void sub明細_new() { gPara明細 = new ParaFlag[1]; }
        public void sub基本Group_new() { gPara基本 = new Para基本[mstrSlotCol.Length]; }
        public void subGroup_new() { gudtOutTable_1.Reset(); }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (gPara取得[(int)Para取得index.RECEPT_A_H].blnGetFlag && gPara明細[(int)Para明細index.RECEPT_1_A].blnGetFlag)
            {
                sub集計();
            }
            Close();
        }

        private void sub集計()
        {
            List<string> lstCols = new List<string>();
            for (int i = 0; i < gPara基本.Length; i++)
            {
                if (gPara基本[i].intGroup == 0) { continue; }
                lstCols.Add(mstrSlotCol[i]);
                if (i == (int)Para基本index.MAKER && gPara基本[i].intGroup == (int)Para基本index.HINBAN_Group) { lstCols.Add("HINBAN"); }
            }
            foreach (string strCol in lstCols) { gudtOutTable_1.Columns.Add("G" + strCol); }
            foreach (string strCol in mstrSumCol.Concat(mstrMinCol)) { gudtOutTable_1.Columns.Add(strCol, typeof(decimal)); }
            gudtOutTable_1.Columns.Add("KYAKU_KSUU", typeof(decimal));

            Dictionary<string, DataRow> dicRows = new Dictionary<string, DataRow>();
            Dictionary<string, HashSet<string>> dicReceipts = new Dictionary<string, HashSet<string>>();
            foreach (DataRow row in Stubs.StubDb.Read("RECEPT.csv").Rows)
            {
                DateTime dat = DateTime.Parse(row["DENPYODATE"].ToString(), CultureInfo.InvariantCulture);
                if (dat < gdatFrom.Date || dat > gdatTo.Date) { continue; }
                string strKey = string.Join("\t", lstCols.Select(c => row[c]));
                DataRow rowOut;
                if (!dicRows.TryGetValue(strKey, out rowOut))
                {
                    rowOut = gudtOutTable_1.NewRow();
                    foreach (string strCol in lstCols) { rowOut["G" + strCol] = row[strCol]; }
                    foreach (string strCol in mstrSumCol) { rowOut[strCol] = 0m; }
                    foreach (string strCol in mstrMinCol) { rowOut[strCol] = decimal.MaxValue; }
                    gudtOutTable_1.Rows.Add(rowOut);
                    dicRows.Add(strKey, rowOut);
                    dicReceipts.Add(strKey, new HashSet<string>());
                }
                foreach (string strCol in mstrSumCol) { rowOut[strCol] = (decimal)rowOut[strCol] + fncDec(row[strCol]); }
                foreach (string strCol in mstrMinCol) { rowOut[strCol] = Math.Min((decimal)rowOut[strCol], fncDec(row[strCol])); }
                // 客数：異なるレシート（店舗＋伝票日付＋伝票番号）の数
                dicReceipts[strKey].Add(row["TENPO"] + "/" + dat.ToString("yyyyMMdd") + "/" + row["DENPYONO"]);
                rowOut["KYAKU_KSUU"] = (decimal)dicReceipts[strKey].Count;
            }
        }

        private static decimal fncDec(object obj)
        {
            return decimal.Parse(obj.ToString(), CultureInfo.InvariantCulture);
        }
    }
}
