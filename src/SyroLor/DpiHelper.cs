/*
 * Caches the DPI read from a control's Graphics and scales sizes designed for 96 DPI. Until
 * Initialize runs, every factor is 1; at 144 DPI, ScaleInt(10) gives 15.
 */
using System.Windows.Forms;
using System.Drawing;

namespace SyroLor
{
    public static class DpiHelper
    {
        private static float _dpiX = 96f;
        private static float _dpiY = 96f;

        public static void Initialize(Control control)
        {
            using (Graphics g = control.CreateGraphics())
            {
                _dpiX = g.DpiX;
                _dpiY = g.DpiY;
            }
        }

        public static float ScaleX(float pixels)
        {
            return pixels * (_dpiX / 96f);
        }

        public static float ScaleY(float pixels)
        {
            return pixels * (_dpiY / 96f);
        }

        public static int ScaleInt(int pixels)
        {
            // The cast truncates toward zero and uses only the horizontal DPI.
            return (int)(pixels * (_dpiX / 96f));
        }

        public static float Factor => _dpiX / 96f;
    }
}
