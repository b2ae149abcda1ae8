using System;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace LanroVel
{
    /// <summary>
    /// Header and footer of every page of a PDF report: the title and the recording period at the
    /// top, the website, the serial number (when given) and "page x of y" at the bottom. The page
    /// count y is only known when the document closes, so every footer shows the shared template
    /// tpl, which OnCloseDocument fills in. The writer's owner creates tpl after setting the event.
    /// </summary>
    public class HeaderEvent : PdfPageEventHelper
    {
        public static PdfTemplate tpl;

        private const float FontSize = 8f;
        private readonly BaseFont baseFont;
        private readonly string title;
        private readonly DataTable recordDT;
        private readonly string website;
        private readonly string serialNum;

        public HeaderEvent(BaseFont baseFont, string title, DataTable recordDT, string website)
            : this(baseFont, title, recordDT, website, null)
        {
        }

        public HeaderEvent(BaseFont baseFont, string title, DataTable recordDT, string website, string serialNum)
        {
            this.baseFont = baseFont;
            this.title = title;
            this.recordDT = recordDT;
            this.website = website;
            this.serialNum = serialNum;
        }

        public override void OnEndPage(PdfWriter writer, Document document)
        {
            PdfContentByte cb = writer.DirectContent;
            Font font = new Font(baseFont, FontSize);
            float left = 36f, right = document.PageSize.Width - 36f;
            float top = document.PageSize.Height - 28f, bottom = 30f;

            //页眉：标题和记录时段
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, new Phrase(title, font), left, top, 0);
            if (recordDT != null && recordDT.Rows.Count > 0)
            {
                string period = Convert.ToDateTime(recordDT.Rows[0]["Time"]).ToString(Consts.Default.DateTimeFormat, Consts.Default.FormatProvider)
                    + " - " + Convert.ToDateTime(recordDT.Rows[recordDT.Rows.Count - 1]["Time"]).ToString(Consts.Default.DateTimeFormat, Consts.Default.FormatProvider);
                ColumnText.ShowTextAligned(cb, Element.ALIGN_RIGHT, new Phrase(period, font), right, top, 0);
            }
            cb.SetLineWidth(0.5f);
            cb.MoveTo(left, top - 4f);
            cb.LineTo(right, top - 4f);
            cb.MoveTo(left, bottom + 10f);
            cb.LineTo(right, bottom + 10f);
            cb.Stroke();

            //页脚：网址、序列号、第x页共y页
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, new Phrase(website, font), left, bottom, 0);
            if (!string.IsNullOrEmpty(serialNum))
            {
                ColumnText.ShowTextAligned(cb, Element.ALIGN_CENTER, new Phrase(serialNum, font), (left + right) / 2, bottom, 0);
            }
            string page = string.Format(T._("第 {0} 页，共 "), writer.PageNumber);
            float pageWidth = baseFont.GetWidthPoint(page, FontSize);
            float x = right - pageWidth - 20f;
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, new Phrase(page, font), x, bottom, 0);
            if (tpl != null)
            {
                cb.AddTemplate(tpl, x + pageWidth, bottom);
            }
        }

        public override void OnCloseDocument(PdfWriter writer, Document document)
        {
            if (tpl == null)
            {
                return;
            }
            // Closing has already moved past the last page, so the count is one less.
            tpl.BeginText();
            tpl.SetFontAndSize(baseFont, FontSize);
            tpl.SetTextMatrix(0, 0);
            tpl.ShowText((writer.PageNumber - 1) + T._(" 页"));
            tpl.EndText();
        }
    }
}
