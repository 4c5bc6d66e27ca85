/*
 * A modal Jalali date picker built from three list boxes for day, month and year. On load it fills
 * the days 1–31, the twelve month names and the years 1404–1453, then preselects the date that
 * RTC.RTC_String_to_Date_Jalali parses from SelectedDate. Each list's change handler asks
 * RTC.GetNumberOfDays for the length of the chosen month and year, trims or extends the day list
 * to that length, and shows the choice in a read-only text box. Confirming writes SelectedDate
 * back as year/MM/dd, or as an empty string when all three lists are cleared. Cancel closes
 * without changing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SyroLor
{
    public partial class DatePickerShamsi : Form
    {
        /// <summary>
        /// List index 0 is this year, so year = index + 1404, and DATE_YEAR_LENGTH gives 50 entries
        /// from 1404 to 1453.
        /// </summary>
        private const int DATE_START_YEAR = 1404;
        private const int DATE_YEAR_LENGTH = 50;
        private Button btnApplyFilter;
        private RTC rtc = new RTC();

        /// <summary>
        /// Callers set this before showing the form so the current date is preselected, and read it
        /// after an OK result.
        /// </summary>
        public string SelectedDate { get; set; }

        private TextBox textBoxEndDate;
        private Label label20;
        private ListBox listBoxYear;
        private ListBox listBoxDay;
        private Label label21;
        private Label label22;
        private Label label23;
        private ListBox listBoxMonth;
        private Button btnClear;
        private Button btnCancel;
        private System.ComponentModel.IContainer components = null;
        public DatePickerShamsi()
        {
            InitializeComponent();
        }

        private void DatePickerShamsi_Load(object sender, EventArgs e)
        {

            RTC.rtcDatastr date;
            for (int i = 1; i < 32; i++)
                listBoxDay.Items.Add(i.ToString());

            listBoxMonth.Items.Add("فروردین");
            listBoxMonth.Items.Add("اردیبهشت");
            listBoxMonth.Items.Add("خرداد");
            listBoxMonth.Items.Add("تیر");
            listBoxMonth.Items.Add("مرداد");
            listBoxMonth.Items.Add("شهریور");
            listBoxMonth.Items.Add("مهر");
            listBoxMonth.Items.Add("آبان");
            listBoxMonth.Items.Add("آذر");
            listBoxMonth.Items.Add("دی");
            listBoxMonth.Items.Add("بهمن");
            listBoxMonth.Items.Add("اسفند");

            for (int i = 0; i < SyroLor.DatePickerShamsi.DATE_YEAR_LENGTH; i++)
                listBoxYear.Items.Add((SyroLor.DatePickerShamsi.DATE_START_YEAR + i).ToString());

            // The string is parsed even when it is empty, but the result is used only inside the
            // non-empty check below.
            date = rtc.RTC_String_to_Date_Jalali(SelectedDate);

            textBoxEndDate.Text = SelectedDate;

            if (!String.IsNullOrEmpty(SelectedDate))
            {
                // Each index is the date field minus the list's first value. For example,
                // 1405/03/07 gives day index 6, month index 2 and year index 1, so the year must
                // lie within 1404–1453.
                listBoxDay.SelectedIndex = (date.date - 1);
                listBoxMonth.SelectedIndex = (date.month - 1);
                listBoxYear.SelectedIndex = (date.year - SyroLor.DatePickerShamsi.DATE_START_YEAR);
            }
        }

        private void listBoxDay_SelectedValueChanged(object sender, EventArgs e)
        {
            // The month index and year index are turned back into real values; for example, Esfand
            // at index 11 is passed as month 12. The day list is then cut or grown until its count
            // equals the returned length, so switching from a 31-day month to a 30-day month
            // removes "31".
            int temp = rtc.GetNumberOfDays((listBoxMonth.SelectedIndex + 1), (listBoxYear.SelectedIndex + SyroLor.DatePickerShamsi.DATE_START_YEAR));
            if (listBoxDay.Items.Count > temp)
            {
                while (listBoxDay.Items.Count > temp)
                    listBoxDay.Items.RemoveAt(listBoxDay.Items.Count - 1);
            }
            else if (listBoxDay.Items.Count < temp)
            {
                while (listBoxDay.Items.Count < temp)
                    listBoxDay.Items.Add(((listBoxDay.Items.Count) + 1));
            }
            // The preview uses the displayed texts, so it shows the month name rather than its
            // number.
            textBoxEndDate.Text = listBoxDay.Text + " " + listBoxMonth.Text + " " + listBoxYear.Text;
        }

        private void listBoxMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The same resize-and-preview steps as the day handler, because a new month can change
            // the number of valid days.
            int temp = rtc.GetNumberOfDays((listBoxMonth.SelectedIndex + 1), (listBoxYear.SelectedIndex + SyroLor.DatePickerShamsi.DATE_START_YEAR));
            if (listBoxDay.Items.Count > temp)
            {
                while (listBoxDay.Items.Count > temp)
                    listBoxDay.Items.RemoveAt(listBoxDay.Items.Count - 1);
            }
            else if (listBoxDay.Items.Count < temp)
            {
                while (listBoxDay.Items.Count < temp)
                    listBoxDay.Items.Add(((listBoxDay.Items.Count) + 1));
            }
            textBoxEndDate.Text = listBoxDay.Text + " " + listBoxMonth.Text + " " + listBoxYear.Text;
        }

        private void listBoxYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The same steps again, because the year also feeds the day count.
            int temp = rtc.GetNumberOfDays((listBoxMonth.SelectedIndex + 1), (listBoxYear.SelectedIndex + SyroLor.DatePickerShamsi.DATE_START_YEAR));
            if (listBoxDay.Items.Count > temp)
            {
                while (listBoxDay.Items.Count > temp)
                    listBoxDay.Items.RemoveAt(listBoxDay.Items.Count - 1);
            }
            else if (listBoxDay.Items.Count < temp)
            {
                while (listBoxDay.Items.Count < temp)
                    listBoxDay.Items.Add(((listBoxDay.Items.Count) + 1));
            }
            textBoxEndDate.Text = listBoxDay.Text + " " + listBoxMonth.Text + " " + listBoxYear.Text;
        }

        private void btnApplyFilter_Click(object sender, EventArgs e)
        {
            if (listBoxDay.SelectedItem != null && listBoxMonth.SelectedItem != null && listBoxYear.SelectedItem != null)
            {
                // The date is built from indices plus one, padded to two digits. For example, year
                // 1404, Mehr (index 6) and day index 8 give "1404/07/09".
                SelectedDate = listBoxYear.Text + "/" + String.Format("{0:D2}", (listBoxMonth.SelectedIndex + 1)) + "/" + String.Format("{0:D2}", (listBoxDay.SelectedIndex + 1));
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else if (listBoxDay.SelectedItem == null && listBoxMonth.SelectedItem == null && listBoxYear.SelectedItem == null)
            {
                SelectedDate = "";
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // A partial selection keeps the dialog open until the user completes it or clears
                // it.
                MessageBox.Show("لطفا تاریخ را کامل انتخاب کنید یا کامل پاک کنید");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            listBoxYear.ClearSelected();
            listBoxMonth.ClearSelected();
            listBoxDay.ClearSelected();
            // The text box is cleared after the lists, so it ends empty even if a selection-change
            // handler rewrote it.
            textBoxEndDate.Text = "";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatePickerShamsi));
            this.btnApplyFilter = new System.Windows.Forms.Button();
            this.textBoxEndDate = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.listBoxYear = new System.Windows.Forms.ListBox();
            this.listBoxDay = new System.Windows.Forms.ListBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.listBoxMonth = new System.Windows.Forms.ListBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnApplyFilter
            // 
            this.btnApplyFilter.Font = new System.Drawing.Font("B Nazanin", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.btnApplyFilter.Location = new System.Drawing.Point(114, 567);
            this.btnApplyFilter.Name = "btnApplyFilter";
            this.btnApplyFilter.Size = new System.Drawing.Size(171, 75);
            this.btnApplyFilter.TabIndex = 69;
            this.btnApplyFilter.Text = "تایید";
            this.btnApplyFilter.UseVisualStyleBackColor = true;
            this.btnApplyFilter.Click += new System.EventHandler(this.btnApplyFilter_Click);
            // 
            // textBoxEndDate
            // 
            this.textBoxEndDate.BackColor = System.Drawing.Color.MediumTurquoise;
            this.textBoxEndDate.Font = new System.Drawing.Font("B Nazanin", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.textBoxEndDate.Location = new System.Drawing.Point(306, 19);
            this.textBoxEndDate.Name = "textBoxEndDate";
            this.textBoxEndDate.ReadOnly = true;
            this.textBoxEndDate.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.textBoxEndDate.Size = new System.Drawing.Size(224, 58);
            this.textBoxEndDate.TabIndex = 77;
            this.textBoxEndDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("B Nazanin", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label20.Location = new System.Drawing.Point(536, 20);
            this.label20.Name = "label20";
            this.label20.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label20.Size = new System.Drawing.Size(98, 57);
            this.label20.TabIndex = 76;
            this.label20.Text = "تاریخ:";
            // 
            // listBoxYear
            // 
            this.listBoxYear.Font = new System.Drawing.Font("B Nazanin", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.listBoxYear.FormattingEnabled = true;
            this.listBoxYear.ItemHeight = 38;
            this.listBoxYear.Location = new System.Drawing.Point(114, 147);
            this.listBoxYear.Name = "listBoxYear";
            this.listBoxYear.Size = new System.Drawing.Size(120, 384);
            this.listBoxYear.TabIndex = 75;
            this.listBoxYear.SelectedIndexChanged += new System.EventHandler(this.listBoxYear_SelectedIndexChanged);
            // 
            // listBoxDay
            // 
            this.listBoxDay.Font = new System.Drawing.Font("B Nazanin", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.listBoxDay.FormattingEnabled = true;
            this.listBoxDay.ItemHeight = 38;
            this.listBoxDay.Location = new System.Drawing.Point(391, 147);
            this.listBoxDay.Name = "listBoxDay";
            this.listBoxDay.Size = new System.Drawing.Size(120, 384);
            this.listBoxDay.TabIndex = 74;
            this.listBoxDay.SelectedValueChanged += new System.EventHandler(this.listBoxDay_SelectedValueChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("B Nazanin", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label21.Location = new System.Drawing.Point(141, 87);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(78, 57);
            this.label21.TabIndex = 73;
            this.label21.Text = "سال";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("B Nazanin", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label22.Location = new System.Drawing.Point(398, 87);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(67, 57);
            this.label22.TabIndex = 72;
            this.label22.Text = "روز";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("B Nazanin", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label23.Location = new System.Drawing.Point(275, 87);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(60, 57);
            this.label23.TabIndex = 71;
            this.label23.Text = "ماه";
            // 
            // listBoxMonth
            // 
            this.listBoxMonth.Font = new System.Drawing.Font("B Nazanin", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.listBoxMonth.FormattingEnabled = true;
            this.listBoxMonth.ItemHeight = 38;
            this.listBoxMonth.Location = new System.Drawing.Point(252, 147);
            this.listBoxMonth.Name = "listBoxMonth";
            this.listBoxMonth.Size = new System.Drawing.Size(120, 384);
            this.listBoxMonth.TabIndex = 70;
            this.listBoxMonth.SelectedIndexChanged += new System.EventHandler(this.listBoxMonth_SelectedIndexChanged);
            // 
            // btnClear
            // 
            this.btnClear.Font = new System.Drawing.Font("B Nazanin", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.btnClear.Location = new System.Drawing.Point(72, 13);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(171, 75);
            this.btnClear.TabIndex = 78;
            this.btnClear.Text = "پاک کردن";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("B Nazanin", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCancel.Location = new System.Drawing.Point(421, 567);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(171, 75);
            this.btnCancel.TabIndex = 79;
            this.btnCancel.Text = "لغو";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DatePickerShamsi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 654);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.textBoxEndDate);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.listBoxYear);
            this.Controls.Add(this.listBoxDay);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.listBoxMonth);
            this.Controls.Add(this.btnApplyFilter);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DatePickerShamsi";
            this.Text = "انتخاب تاریخ";
            this.Load += new System.EventHandler(this.DatePickerShamsi_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
