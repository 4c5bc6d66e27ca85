/*
 * Shows the progress of a device read by polling static Form1 fields every 100 ms on the UI
 * thread. The control box is hidden, so the window closes only when a tick sees Form1.readFlagEnd
 * set. Closing the window also disposes the timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SyroLor
{
    // نمایش پیشرفت دریافت از دستگاه؛ با پایان دریافت (Form1.readFlagEnd) بسته می شود
    public class ReadProgressBar : Form
    {
        private ProgressBar progressBar;
        private Label labelProgress;
        private Timer timerProgress;

        public ReadProgressBar()
        {
            this.Text = "در حال دریافت اطلاعات";
            this.Font = new Font("B Nazanin", 12, FontStyle.Bold);
            this.ClientSize = new Size(420, 110);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.RightToLeft = RightToLeft.Yes;
            this.ControlBox = false;
            this.ShowInTaskbar = false;

            labelProgress = new Label();
            labelProgress.Location = new Point(20, 10);
            labelProgress.Size = new Size(380, 35);
            labelProgress.TextAlign = ContentAlignment.MiddleCenter;

            progressBar = new ProgressBar();
            progressBar.Location = new Point(20, 55);
            progressBar.Size = new Size(380, 30);
            progressBar.Minimum = 0;
            // The maximum is the expected number of ARRAYLENGTH-sized blocks over ReadDateDif + 1
            // days, rounded up. The double division keeps a partial last block: for example, 2
            // days of 1440 samples in 100-sample blocks gives ceil(28.8) = 29.
            progressBar.Maximum = (int)Math.Ceiling((Form1.ReadDateDif + 1) * Form1.SAMPLESPERDAY / (double)Form1.ARRAYLENGTH);

            this.Controls.Add(labelProgress);
            this.Controls.Add(progressBar);

            timerProgress = new Timer();
            timerProgress.Interval = 100;
            timerProgress.Tick += timerProgress_Tick;
            timerProgress.Start();
            this.FormClosed += (s, e) => timerProgress.Dispose();
        }

        private void timerProgress_Tick(object sender, EventArgs e)
        {
            // The value is clamped because setting Value above Maximum throws. The label still
            // shows the raw, unclamped count.
            progressBar.Value = Math.Min(Form1.readProgressValue, progressBar.Maximum);
            labelProgress.Text = string.Format("{0} از {1}", Form1.readProgressValue, progressBar.Maximum);

            if (Form1.readFlagEnd)
            {
                timerProgress.Stop();
                this.Close();
            }
        }
    }
}
