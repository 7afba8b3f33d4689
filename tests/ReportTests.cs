/*
 * Drives the report keys against a fixed set of receipt rows and reads back what the preview
 * viewer, the printer file and the PDF file contain. The constructor writes five RECEPT rows
 * before each test. F5 sets a June 2026 period, presses key 5 and returns the preview's lines.
 * Cell cuts one fixed-width value column out of such a line. Every test body runs inside Run, so
 * all form access happens on the program's UI thread.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GrapeCity.ActiveReports.Viewer.Win;
using Xunit;

namespace H2242KG.Tests
{
    public class ReportTests : TestApp
    {
        public ReportTests()
        {
            // Rows 1 and 2 share slip 1 and row 3 is on slip 2, so ホワイト has qty 3 on two slips and
            // amount 2000+2000+1800 = 5,800; ブラック adds 2,000 for the store's 7,800. The 2025 row,
            // qty 2, lies outside the period and shows only in the last-year columns.
            Recept(
                "1,2026/06/03,1,101,T100,1,1,白,1,S,1,2000,0,800,2000,2200",
                "1,2026/06/03,1,101,T100,1,1,白,2,M,1,2000,0,800,2000,2200",
                "1,2026/06/04,2,101,T100,1,1,白,2,M,1,1800,200,600,1800,1980",
                "1,2026/06/04,2,101,T100,1,2,黒,1,S,1,2000,0,800,2000,2200",
                "1,2025/06/05,7,101,T100,1,1,白,1,S,2,4000,0,1600,2000,2200");
        }

        // The report's lines as the preview shows them.
        private string[] F5()
        {
            string[] strLines = null;
            // The handler is queued before the key is pressed and fires once the preview dialog is
            // visible. It flattens every page into one array of lines, and When then closes the
            // still-open modal dialog so the key press can finish.
            When<mFrmRptPrint>(dlg => strLines = dlg.Controls.OfType<Viewer>().Single().Document.Pages.SelectMany(p => p.Split('\n')).ToArray());
            Period("2026/06/01", "2026/06/30");
            Press(5);
            return strLines;
        }

        // Value column k of a report line (columns start at 49 and are 9 wide; full-width characters take two).
        private static string Cell(string strLine, int k)
        {
            StringBuilder sb = new StringBuilder();
            int intPos = 0;
            foreach (char c in strLine)
            {
                // Column k covers display positions 49+9k up to 56+9k, so k=1 is 58..65; a
                // character that starts inside that window is appended whole.
                if (intPos >= 49 + 9 * k && intPos < 57 + 9 * k) { sb.Append(c); }
                // Any character above U+00FF advances the position by two, so Japanese text
                // earlier on the line moves later columns right.
                intPos += c > '\u00ff' ? 2 : 1;
            }
            return sb.ToString().Trim();
        }

        [Fact]
        public void F5_PreviewShowsDetailsAndItemMakerStoreTotals()
        {
            Run(() =>
            {
                string[] strLines = F5();
                Assert.Contains("H2242KG", strLines[0]);
                Assert.Contains("2026/06/01", strLines[0]);
                // Lines are taken from the first one naming ホワイト, so index 0 is its detail and the
                // following indexes are totals; columns 17 and 20 hold last year's qty and
                // customers.
                string[] strWhite = strLines.SkipWhile(l => !l.Contains("ホワイト")).ToArray();
                // ホワイト: qty 3, customers 2, amount 5,800; last year qty 2, customers 1.
                Assert.Equal(new[] { "3", "2", "5,800", "2", "1" }, new[] { 0, 4, 7, 17, 20 }.Select(k => Cell(strWhite[0], k)));
                // Then the item, maker and store totals: qty 4, customers 2, amount 7,800.
                Assert.Equal(new[] { "4", "2", "7,800" }, new[] { 0, 4, 7 }.Select(k => Cell(strWhite[1], k)));
                // Item, maker and store totals repeat the same sums because the rows hold only one
                // item, one maker and one store.
                Assert.Contains("メーカーＡ", strWhite[2]);
                Assert.Equal(new[] { "4", "2", "7,800" }, new[] { 0, 4, 7 }.Select(k => Cell(strWhite[2], k)));
                Assert.Contains("本店", strWhite[3]);
                Assert.Equal(new[] { "4", "2", "7,800" }, new[] { 0, 4, 7 }.Select(k => Cell(strWhite[3], k)));
            });
        }

        [Fact]
        public void Ratios_AgainstLastYearAndStore_EmptyWhenDivisorIsZero()
        {
            Run(() =>
            {
                string[] strLines = F5();
                string strWhite = strLines.Single(l => l.Contains("ホワイト"));
                string strBlack = strLines.Single(l => l.Contains("ブラック"));
                // ホワイト: qty 3 of last year's 2, of the store's 4; amount 5,800 of the store's 7,800; per item 5,800 / 3.
                Assert.Equal(new[] { "150.0", "75.0", "74.4", "1,933" }, new[] { 1, 3, 12, 11 }.Select(k => Cell(strWhite, k)));
                // ブラック sold nothing last year.
                Assert.Equal(new[] { "", "", "" }, new[] { 1, 5, 8 }.Select(k => Cell(strBlack, k)));
            });
        }

        [Fact]
        public void Sub1Footer_OnlyForColourBySize()
        {
            Run(() =>
            {
                string[] strLines = F5();
                // With default settings, the line after ホワイト's detail is already the item total
                // with qty 4.
                Assert.Equal("4", Cell(strLines.SkipWhile(l => !l.Contains("ホワイト")).ElementAt(1), 0));
                // With rbn1_3 checked, ホワイト splits into S and M lines, so the SUB1 total moves
                // down to index 2 and the item total to index 3.
                Frm.rbn1_3.Checked = true;
                strLines = F5();
                // ホワイト S and M, then its SUB1 total: qty 3, customers 2.
                string[] strWhite = strLines.SkipWhile(l => !l.Contains("ホワイト")).ToArray();
                Assert.Contains("ホワイト", strWhite[1]);
                Assert.Equal(new[] { "3", "2" }, new[] { 0, 4 }.Select(k => Cell(strWhite[2], k)));
                Assert.Equal("4", Cell(strWhite[3], 0));
            });
        }

        [Fact]
        public void F6_PrintsWithoutPreview()
        {
            // Captured outside Run so the result can be checked after the UI thread has ended.
            bool blnPreview = false;
            Run(() =>
            {
                List<string> lstMsgs = new List<string>();
                System.Windows.Forms.Control lblMsg = Frm.Controls.Find("lblMsg", true)[0];
                // Every text change is recorded in order; blank texts are filtered out so only the
                // two progress messages are compared.
                lblMsg.TextChanged += (s, e) => lstMsgs.Add(lblMsg.Text);
                // If F6 opened a preview this handler would set the flag; it must stay false.
                When<mFrmRptPrint>(dlg => blnPreview = true);
                Period("2026/06/01", "2026/06/30");
                Press(6);
                Assert.Equal(new[] { "印刷中です", "印刷が終了しました" }, lstMsgs.Where(m => m != ""));
            });
            Assert.False(blnPreview);
            // Read after Run returns, from the test's own data folder.
            string strPrinted = File.ReadAllText(Path.Combine(mstrDir, "printer.txt"));
            Assert.Contains("H2242KG", strPrinted);
            Assert.Contains("本店", strPrinted);
        }

        [Fact]
        public void F7_WritesPdfThenPreview_OrMessage31()
        {
            int intPreviews = 0;
            Run(() =>
            {
                When<mFrmRptPrint>(dlg => intPreviews++);
                Period("2026/06/01", "2026/06/30");
                Press(7);
                // The handler removed itself after its first match, so exactly one preview was
                // counted.
                Assert.Equal(1, intPreviews);
                string strPdf = File.ReadAllText(Path.Combine(mstrDir, "H2242KG.pdf"));
                Assert.StartsWith("%PDF", strPdf);
                Assert.Contains("672C5E97", strPdf);     // 本店 as UTF-16BE

                // The folder "none" is never created, so the PDF cannot be written; the second
                // handler must then never fire, keeping the count at 1.
                ModH2242KG_Main.gstrIni出力先 = Path.Combine(mstrDir, "none");
                When<mFrmRptPrint>(dlg => intPreviews++);
                Press(7);
                Assert.Equal("ＰＤＦファイルを出力できませんでした", Msg);
            });
            Assert.Equal(1, intPreviews);
        }
    }
}
