/*
 * A modal dialog that asks for a print title. The text box starts with a default title. The OK
 * button copies the typed text into EnteredTitle, and both buttons close the dialog through their
 * DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SyroLor
{
    // عنوان جدول چاپی را می پرسد
    public class TitleDialogForm : Form
    {
        private TextBox txtTitle;

        /// <summary>
        /// Stays null unless OK is clicked. Cancel or closing the window leaves it null, so a
        /// caller should check the ShowDialog result before reading it.
        /// </summary>
        public string EnteredTitle { get; private set; }

        public TitleDialogForm()
        {
            this.Text = "تنظیم عنوان پرینت";
            this.Size = new Size(400, 200);
            this.Font = new Font("B Nazanin", 14, FontStyle.Bold);
            // RightToLeft flips text inside the controls but not where they sit, because
            // RightToLeftLayout is not set. So the Locations below are measured from the left
            // edge, which puts OK to the right of Cancel.
            this.RightToLeft = RightToLeft.Yes;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;

            Label lblTitle = new Label();
            lblTitle.Text = "عنوان مورد نظر را وارد کنید:";
            lblTitle.Font = new Font("B Nazanin", 13, FontStyle.Bold);
            lblTitle.Location = new Point(60, 20);
            lblTitle.Size = new Size(200, 25);

            txtTitle = new TextBox();
            txtTitle.Text = "گزارش";
            txtTitle.Location = new Point(20, 50);
            txtTitle.Size = new Size(340, 25);
            txtTitle.Font = new Font("B Nazanin", 13, FontStyle.Bold);

            Button btnOK = new Button();
            btnOK.Text = "تأیید";
            btnOK.Font = new Font("B Nazanin", 13, FontStyle.Bold);
            btnOK.Location = new Point(260, 90);
            btnOK.Size = new Size(100, 40);
            // With DialogResult set, a click ends a modal ShowDialog with OK. The Click handler
            // below runs before ShowDialog returns, so EnteredTitle is already filled when the
            // caller reads it.
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Click += (s, e) => EnteredTitle = txtTitle.Text;

            Button btnCancel = new Button();
            btnCancel.Text = "انصراف";
            btnCancel.Font = new Font("B Nazanin", 13, FontStyle.Bold);
            btnCancel.Location = new Point(150, 90);
            btnCancel.Size = new Size(100, 40);
            btnCancel.DialogResult = DialogResult.Cancel;

            this.Controls.Add(lblTitle);
            this.Controls.Add(txtTitle);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
        }
    }
}
