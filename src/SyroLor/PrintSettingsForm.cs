/*
 * Shows a modal dialog for choosing printer, paper size, orientation, quality, colour and margins,
 * and exposes the choices as read-only properties after OK. The constructor builds every control
 * in code, then LoadDefaultSettings preselects the default printer, an A4 size if one exists, an
 * orientation from Form1.printType, default quality and colour. Choosing another printer reloads
 * the paper list for that printer and keeps the same paper name when it can. BtnOK_Click is the
 * only place that sets the public properties.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;


namespace SyroLor
{

    public class PrintSettingsForm : Form
    {
        private ComboBox cmbPrinter;
        private ComboBox cmbPaperSize;
        private ComboBox cmbOrientation;
        private ComboBox cmbQuality;
        private CheckBox chkColor;
        private NumericUpDown nudMarginLeft;
        private NumericUpDown nudMarginRight;
        private NumericUpDown nudMarginTop;
        private NumericUpDown nudMarginBottom;
        private Button btnOK;
        private Button btnCancel;
        private Button btnPrinterProperties;

        /// <summary>
        /// These are set only in BtnOK_Click, so after a cancel they keep their default values of
        /// null, false or 0.
        /// </summary>
        public string SelectedPrinterName { get; private set; }
        public PaperSize SelectedPaperSize { get; private set; }
        public bool IsLandscape { get; private set; }
        public bool PrintInColor { get; private set; }
        public int PrintQuality { get; private set; }
        public Margins PageMargins { get; private set; }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintSettingsForm));
            this.SuspendLayout();
            // 
            // PrintSettingsForm
            // 
            this.ClientSize = new System.Drawing.Size(278, 244);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PrintSettingsForm";
            this.Load += new System.EventHandler(this.PrintSettingsForm_Load);
            this.ResumeLayout(false);

        }

        private void PrintSettingsForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The controls must exist before LoadDefaultSettings runs, because it selects items in
        /// them.
        /// </summary>
        public PrintSettingsForm()
        {
            this.Text = "تنظیمات چاپ نمودار";
            this.Size = new Size(500, 520);

            this.StartPosition = FormStartPosition.CenterParent;
            // RightToLeft changes text direction inside controls. The explicit Locations below
            // still count from the left edge, which is why the labels sit at x = 370, at the
            // right.
            this.RightToLeft = RightToLeft.Yes;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;

            InitializeControls();
            LoadDefaultSettings();
        }

        /// <summary>
        /// Places every control at an absolute position and moves y down by rowHeight (35) per row.
        /// Labels sit at leftX, with their inputs to the left of them.
        /// </summary>
        private void InitializeControls()
        {
            int y = 20;
            int labelWidth = 100;
            int controlWidth = 250;
            int wideControlWidth = 355;
            int leftX = 370;
            int rowHeight = 35;

            // عنوان


            Label titleLabel = new Label();
            titleLabel.Text = "تنظیمات چاپ نمودار";
            titleLabel.Font = new Font("B Nazanin", 14, FontStyle.Bold);
            titleLabel.Location = new Point(150, y);
            titleLabel.Size = new Size(200, 30);
            this.Controls.Add(titleLabel);
            y += 45;

            // انتخاب پرینتر


            Label lblPrinter = new Label();
            lblPrinter.Text = "انتخاب پرینتر:";
            lblPrinter.Location = new Point(leftX, y);
            lblPrinter.Size = new Size(labelWidth, 25);
            lblPrinter.Font = new Font("B Nazanin", 12, FontStyle.Bold);

            cmbPrinter = new ComboBox();
            cmbPrinter.Location = new Point(15, y + 5);
            cmbPrinter.Size = new Size(controlWidth, 30);
            cmbPrinter.DropDownStyle = ComboBoxStyle.DropDownList;

            btnPrinterProperties = new Button();
            btnPrinterProperties.Text = "تنظیمات";
            btnPrinterProperties.Location = new Point(275, y);
            btnPrinterProperties.Size = new Size(80, 30);
            btnPrinterProperties.Click += BtnPrinterProperties_Click;
            btnPrinterProperties.Font = new Font("B Nazanin", 10, FontStyle.Bold);

            // اضافه کردن پرینترها
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                cmbPrinter.Items.Add(printer);
            }

            this.Controls.Add(lblPrinter);
            this.Controls.Add(cmbPrinter);
            this.Controls.Add(btnPrinterProperties);
            y += rowHeight;

            // سایز کاغذ
            Label lblPaperSize = new Label();
            lblPaperSize.Text = "سایز کاغذ:";
            lblPaperSize.Location = new Point(leftX, y);
            lblPaperSize.Size = new Size(labelWidth, 25);
            lblPaperSize.Font = new Font("B Nazanin", 12, FontStyle.Bold);

            cmbPaperSize = new ComboBox();
            cmbPaperSize.Location = new Point(15, y + 4);
            cmbPaperSize.Size = new Size(wideControlWidth, 30);
            cmbPaperSize.DropDownStyle = ComboBoxStyle.DropDownList;

            // اضافه کردن سایزهای کاغذ
            foreach (PaperSize paperSize in new PrintDocument().PrinterSettings.PaperSizes)
            {
                cmbPaperSize.Items.Add(paperSize);
            }

            // سایزهای کاغذ پرینتر انتخاب شده
            cmbPrinter.SelectedIndexChanged += CmbPrinter_SelectedIndexChanged;

            this.Controls.Add(lblPaperSize);
            this.Controls.Add(cmbPaperSize);
            y += rowHeight;

            // جهت صفحه
            Label lblOrientation = new Label();
            lblOrientation.Text = "جهت صفحه:";
            lblOrientation.Location = new Point(leftX, y);
            lblOrientation.Size = new Size(labelWidth, 25);
            lblOrientation.Font = new Font("B Nazanin", 12, FontStyle.Bold);

            cmbOrientation = new ComboBox();
            cmbOrientation.Location = new Point(100, y);
            cmbOrientation.Size = new Size(controlWidth, 25);
            cmbOrientation.DropDownStyle = ComboBoxStyle.DropDownList;
            // BtnOK_Click reads index 0 as landscape and index 1 as portrait.
            cmbOrientation.Items.Add("افقی");
            cmbOrientation.Items.Add("عمودی");
            cmbOrientation.Font = new Font("B Nazanin", 11, FontStyle.Bold);

            this.Controls.Add(lblOrientation);
            this.Controls.Add(cmbOrientation);
            y += rowHeight;

            // کیفیت چاپ


            Label lblQuality = new Label();
            lblQuality.Text = "کیفیت چاپ:";
            lblQuality.Location = new Point(leftX, y);
            lblQuality.Size = new Size(labelWidth, 25);
            lblQuality.Font = new Font("B Nazanin", 10, FontStyle.Bold);

            cmbQuality = new ComboBox();
            cmbQuality.Location = new Point(100, y);
            cmbQuality.Size = new Size(controlWidth, 25);
            cmbQuality.DropDownStyle = ComboBoxStyle.DropDownList;
            // The item order maps to PrintQuality in BtnOK_Click: index 0 gives 0 (printer
            // default), 1 gives 300, 2 gives 150 and 3 gives 75.
            cmbQuality.Items.Add("پیش‌فرض");
            cmbQuality.Items.Add("بالا (چاپ عکس)");
            cmbQuality.Items.Add("متوسط");
            cmbQuality.Items.Add("پایین (پیش‌نویس)");
            cmbQuality.Font = new Font("B Nazanin", 11, FontStyle.Bold);

            this.Controls.Add(lblQuality);
            this.Controls.Add(cmbQuality);
            y += rowHeight;

            // چاپ رنگی


            chkColor = new CheckBox();
            chkColor.Text = "چاپ رنگی";
            chkColor.Location = new Point(100, y);
            chkColor.Size = new Size(150, 25);
            chkColor.Font = new Font("B Nazanin", 12, FontStyle.Bold);
            chkColor.Checked = true;

            this.Controls.Add(chkColor);
            y += rowHeight;

            // حاشیه‌ها


            Label lblMargins = new Label();
            lblMargins.Text = "حاشیه ها:";
            lblMargins.Location = new Point(leftX, y);
            lblMargins.Size = new Size(labelWidth, 25);
            lblMargins.Font = new Font("B Nazanin", 12, FontStyle.Bold);
            this.Controls.Add(lblMargins);
            y += rowHeight;

            // چپ و راست
            Label lblLeft = new Label();
            lblLeft.Text = "چپ:";
            lblLeft.Location = new Point(330, y);
            lblLeft.Size = new Size(50, 25);
            lblLeft.Font = new Font("B Nazanin", 12, FontStyle.Bold);
            nudMarginLeft = new NumericUpDown();
            nudMarginLeft.Location = new Point(250, y);
            nudMarginLeft.Size = new Size(80, 25);
            // Each margin ranges from 10 to 200 and starts at 40. They become a Margins object,
            // which System.Drawing.Printing measures in hundredths of an inch, so 40 means 0.4
            // inch.
            nudMarginLeft.Minimum = 10;
            nudMarginLeft.Maximum = 200;
            nudMarginLeft.Value = 40;



            this.Controls.Add(lblLeft);
            this.Controls.Add(nudMarginLeft);


            Label lblRight = new Label();
            lblRight.Text = "راست:";
            lblRight.Location = new Point(180, y);
            lblRight.Size = new Size(50, 25);
            lblRight.Font = new Font("B Nazanin", 12, FontStyle.Bold);
            nudMarginRight = new NumericUpDown();
            nudMarginRight.Location = new Point(95, y);
            nudMarginRight.Size = new Size(80, 25);
            nudMarginRight.Minimum = 10;
            nudMarginRight.Maximum = 200;
            nudMarginRight.Value = 40;


            this.Controls.Add(lblRight);
            this.Controls.Add(nudMarginRight);

            y += rowHeight;

            // بالا و پایین


            Label lblTop = new Label();
            lblTop.Text = "بالا:";
            lblTop.Location = new Point(330, y);
            lblTop.Size = new Size(50, 25);
            lblTop.Font = new Font("B Nazanin", 12, FontStyle.Bold);
            nudMarginTop = new NumericUpDown();
            nudMarginTop.Location = new Point(250, y);
            nudMarginTop.Size = new Size(80, 25);
            nudMarginTop.Minimum = 10;
            nudMarginTop.Maximum = 200;
            nudMarginTop.Value = 40;


            this.Controls.Add(lblTop);
            this.Controls.Add(nudMarginTop);


            Label lblBottom = new Label();
            lblBottom.Text = "پایین:";
            lblBottom.Location = new Point(180, y);
            lblBottom.Size = new Size(50, 25);
            lblBottom.Font = new Font("B Nazanin", 12, FontStyle.Bold);
            nudMarginBottom = new NumericUpDown();
            nudMarginBottom.Location = new Point(95, y);
            nudMarginBottom.Size = new Size(80, 25);
            nudMarginBottom.Minimum = 10;
            nudMarginBottom.Maximum = 200;
            nudMarginBottom.Value = 40;


            this.Controls.Add(lblBottom);
            this.Controls.Add(nudMarginBottom);

            y += rowHeight + 20;

            // دکمه‌ها
            btnOK = new Button();
            btnOK.Text = "چاپ";
            btnOK.Location = new Point(200, y);
            btnOK.Size = new Size(100, 35);
            btnOK.BackColor = Color.LightGreen;
            btnOK.Font = new Font("B Nazanin", 12, FontStyle.Bold);
            btnOK.Click += BtnOK_Click;

            btnCancel = new Button();
            btnCancel.Text = "انصراف";
            btnCancel.Location = new Point(90, y);
            btnCancel.Size = new Size(100, 35);
            btnCancel.Font = new Font("B Nazanin", 12, FontStyle.Bold);
            // Setting DialogResult on a modal form closes it, so Cancel needs no explicit Close.
            btnCancel.Click += (s, e) => this.DialogResult = DialogResult.Cancel;

            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
        }

        /// <summary>
        /// Preselects in a fixed order. The printer comes first because selecting it can rebuild
        /// the paper list; paper size, orientation, quality and colour follow.
        /// </summary>
        private void LoadDefaultSettings()
        {
            // انتخاب پرینتر پیش‌فرض
            PrinterSettings ps = new PrinterSettings();
            // A new PrinterSettings starts with the default printer's name. If that name is not in
            // the list, nothing is selected and no reload happens.
            cmbPrinter.SelectedItem = ps.PrinterName;

            // انتخاب سایز کاغذ A4 پیش‌فرض
            foreach (PaperSize size in cmbPaperSize.Items)
            {
                if (size.PaperName.Contains("A4"))
                {
                    cmbPaperSize.SelectedItem = size;
                    break;
                }
            }

            if (cmbPaperSize.SelectedIndex == -1 && cmbPaperSize.Items.Count > 0)
                cmbPaperSize.SelectedIndex = 0;

            // جهت پیش‌فرض بر اساس نوع چاپ
            if (Form1.printType == 2 || Form1.printType == 1)
            {
                this.cmbOrientation.SelectedIndex = 1;
            }
            else
            {
                this.cmbOrientation.SelectedIndex = 0;

            }

            // کیفیت پیش‌فرض
            cmbQuality.SelectedIndex = 0;

            // رنگی پیش‌فرض
            chkColor.Checked = true;
        }

        /// <summary>
        /// Rebuilds the paper list for the newly chosen printer. The current paper name is saved
        /// before Clear, because clearing drops the selection, and a new size with the same name is
        /// reselected; if none matches, the first size is selected. During LoadDefaultSettings
        /// nothing is selected yet, so the saved name is null, nothing matches, and index 0 is
        /// chosen before the A4 search runs.
        /// </summary>
        private void CmbPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            string paperName = (cmbPaperSize.SelectedItem as PaperSize)?.PaperName;
            cmbPaperSize.Items.Clear();
            foreach (PaperSize paperSize in new PrinterSettings { PrinterName = cmbPrinter.SelectedItem.ToString() }.PaperSizes)
            {
                cmbPaperSize.Items.Add(paperSize);
                if (paperSize.PaperName == paperName)
                    cmbPaperSize.SelectedItem = paperSize;
            }

            if (cmbPaperSize.SelectedIndex == -1 && cmbPaperSize.Items.Count > 0)
                cmbPaperSize.SelectedIndex = 0;
        }

        /// <summary>
        /// Opens the standard print dialog preset to the chosen printer and does nothing when no
        /// printer is selected. Only the printer name is read back; reselecting it in the combo may
        /// reload the paper sizes. Any exception while the dialog is open is shown in a message box
        /// instead of propagating.
        /// </summary>
        private void BtnPrinterProperties_Click(object sender, EventArgs e)
        {
            if (cmbPrinter.SelectedItem != null)
            {
                try
                {
                    using (PrintDialog dialog = new PrintDialog())
                    {
                        dialog.PrinterSettings = new PrinterSettings();
                        dialog.PrinterSettings.PrinterName = cmbPrinter.SelectedItem.ToString();
                        if (dialog.ShowDialog() == DialogResult.OK)
                            cmbPrinter.SelectedItem = dialog.PrinterSettings.PrinterName;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("خطا در باز کردن تنظیمات پرینتر: {0}", ex.Message), "خطا");
                }
            }
        }

        /// <summary>
        /// Copies the control state into the public properties, then sets DialogResult to OK so the
        /// caller's ShowDialog returns OK. SelectedPrinterName and SelectedPaperSize are null when
        /// nothing is selected.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            SelectedPrinterName = cmbPrinter.SelectedItem?.ToString();
            SelectedPaperSize = cmbPaperSize.SelectedItem as PaperSize;
            IsLandscape = cmbOrientation.SelectedIndex == 0;
            PrintInColor = chkColor.Checked;

            // ListViewPrinter applies a nonzero value as both X and Y resolution; for example,
            // index 2 gives 150.
            switch (cmbQuality.SelectedIndex)
            {
                case 1: PrintQuality = 300; break;
                case 2: PrintQuality = 150; break;
                case 3: PrintQuality = 75; break;
                default: PrintQuality = 0; break;
            }

            // The Margins arguments are in the order left, right, top, bottom.
            PageMargins = new Margins(
                (int)nudMarginLeft.Value,
                (int)nudMarginRight.Value,
                (int)nudMarginTop.Value,
                (int)nudMarginBottom.Value);

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }


}
