/*
 * Checks the CSV written by the F8 key against totals counted by hand. The constructor loads nine
 * receipt lines: seven for store 1 (four in June 2026, three in June 2025) and two for store 2 in
 * June 2026. A test may load its own receipts instead. Each test then changes the print-range form
 * or the global parameters and reads the CSV back through F8.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace H2242KG.Tests
{
    public class CsvTests : TestApp
    {
        public CsvTests()
        {
            Recept(
                "1,2026/06/03,1,101,T100,1,1,白,1,S,1,2000,0,800,2000,2200",
                "1,2026/06/03,1,101,T100,1,1,白,2,M,1,1800,200,600,1800,1980",
                "1,2026/06/04,2,101,T100,1,1,白,2,M,2,4000,0,1600,2000,2200",
                "1,2026/06/04,2,101,T100,1,2,黒,1,S,1,2000,0,800,2000,2200",
                "1,2025/06/05,7,101,T100,1,1,白,3,L,3,6000,0,2400,2000,2200",
                "1,2025/06/06,8,101,T100,1,1,白,1,S,1,2000,0,800,2000,2200",
                "1,2025/06/06,8,102,K300,2,2,黒,2,M,1,8000,0,3000,8000,8800",
                "2,2026/06/10,1,101,T100,1,1,白,1,S,1,2000,0,800,2000,2200",
                "2,2026/06/10,1,102,K300,2,2,黒,2,M,1,8000,0,3000,8000,8800");
        }

        /// <summary>
        /// Deletes the old CSV first so a file from an earlier call cannot pass for this one.
        /// Skip(1) drops the header line. From column 9 on, each row holds the period's quantity,
        /// sales, discount, gross profit and customers, then the 2025 quantity, sales, gross profit
        /// and customers, then two lowest prices.
        /// </summary>
        private string[] F8()
        {
            File.Delete(Path.Combine(mstrDir, "H2242KG.csv"));
            Period("2026/06/01", "2026/06/30");
            Press(8);
            return File.ReadAllLines(Path.Combine(mstrDir, "H2242KG.csv")).Skip(1).ToArray();
        }

        [Fact]
        public void F8_WritesSalesAndCustomersAgainstLastYear()
        {
            Run(() =>
            {
                string[] strRows = F8();
                Assert.Equal("ＣＳＶファイルを出力しました", Msg);
                // ホワイト T100 at store 1, worked: June 2026 gives quantity 1+1+2 = 4, sales
                // 2000+1800+4000 = 7800 and gross profit 800+600+1600 = 3000 on two receipts. June
                // 2025 gives quantity 3+1 = 4 and sales 8000 on two receipts.
                Assert.Equal(new[]
                {
                    "1,本店,101,メーカーＡ,T100,1,春夏,ブラック,,1,2000,0,800,1,0,0,0,0,2000,2200",
                    "1,本店,101,メーカーＡ,T100,1,春夏,ホワイト,,4,7800,200,3000,2,4,8000,3200,2,1800,1980",
                    "1,本店,102,メーカーＢ,K300,2,秋冬,ブラック,,0,0,0,0,0,1,8000,3000,1,8000,8800",
                    "2,駅前店,101,メーカーＡ,T100,1,春夏,ホワイト,,1,2000,0,800,1,0,0,0,0,2000,2200",
                    "2,駅前店,102,メーカーＢ,K300,2,秋冬,ブラック,,1,8000,0,3000,1,0,0,0,0,8000,8800",
                }, strRows);
            });
        }

        [Fact]
        public void AllStores_RowsUnder99999_WithStoresWhenBothChecked_AndDroppedWhenUncheckedAgain()
        {
            Run(() =>
            {
                Frm.chk1_1.Checked = false;
                Frm.chk1_2.Checked = true;
                string[] strRows = F8();
                Assert.All(strRows, strRow => Assert.StartsWith("99999,全店計,", strRow));
                // Store 2's single ホワイト sale is added to store 1's: 4+1 = 5 pieces, 9800 sales.
                // Customers are 2+1 = 3, because store 2's receipt is counted apart from store
                // 1's.
                Assert.Contains("99999,全店計,101,メーカーＡ,T100,1,春夏,ホワイト,,5,9800,200,3800,3,4,8000,3200,2,1800,1980", strRows);

                Frm.chk1_1.Checked = true;
                strRows = F8();
                Assert.Contains(strRows, strRow => strRow.StartsWith("99999,"));
                Assert.Contains(strRows, strRow => strRow.StartsWith("1,本店,"));

                Frm.chk1_2.Checked = false;
                Assert.DoesNotContain(F8(), strRow => strRow.StartsWith("99999,"));
            });
        }

        [Fact]
        public void SizeOnly_SizeCodeForType2_SizeNameForType3()
        {
            Recept("1,2026/06/03,1,101,T100,1,1,白,2,Mサイズ,1,2000,0,800,2000,2200");
            Run(() =>
            {
                Frm.rbn1_2.Checked = true;
                // Sub 1 and the customer count: the sales and customer passes key the size alike.
                ModH2242KG_Main.gintCS_Type = 2;
                // Single() demands exactly one output row, so this test's receipt is the only
                // sales data. Index 7 is sub 1 and index 13 is the customer count.
                Assert.Equal(new[] { "M", "1" }, F8().Single().Split(',').Where((strCell, k) => k == 7 || k == 13));
                ModH2242KG_Main.gintCS_Type = 3;
                Assert.Equal(new[] { "Mサイズ", "1" }, F8().Single().Split(',').Where((strCell, k) => k == 7 || k == 13));
            });
        }

        [Fact]
        public void CurrentYearOnly_LeavesOutItemsSoldOnlyLastYear()
        {
            Run(() =>
            {
                // K300 at store 1 sold only in June 2025, so its row shows zero current figures
                // until the flag drops it.
                Assert.Contains(F8(), strRow => strRow.StartsWith("1,本店,102,"));
                ModH2242KG_Main.gblnCurrentYearOnly = true;
                Assert.DoesNotContain(F8(), strRow => strRow.StartsWith("1,本店,102,"));
            });
        }

        [Fact]
        public void ColourBySize_SplitsSub1AndSub2()
        {
            Run(() =>
            {
                Frm.rbn1_3.Checked = true;
                string[] strRows = F8().Where(strRow => strRow.StartsWith("1,本店,101,")).ToArray();
                // The two ホワイト M lines of June 2026 merge: quantity 1+2 = 3, sales 1800+4000 =
                // 5800, gross profit 600+1600 = 2200, on two receipts.
                Assert.Equal(new[]
                {
                    "1,本店,101,メーカーＡ,T100,1,春夏,ブラック,S,1,2000,0,800,1,0,0,0,0,2000,2200",
                    "1,本店,101,メーカーＡ,T100,1,春夏,ホワイト,L,0,0,0,0,0,3,6000,2400,1,2000,2200",
                    "1,本店,101,メーカーＡ,T100,1,春夏,ホワイト,M,3,5800,200,2200,2,0,0,0,0,1800,1980",
                    "1,本店,101,メーカーＡ,T100,1,春夏,ホワイト,S,1,2000,0,800,1,1,2000,800,1,2000,2200",
                }, strRows);
            });
        }

        [Fact]
        public void OutputCount_KeepsTopItemsOfEachStoreBySales()
        {
            // Store 1: I01 sells 150 in two colours (300 in all), I02 200, I03..I11 more; store 2 sells one small item.
            Recept(Enumerable.Range(2, 10).Select(k => $"1,2026/06/03,{k},101,I{k:00},1,1,白,1,S,1,{k * 100},0,0,{k * 100},0")
                .Concat(new[] { "1,2026/06/03,1,101,I01,1,1,白,1,S,1,150,0,0,150,0", "1,2026/06/03,1,101,I01,1,2,黒,1,S,1,150,0,0,150,0",
                                "2,2026/06/03,1,101,I99,1,1,白,1,S,1,10,0,0,10,0" }).ToArray());
            Run(() =>
            {
                Frm.rbn2_1.Checked = true;
                string[] strItems = F8().Select(strRow => strRow.Split(',')[0] + "/" + strRow.Split(',')[4]).ToArray();
                Assert.Equal(2, strItems.Count(strItem => strItem == "1/I01"));
                Assert.DoesNotContain("1/I02", strItems);
                Assert.Contains("2/I99", strItems);
                // Top 10 of store 1: I03..I11 and I01 (150+150 = 300 across two colours) stay, and
                // I02 (200) goes. That is 9 + 2 + store 2's I99 = 12 rows, so ranking is per store
                // and by item total.
                Assert.Equal(12, strItems.Length);
            });
        }

        [Fact]
        public void PeriodWithoutReceipts_ShowsMessage10AndWritesNoFile()
        {
            Run(() =>
            {
                Period("2024/01/01", "2024/01/31");
                Press(8);
                Assert.Equal("該当するデータがありません", Msg);
            });
            Assert.False(File.Exists(Path.Combine(mstrDir, "H2242KG.csv")));
        }
    }
}
