// Stand-in helper shared by the stand-ins: their data folder (STUBS_DB, else db beside the program) and its
// CSV tables (first line = column names, no quoting).
using System;
using System.Data;
using System.IO;
using System.Text;

namespace Stubs
{
    internal static class StubDb
    {
        internal static string Folder
        {
            get
            {
                string strDir = Environment.GetEnvironmentVariable("STUBS_DB");
                return string.IsNullOrEmpty(strDir) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db") : strDir;
            }
        }

        internal static DataTable Read(string strFile)
        {
            DataTable dtb = new DataTable();
            string[] strLines = File.ReadAllLines(Path.Combine(Folder, strFile), Encoding.UTF8);
            foreach (string strCol in strLines[0].Split(','))
            {
                dtb.Columns.Add(strCol.Trim());
            }
            for (int i = 1; i < strLines.Length; i++)
            {
                if (strLines[i].Trim() != "")
                {
                    dtb.Rows.Add(strLines[i].Split(','));
                }
            }
            return dtb;
        }
    }
}
