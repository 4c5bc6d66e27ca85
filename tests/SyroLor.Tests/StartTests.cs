using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SyroLor.Tests
{
    public class StartTests
    {
        // Program.Main opens Form1; its Load gives the tables their columns, its timers the date and WiFi name.
        [Fact]
        public void Program_opens_the_main_window_with_date_clock_and_wifi_name()
        {
            Form1 form = null;
            // Main blocks in the message loop until its form closes; this timer closes it after
            // 2.5 s, giving the form's timers time to fill the labels first.
            var timer = new Timer { Interval = 2500 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                form = Application.OpenForms.OfType<Form1>().First();
                form.Close();
            };
            timer.Start();
            typeof(Form1).Assembly.GetType("SyroLor.Program").GetMethod("Main", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null);

            // Read after Main returns; the closed form still holds its labels.
            Assert.Equal(RTC.ToPersianDateString(DateTime.Now), UI.Get<Label>(form, "labelDateTime").Text);
            Assert.Matches(@"^\d\d:\d\d:\d\d$", UI.Get<Label>(form, "labelTime").Text);
            Assert.Equal(5, UI.Get<ListView>(form, "listViewData").Columns.Count);
            Assert.Equal(7, UI.Get<ListView>(form, "listViewAlarm").Columns.Count);
            // SYROLOR_WIFI_SSID, when set, replaces the default name.
            Assert.Equal(Environment.GetEnvironmentVariable("SYROLOR_WIFI_SSID") ?? "SyroLor-WiFi", UI.Get<TextBox>(form, "textBoxWiFiName").Text);
        }

        // Help → support opens the support box. (Video and manual go to Windows' shell; Mono cannot start an opener here.)
        [Fact]
        public void Help_support_opens_the_support_box()
        {
            var form = UI.ShowMain();
            string shown = null;
            UI.Answer<SupportForm2>(() => UI.Click(form, "ToolStripMenuItemSupport_Click"), box => { shown = box.Text; box.Close(); });
            Assert.Equal("پشتیبانی و تماس", shown);
            form.Close();
        }
    }
}
