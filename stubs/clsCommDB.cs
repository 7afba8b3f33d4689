// Stand-in for the company library clsCommDB (message master): messages come from MSG.csv (NO,MSG) in the
// stand-ins' data folder.
using System.Data;

namespace clsCommDB
{
    public class mclsCommDB
    {
        public string mstrMsg_1 = "";

        // メッセージ取得（intFrom の番号）
        public bool FncGET_MSG(int intFrom, int intTo)
        {
            foreach (DataRow row in Stubs.StubDb.Read("MSG.csv").Rows)
            {
                if (row["NO"].ToString().Trim() == intFrom.ToString())
                {
                    mstrMsg_1 = row["MSG"].ToString();
                    return true;
                }
            }
            return false;
        }
    }
}
