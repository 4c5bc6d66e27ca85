using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SyroLor
{
    static class Program
    {
        // اجازه می‌دهد تنظیمات DPI خودکار کم شود
        [DllImport("user32.dll")]
        private static extern bool SetProcessDPIAware();
        [STAThread]
        static void Main()
        {
            // اگر ویندوز Vista به بعد باشد، DPIAware را تنظیم می‌کنیم
            if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6)
            {
                // SetProcessDPIAware exists only from Windows Vista (NT 6.0) on, so earlier
                // versions skip the call.
                SetProcessDPIAware();
            }
            

            // بقیه کد اجرای برنامه
            Application.EnableVisualStyles();
            // This must run before the first window is created, or WinForms throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
