using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SyroLor.Tests
{
    public class PrintTests
    {
        /// <summary>
        /// Rows differ only in their number, so every row has the same height.
        /// </summary>
        static ListView Table(int rows)
        {
            var table = new ListView();
            foreach (string column in new[] { "ردیف", "دما (°C)", "رطوبت (%RH)", "زمان", "تاریخ" })
                table.Columns.Add(column, 100);
            for (int i = 1; i <= rows; i++)
                table.Items.Add(new ListViewItem(new[] { i.ToString(), "23.5", "45.6", "10:15:00", "1405/09/19" }));
            return table;
        }

        // Prints every page of the table into bitmaps; returns the rows and the footer's "page X of Y" of each page.
        static List<(int rows, int page, int of)> PrintAll(ListViewPrinter printer, ListView table)
        {
            // Mono cannot make the printer's measurement graphics: measure on a bitmap, as PrintDoc_BeginPrint does.
            using (var bitmap = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                Font title = UI.Get<Font>(printer, "titleFont"), row = UI.Get<Font>(printer, "rowFont"), footer = UI.Get<Font>(printer, "footerFont");
                UI.Set(printer, "titleHeight", g.MeasureString("گزارش", title).Height + 5 + g.MeasureString("تاریخ چاپ:", row).Height + 3
                                               + g.MeasureString("تعداد کل داده های ثبتی:", row).Height + 10 + 5 + 5);
                UI.Set(printer, "headerHeight", g.MeasureString("نمونه متن", UI.Get<Font>(printer, "headerFont")).Height + 8);
                UI.Set(printer, "rowHeight", g.MeasureString("نمونه متن", row).Height + 4);
                UI.Set(printer, "footerHeight", g.MeasureString("صفحه 1 از 1", footer).Height + 5);
            }
            // 50 on each side of an 827 × 1169 page leaves 727 × 1069, the margin bounds passed to
            // each page.
            UI.Set(printer, "pageMargins", new Margins(50, 50, 50, 50));

            var pages = new List<(int, int, int)>();
            bool more = true;
            // Stops at 100 pages if HasMorePages never turns false.
            while (more && pages.Count < 100)
            {
                // Rows on a page are currentRow after it minus currentRow before it.
                int before = UI.Get<int>(printer, "currentRow");
                using (var page = new Bitmap(827, 1169))
                using (Graphics g = Graphics.FromImage(page))
                {
                    var args = new PrintPageEventArgs(g, new Rectangle(50, 50, 727, 1069), new Rectangle(0, 0, 827, 1169), null);
                    // Read before printing: this is the number of the page being printed.
                    int number = UI.Get<int>(printer, "currentPage");
                    UI.Call(printer, "PrintDoc_PrintPage", null, args);
                    more = args.HasMorePages;
                    // After the last page the table's end stands in for currentRow, and the pages
                    // so far plus this one for totalPages.
                    int after = more ? UI.Get<int>(printer, "currentRow") : table.Items.Count;
                    pages.Add((after - before, number, more ? UI.Get<int>(printer, "totalPages") : pages.Count + 1));
                }
            }
            return pages;
        }

        // Table paging: the pages' rows add up to the table, every page but the last is full, the footer counts the pages,
        // and an empty table prints one page.
        [Fact]
        public void Table_prints_in_full_pages_numbered_page_of_pages()
        {
            var table = Table(100);
            var pages = PrintAll(new ListViewPrinter(table), table);
            // 100 rows must need more than one page, so paging is exercised.
            Assert.True(pages.Count > 1);
            Assert.Equal(100, pages.Sum(p => p.rows));
            // Every page but the last holds as many rows as the first.
            Assert.All(pages.Take(pages.Count - 1), p => Assert.Equal(pages[0].rows, p.rows));
            Assert.Equal(Enumerable.Range(1, pages.Count), pages.Select(p => p.page));
            Assert.All(pages, p => Assert.Equal(pages.Count, p.of));

            var empty = Table(0);
            // An empty table still prints one page.
            Assert.Single(PrintAll(new ListViewPrinter(empty), empty));
        }

        // With an empty table, both print buttons give the program's message and open nothing else.
        [Fact]
        public void Print_buttons_refuse_an_empty_table()
        {
            var form = UI.ShowMain();
            Assert.Equal("هیچ داده‌ای برای چاپ وجود ندارد!", UI.Message(() => UI.Click(form, "btnPrintPreview_Click")));
            Assert.Equal("هیچ داده‌ای برای چاپ وجود ندارد!", UI.Message(() => UI.Click(form, "btnPrintPreviewAlarm_Click")));
            form.Close();
        }

        // Printing the data table asks its title, then the print settings with the printers installed;
        // the printer chosen in its printer dialog becomes the settings' printer; the preview prints at the chosen quality.
        [Fact]
        public void Table_print_asks_the_title_then_the_print_settings()
        {
            var form = UI.ShowMain();
            // One row, so the print button does not refuse an empty table.
            UI.Call(form, "addToListView", "23.5", "45.6", "10:15:00", "1405/09/19");
            string title = null, chosen = null, shown = null;
            int printers = 0, resolution = 0;
            // Answers go in the order the boxes open: title, print settings, preview.
            UI.Answer(() => UI.Click(form, "btnPrintPreview_Click"),
                box =>
                {
                    title = ((TitleDialogForm)box).Controls.OfType<TextBox>().Single().Text;
                    // Pressing the dialog's own button hands its title to the print.
                    box.Controls.OfType<Button>().First(b => b.Text == "تأیید").PerformClick();
                },
                box =>
                {
                    var printer = UI.Get<ComboBox>((PrintSettingsForm)box, "cmbPrinter");
                    printers = printer.Items.Count;
                    UI.Answer(() => UI.Click(box, "BtnPrinterProperties_Click"), dialog =>
                    {
                        var print = UI.Get<CommonDialog>(dialog, "owner");
                        var names = UI.Get<ComboBox>(print, "printer_combo");
                        // A printer other than the one shown is chosen, so the check proves the
                        // choice came back; this needs two or more installed printers.
                        names.SelectedItem = chosen = names.Items.Cast<string>().First(name => name != (string)printer.SelectedItem);
                        UI.Get<Button>(print, "accept_button").PerformClick();
                    });
                    shown = (string)printer.SelectedItem;
                    // Quality index 1 gives 300 dpi, checked on the preview's document.
                    UI.Get<ComboBox>(box, "cmbQuality").SelectedIndex = 1;
                    UI.Click(box, "BtnOK_Click");
                },
                box =>
                {
                    // The preview is looked up by type because the box handed in may be Mono's
                    // message instead.
                    var preview = Application.OpenForms.OfType<PrintPreviewDialog>().Single();
                    resolution = preview.Document.DefaultPageSettings.PrinterResolution.X;
                    if (box != preview) box.Close();   // Mono's "not implemented" message from the preview's page count
                    preview.Close();
                });
            Assert.Equal("گزارش", title);
            Assert.Equal(PrinterSettings.InstalledPrinters.Count, printers);
            Assert.Equal(chosen, shown);
            Assert.Equal(300, resolution);
            form.Close();
        }
    }
}
