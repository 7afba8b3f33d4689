/*
 * Checks start-up and key handling: the range form is hosted inside the main form, F1 closes both
 * and hands the staff number back to the module, a reversed period stops a key with a message, and
 * the settings dialog's choices are kept only on OK.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Frmプリント範囲;
using Xunit;

namespace H2242KG.Tests
{
    public class StartTests : TestApp
    {
        [Fact]
        public void Start_HostsRangeForm_F1ClosesBothAndKeepsStaffNo()
        {
            mFrmH2242KG main = null;
            mFrmプリント範囲 range = null;
            Run(() =>
            {
                main = Application.OpenForms.OfType<mFrmH2242KG>().Single();
                range = Frm;
                Assert.Same(main, range.Parent);
                // The range form starts with 1001; the value changed here must reach
                // ModH2242KG_Main once F1 has closed the program.
                Assert.Equal(1001, range.glngIni担当者);
                range.glngIni担当者 = 2002;
            });
            // Checked after Run, when Main has already returned on its own thread.
            Assert.True(main.IsDisposed);
            Assert.True(range.IsDisposed);
            Assert.Equal(2002, ModH2242KG_Main.glngIni担当者);
        }

        [Fact]
        public void KeyWithWrongPeriod_ShowsMessage17AndDoesNothingElse()
        {
            Run(() =>
            {
                // The from date is later than the to date.
                Period("2026/06/30", "2026/06/01");
                Press(8);
                Assert.Equal("入力に誤りがあります", Msg);
            });
            // Key 8 with this period must not write H2242KG.csv.
            Assert.False(File.Exists(Path.Combine(mstrDir, "H2242KG.csv")));
        }

        [Fact]
        public void Settings_KeepsChoiceOnOkOnly()
        {
            Run(() =>
            {
                // Cancel runs first, so the defaults from TestApp (type 1, false) must survive it;
                // OK then has to store type 4 and true.
                foreach (string strButton in new[] { "btnCancel", "btnOK" })
                {
                    When<Frmtxtmaker_設定>(dlg =>
                    {
                        ((RadioButton)dlg.Controls.Find("rbnCS_Type4", true)[0]).Checked = true;
                        ((CheckBox)dlg.Controls.Find("chk当年実績のみ", true)[0]).Checked = true;
                        Click(dlg, strButton);
                    });
                    // The dialog handler queued above picks the fourth type and the current-year
                    // box, then clicks the button under test.
                    Press(17);
                    Assert.Equal(strButton == "btnOK" ? 4 : 1, ModH2242KG_Main.gintCS_Type);
                    Assert.Equal(strButton == "btnOK", ModH2242KG_Main.gblnCurrentYearOnly);
                }
            });
        }
    }
}
