/*
 * UI tests for the chart window and the daily report. Each test gets a new main form and a temp
 * .rdl path, writes a CSV of made-up quarter-hour readings to it, and loads it through the form's
 * select-file handler. It then opens Graph through a button handler and checks the charts, zoom,
 * display modes and printed page inside the dialog callback. Dispose closes the form and deletes
 * the file.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace SyroLor.Tests
{
    public class ChartTests : IDisposable
    {
        readonly Form1 form = UI.ShowMain();
        /// <summary>
        /// xUnit builds a new instance for each test, so each test writes and later deletes its own
        /// file.
        /// </summary>
        readonly string file = Path.GetTempFileName() + ".rdl";

        public void Dispose()
        {
            form.Close();
            File.Delete(file);
        }

        // Loads a data table of readings every 15 minutes from 1404/05/01 00:15:00: temperature i/10, humidity 50 + i/10.
        void LoadReadings(int count)
        {
            var lines = Enumerable.Range(1, count).Select(i =>
            {
                DateTime t = new DateTime(2025, 7, 23).AddMinutes(15 * i);
                // For example, i = 3 gives "3,0.3,50.3,00:45:00,1404/05/01". The test expects
                // 2025-07-23 to convert to 1404/05/01.
                return $"{i},{i / 10.0},{50 + i / 10.0},{t:HH:mm:ss},{RTC.ToPersianDateString(t)}";
            });
            File.WriteAllLines(file, new[] { "ردیف,دما (°C),رطوبت (%RH),زمان,تاریخ" }.Concat(lines));
            // Clicks the select-file handler, answers its file dialog with this path and closes
            // the message box that follows.
            UI.Answer(() => UI.Click(form, "btmSelectFile_Click"), UI.FileDialog(file), box => box.Close());
        }

        // Prints one page into a bitmap, as the print preview does.
        static Bitmap PrintPage(Graph graph)
        {
            // 827 by 1169 pixels is A4 at 100 dpi. The margin bounds leave 50 pixels on every side
            // (827 - 100 = 727).
            var page = new Bitmap(827, 1169);
            using (Graphics g = Graphics.FromImage(page))
            {
                g.Clear(Color.White);
                UI.Call(graph, "PrintDocument_PrintPage", null, new PrintPageEventArgs(g, new Rectangle(50, 50, 727, 1069), new Rectangle(0, 0, 827, 1169), null));
            }
            return page;
        }

        /// <summary>
        /// Samples 40 pixels on a diagonal, from (100, top) to (685, top + 390). The page counts as
        /// drawn if any of them is not white.
        /// </summary>
        static bool Drawn(Bitmap page, int top) =>
            Enumerable.Range(0, 40).Any(i => page.GetPixel(100 + i * 15, top + i * 10).ToArgb() != Color.White.ToArgb());

        // One point a row in each chart, labelled with its date and time; the date range is the first and last row;
        // a drag zooms both charts, a right click resets; the combined view fills both series and zooms; the page prints the charts.
        [Fact]
        public void Chart_draws_each_row_zooms_and_prints()
        {
            LoadReadings(8);
            UI.Answer<Graph>(() => UI.Click(form, "btnDrawChart_Click"), graph =>
            {
                var temperature = UI.Get<Chart>(graph, "chartTemperature");
                var humidity = UI.Get<Chart>(graph, "chartHumidity");
                var points = temperature.Series["دما"].Points;
                Assert.Equal(8, points.Count);
                // Index 2 is row i = 3: temperature 0.3 at 00:45:00, with the date and time on two
                // label lines.
                Assert.Equal(0.3, points[2].YValues[0]);
                Assert.Equal("1404/05/01\n00:45:00", points[2].AxisLabel);
                Assert.Equal(50.8, humidity.Series["رطوبت"].Points[7].YValues[0]);
                Assert.Equal(new DateTime(2025, 7, 23, 0, 15, 0), UI.Get<DateTime>(graph, "currentStartDate"));
                // Row 8 is 8 × 15 = 120 minutes after midnight, which is 02:00.
                Assert.Equal(new DateTime(2025, 7, 23, 2, 0, 0), UI.Get<DateTime>(graph, "currentEndDate"));

                // Drags across the middle half of a chart's plot area; gives the height it dragged at.
                int DragAcross(Chart chart)
                {
                    var plot = (Rectangle)typeof(Chart).GetProperty("PlotArea", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(chart);
                    int middle = plot.Top + plot.Height / 2;
                    // X spans 00:15 to 02:00 (105 minutes), so the middle half is about 00:41 to
                    // 01:34. The first and last readings inside it are 00:45 and 01:30, which the
                    // zoomed texts show.
                    UI.Call(chart, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, plot.Left + plot.Width / 4, middle, 0));
                    UI.Call(chart, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, plot.Right - plot.Width / 4, middle, 0));
                    return middle;
                }
                int y = DragAcross(temperature);
                Assert.True(humidity.ChartAreas[0].AxisX.ScaleView.IsZoomed);
                Assert.Equal(temperature.ChartAreas[0].AxisX.ScaleView.ViewMinimum, humidity.ChartAreas[0].AxisX.ScaleView.ViewMinimum);
                Assert.Equal("1404/05/01 00:45:00", UI.Get<string>(graph, "zoomedStartDateText"));
                Assert.Equal("1404/05/01 01:30:00", UI.Get<string>(graph, "zoomedEndDateText"));
                // A right click on the temperature chart also clears the humidity chart's zoom.
                UI.Call(temperature, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, y, y, 0));
                Assert.False(humidity.ChartAreas[0].AxisX.ScaleView.IsZoomed);

                Assert.True(Drawn(PrintPage(graph), 200));

                UI.Call(graph, "ChangeChartDisplay", "temp");
                UI.Call(graph, "ChangeChartDisplay", "hum");
                var split = UI.Get<SplitContainer>(graph, "splitContainer");
                // After choosing temp and then hum, only the humidity panel stays visible.
                Assert.True(split.Panel1Collapsed);
                Assert.False(split.Panel2Collapsed);

                UI.Call(graph, "ChangeChartDisplay", "combined");
                var combined = UI.Get<Chart>(graph, "chartCombined");
                Assert.Equal(8, combined.Series["دما"].Points.Count);
                // The first humidity reading is 50 + 1/10.
                Assert.Equal(50.1, combined.Series["رطوبت"].Points[0].YValues[0]);
                DragAcross(combined);
                Assert.Equal("1404/05/01 00:45:00", UI.Get<string>(graph, "zoomedStartDateText"));
                graph.Close();
            });
        }

        // The daily report groups two days of 96 readings into 96 rows of means, numbered from 1, and prints the table's first and last dates.
        [Fact]
        public void Report_averages_two_days_into_96_rows()
        {
            // 192 quarter-hours are 48 hours, from 00:15 on the first day to 00:00 on the third,
            // which is why the end date is 1404/05/03.
            LoadReadings(192);
            UI.Answer<Graph>(() => UI.Click(form, "btnDrawReport_Click"), graph =>
            {
                var report = UI.Get<ListView>(form, "reportItems");
                Assert.Equal(96, report.Items.Count);
                // Each report row averages two consecutive readings, so 192 readings give 96 rows.
                // Row 0 shows the time of reading 2, 00:30:00.
                Assert.Equal("0.2", report.Items[0].SubItems[1].Text);    // (0.1 + 0.2) / 2, shown to one decimal as F1 gives
                Assert.Equal("69.2", report.Items[95].SubItems[2].Text);  // (69.1 + 69.2) / 2
                Assert.Equal("96", report.Items[95].Text);
                Assert.Equal("00:30:00", report.Items[0].SubItems[3].Text);
                // The report's chart has one point per report row.
                Assert.Equal(96, UI.Get<Chart>(graph, "chartTemperature").Series["دما"].Points.Count);
                Assert.Equal("1404/05/01", Form1.startDateReport);
                Assert.Equal("1404/05/03", Form1.endDateReport);
                Assert.True(Drawn(PrintPage(graph), 200));
                graph.Close();
            });
        }
    }
}
