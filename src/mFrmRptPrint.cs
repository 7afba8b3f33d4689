using System;
using System.Windows.Forms;

namespace H2242KG
{
    // 帳票出力（gintPrintType 1 プレビュー 2 直接印刷 3 ＰＤＦ出力後のプレビュー）
    public class mFrmRptPrint : Form
    {
        public mFrmRptPrint()
        {
            this.Text = "H2242KG 印刷";
            this.Load += new EventHandler(mFrmRptPrint_Load);
        }

        private void mFrmRptPrint_Load(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }
    }
}
