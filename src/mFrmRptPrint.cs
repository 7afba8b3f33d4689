/*
 * Runs the report when the form loads. With gintPrintType 2 it prints straight away and closes the
 * form; with any other value, 3 included, it shows the pages in a viewer that fills the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GrapeCity.ActiveReports.Viewer.Win;

namespace H2242KG
{
    // 帳票出力（gintPrintType 1 プレビュー 2 直接印刷 3 ＰＤＦ出力後のプレビュー）
    public class mFrmRptPrint : Form
    {
        public mFrmRptPrint()
        {
            this.Text = "H2242KG 印刷";
            this.ClientSize = new Size(1000, 600);
            this.Load += new EventHandler(mFrmRptPrint_Load);
        }

        private void mFrmRptPrint_Load(object sender, EventArgs e)
        {
            RptH2242KG_Out rpt = new RptH2242KG_Out();
            // Run must come first, because the document has no pages until the report has run.
            rpt.Run();
            if (ModH2242KG_Main.gintPrintType == 2) {
                _ = rpt.Document.Print(false, false);
                this.Close();
            }
            else {
                Viewer viewer = new Viewer();
                viewer.Dock = DockStyle.Fill;
                viewer.Document = rpt.Document;
                this.Controls.Add(viewer);
            }
        }
    }
}
