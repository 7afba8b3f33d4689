// Stand-in for the company library clsSNAME (name master): names come from SNAME.csv (KAISYA,MAIN,SUB,NM) in
// the stand-ins' data folder. MAIN: 1 store, 2 maker, 5 season, 6 size, 8 colour.
using System.Data;

namespace clsSNAME
{
    public class mclsSNAME
    {
        public int mintKaisya;

        // 会社 mintKaisya の名称を MAIN, SUB, NM として追加
        public void fncSQL_DataTable_Index_Get(ref DataTable dtb)
        {
            foreach (DataRow row in Stubs.StubDb.Read("SNAME.csv").Rows)
            {
                if (int.Parse(row["KAISYA"].ToString()) == mintKaisya)
                {
                    dtb.Rows.Add(int.Parse(row["MAIN"].ToString()), long.Parse(row["SUB"].ToString()), row["NM"]);
                }
            }
        }
    }
}
