/*
 * Edits two global parameters in a modal dialog. The four radio buttons are loaded from
 * ModH2242KG_Main.gintCS_Type and the check box from gblnCurrentYearOnly. OK writes both back;
 * Cancel or closing the window leaves the globals as they were.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace H2242KG
{
    // パラメータ設定（カラー・サイズのコード／名称、当年実績のみ）
    public class Frmtxtmaker_設定 : Form
    {
        private readonly RadioButton[] rbnCS_Type = new RadioButton[4];
        private readonly CheckBox chk当年実績のみ = new CheckBox { Name = "chk当年実績のみ", Text = "当年実績のみ" };

        public Frmtxtmaker_設定()
        {
            string[] strCS = { "カラー・サイズともコード", "カラー名", "サイズ名", "カラー名・サイズ名" };
            this.Text = "パラメータ設定";
            this.ClientSize = new Size(300, 200);
            for (int i = 0; i < rbnCS_Type.Length; i++) {
                rbnCS_Type[i] = new RadioButton { Name = "rbnCS_Type" + (i + 1), Text = strCS[i], Bounds = new Rectangle(10, 10 + i * 25, 280, 22) };
                // Button i stands for type i + 1, so types 1 to 4 map to buttons 0 to 3. A stored
                // type outside 1..4 leaves every button unchecked.
                rbnCS_Type[i].Checked = ModH2242KG_Main.gintCS_Type == i + 1;
            }
            this.Controls.AddRange(rbnCS_Type);
            chk当年実績のみ.Bounds = new Rectangle(10, 115, 280, 22);
            chk当年実績のみ.Checked = ModH2242KG_Main.gblnCurrentYearOnly;
            Button btnOK = new Button { Name = "btnOK", Text = "OK", Bounds = new Rectangle(110, 160, 80, 28) };
            Button btnCancel = new Button { Name = "btnCancel", Text = "キャンセル", Bounds = new Rectangle(200, 160, 80, 28), DialogResult = DialogResult.Cancel };
            btnOK.Click += new EventHandler(btnOK_Click);
            this.Controls.AddRange(new Control[] { chk当年実績のみ, btnOK, btnCancel });
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
        }

        // ＯＫ：選択を保持
        private void btnOK_Click(object sender, EventArgs e)
        {
            // If no button is checked, the old gintCS_Type is kept, because the loop only assigns
            // on a checked button.
            for (int i = 0; i < rbnCS_Type.Length; i++) {
                if (rbnCS_Type[i].Checked) { ModH2242KG_Main.gintCS_Type = i + 1; }
            }
            ModH2242KG_Main.gblnCurrentYearOnly = chk当年実績のみ.Checked;
            this.DialogResult = DialogResult.OK;
        }
    }
}
