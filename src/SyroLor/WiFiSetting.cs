/*
 * Dialog that takes a new WiFi name for the device, hands it to the owning Form1 through
 * OnNameReceived, and then closes. The text is passed as typed, including when it is empty, and no
 * DialogResult is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SyroLor
{
    // نام جدید وای فای دستگاه را به Form1 می دهد تا به دستگاه ارسال شود
    public class WiFiSetting : Form
    {
        private TextBox textBoxName;
        private Button btnSend;

        public WiFiSetting()
        {
            this.Text = "تنظیمات وای فای";
            this.Font = new Font("B Nazanin", 12, FontStyle.Bold);
            this.ClientSize = new Size(400, 150);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.RightToLeft = RightToLeft.Yes;
            this.MaximizeBox = false;

            Label lblName = new Label();
            lblName.Text = "نام جدید وای فای دستگاه:";
            lblName.Location = new Point(180, 15);
            lblName.Size = new Size(200, 30);

            textBoxName = new TextBox();
            textBoxName.Location = new Point(20, 50);
            textBoxName.Size = new Size(360, 30);

            btnSend = new Button();
            btnSend.Text = "ارسال";
            btnSend.Location = new Point(140, 95);
            btnSend.Size = new Size(120, 40);
            btnSend.Click += btnSend_Click;

            this.Controls.Add(lblName);
            this.Controls.Add(textBoxName);
            this.Controls.Add(btnSend);
        }

        /// <summary>
        /// Owner must be a Form1, set either by showing this form with an owner argument or by
        /// assigning Owner. With no owner the call throws NullReferenceException; with any other
        /// form type the cast throws InvalidCastException.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            ((Form1)Owner).OnNameReceived(textBoxName.Text);
            this.Close();
        }
    }
}
