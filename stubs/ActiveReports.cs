// Stand-in for the GrapeCity ActiveReports report engine (a renderer, not rebuilt): each formatted, visible
// section is one text line of its controls' texts, each at its Left (in characters) and padded to its Width;
// a page holds LinesPerPage lines and starts with the PageHeader. Printing appends the pages to printer.txt in
// the stand-ins' data folder (there is no printer); the PDF export writes one text page per document page.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GrapeCity.ActiveReports.SectionReportModel;

namespace GrapeCity.ActiveReports
{
    public class FetchEventArgs : EventArgs
    {
        public bool EOF;
    }

    public delegate void FetchEventHandler(object sender, FetchEventArgs eArgs);

    public class Field
    {
        public object Value;
    }

    public class FieldCollection
    {
        private readonly Dictionary<string, Field> mFields = new Dictionary<string, Field>();

        public Field this[string strName] { get { return mFields[strName]; } }

        public Field Add(string strName)
        {
            mFields[strName] = new Field();
            return mFields[strName];
        }
    }

    public class SectionDocument
    {
        public List<string> Pages = new List<string>();

        /// <summary>
        /// Both dialog flags are ignored and the result is always true. In ActiveReports these
        /// flags choose whether the print dialog and the print progress dialog are shown.
        /// </summary>
        public bool Print(bool blnShowPrintDialog, bool blnShowPrintProgressDialog)
        {
            File.AppendAllText(Path.Combine(Stubs.StubDb.Folder, "printer.txt"), string.Join("\f", Pages) + "\f", Encoding.UTF8);
            return true;
        }
    }

    public class SectionReport
    {
        public const int LinesPerPage = 60;
        public List<Section> Sections = new List<Section>();
        public FieldCollection Fields = new FieldCollection();
        public SectionDocument Document = new SectionDocument();
        public event EventHandler DataInitialize;
        public event FetchEventHandler FetchData;
        private List<string> mPage;

        public void Run()
        {
            Document.Pages.Clear();
            mPage = null;
            DataInitialize?.Invoke(this, EventArgs.Empty);
            // 外側から内側へのヘッダと、それぞれのフッタ（フッタは内側から並ぶ）
            List<GroupHeader> lstHeaders = Sections.OfType<GroupHeader>().ToList();
            List<GroupFooter> lstFooters = Sections.OfType<GroupFooter>().Reverse().ToList();
            object[] objLast = null;
            FetchEventArgs args = new FetchEventArgs();
            while (true)
            {
                args.EOF = false;
                FetchData?.Invoke(this, args);
                if (args.EOF) { break; }
                object[] objNow = lstHeaders.Select(h => Fields[h.DataField].Value).ToArray();
                int intChanged = 0;
                if (objLast != null)
                {
                    while (intChanged < lstHeaders.Count && Equals(objLast[intChanged], objNow[intChanged])) { intChanged++; }
                    for (int k = lstHeaders.Count - 1; k >= intChanged; k--) { Emit(lstFooters[k]); }
                }
                for (int k = intChanged; k < lstHeaders.Count; k++) { Emit(lstHeaders[k]); }
                Emit(Sections.OfType<Detail>().First());
                objLast = objNow;
            }
            if (objLast != null)
            {
                for (int k = lstHeaders.Count - 1; k >= 0; k--) { Emit(lstFooters[k]); }
            }
            if (mPage != null) { EndPage(); }
        }

        private void Emit(Section sec)
        {
            string strLine = sec.Render();
            if (strLine == null) { return; }
            if (mPage == null || mPage.Count >= LinesPerPage - 1)
            {
                if (mPage != null) { EndPage(); }
                mPage = new List<string>();
                foreach (PageHeader head in Sections.OfType<PageHeader>()) { AddLine(head.Render()); }
            }
            mPage.Add(strLine);
        }

        private void EndPage()
        {
            foreach (PageFooter foot in Sections.OfType<PageFooter>()) { AddLine(foot.Render()); }
            Document.Pages.Add(string.Join("\n", mPage));
        }

        private void AddLine(string strLine)
        {
            if (strLine != null) { mPage.Add(strLine); }
        }
    }
}

namespace GrapeCity.ActiveReports.SectionReportModel
{
    public abstract class Section
    {
        public bool Visible = true;
        public List<ARControl> Controls = new List<ARControl>();
        public event EventHandler Format;

        // 書式設定後、表示中なら一行のテキスト
        internal string Render()
        {
            Format?.Invoke(this, EventArgs.Empty);
            if (!Visible) { return null; }
            // 全角は半角二つ分の幅
            StringBuilder sb = new StringBuilder();
            int intPos = 0;
            foreach (ARControl ctl in Controls.Where(c => c.Visible).OrderBy(c => c.Left))
            {
                string strText = ctl.Text ?? "";
                int intWidth = strText.Sum(c => c > '\u00ff' ? 2 : 1);
                int intPad = Math.Max(0, (int)ctl.Left - intPos) + Math.Max(0, (int)ctl.Width - intWidth);
                sb.Append(' ', intPad).Append(strText);
                intPos += intPad + intWidth;
            }
            return sb.ToString().TrimEnd();
        }
    }

    public class PageHeader : Section { }
    public class GroupHeader : Section { public string DataField; }
    public class Detail : Section { }
    public class GroupFooter : Section { }
    public class PageFooter : Section { }

    public abstract class ARControl
    {
        public float Left;
        public float Width;
        public bool Visible = true;
        public string Text = "";
    }

    public class TextBox : ARControl { }
    public class Label : ARControl { }
    public class Line : ARControl { }
}

namespace GrapeCity.ActiveReports.Viewer.Win
{
    // プレビュー：ページのテキストを表示
    public class Viewer : UserControl
    {
        private readonly System.Windows.Forms.TextBox mtxtPages = new System.Windows.Forms.TextBox
        {
            Name = "txtPages", Multiline = true, ReadOnly = true, WordWrap = false, ScrollBars = ScrollBars.Both,
            Dock = DockStyle.Fill, Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9)
        };
        private SectionDocument mDocument;

        public Viewer()
        {
            Controls.Add(mtxtPages);
        }

        public SectionDocument Document
        {
            get { return mDocument; }
            set
            {
                mDocument = value;
                mtxtPages.Text = string.Join("\n\n", value.Pages).Replace("\n", "\r\n");
                mtxtPages.Select(0, 0);
            }
        }
    }
}

namespace GrapeCity.ActiveReports.Export.Pdf.Section
{
    // ＰＤＦ出力：ページごとに行をテキストで（Type0 フォント HeiseiKakuGo-W5、UniJIS-UCS2-H、UTF-16BE の16進文字列）
    public class PdfExport
    {
        public void Export(SectionDocument document, string strFilePath)
        {
            List<string> lstObjs = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "",
                "<< /Type /Font /Subtype /Type0 /BaseFont /HeiseiKakuGo-W5 /Encoding /UniJIS-UCS2-H /DescendantFonts [4 0 R] >>",
                "<< /Type /Font /Subtype /CIDFontType0 /BaseFont /HeiseiKakuGo-W5 /CIDSystemInfo << /Registry (Adobe) /Ordering (Japan1) /Supplement 2 >> /FontDescriptor 5 0 R /DW 1000 /W [1 95 500] >>",
                "<< /Type /FontDescriptor /FontName /HeiseiKakuGo-W5 /Flags 4 /FontBBox [-92 -250 1010 922] /ItalicAngle 0 /Ascent 752 /Descent -221 /CapHeight 737 /StemV 114 >>"
            };
            StringBuilder sbKids = new StringBuilder();
            foreach (string strPage in document.Pages)
            {
                StringBuilder sbText = new StringBuilder("BT /F1 4 Tf 5.5 TL 20 575 Td");
                foreach (string strLine in strPage.Split('\n'))
                {
                    sbText.Append(" <").Append(BitConverter.ToString(Encoding.BigEndianUnicode.GetBytes(strLine)).Replace("-", "")).Append("> '");
                }
                sbText.Append(" ET");
                lstObjs.Add("<< /Length " + sbText.Length + " >>\nstream\n" + sbText + "\nendstream");
                lstObjs.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 842 595] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (lstObjs.Count) + " 0 R >>");
                sbKids.Append(lstObjs.Count).Append(" 0 R ");
            }
            lstObjs[1] = "<< /Type /Pages /Kids [" + sbKids + "] /Count " + document.Pages.Count + " >>";

            StringBuilder sb = new StringBuilder("%PDF-1.4\n");
            List<int> lstOffsets = new List<int>();
            for (int i = 0; i < lstObjs.Count; i++)
            {
                lstOffsets.Add(sb.Length);
                sb.Append(i + 1).Append(" 0 obj\n").Append(lstObjs[i]).Append("\nendobj\n");
            }
            int intXref = sb.Length;
            sb.Append("xref\n0 ").Append(lstObjs.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int intOffset in lstOffsets) { sb.Append(intOffset.ToString("D10")).Append(" 00000 n \n"); }
            sb.Append("trailer\n<< /Size ").Append(lstObjs.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(intXref).Append("\n%%EOF\n");
            File.WriteAllText(strFilePath, sb.ToString(), Encoding.ASCII);
        }
    }
}
