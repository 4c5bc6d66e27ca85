/*
 * Prints the rows of a ListView as a paged table, with a title block and a page-number footer,
 * through a print preview. The public entry points open the settings dialog, optionally after a
 * title dialog. They copy its choices onto one PrintDocument and show the preview. The document
 * then raises BeginPrint once per job, which measures fixed heights, and PrintPage once per page.
 * The pagination state lives in fields that the page handler and the drawing helpers share:
 * DrawRows advances currentRow, and the footer reads currentPage and totalPages.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace SyroLor
{
    public class ListViewPrinter
    {
        private ListView listView;
        private PrintDocument printDoc;
        private PrintSettingsForm settingsForm;
        private string printerName;
        private PaperSize paperSize;
        private bool isLandscape;
        private bool printInColor;
        private int printQuality;
        private Margins pageMargins;
        /// <summary>
        /// This is the pagination cursor shared across PrintPage calls. currentRow is the index of
        /// the next ListView item to draw and advances only in DrawRows. totalPages stays 0 until
        /// the first page of a job computes it.
        /// </summary>
        private int currentPage = 1;
        private int currentRow = 0;
        private int totalPages = 0;
        /// <summary>
        /// Replaced by the title dialog or SetReportTitle. It is measured in BeginPrint, so it must
        /// be set before the preview starts.
        /// </summary>
        private string reportTitle = "گزارش";
        private string subTitle = "";

        /// <summary>
        /// All four fonts share one family at different sizes. BeginPrint measures them to derive
        /// the layout heights below.
        /// </summary>
        private Font titleFont;
        private Font headerFont;
        private Font rowFont;
        private Font footerFont;

        /// <summary>
        /// These are layout heights in page units, filled by PrintDoc_BeginPrint. They stay 0 until
        /// a job begins, so PrintPage depends on BeginPrint having run first.
        /// </summary>
        private float rowHeight = 0;
        private float headerHeight = 0;
        private float titleHeight = 0;
        private float footerHeight = 0;

        /// <summary>
        /// Wires both print events to this instance. The ListView is read live during printing, so
        /// items present when the preview is generated are the ones printed.
        /// </summary>
        public ListViewPrinter(ListView listView)
        {
            this.listView = listView;
            this.printDoc = new PrintDocument();
            this.titleFont = new Font("B Nazanin", 14, FontStyle.Bold);
            this.headerFont = new Font("B Nazanin", 10, FontStyle.Bold);
            this.rowFont = new Font("B Nazanin", 10, FontStyle.Regular);
            this.footerFont = new Font("B Nazanin", 8, FontStyle.Regular);
            this.printDoc.PrintPage += new PrintPageEventHandler(PrintDoc_PrintPage);
            this.printDoc.BeginPrint += new PrintEventHandler(PrintDoc_BeginPrint);
        }

        /// <summary>
        /// Runs the title dialog first. Only on OK is the entered title stored and the
        /// settings-and-preview flow started, so cancelling keeps the previous title and shows
        /// nothing.
        /// </summary>
        public void ShowPrintPreviewWithTitleDialog()
        {
            // ابتدا فرم عنوان را باز می‌کنیم
            using (TitleDialogForm titleForm = new TitleDialogForm())
            {
                if (titleForm.ShowDialog() == DialogResult.OK)
                {
                    // ذخیره عنوان استخراج شده
                    reportTitle = titleForm.EnteredTitle;

                    // اکنون به چاپ پیش‌نمایش برویم
                    ShowPrintPreview();
                }
            }
        }

        /// <summary>
        /// Copies the settings dialog's choices into fields and onto printDoc, then shows the
        /// preview. The dialog's properties are read inside the using block, before it is disposed.
        /// On Cancel nothing changes and no preview opens. PrintPage reads pageMargins and
        /// printInColor from these fields, so this method must have run before pages are rendered.
        /// </summary>
        public void ShowPrintPreview()
        {
            using (settingsForm = new PrintSettingsForm())
            {
                if (settingsForm.ShowDialog() == DialogResult.OK)
                {
                    printerName = settingsForm.SelectedPrinterName;
                    paperSize = settingsForm.SelectedPaperSize;
                    isLandscape = settingsForm.IsLandscape;
                    printInColor = settingsForm.PrintInColor;
                    printQuality = settingsForm.PrintQuality;
                    pageMargins = settingsForm.PageMargins;

                    printDoc.PrinterSettings.PrinterName = printerName;
                    printDoc.DefaultPageSettings.PaperSize = paperSize;
                    printDoc.DefaultPageSettings.Landscape = isLandscape;
                    printDoc.DefaultPageSettings.Margins = pageMargins;
                    // A quality of 0 stands for the default choice and leaves the printer's
                    // resolution as it is. Otherwise 75, 150 or 300 becomes a custom resolution
                    // with equal X and Y.
                    if (printQuality > 0)
                        printDoc.DefaultPageSettings.PrinterResolution = new PrinterResolution()
                        {
                            Kind = PrinterResolutionKind.Custom,
                            X = printQuality,
                            Y = printQuality
                        };

                    // The preview dialog drives the print events: building the preview runs
                    // BeginPrint, then PrintPage repeatedly until HasMorePages is false.
                    using (PrintPreviewDialog previewDialog = new CustomPrintPreviewDialog())
                    {
                        previewDialog.Document = printDoc;
                        previewDialog.WindowState = FormWindowState.Maximized;
                        previewDialog.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Like SetSubTitle, this takes effect at the next BeginPrint, because the heights are
        /// measured there.
        /// </summary>
        public void SetReportTitle(string title)
        {
            reportTitle = title;
        }
        /// <summary>
        /// A null or empty subtitle is skipped both when measuring and when drawing, so no space is
        /// reserved for it.
        /// </summary>
        public void SetSubTitle(string subTitle)
        {
            this.subTitle = subTitle;
        }

        /// <summary>
        /// Resets the pagination cursor once per print job and measures the fixed block heights
        /// with the printer's measurement graphics. titleHeight adds up the same pieces that
        /// DrawTitle draws: title +5, optional subtitle +3, date line +3, count line +10, then 10
        /// for the separator and gap. Only the short prefixes of the date and count lines are
        /// measured. Header, row and footer heights come from fixed one-line sample strings, so
        /// every row gets the same height whatever its content.
        /// </summary>
        private void PrintDoc_BeginPrint(object sender, PrintEventArgs e)
        {
            currentPage = 1;
            currentRow = 0;
            totalPages = 0;

            using (Graphics g = printDoc.PrinterSettings.CreateMeasurementGraphics())
            {
                // محاسبه ارتفاع عنوان
                titleHeight = 0;
                titleHeight += g.MeasureString(reportTitle, titleFont).Height + 5;

                if (!string.IsNullOrEmpty(subTitle))
                    titleHeight += g.MeasureString(subTitle, titleFont).Height + 3;

                // ارتفاع ردیف تاریخ چاپ
                titleHeight += g.MeasureString("تاریخ چاپ:", rowFont).Height + 3;

                // ارتفاع ردیف تعداد کل داده‌ها
                titleHeight += g.MeasureString("تعداد کل داده های ثبتی:", rowFont).Height + 10;

                // ارتفاع خط جدا کننده و فاصله بین عنوان و هدر
                titleHeight += 5 + 5;

                // ارتفاع هدر جدول
                headerHeight = g.MeasureString("نمونه متن", headerFont).Height + 8;

                // ارتفاع هر سطر
                rowHeight = g.MeasureString("نمونه متن", rowFont).Height + 4;

                // ارتفاع فوتر (فقط شماره صفحه)
                footerHeight = g.MeasureString("صفحه 1 از 1", footerFont).Height + 5;
            }
        }

        /// <summary>
        /// Lays out one page: the title block, a 5-unit gap, the header, as many rows as fit, and
        /// the footer pinned above the bottom margin. Rows per page equals (page height − bottom
        /// margin − footer − 5 − top margin − titleHeight − headerHeight) / rowHeight, truncated.
        /// For example, 600 units left over with rowHeight 20 gives 30 rows.
        /// </summary>
        private void PrintDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;

            float currentY = pageMargins.Top;

            int xStart = pageMargins.Left;
            int contentWidth = e.PageBounds.Width - pageMargins.Left - pageMargins.Right;

            float bottomMargin = e.PageBounds.Height - pageMargins.Bottom - footerHeight - 5;

            // محاسبه فضای موجود
            float availableHeight = bottomMargin - currentY - titleHeight - headerHeight;
            int maxRowsPerPage = (int)(availableHeight / rowHeight);

            // The clamp makes every call draw at least one row when items remain, so the job
            // always ends even when the fixed blocks fill the page.
            if (maxRowsPerPage < 1) maxRowsPerPage = 1;

            // محاسبه تعداد صفحات
            if (totalPages == 0)
            {
                int totalRows = listView.Items.Count;
                if (totalRows == 0)
                {
                    totalPages = 1;
                }
                else
                {
                    totalPages = (int)Math.Ceiling((double)totalRows / maxRowsPerPage);
                    if (totalPages < 1) totalPages = 1;
                }
            }

            // رسم عنوان
            currentY = DrawTitle(g, xStart, currentY, contentWidth);

            // فاصله بین عنوان و هدر
            currentY += 5;

            // رسم هدر جدول
            currentY = DrawHeader(g, xStart, currentY, contentWidth);

            // رسم ردیف‌ها
            int rowsDrawn = DrawRows(g, xStart, currentY, contentWidth, maxRowsPerPage);

            // رسم فوتر - موقعیت ثابت
            float footerY = e.PageBounds.Height - pageMargins.Bottom - footerHeight;
            DrawFooter(g, xStart, footerY, contentWidth);

            // چک کردن آیا صفحه بعدی وجود دارد
            e.HasMorePages = (currentRow < listView.Items.Count);

            if (e.HasMorePages)
            {
                currentPage++;
            }
            else
            {
                // Resetting after the last page lets the same PrintDocument render again, for
                // example when printing from the preview, although BeginPrint resets these too.
                currentPage = 1;
                currentRow = 0;
                totalPages = 0;
            }
        }

        /// <summary>
        /// Draws the title block centred across the content width and returns the y at which
        /// PrintPage adds its gap before the header. Each line advances y by its measured height
        /// plus the same padding BeginPrint used. The date line combines a weekday name, the value
        /// RTC returns for today's date, the current time, the report date or range, and a device
        /// name read from Form1's static fields.
        /// </summary>
        private float DrawTitle(Graphics g, int x, float y, int width)
        {
            float titleY = y;

            using (Brush brush = new SolidBrush(Color.Black))
            using (StringFormat centerFormat = new StringFormat())
            {
                centerFormat.Alignment = StringAlignment.Center;

                // عنوان گزارش
                g.DrawString(reportTitle, titleFont, brush,
                    new RectangleF(x, titleY, width, 35), centerFormat);

                titleY += g.MeasureString(reportTitle, titleFont).Height + 5;

                if (!string.IsNullOrEmpty(subTitle))
                {
                    g.DrawString(subTitle, titleFont, brush,
                        new RectangleF(x, titleY, width, 30), centerFormat);
                    titleY += g.MeasureString(subTitle, titleFont).Height + 3;
                }

                // Today's date is formatted as dd/MM/yyyy before it is handed to RTC.
                string greg_ShamsiDate = DateTime.Today.ToString("dd/MM/yyyy");
                RTC rTC = new RTC();
                string shamsi = rTC.RTC_Gre_Date_to_Jalali(greg_ShamsiDate);

                int DayOfWeek_pdf= (int)DateTime.Now.DayOfWeek;
                string DayOfWeek_pdf_farsi = "";
                // Maps the current DayOfWeek to a Persian weekday name; every enum value has a
                // case, so the name is never left empty.
                switch (DayOfWeek_pdf)
                {
                    case (int)System.DayOfWeek.Saturday:
                        DayOfWeek_pdf_farsi = "شنبه";
                        break;
                    case (int)System.DayOfWeek.Sunday:
                        DayOfWeek_pdf_farsi = "یکشنبه";
                        break;
                    case (int)System.DayOfWeek.Monday:
                        DayOfWeek_pdf_farsi = "دوشنبه";
                        break;
                    case (int)System.DayOfWeek.Tuesday:
                        DayOfWeek_pdf_farsi = "سه شنبه";
                        break;
                    case (int)System.DayOfWeek.Wednesday:
                        DayOfWeek_pdf_farsi = "چهارشنبه";
                        break;
                    case (int)System.DayOfWeek.Thursday:
                        DayOfWeek_pdf_farsi = "پنج شنبه";
                        break;
                    case (int)System.DayOfWeek.Friday:
                        DayOfWeek_pdf_farsi = "جمعه";
                        break;

                }


                // تاریخ و نام دستگاه
                string dateText;
                // Equal start and end values print a single report date; otherwise the text shows
                // the range from start to end.
                if (Form1.startDateReport == Form1.endDateReport)
                    dateText = string.Format("تاریخ چاپ: {0}    {1}  {2:HH:mm:ss}         گزارش گیری در تاریخ {3}        نام دستگاه:   {4} ", DayOfWeek_pdf_farsi,shamsi, DateTime.Now, Form1.endDateReport, Form1.wifiName);
                else
                    dateText = string.Format("تاریخ چاپ: {0}    {1}  {2:HH:mm:ss}        گزارش گیری از تاریخ {3} تا تاریخ {4}       نام دستگاه:  {5} ", DayOfWeek_pdf_farsi, shamsi, DateTime.Now, Form1.startDateReport,Form1.endDateReport, Form1.wifiName);

                // Right-to-left direction is added only here, so the title and subtitle above are
                // drawn without it and the date and count lines with it.
                centerFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;

                // This local font shadows the headerFont field and matches rowFont's size and
                // style, which is the font BeginPrint used to measure these two lines.
                using (Font headerFont = new Font("B Nazanin", 10, FontStyle.Regular))
                {
                    g.DrawString(dateText, headerFont, brush,
                        new RectangleF(x, titleY, width, 20), centerFormat);
                    titleY += g.MeasureString(dateText, headerFont).Height + 3;

                    // تعداد کل داده‌ها
                    string totalText = string.Format("تعداد کل داده های ثبتی: {0}", listView.Items.Count);
                    g.DrawString(totalText, headerFont, brush,
                        new RectangleF(x, titleY, width, 20), centerFormat);
                    titleY += g.MeasureString(totalText, headerFont).Height + 10;
                }

                // خط جداکننده
                using (Pen pen = new Pen(Color.Black, 1))
                {
                    // The line is drawn 10 units below titleY while titleY itself moves on by only
                    // 5, and PrintPage adds another 5 before the header.
                    g.DrawLine(pen, x, titleY + 10, x + width, titleY + 10);
                }

                titleY += 5;
            }

            return titleY;
        }

        /// <summary>
        /// Fills a light-grey band of headerHeight and centres each column title in its cell. It
        /// draws vertical borders at the left edge and after every column, then returns the y just
        /// below the header for DrawRows.
        /// </summary>
        private float DrawHeader(Graphics g, int x, float y, int width)
        {
            // محاسبه عرض هر ستون
            int[] columnWidths = CalculateColumnWidths(width);

            // محاسبه ارتفاع هدر
            float currentHeaderHeight = headerHeight;

            // پس‌زمینه هدر
            using (Brush headerBrush = new SolidBrush(Color.LightGray))
            using (Brush textBrush = new SolidBrush(Color.DarkBlue))
            using (Pen pen = new Pen(Color.Black, 1))
            using (StringFormat centerFormat = new StringFormat())
            {
                centerFormat.Alignment = StringAlignment.Center;
                centerFormat.LineAlignment = StringAlignment.Center;

                // کشیدن پس‌زمینه هدر
                g.FillRectangle(headerBrush, x, y, width, currentHeaderHeight);

                // خط عمودی اول
                float currentX = x;
                g.DrawLine(pen, currentX, y, currentX, y + currentHeaderHeight);

                // عناوین ستون‌ها
                for (int i = 0; i < listView.Columns.Count; i++)
                {
                    float cellRight = currentX + columnWidths[i];
                    g.DrawLine(pen, cellRight, y, cellRight, y + currentHeaderHeight);

                    RectangleF cellRect = new RectangleF(currentX, y, columnWidths[i], currentHeaderHeight);

                    g.DrawString(listView.Columns[i].Text, headerFont, textBrush, cellRect, centerFormat);
                    currentX += columnWidths[i];
                }

                // خط پایین هدر
                g.DrawLine(pen, x, y + currentHeaderHeight, x + width, y + currentHeaderHeight);
            }

            return y + currentHeaderHeight;
        }

        /// <summary>
        /// Draws items from the shared currentRow until the list ends or maxRows rows are on this
        /// page. It advances currentRow so the next PrintPage call continues where this one
        /// stopped, and returns how many rows it drew.
        /// </summary>
        private int DrawRows(Graphics g, int x, float startY, int width, int maxRows)
        {
            int[] columnWidths = CalculateColumnWidths(width);
            int rowsDrawn = 0;
            float currentY = startY;

            using (Brush textBrush = new SolidBrush(Color.Black))
            using (Pen pen = new Pen(Color.Black, 1))
            using (StringFormat centerFormat = new StringFormat())
            {
                centerFormat.Alignment = StringAlignment.Center;
                centerFormat.LineAlignment = StringAlignment.Center;

                while (currentRow < listView.Items.Count && rowsDrawn < maxRows)
                {
                    ListViewItem item = listView.Items[currentRow];
                    float currentRowHeight = rowHeight;

                    // پس‌زمینه ردیف (یک در میان رنگی)
                    if (rowsDrawn % 2 == 1 && printInColor)
                    {
                        using (Brush altRowBrush = new SolidBrush(Color.FromArgb(245, 245, 245)))
                        {
                            g.FillRectangle(altRowBrush, x, currentY, width, currentRowHeight);
                        }
                    }

                    float currentX = x;

                    // خط عمودی اول
                    g.DrawLine(pen, currentX, currentY, currentX, currentY + currentRowHeight);

                    for (int i = 0; i < listView.Columns.Count; i++)
                    {
                        float cellRight = currentX + columnWidths[i];
                        g.DrawLine(pen, cellRight, currentY, cellRight, currentY + currentRowHeight);

                        RectangleF cellRect = new RectangleF(currentX, currentY, columnWidths[i], currentRowHeight);

                        // رسم متن ستون (اولین ستون همان Text آیتم است)
                        string displayText = (i == 0) ? item.Text :
                            (i < item.SubItems.Count) ? item.SubItems[i].Text : "";

                        g.DrawString(displayText, rowFont, textBrush, cellRect, centerFormat);
                        currentX += columnWidths[i];
                    }

                    // خط پایین ردیف
                    g.DrawLine(pen, x, currentY + currentRowHeight, x + width, currentY + currentRowHeight);

                    currentY += currentRowHeight;
                    currentRow++;
                    rowsDrawn++;
                }
            }
            return rowsDrawn;
        }

        /// <summary>
        /// Writes the page counter centred in a fixed 20-unit-high box. It relies on PrintPage
        /// having set currentPage and totalPages before the call.
        /// </summary>
        private void DrawFooter(Graphics g, int x, float y, int width)
        {
            using (Brush brush = new SolidBrush(Color.Black))
            using (StringFormat centerFormat = new StringFormat())
            {
                centerFormat.Alignment = StringAlignment.Center;

                // شماره صفحه
                string footerText = string.Format("صفحه {0} از {1}", currentPage, totalPages);
                g.DrawString(footerText, footerFont, brush,
                    new RectangleF(x, y, width, 20), centerFormat);
            }
        }

        /// <summary>
        /// Scales the ListView's on-screen column widths proportionally to fill totalWidth and
        /// gives the rounding remainder to the last column. It then raises any width below 50 to
        /// 50. Example: three columns of 100 fitted into 700 give a ratio of 7/3, each is truncated
        /// to 233 (699 in total), and the last column becomes 234.
        /// </summary>
        private int[] CalculateColumnWidths(int totalWidth)
        {
            int[] widths = new int[listView.Columns.Count];
            int totalColumnWidth = 0;

            // اندازه‌گیری عرض اصلی ستون‌ها
            for (int i = 0; i < listView.Columns.Count; i++)
            {
                widths[i] = listView.Columns[i].Width;
                totalColumnWidth += widths[i];
            }

            // اگر عرض کل ستون‌ها با عرض موجود متفاوت باشد، تنظیم کن
            if (totalColumnWidth > 0 && totalColumnWidth != totalWidth)
            {
                float ratio = (float)totalWidth / totalColumnWidth;
                int newTotal = 0;

                for (int i = 0; i < widths.Length; i++)
                {
                    widths[i] = (int)(widths[i] * ratio);
                    newTotal += widths[i];
                }

                // تنظیم آخرین ستون برای پر کردن فضای باقیمانده
                if (newTotal != totalWidth && widths.Length > 0)
                {
                    widths[widths.Length - 1] += (totalWidth - newTotal);
                }
            }

            // حداقل عرض برای هر ستون
            for (int i = 0; i < widths.Length; i++)
            {
                if (widths[i] < 50) widths[i] = 50;
            }

            return widths;
        }
    }
}
