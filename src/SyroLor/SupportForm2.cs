/*
 * Fixed-size, right-to-left dialog that only shows a support message and a close button. It holds
 * no state and passes nothing back to its caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SyroLor
{
    // پشتیبانی و تماس
    public class SupportForm2 : Form
    {
        public SupportForm2()
        {
            this.Text = "پشتیبانی و تماس";
            this.Font = new Font("B Nazanin", 12, FontStyle.Bold);
            this.ClientSize = new Size(400, 160);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.RightToLeft = RightToLeft.Yes;
            this.MaximizeBox = false;

            Label lblSupport = new Label();
            lblSupport.Text = "برای پشتیبانی و تماس به سایت زیر مراجعه کنید:\nhttps://vendor.example";
            lblSupport.Location = new Point(20, 15);
            lblSupport.Size = new Size(360, 70);
            lblSupport.TextAlign = ContentAlignment.MiddleCenter;

            Button btnClose = new Button();
            btnClose.Text = "بستن";
            btnClose.Location = new Point(140, 100);
            btnClose.Size = new Size(120, 40);
            // When the dialog is shown with ShowDialog, this button closes it with
            // DialogResult.Cancel through this property alone, without any click handler.
            btnClose.DialogResult = DialogResult.Cancel;

            this.Controls.Add(lblSupport);
            this.Controls.Add(btnClose);
        }
    }
}
