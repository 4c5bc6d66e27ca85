/*
 * Dialog for choosing a time of day from three lists of hours, minutes and seconds. The caller
 * must set SelectedTime before showing it, because Load reads it to preselect the lists. Each list
 * change rebuilds the read-only text box. The confirm button writes back HH:mm:ss, or an empty
 * string when nothing is selected, and sets DialogResult.OK. Cancelling leaves SelectedTime as it
 * was.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyroLor
{
    public partial class TimePicker : Form
    {
        private Button btnApplyFilter;
        private RTC rtc = new RTC();

        /// <summary>
        /// Serves as both input and result: it holds the time to preselect, and after OK it holds
        /// the chosen HH:mm:ss or an empty string.
        /// </summary>
        public string SelectedTime { get; set; }

        private TextBox textBoxTime;
        private Label label20;
        private ListBox listBoxHour;
        private ListBox listBoxMinute;
        private ListBox listBoxSecond;
        private Label label21;
        private Label label22;
        private Label label23;
        private Button btnClear;
        private Button btnCancel;
        private System.ComponentModel.IContainer components = null;
        public TimePicker()
        {
            InitializeComponent();
        }

        private void TimePicker_Load(object sender, EventArgs e)
        {
            RTC.rtcTimestr time;
            // Items are zero-padded numbers starting at 0, so each item's index equals its value.
            // That lets a parsed hour, minute or second be used directly as SelectedIndex.
            for (int i = 0; i < 24; i++)
                listBoxHour.Items.Add(i.ToString("00"));
            for (int i = 0; i < 60; i++)
            {
                listBoxMinute.Items.Add(i.ToString("00"));
                listBoxSecond.Items.Add(i.ToString("00"));
            }

            textBoxTime.Text = SelectedTime;

            if (!String.IsNullOrEmpty(SelectedTime))
            {
                // A value beyond the lists, such as hour 24, makes SelectedIndex throw; a short
                // string such as 12 selects 12:00:00. Each assignment fires the change handler, so
                // the text box ends up showing the normalized time, not the raw string.
                time = rtc.RTC_String_to_Time(SelectedTime);
                listBoxHour.SelectedIndex = time.hour;
                listBoxMinute.SelectedIndex = time.minute;
                listBoxSecond.SelectedIndex = time.second;
            }
        }

        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The Text of an unselected list is empty, so a partial choice shows something like
            // 05::.
            textBoxTime.Text = listBoxHour.Text + ":" + listBoxMinute.Text + ":" + listBoxSecond.Text;
        }

        private void btnApplyFilter_Click(object sender, EventArgs e)
        {
            // All three selected gives a full time, and none selected gives an empty one. A mix is
            // refused and the dialog stays open.
            if (listBoxHour.SelectedItem != null && listBoxMinute.SelectedItem != null && listBoxSecond.SelectedItem != null)
            {
                SelectedTime = listBoxHour.Text + ":" + listBoxMinute.Text + ":" + listBoxSecond.Text;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else if (listBoxHour.SelectedItem == null && listBoxMinute.SelectedItem == null && listBoxSecond.SelectedItem == null)
            {
                SelectedTime = "";
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show("لطفا زمان را کامل انتخاب کنید یا کامل پاک کنید");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing a modal form sets DialogResult.Cancel, and SelectedTime is not changed.
            this.Close();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            listBoxHour.ClearSelected();
            listBoxMinute.ClearSelected();
            listBoxSecond.ClearSelected();
            // Each ClearSelected fires the change handler and leaves a fragment such as :: in the
            // box, so the box is emptied last.
            textBoxTime.Text = "";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private ListBox CreateListBox(string name, int x, int tabIndex)
        {
            ListBox listBox = new System.Windows.Forms.ListBox();
            listBox.Font = new System.Drawing.Font("B Nazanin", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            listBox.FormattingEnabled = true;
            listBox.ItemHeight = 38;
            listBox.Location = new System.Drawing.Point(x, 147);
            listBox.Name = name;
            // A height of 384 pixels with 38-pixel rows shows about ten items. All three lists
            // share one change handler.
            listBox.Size = new System.Drawing.Size(120, 384);
            listBox.TabIndex = tabIndex;
            listBox.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged);
            return listBox;
        }

        private Label CreateLabel(string name, string text, int x, int tabIndex)
        {
            Label label = new System.Windows.Forms.Label();
            label.AutoSize = true;
            label.Font = new System.Drawing.Font("B Nazanin", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            label.Location = new System.Drawing.Point(x, 87);
            label.Name = name;
            label.TabIndex = tabIndex;
            label.Text = text;
            return label;
        }

        private Button CreateButton(string name, string text, int x, int y, int tabIndex, EventHandler click)
        {
            Button button = new System.Windows.Forms.Button();
            button.Font = new System.Drawing.Font("B Nazanin", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            button.Location = new System.Drawing.Point(x, y);
            button.Name = name;
            button.Size = new System.Drawing.Size(171, 75);
            button.TabIndex = tabIndex;
            button.Text = text;
            button.UseVisualStyleBackColor = true;
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Builds the controls through the helper methods. label20 is then moved from the helpers'
        /// fixed label row up beside the text box, and the Load handler is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.btnApplyFilter = CreateButton("btnApplyFilter", "تایید", 114, 567, 69, this.btnApplyFilter_Click);
            this.btnClear = CreateButton("btnClear", "پاک کردن", 72, 13, 78, this.btnClear_Click);
            this.btnCancel = CreateButton("btnCancel", "لغو", 421, 567, 79, this.btnCancel_Click);
            this.listBoxSecond = CreateListBox("listBoxSecond", 114, 75);
            this.listBoxMinute = CreateListBox("listBoxMinute", 252, 70);
            this.listBoxHour = CreateListBox("listBoxHour", 391, 74);
            this.label21 = CreateLabel("label21", "ثانیه", 141, 73);
            this.label23 = CreateLabel("label23", "دقیقه", 265, 71);
            this.label22 = CreateLabel("label22", "ساعت", 398, 72);
            // 
            // textBoxTime
            // 
            this.textBoxTime = new System.Windows.Forms.TextBox();
            this.textBoxTime.BackColor = System.Drawing.Color.MediumTurquoise;
            this.textBoxTime.Font = new System.Drawing.Font("B Nazanin", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.textBoxTime.Location = new System.Drawing.Point(306, 19);
            this.textBoxTime.Name = "textBoxTime";
            this.textBoxTime.ReadOnly = true;
            this.textBoxTime.Size = new System.Drawing.Size(224, 58);
            this.textBoxTime.TabIndex = 77;
            this.textBoxTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label20
            // 
            this.label20 = CreateLabel("label20", "زمان:", 536, 76);
            this.label20.Location = new System.Drawing.Point(536, 20);
            this.label20.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            // 
            // TimePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 654);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.textBoxTime);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.listBoxHour);
            this.Controls.Add(this.listBoxMinute);
            this.Controls.Add(this.listBoxSecond);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.btnApplyFilter);
            this.Name = "TimePicker";
            this.Text = "انتخاب زمان";
            this.Load += new System.EventHandler(this.TimePicker_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
