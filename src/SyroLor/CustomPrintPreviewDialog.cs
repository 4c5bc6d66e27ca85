/*
 * Extends the standard print preview dialog with a text-only toolbar button that prints the
 * previewed document directly to a PDF file. The button is added in the Shown handler, which finds
 * the dialog's built-in ToolStrip among its top-level controls and appends a separator and the
 * button. A click asks for a file name and temporarily switches the document's printer settings to
 * the Microsoft Print to PDF printer with print-to-file enabled. It then prints and puts back the
 * printer name. Any exception along this path is shown in a message box instead of being passed
 * up.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

namespace SyroLor
{
    public class CustomPrintPreviewDialog : PrintPreviewDialog
    {
        private Button btnSaveAsPdf;
        private ToolStrip toolStrip;

        public CustomPrintPreviewDialog()
        {
            InitializeCustomButtons();
        }

        private void InitializeCustomButtons()
        {
            // نمایش دکمه بعد از Load شدن
            this.Shown += CustomPrintPreviewDialog_Shown;
        }

        /// <summary>
        /// Shown is raised only the first time a form is displayed, so the button is added once per
        /// dialog instance.
        /// </summary>
        private void CustomPrintPreviewDialog_Shown(object sender, EventArgs e)
        {
            // پیدا کردن ToolStrip در PrintPreviewDialog
            foreach (Control ctrl in this.Controls)
            {
                // Only direct children are searched, and the first ToolStrip found receives the
                // button.
                if (ctrl is ToolStrip)
                {
                    toolStrip = (ToolStrip)ctrl;
                    AddSaveAsPdfButton();
                    break;
                }
            }
        }

        private void AddSaveAsPdfButton()
        {
            // If no ToolStrip was found, the dialog stays unchanged.
            if (toolStrip == null)
                return;

            // ایجاد دکمه PDF - فقط متن
            ToolStripButton btnPdf = new ToolStripButton();
            btnPdf.Text = "ذخیره به عنوان PDF";
            btnPdf.ToolTipText = "ذخیره خروجی به صورت فایل PDF";
            btnPdf.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnPdf.Font = new Font("B Nazanin", 9, FontStyle.Regular);
            btnPdf.Click += BtnPdf_Click;

            // اضافه کردن جداکننده و دکمه‌ها
            toolStrip.Items.Add(new ToolStripSeparator());
            toolStrip.Items.Add(btnPdf);
        }

        private void BtnPdf_Click(object sender, EventArgs e)
        {
            SaveAsPdf();
        }

        private void SaveAsPdf()
        {
            try
            {
                using (SaveFileDialog saveDialog = new SaveFileDialog())
                {
                    saveDialog.Filter = "PDF Files (*.pdf)|*.pdf";
                    saveDialog.DefaultExt = "pdf";
                    // The suggested name carries the current time down to the second, for example
                    // Print_20240101_093000.pdf.
                    saveDialog.FileName = string.Format("Print_{0:yyyyMMdd_HHmmss}.pdf", DateTime.Now);
                    saveDialog.Title = "ذخیره به عنوان PDF";

                    if (saveDialog.ShowDialog() == DialogResult.OK)
                    {
                        // If no Document is assigned, the next line throws a
                        // NullReferenceException, which the outer catch reports.
                        PrintDocument printDoc = this.Document;
                        string originalPrinterName = printDoc.PrinterSettings.PrinterName;

                        try
                        {
                            // تنظیم تنظیمات چاپگر به PDF
                            printDoc.PrinterSettings.PrinterName = "Microsoft Print to PDF";
                            printDoc.PrinterSettings.PrintToFile = true;
                            // When PrintToFile is true, the output is written to PrintFileName
                            // instead of going to a device.
                            printDoc.PrinterSettings.PrintFileName = saveDialog.FileName;

                            // چاپ بدون نمایش پیش‌نمایش
                            printDoc.PrintController = new StandardPrintController();
                            printDoc.Print();

                            MessageBox.Show(
                                string.Format("فایل PDF با موفقیت در مسیر زیر ذخیره شد:\n{0}", saveDialog.FileName),
                                "موفقیت",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                        }
                        finally
                        {
                            // بازگردانی تنظیمات اصلی چاپگر
                            printDoc.PrinterSettings.PrinterName = originalPrinterName;
                            printDoc.PrinterSettings.PrintToFile = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format("خطا در ذخیره فایل PDF: {0}", ex.Message),
                    "خطا",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CustomPrintPreviewDialog
            // 
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "CustomPrintPreviewDialog";
            this.Load += new System.EventHandler(this.CustomPrintPreviewDialog_Load);
            this.ResumeLayout(false);

        }

        private void CustomPrintPreviewDialog_Load(object sender, EventArgs e)
        {

        }
    }
}
