// Stand-in for the company library Frmプリント範囲: the print-range form (period, 店別/全店計, カラー/サイズ,
// 出力件数) with its function panel. Each key sets mblnERR_On from the period, then raises Out with its number.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Frmプリント範囲
{
    public class mFrmプリント範囲 : Form
    {
        public delegate void OutEventHandler(int e);
        public event OutEventHandler Out;

        public TextBox txtFrom = new TextBox();
        public TextBox txtTo = new TextBox();
        public CheckBox chk1_1 = new CheckBox { Text = "店別", Checked = true };
        public CheckBox chk1_2 = new CheckBox { Text = "全店計" };
        public RadioButton rbn1_1 = new RadioButton { Text = "カラー", Checked = true };
        public RadioButton rbn1_2 = new RadioButton { Text = "サイズ" };
        public RadioButton rbn1_3 = new RadioButton { Text = "カラー×サイズ" };
        public RadioButton rbn1_4 = new RadioButton { Text = "サイズ×カラー" };
        public RadioButton rbn2_1 = new RadioButton { Text = "10" };
        public RadioButton rbn2_2 = new RadioButton { Text = "20" };
        public RadioButton rbn2_3 = new RadioButton { Text = "30" };
        public RadioButton rbn2_4 = new RadioButton { Text = "50" };
        public RadioButton rbn2_5 = new RadioButton { Text = "100" };
        public RadioButton rbn2_6 = new RadioButton { Text = "全件", Checked = true };
        public long glngIni担当者;
        public bool mblnERR_On;
        public mcntFP CntFP;

        public mFrmプリント範囲()
        {
            Text = "プリント範囲";
            ClientSize = new Size(760, 260);
            Controls.Add(new Label { Text = "期間 (yyyy/MM/dd)", Location = new Point(10, 12), AutoSize = true });
            txtFrom.SetBounds(150, 10, 100, 20);
            txtTo.SetBounds(270, 10, 100, 20);
            chk1_1.SetBounds(10, 40, 100, 20);
            chk1_2.SetBounds(120, 40, 100, 20);
            Controls.AddRange(new Control[] { txtFrom, txtTo, chk1_1, chk1_2 });
            Controls.Add(subGroup("カラー・サイズ", 70, rbn1_1, rbn1_2, rbn1_3, rbn1_4));
            Controls.Add(subGroup("出力件数", 120, rbn2_1, rbn2_2, rbn2_3, rbn2_4, rbn2_5, rbn2_6));
            CntFP = new mcntFP(subKey) { Location = new Point(0, 170), Size = new Size(760, 90) };
            Controls.Add(CntFP);
        }

        private static GroupBox subGroup(string strText, int intTop, params RadioButton[] rbns)
        {
            GroupBox grp = new GroupBox { Text = strText, Location = new Point(10, intTop), Size = new Size(740, 45) };
            for (int i = 0; i < rbns.Length; i++)
            {
                rbns[i].SetBounds(10 + i * 120, 18, 115, 20);
                grp.Controls.Add(rbns[i]);
            }
            return grp;
        }

        private void subKey(int intKey)
        {
            DateTime datFrom, datTo;
            mblnERR_On = !DateTime.TryParseExact(txtFrom.Text, "yyyy/MM/dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out datFrom)
                || !DateTime.TryParseExact(txtTo.Text, "yyyy/MM/dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out datTo)
                || datFrom > datTo;
            Out?.Invoke(intKey);
        }
    }

    // ファンクションパネル（キー・メッセージ行・プログレスバー）
    public class mcntFP : UserControl
    {
        public int[] mcntFPintPbar = new int[2];
        public string mcntFPstrMsg = "";
        private readonly FlowLayoutPanel pnlKey = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 40 };
        private readonly Label lblMsg = new Label { Name = "lblMsg", Dock = DockStyle.Top, Height = 25 };
        private readonly ProgressBar pbar = new ProgressBar { Dock = DockStyle.Top, Height = 20 };

        public mcntFP(Action<int> actKey)
        {
            string[] strKeys = { "1:F1 終了", "5:F5 印刷", "6:F6 直接印刷", "7:F7 PDF", "8:F8 CSV", "17:設定" };
            foreach (string strKey in strKeys)
            {
                int intKey = int.Parse(strKey.Split(':')[0]);
                Button btn = new Button { Name = "btnKey" + intKey, Text = strKey.Split(':')[1], Width = 110, Height = 30 };
                btn.Click += (s, e) => actKey(intKey);
                pnlKey.Controls.Add(btn);
            }
            Controls.AddRange(new Control[] { pbar, lblMsg, pnlKey });
        }

        // 1 キー表示 5 メッセージ表示 6 プログレスバー表示
        public void cntsubFP_Disp(int intMode)
        {
            switch (intMode)
            {
                case 1:
                    pnlKey.Visible = true;
                    break;
                case 5:
                    lblMsg.Text = mcntFPstrMsg;
                    break;
                case 6:
                    pbar.Maximum = mcntFPintPbar[0];
                    pbar.Value = mcntFPintPbar[1];
                    break;
            }
        }
    }
}
