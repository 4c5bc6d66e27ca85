/*
 * Dialog that edits the static Form1.averageValue. The spinner starts from the current value, and
 * only the OK button writes a new value back before closing. Cancel closes through its
 * DialogResult and leaves the value unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SyroLor
{
    // طول گروه میانگین گیری (Form1.averageValue)؛ فقط اعداد صحیح از 1 به بالا
    public class SetAverageValue : Form
    {
        private NumericUpDown numericAverage;
        private Button btnOK;
        private Button btnCancel;

        public SetAverageValue()
        {
            this.Text = "تنظیم عدد طولی نمودار";
            this.Font = new Font("B Nazanin", 12, FontStyle.Bold);
            this.ClientSize = new Size(360, 150);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.RightToLeft = RightToLeft.Yes;
            this.MaximizeBox = false;

            Label lblAverage = new Label();
            lblAverage.Text = "عدد طولی نمودار:";
            lblAverage.Location = new Point(190, 25);
            lblAverage.Size = new Size(150, 30);

            numericAverage = new NumericUpDown();
            numericAverage.Location = new Point(30, 25);
            numericAverage.Size = new Size(140, 30);
            // With a minimum of 1 and no decimal places, only positive whole numbers can be
            // chosen. Form1.averageValue must already be within 1..int.MaxValue when the dialog
            // opens, or the Value assignment below throws.
            numericAverage.Minimum = 1;
            numericAverage.Maximum = int.MaxValue;
            numericAverage.DecimalPlaces = 0;
            numericAverage.RightToLeft = RightToLeft.No;
            numericAverage.Value = Form1.averageValue;

            btnOK = new Button();
            btnOK.Text = "تایید";
            btnOK.Location = new Point(190, 90);
            btnOK.Size = new Size(120, 40);
            btnOK.Click += btnOK_Click;

            btnCancel = new Button();
            btnCancel.Text = "لغو";
            btnCancel.Location = new Point(50, 90);
            btnCancel.Size = new Size(120, 40);
            btnCancel.DialogResult = DialogResult.Cancel;

            this.Controls.Add(lblAverage);
            this.Controls.Add(numericAverage);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The cast cannot overflow because Maximum is int.MaxValue. Setting DialogResult to OK
            // lets a ShowDialog caller know the value changed.
            Form1.averageValue = (int)numericAverage.Value;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
