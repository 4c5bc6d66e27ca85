/*
 * Shows temperature and humidity readings from the rows of a supplied ListView as zoomable line
 * charts, and prints the visible chart under a title and a date-range header. The constructor
 * builds everything in a fixed order: print objects, the two stacked charts in a SplitContainer,
 * their data, a hidden combined chart, the button bar, and finally the overall date range. The
 * radio buttons call ChangeChartDisplay, which toggles which charts are visible.
 * PrintDocument_PrintPage later reads that same visibility to decide what to render. Zoom events
 * on the charts call GetZoomedRangeFromChart, which stores the zoomed label range in fields that
 * the print handler uses for the header dates.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace SyroLor
{
    public partial class Graph : Form
    {
        /// <summary>
        /// Takes the ListView whose rows supply the data: sub-item 1 is parsed as temperature, 2 as
        /// humidity, 3 as an H:M:S time and 4 as a slash-separated Persian date. The call order
        /// matters. DrawCharts needs the charts built by CreateCharts, and AddSelectionControls
        /// moves splitContainer, so it must follow CreateCharts. The combined chart stays empty
        /// until the user selects that view.
        /// </summary>
        public Graph(ListView listView)
        {
            InitializeComponent();
            // Must be assigned before DrawCharts and CalculateCurrentDateRange run, because both
            // read its rows.
            mainListView = listView;
            this.Text = "نمودار دما و رطوبت";
            this.Size = new Size(1000, 700);
            this.StartPosition = FormStartPosition.CenterParent;
            this.WindowState = FormWindowState.Maximized;
            SetupPrinting();
            CreateCharts();
            DrawCharts();
            CreateCombinedChart();
            AddSelectionControls();
            CalculateCurrentDateRange();
            // CreateCharts sized the splitter from ClientSize during construction. This handler
            // re-halves it from the container's own height when the form loads.
            this.Load += (s, e) =>
            {
                if (splitContainer != null)
                {
                    splitContainer.SplitterDistance = splitContainer.Height / 2;
                }
            };
        }

        private ListView mainListView;
        private Chart chartTemperature, chartHumidity, chartCombined;
        private SplitContainer splitContainer;
        private Panel tempPanel, humPanel;
        /// <summary>
        /// Earliest and latest row timestamps, filled by CalculateCurrentDateRange. They are
        /// printed as the header range when no zoom range is stored and graphType is not 1.
        /// </summary>
        private DateTime currentStartDate, currentEndDate;
        private bool hasDateRange = false;
        /// <summary>
        /// Heading drawn at the top of the printed page. It is replaced only when the title dialog
        /// closes with OK.
        /// </summary>
        private string printTitle = "نمودار دما و رطوبت";
        private PrintDocument printDocument;
        private PrintPreviewDialog printPreviewDialog;
        /// <summary>
        /// Set by GetZoomedRangeFromChart. While true, the print header shows the two zoomed texts
        /// (date and time of the first and last visible point) instead of the full date range.
        /// </summary>
        private bool isZoomed = false;
        private string zoomedStartDateText;
        private string zoomedEndDateText;
        /// <summary>
        /// Re-entrancy flag for SyncZoomBetweenCharts. While one chart's X view is being copied to
        /// the other, a nested sync call returns at once, so the charts cannot keep copying zoom
        /// back and forth.
        /// </summary>
        private bool isSyncing = false;

        /// <summary>
        /// The document and preview dialog are created once and reused by every print.
        /// ApplyPrintSettings mutates this same document, so earlier choices carry over to later
        /// prints unless overwritten.
        /// </summary>
        private void SetupPrinting()
        {
            printDocument = new PrintDocument();
            printPreviewDialog = new PrintPreviewDialog();

            printDocument.DocumentName = "ChartPrint";
            printDocument.PrintPage += PrintDocument_PrintPage;
        }

        /// <summary>
        /// Copies choices from the settings dialog onto printDocument. The printer name and paper
        /// size keep their previous values when the dialog leaves them empty or null. Orientation,
        /// color and margins are overwritten on every call. A positive PrintQuality becomes a
        /// custom resolution with equal X and Y, so 300 gives 300 by 300. Zero or less keeps the
        /// previous resolution.
        /// </summary>
        private void ApplyPrintSettings(PrintSettingsForm settings)
        {
            if (!string.IsNullOrEmpty(settings.SelectedPrinterName))
            {
                printDocument.PrinterSettings.PrinterName = settings.SelectedPrinterName;
            }

            if (settings.SelectedPaperSize != null)
            {
                printDocument.DefaultPageSettings.PaperSize = settings.SelectedPaperSize;
            }

            printDocument.DefaultPageSettings.Landscape = settings.IsLandscape;
            printDocument.DefaultPageSettings.Color = settings.PrintInColor;
            printDocument.DefaultPageSettings.Margins = settings.PageMargins;

            if (settings.PrintQuality > 0)
            {
                printDocument.DefaultPageSettings.PrinterResolution =
                    new PrinterResolution()
                    {
                        Kind = PrinterResolutionKind.Custom,
                        X = settings.PrintQuality,
                        Y = settings.PrintQuality
                    };
            }
        }

        /// <summary>
        /// Builds the stacked layout, with temperature in the top panel and humidity in the bottom
        /// one. Each chart's AxisViewChanged handler copies its X zoom onto the other chart only
        /// while both panels are shown. It then records that chart's zoom range for printing.
        /// </summary>
        private void CreateCharts()
        {
            splitContainer = new SplitContainer();
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Orientation = Orientation.Horizontal;
            splitContainer.SplitterDistance = this.ClientSize.Height / 2;
            splitContainer.Visible = true;

            tempPanel = new Panel();
            tempPanel.Dock = DockStyle.Fill;

            humPanel = new Panel();
            humPanel.Dock = DockStyle.Fill;

            splitContainer.Panel1.Controls.Add(tempPanel);
            splitContainer.Panel2.Controls.Add(humPanel);

            this.Controls.Add(splitContainer);

            chartTemperature = CreateSingleChart("دما", "دما (°C)", Color.Red);
            chartTemperature.Dock = DockStyle.Fill;
            chartTemperature.AxisViewChanged += (s, e) =>
            {
                // When a panel is collapsed, the hidden chart is not synced, so switching back to
                // both shows it at its own previous zoom.
                if (splitContainer.Visible && !splitContainer.Panel1Collapsed && !splitContainer.Panel2Collapsed)
                {
                    SyncZoomBetweenCharts(chartTemperature, chartHumidity);
                }
                // Runs even when no sync happens, so printing a single chart still gets its header
                // dates from the latest zoom.
                GetZoomedRangeFromChart(chartTemperature);
            };
            tempPanel.Controls.Add(chartTemperature);

            chartHumidity = CreateSingleChart("رطوبت", "رطوبت (%RH)", Color.Blue);
            chartHumidity.Dock = DockStyle.Fill;
            chartHumidity.AxisViewChanged += (s, e) =>
            {
                if (splitContainer.Visible && !splitContainer.Panel1Collapsed && !splitContainer.Panel2Collapsed)
                {
                    SyncZoomBetweenCharts(chartHumidity, chartTemperature);
                }
                GetZoomedRangeFromChart(chartHumidity);
            };
            humPanel.Controls.Add(chartHumidity);
        }

        /// <summary>
        /// Builds one chart with a single zoomable area and one line series whose Name is the title
        /// argument. DrawCharts looks the series up by that same string, so the two must match. The
        /// lambdas registered here close over the local chart variable, so each chart's handlers
        /// act on that chart.
        /// </summary>
        private Chart CreateSingleChart(string title, string yTitle, Color color)
        {
            var chart = new Chart();

            var chartArea = new ChartArea();
            chartArea.AxisX.Title = "تاریخ و زمان";
            chartArea.AxisX.TitleFont = new Font("B Nazanin", 15, FontStyle.Bold);
            chartArea.AxisX.LabelStyle.Font = new Font("B Nazanin", 15, FontStyle.Bold);
            chartArea.AxisX.LabelStyle.IsStaggered = false;
            chartArea.AxisX.MajorGrid.Enabled = true;
            chartArea.AxisX.MajorGrid.LineColor = Color.LightGray;

            chartArea.AxisY.Title = yTitle;
            chartArea.AxisY.TitleFont = new Font("B Nazanin", 15, FontStyle.Bold);
            chartArea.AxisY.LabelStyle.Font = new Font("B Nazanin", 15, FontStyle.Bold);
            chartArea.AxisY.LabelStyle.IsStaggered = false;
            chartArea.AxisY.MajorGrid.Enabled = true;
            chartArea.AxisY.MajorGrid.LineColor = Color.LightGray;

            // Enabling user selection on both cursors, together with Zoomable on both axes, lets a
            // mouse drag zoom X and Y. The resulting AxisViewChanged events drive the syncing and
            // the range capture.
            chartArea.CursorX.IsUserEnabled = true;
            chartArea.CursorX.IsUserSelectionEnabled = true;
            chartArea.CursorY.IsUserEnabled = true;
            chartArea.CursorY.IsUserSelectionEnabled = true;
            chartArea.AxisX.ScaleView.Zoomable = true;
            chartArea.AxisY.ScaleView.Zoomable = true;

            chartArea.CursorX.SelectionColor = Color.FromArgb(80, 100, 150, 255);
            chartArea.CursorX.SelectionColor = Color.FromArgb(80, 100, 200, 255);
            chartArea.CursorY.SelectionColor = Color.FromArgb(80, 100, 200, 255);

            chartArea.CursorX.LineColor = Color.Pink;
            chartArea.CursorY.LineColor = Color.Pink;

            chart.ChartAreas.Add(chartArea);
            // Customize is raised as the chart prepares to draw, so these fonts and the
            // non-staggered X labels are reapplied on every render rather than set only once
            // above.
            chart.Customize += (sender, e) =>
            {
                var labelFont = new Font("B Nazanin", 15, FontStyle.Bold);
                var titleFont = new Font("B Nazanin", 15, FontStyle.Bold);

                chart.ChartAreas[0].AxisX.LabelStyle.Font = labelFont;
                chart.ChartAreas[0].AxisY.LabelStyle.Font = labelFont;
                chart.ChartAreas[0].AxisX.TitleFont = titleFont;
                chart.ChartAreas[0].AxisY.TitleFont = titleFont;
                chart.ChartAreas[0].AxisX.LabelStyle.IsStaggered = false;
            };

            var series = new Series();
            series.Name = title;
            series.ChartType = SeriesChartType.Line;
            series.Color = color;
            series.BorderWidth = 2;
            series.MarkerStyle = MarkerStyle.Circle;
            series.MarkerSize = 6;
            chart.Series.Add(series);

            var chartTitle = new Title($"نمودار تغییرات {title}");
            chartTitle.Font = new Font("B Nazanin", 18, FontStyle.Bold);
            chart.Titles.Add(chartTitle);

            var legend = new Legend();
            legend.Font = new Font("B Nazanin", 16, FontStyle.Regular);
            chart.Legends.Add(legend);

            // A right-click undoes zoom on both axes of this chart. With both panels shown, only
            // the partner chart's X axis is reset. This matches the sync, which copies only X, so
            // the partner's Y zoom is kept.
            chart.MouseClick += (s, e) =>
            {
                if (e.Button == MouseButtons.Right)
                {
                    chart.ChartAreas[0].AxisX.ScaleView.ZoomReset();
                    chart.ChartAreas[0].AxisY.ScaleView.ZoomReset();

                    if (splitContainer != null && splitContainer.Visible &&
                        !splitContainer.Panel1Collapsed && !splitContainer.Panel2Collapsed)
                    {
                        // A reference comparison picks the partner chart. The null checks cover a
                        // partner field that has not been assigned yet.
                        if (chart == chartTemperature && chartHumidity != null)
                        {
                            chartHumidity.ChartAreas[0].AxisX.ScaleView.ZoomReset();
                        }
                        else if (chart == chartHumidity && chartTemperature != null)
                        {
                            chartTemperature.ChartAreas[0].AxisX.ScaleView.ZoomReset();
                        }
                    }
                }
            };

            // Stores this chart's zoomed range whenever its view changes, so the print header
            // follows the most recently zoomed chart.
            chart.AxisViewChanged += (s, e) =>
            {
                GetZoomedRangeFromChart(chart);
            };

            return chart;
        }

        /// <summary>
        /// Copies the source's X-axis view to the target, or clears the target's zoom when the
        /// source is not zoomed. Only the first chart area is used, and the Y axis is never copied.
        /// Errors go to the debug output only. The finally block clears isSyncing on every path,
        /// including the early return, so a failed sync does not block later ones.
        /// </summary>
        private void SyncZoomBetweenCharts(Chart sourceChart, Chart targetChart)
        {
            if (isSyncing) return;

            try
            {
                if (sourceChart.ChartAreas.Count == 0 || targetChart.ChartAreas.Count == 0)
                    return;

                var sourceArea = sourceChart.ChartAreas[0];
                var targetArea = targetChart.ChartAreas[0];

                isSyncing = true;

                // If the user drags over X 10 to 25 on the source, the target calls Zoom(10, 25).
                // Both charts use the row index as X, so the target then shows the same rows.
                if (sourceArea.AxisX.ScaleView.IsZoomed)
                {
                    double min = sourceArea.AxisX.ScaleView.ViewMinimum;
                    double max = sourceArea.AxisX.ScaleView.ViewMaximum;
                    targetArea.AxisX.ScaleView.Zoom(min, max);
                }
                else
                {
                    targetArea.AxisX.ScaleView.ZoomReset();
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine($"خطا در همگام‌سازی زوم: {ex.Message}");
            }
            finally
            {
                isSyncing = false;
            }
        }

        /// <summary>
        /// Builds the hidden combined chart: temperature on the primary Y axis and humidity on the
        /// secondary Y2 axis, so each keeps its own scale. The series names must match the ones
        /// DrawCombinedChart looks up. Only X and the primary Y are made zoomable, yet a
        /// right-click resets Y2 as well.
        /// </summary>
        private void CreateCombinedChart()
        {
            chartCombined = new Chart();
            chartCombined.Dock = DockStyle.Fill;
            chartCombined.Visible = false;

            var chartArea = new ChartArea();

            chartArea.AxisX.Title = "تاریخ و زمان";
            chartArea.AxisX.TitleFont = new Font("B Nazanin", 15, FontStyle.Bold);
            chartArea.AxisX.LabelStyle.Font = new Font("B Nazanin", 15, FontStyle.Bold);
            chartArea.AxisX.LabelStyle.IsStaggered = false;
            chartArea.AxisX.MajorGrid.Enabled = true;

            chartArea.AxisY.Title = "دما (°C)";
            chartArea.AxisY.TitleFont = new Font("B Nazanin", 15, FontStyle.Bold);
            chartArea.AxisY.LabelStyle.Font = new Font("B Nazanin", 15, FontStyle.Bold);
            chartArea.AxisY.LabelStyle.IsStaggered = false;
            chartArea.AxisY.MajorGrid.Enabled = true;

            // Y2 carries the humidity scale. Its grid is off, so only the primary axis draws
            // horizontal grid lines.
            chartArea.AxisY2.Enabled = AxisEnabled.True;
            chartArea.AxisY2.Title = "رطوبت (%RH)";
            chartArea.AxisY2.TitleFont = new Font("B Nazanin", 15, FontStyle.Bold);
            chartArea.AxisY2.LabelStyle.Font = new Font("B Nazanin", 15, FontStyle.Bold);
            chartArea.AxisY2.MajorGrid.Enabled = false;

            chartArea.CursorX.IsUserEnabled = true;
            chartArea.CursorX.IsUserSelectionEnabled = true;
            chartArea.CursorY.IsUserEnabled = true;
            chartArea.CursorY.IsUserSelectionEnabled = true;
            chartArea.AxisX.ScaleView.Zoomable = true;
            chartArea.AxisY.ScaleView.Zoomable = true;

            chartArea.CursorX.SelectionColor = Color.FromArgb(80, 100, 150, 255);
            chartArea.CursorX.SelectionColor = Color.FromArgb(80, 100, 200, 255);
            chartArea.CursorY.SelectionColor = Color.FromArgb(80, 100, 200, 255);

            chartArea.CursorX.LineColor = Color.Pink;
            chartArea.CursorY.LineColor = Color.Pink;

            chartCombined.ChartAreas.Add(chartArea);
            chartCombined.Customize += (sender, e) =>
            {
                var labelFont = new Font("B Nazanin", 15, FontStyle.Bold);
                var titleFont = new Font("B Nazanin", 15, FontStyle.Bold);

                chartCombined.ChartAreas[0].AxisX.LabelStyle.Font = labelFont;
                chartCombined.ChartAreas[0].AxisY.LabelStyle.Font = labelFont;
                chartCombined.ChartAreas[0].AxisX.TitleFont = titleFont;
                chartCombined.ChartAreas[0].AxisY.TitleFont = titleFont;
                chartCombined.ChartAreas[0].AxisX.LabelStyle.IsStaggered = false;
            };

            var seriesTemp = new Series();
            seriesTemp.Name = "دما";
            seriesTemp.ChartType = SeriesChartType.Line;
            seriesTemp.Color = Color.Red;
            seriesTemp.BorderWidth = 2;
            seriesTemp.MarkerStyle = MarkerStyle.Circle;
            seriesTemp.MarkerSize = 5;
            seriesTemp.YAxisType = AxisType.Primary;
            chartCombined.Series.Add(seriesTemp);

            var seriesHum = new Series();
            seriesHum.Name = "رطوبت";
            seriesHum.ChartType = SeriesChartType.Line;
            seriesHum.Color = Color.Blue;
            seriesHum.BorderWidth = 2;
            seriesHum.MarkerStyle = MarkerStyle.Square;
            seriesHum.MarkerSize = 5;
            seriesHum.YAxisType = AxisType.Secondary;
            chartCombined.Series.Add(seriesHum);

            var chartTitle = new Title("نمودار ترکیبی دما و رطوبت");
            chartTitle.Font = new Font("B Nazanin", 18, FontStyle.Bold);
            chartCombined.Titles.Add(chartTitle);

            var legend = new Legend();
            legend.Font = new Font("B Nazanin", 16, FontStyle.Bold);
            chartCombined.Legends.Add(legend);

            chartCombined.MouseClick += (s, e) =>
            {
                if (e.Button == MouseButtons.Right)
                {
                    chartCombined.ChartAreas[0].AxisX.ScaleView.ZoomReset();
                    chartCombined.ChartAreas[0].AxisY.ScaleView.ZoomReset();
                    chartCombined.ChartAreas[0].AxisY2.ScaleView.ZoomReset();
                }
            };

            chartCombined.AxisViewChanged += (s, e) =>
            {
                GetZoomedRangeFromChart(chartCombined);
            };

            // Added to the form next to splitContainer. ChangeChartDisplay swaps which of the two
            // is visible.
            this.Controls.Add(chartCombined);
        }

        /// <summary>
        /// Scans every row, joins its date and time into one DateTime, and keeps the minimum and
        /// maximum. With no rows, both stay null and hasDateRange becomes false. An exception, such
        /// as a row with too few sub-items, sets the flag false and leaves currentStartDate and
        /// currentEndDate unchanged. A malformed date converts to the current time, so such a row
        /// counts as "now" rather than being skipped.
        /// </summary>
        private void CalculateCurrentDateRange()
        {
            try
            {
                DateTime? earliest = null;
                DateTime? latest = null;

                for (int i = 0; i < mainListView.Items.Count; i++)
                {
                    string dateStr = mainListView.Items[i].SubItems[4].Text.Trim();
                    string timeStr = mainListView.Items[i].SubItems[3].Text.Trim();
                    DateTime date = ConvertPersianDateToGregorian(dateStr);
                    DateTime combined = CombineDateAndTime(date, timeStr);

                    // Rows at 1402/05/10 08:00:00 and 1402/05/09 23:30:00 give the 05/09 timestamp
                    // as earliest and the 05/10 timestamp as latest.
                    if (earliest == null || combined < earliest)
                        earliest = combined;

                    if (latest == null || combined > latest)
                        latest = combined;
                }

                if (earliest.HasValue && latest.HasValue)
                {
                    currentStartDate = earliest.Value;
                    currentEndDate = latest.Value;
                    hasDateRange = true;
                }
                else
                {
                    hasDateRange = false;
                }
            }
            catch
            {
                hasDateRange = false;
            }
        }

        /// <summary>
        /// Splits on '/' into year, month and day and converts them through PersianCalendar, so
        /// "1402/05/10" becomes year 1402, month 5, day 10 at midnight. A different number of
        /// parts, a non-numeric part or an out-of-range date falls through to DateTime.Now. The
        /// caller therefore gets the current time rather than an exception.
        /// </summary>
        private DateTime ConvertPersianDateToGregorian(string persianDate)
        {
            try
            {
                string[] parts = persianDate.Split('/');
                if (parts.Length == 3)
                {
                    int year = int.Parse(parts[0]);
                    int month = int.Parse(parts[1]);
                    int day = int.Parse(parts[2]);

                    var ps = new System.Globalization.PersianCalendar();
                    return ps.ToDateTime(year, month, day, 0, 0, 0, 0);
                }
            }
            catch
            {
            }
            return DateTime.Now;
        }

        /// <summary>
        /// Replaces the time of day of date with an H:M:S string, so "14:30:05" gives hour 14,
        /// minute 30 and second 5. A two-part string such as "14:30", a non-numeric part or an
        /// out-of-range value returns date as given. That is midnight when date came from a parsed
        /// Persian date.
        /// </summary>
        private DateTime CombineDateAndTime(DateTime date, string timeStr)
        {
            try
            {
                string[] timeParts = timeStr.Split(':');
                if (timeParts.Length == 3)
                {
                    int hour = int.Parse(timeParts[0]);
                    int minute = int.Parse(timeParts[1]);
                    int second = int.Parse(timeParts[2]);

                    return new DateTime(date.Year, date.Month, date.Day, hour, minute, second);
                }
            }
            catch
            {
            }
            return date;
        }

        /// <summary>
        /// Refills both single charts from the ListView. X is the row index rather than the
        /// timestamp, so points are evenly spaced whatever the time gaps, and the date and time
        /// appear only through AxisLabel. Both values are parsed before either point is added. A
        /// row whose temperature or humidity fails to parse therefore adds no point to either chart
        /// and leaves a gap at that index.
        /// </summary>
        private void DrawCharts()
        {
            chartTemperature.Series["دما"].Points.Clear();
            chartHumidity.Series["رطوبت"].Points.Clear();

            for (int i = 0; i < mainListView.Items.Count; i++)
            {
                try
                {
                    string timeStr = mainListView.Items[i].SubItems[3].Text.Trim();
                    string dateStr = mainListView.Items[i].SubItems[4].Text.Trim();
                    // The newline puts the date and time on two label lines. GetPointAxisLabel
                    // turns it into a space when the label is reused for printing.
                    string label = $"{dateStr}\n{timeStr}";

                    // double.Parse uses the current culture, so the list's decimal separator has
                    // to match it.
                    double tempValue = double.Parse(mainListView.Items[i].SubItems[1].Text);
                    double humValue = double.Parse(mainListView.Items[i].SubItems[2].Text);

                    var tempPoint = new DataPoint();
                    tempPoint.XValue = i;
                    tempPoint.YValues = new double[] { tempValue };
                    tempPoint.AxisLabel = label;
                    chartTemperature.Series["دما"].Points.Add(tempPoint);

                    var humPoint = new DataPoint();
                    humPoint.XValue = i;
                    humPoint.YValues = new double[] { humValue };
                    humPoint.AxisLabel = label;
                    chartHumidity.Series["رطوبت"].Points.Add(humPoint);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Does the same row parsing as DrawCharts, but into the combined chart's two series. It
        /// runs each time the combined view is selected, so it reflects the list's rows at that
        /// moment.
        /// </summary>
        private void DrawCombinedChart()
        {
            chartCombined.Series["دما"].Points.Clear();
            chartCombined.Series["رطوبت"].Points.Clear();

            for (int i = 0; i < mainListView.Items.Count; i++)
            {
                try
                {
                    string timeStr = mainListView.Items[i].SubItems[3].Text.Trim();
                    string dateStr = mainListView.Items[i].SubItems[4].Text.Trim();
                    string label = $"{dateStr}\n{timeStr}";

                    double tempValue = double.Parse(mainListView.Items[i].SubItems[1].Text);
                    double humValue = double.Parse(mainListView.Items[i].SubItems[2].Text);

                    chartCombined.Series["دما"].Points.Add(new DataPoint { XValue = i, YValues = new double[] { tempValue }, AxisLabel = label });
                    chartCombined.Series["رطوبت"].Points.Add(new DataPoint { XValue = i, YValues = new double[] { humValue }, AxisLabel = label });
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Builds the top bar. Four radio buttons pick the chart layout through ChangeChartDisplay,
        /// and two buttons open the print and title dialogs. The radio buttons share one parent
        /// panel, so checking one unchecks the others. Each handler acts only when its own button
        /// becomes checked, so one switch makes a single ChangeChartDisplay call.
        /// </summary>
        private void AddSelectionControls()
        {
            var panel = new Panel();
            panel.Dock = DockStyle.Top;
            panel.Height = 45;
            panel.BackColor = Color.LightGray;

            RadioButton rdoBoth = new RadioButton();
            rdoBoth.Text = "نمایش هر دو (دما و رطوبت)";
            rdoBoth.Font = new Font("B Nazanin", 12, FontStyle.Bold);
            rdoBoth.Location = new Point(20, 12);
            rdoBoth.Size = new Size(180, 25);
            // Set before the handlers are attached, so it does not call ChangeChartDisplay during
            // construction. It matches the initial layout: both panels expanded and the combined
            // chart hidden.
            rdoBoth.Checked = true;
            rdoBoth.RightToLeft = RightToLeft.Yes;

            RadioButton rdoTemp = new RadioButton();
            rdoTemp.Text = "فقط دما";
            rdoTemp.Font = new Font("B Nazanin", 12, FontStyle.Bold);
            rdoTemp.Location = new Point(210, 12);
            rdoTemp.Size = new Size(120, 25);
            rdoTemp.RightToLeft = RightToLeft.Yes;

            RadioButton rdoHum = new RadioButton();
            rdoHum.Text = "فقط رطوبت";
            rdoHum.Font = new Font("B Nazanin", 12, FontStyle.Bold);
            rdoHum.Location = new Point(340, 12);
            rdoHum.Size = new Size(120, 25);
            rdoHum.RightToLeft = RightToLeft.Yes;

            RadioButton rdoCombined = new RadioButton();
            rdoCombined.Text = "ترکیبی در یک نمودار";
            rdoCombined.Font = new Font("B Nazanin", 12, FontStyle.Bold);
            rdoCombined.Location = new Point(510, 12);
            rdoCombined.Size = new Size(150, 25);
            rdoCombined.RightToLeft = RightToLeft.Yes;

            rdoBoth.CheckedChanged += (s, e) => { if (rdoBoth.Checked) ChangeChartDisplay("both"); };
            rdoTemp.CheckedChanged += (s, e) => { if (rdoTemp.Checked) ChangeChartDisplay("temp"); };
            rdoHum.CheckedChanged += (s, e) => { if (rdoHum.Checked) ChangeChartDisplay("hum"); };
            rdoCombined.CheckedChanged += (s, e) => { if (rdoCombined.Checked) ChangeChartDisplay("combined"); };

            var btnPrint = new Button();
            btnPrint.Text = "چاپ نمودار";
            btnPrint.Location = new Point(690, 10);
            btnPrint.Size = new Size(100, 30);
            btnPrint.BackColor = Color.LightGreen;
            btnPrint.Click += BtnPrint_Click;

            var btnSetTitle = new Button();
            btnSetTitle.Text = "تنظیم عنوان";
            btnSetTitle.Location = new Point(810, 10);
            btnSetTitle.Size = new Size(100, 30);
            btnSetTitle.BackColor = Color.LightYellow;
            btnSetTitle.Click += BtnSetTitle_Click;

            panel.Controls.Add(btnPrint);
            panel.Controls.Add(btnSetTitle);
            panel.Controls.Add(rdoBoth);
            panel.Controls.Add(rdoTemp);
            panel.Controls.Add(rdoHum);
            panel.Controls.Add(rdoCombined);

            this.Controls.Add(panel);

            // Shifts the split container down and shrinks it by the bar's 45-pixel height.
            splitContainer.Top += 45;
            splitContainer.Height -= 45;
        }

        /// <summary>
        /// Builds a modal dialog on the fly to edit printTitle. The text box starts with the
        /// current title, and only an OK result stores the new text, so Cancel or closing the
        /// window leaves the title unchanged. Afterwards the font of each child control and of the
        /// dialog is disposed, and then the dialog itself.
        /// </summary>
        private void BtnSetTitle_Click(object sender, EventArgs e)
        {
            Form titleForm = new Form();
            titleForm.Text = "تنظیم عنوان پرینت";
            titleForm.Size = new Size(400, 200);
            titleForm.Font = new Font("B Nazanin", 14, FontStyle.Bold);
            titleForm.RightToLeft = RightToLeft.Yes;
            titleForm.FormBorderStyle = FormBorderStyle.FixedDialog;

            Label lblTitle = new Label();
            lblTitle.Text = "عنوان مورد نظر را وارد کنید:";
            lblTitle.Font = new Font("B Nazanin", 13, FontStyle.Bold);
            lblTitle.Location = new Point(60, 20);
            lblTitle.Size = new Size(200, 25);

            TextBox txtTitle = new TextBox();
            txtTitle.Text = printTitle;
            txtTitle.Location = new Point(20, 50);
            txtTitle.Size = new Size(340, 25);
            txtTitle.Font = new Font("B Nazanin", 13, FontStyle.Bold);

            Button btnOK = new Button();
            btnOK.Text = "تأیید";
            btnOK.Font = new Font("B Nazanin", 13, FontStyle.Bold);
            btnOK.Location = new Point(260, 90);
            btnOK.Size = new Size(100, 40);
            // Setting DialogResult on a button makes a click close the modal dialog with that
            // result, with no click handler needed.
            btnOK.DialogResult = DialogResult.OK;

            Button btnCancel = new Button();
            btnCancel.Text = "انصراف";
            btnCancel.Font = new Font("B Nazanin", 13, FontStyle.Bold);
            btnCancel.Location = new Point(150, 90);
            btnCancel.Size = new Size(100, 40);
            btnCancel.DialogResult = DialogResult.Cancel;

            titleForm.Controls.Add(lblTitle);
            titleForm.Controls.Add(txtTitle);
            titleForm.Controls.Add(btnOK);
            titleForm.Controls.Add(btnCancel);

            if (titleForm.ShowDialog() == DialogResult.OK)
            {
                printTitle = txtTitle.Text;
            }

            foreach (Control control in titleForm.Controls)
                control.Font.Dispose();
            titleForm.Font.Dispose();
            titleForm.Dispose();
        }

        /// <summary>
        /// Shows the print settings dialog. On OK it applies the settings to the shared
        /// printDocument and opens the preview, which raises PrintDocument_PrintPage to render.
        /// Cancel does nothing. Exceptions while preparing or previewing are shown in an error
        /// message box instead of escaping the click handler.
        /// </summary>
        private void BtnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                using (PrintSettingsForm settingsForm = new PrintSettingsForm())
                {
                    if (settingsForm.ShowDialog() == DialogResult.OK)
                    {
                        ApplyPrintSettings(settingsForm);
                        printPreviewDialog.Document = printDocument;
                        printPreviewDialog.WindowState = FormWindowState.Maximized;
                        printPreviewDialog.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"خطا در آماده‌سازی پرینت: {ex.Message}", "خطا",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Turns the chart's current X view into the labels of the first and last points inside it
        /// and stores them for the print header. X values are row indices, so the scan over the
        /// first series finds the indices that lie in [ViewMinimum, ViewMaximum]. For example,
        /// points at X 0 to 9 and a view of 2.5 to 6.2 give start index 3 and end index 6. No zoom,
        /// no point inside the view, or an empty label clears the zoom state.
        /// </summary>
        private void GetZoomedRangeFromChart(Chart chart)
        {
            try
            {
                // An empty chart clears isZoomed but leaves the earlier texts in place. With
                // isZoomed false, printing ignores them.
                if (chart.ChartAreas.Count == 0 || chart.Series.Count == 0 ||
                    chart.Series[0].Points.Count == 0)
                {
                    isZoomed = false;
                    return;
                }

                var chartArea = chart.ChartAreas[0];

                if (chartArea.AxisX.ScaleView.IsZoomed)
                {
                    double zoomedMin = chartArea.AxisX.ScaleView.ViewMinimum;
                    double zoomedMax = chartArea.AxisX.ScaleView.ViewMaximum;

                    int startPointIndex = -1;
                    int endPointIndex = -1;

                    for (int i = 0; i < chart.Series[0].Points.Count; i++)
                    {
                        double pointX = chart.Series[0].Points[i].XValue;
                        if (pointX >= zoomedMin && pointX <= zoomedMax)
                        {
                            if (startPointIndex == -1)
                                startPointIndex = i;
                            // Updated on every match, so after the loop it holds the last point in
                            // the view. Points were added in ascending X, so start and end mark
                            // the view's edges.
                            endPointIndex = i;
                        }
                    }

                    if (startPointIndex != -1 && endPointIndex != -1)
                    {
                        string startDateText = GetPointAxisLabel(chart, startPointIndex);
                        string endDateText = GetPointAxisLabel(chart, endPointIndex);

                        if (!string.IsNullOrEmpty(startDateText) && !string.IsNullOrEmpty(endDateText))
                        {
                            zoomedStartDateText = startDateText;
                            zoomedEndDateText = endDateText;
                            isZoomed = true;
                            return;
                        }
                    }
                }

                isZoomed = false;
                zoomedStartDateText = null;
                zoomedEndDateText = null;
            }
            catch (Exception ex)
            {
                // On error only isZoomed is reset, and printing ignores the stored texts while it
                // is false.
                System.Diagnostics.Debug.WriteLine($"خطا در دریافت محدوده زوم: {ex.Message}");
                isZoomed = false;
            }
        }

        /// <summary>
        /// Returns the point's AxisLabel with its date-newline-time layout turned into "date time"
        /// on one line. If that is empty, it falls back to LegendText, then to a numbered text
        /// using the 1-based index. A bad index returns null, which the caller treats as no usable
        /// zoom.
        /// </summary>
        private string GetPointAxisLabel(Chart chart, int pointIndex)
        {
            try
            {
                string label = chart.Series[0].Points[pointIndex].AxisLabel;
                if (!string.IsNullOrEmpty(label))
                {
                    label = label.Replace("\n", " ").Trim();
                    return label;
                }

                label = chart.Series[0].Points[pointIndex].LegendText;
                if (!string.IsNullOrEmpty(label))
                {
                    label = label.Replace("\n", " ").Trim();
                    return label;
                }

                return $"نقطه {pointIndex + 1}";
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Renders a single page: the title, a header line with the print date and report range,
        /// then the visible chart or charts as a bitmap scaled to fit. It checks visibility the
        /// same way ChangeChartDisplay sets it: the combined chart first, then which split panels
        /// are expanded. With both panels expanded, layout is handed to PrintBothCharts.
        /// </summary>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            // Only MarginBounds.Left is read, and the same value serves as the right, top and
            // bottom margin below. For example, page width 827 with margin 100 gives
            // printableWidth 627.
            int margin = e.MarginBounds.Left;
            int pageWidth = e.PageBounds.Width;
            int pageHeight = e.PageBounds.Height;
            int printableWidth = pageWidth - 2 * margin;

            Chart chartToCheck = null;
            if (chartCombined != null && chartCombined.Visible)
            {
                chartToCheck = chartCombined;
            }
            else if (splitContainer != null && splitContainer.Visible)
            {
                if (!splitContainer.Panel1Collapsed && !splitContainer.Panel2Collapsed)
                {
                    chartToCheck = chartTemperature;
                }
                else if (!splitContainer.Panel1Collapsed)
                {
                    chartToCheck = chartTemperature;
                }
                else if (!splitContainer.Panel2Collapsed)
                {
                    chartToCheck = chartHumidity;
                }
            }

            // Refreshes the zoom fields from the chart being printed, so the header reflects that
            // chart's view rather than the last chart that raised a zoom event. With both panels
            // shown, the temperature chart's range is used.
            if (chartToCheck != null)
            {
                GetZoomedRangeFromChart(chartToCheck);
            }

            Font titleFont = new Font("B Nazanin", 18, FontStyle.Bold);

            StringFormat titleFormat = new StringFormat();
            titleFormat.Alignment = StringAlignment.Center;
            titleFormat.LineAlignment = StringAlignment.Center;

            SizeF titleSize = g.MeasureString(printTitle, titleFont, printableWidth);
            float titleY = margin;

            // The title rectangle spans the full page width, so center alignment centers the title
            // on the page rather than inside the margins. Its height is the measured text height
            // plus 10.
            RectangleF titleRect = new RectangleF(
                0,
                titleY,
                pageWidth,
                titleSize.Height + 10
            );

            g.DrawString(printTitle, titleFont, Brushes.Black, titleRect, titleFormat);
            titleFont.Dispose();
            titleFormat.Dispose();

            string todayGregorian = DateTime.Today.ToString("dd/MM/yyyy");
            RTC rtc = new RTC();
            string todayJalali = rtc.RTC_Gre_Date_to_Jalali(todayGregorian);

            // DayOfWeek numbers Sunday as 0 through Saturday as 6, and each case maps that number
            // to the matching Persian day name.
            int currentDayOfWeek = (int)DateTime.Now.DayOfWeek;
            string persianDayOfWeek = "";
            switch (currentDayOfWeek)
            {
                case 0: persianDayOfWeek = "یکشنبه"; break;
                case 1: persianDayOfWeek = "دوشنبه"; break;
                case 2: persianDayOfWeek = "سه شنبه"; break;
                case 3: persianDayOfWeek = "چهارشنبه"; break;
                case 4: persianDayOfWeek = "پنج شنبه"; break;
                case 5: persianDayOfWeek = "جمعه"; break;
                case 6: persianDayOfWeek = "شنبه"; break;
            }

            string startDateToShow, endDateToShow;

            var pc = new System.Globalization.PersianCalendar();
            // When graphType is 1, the report dates held in Form1 are printed as given. Otherwise
            // a stored zoom range wins, and it includes times. Failing that, the full data range
            // is printed as Persian year/month/day with two-digit month and day, so month 5, day 3
            // prints as 1402/05/03.
            if (Form1.graphType == 1)
            {
                startDateToShow = Form1.startDateReport;
                endDateToShow = Form1.endDateReport;
            }
            else
            {
                if (isZoomed && !string.IsNullOrEmpty(zoomedStartDateText) && !string.IsNullOrEmpty(zoomedEndDateText))
                {
                    startDateToShow = zoomedStartDateText;
                    endDateToShow = zoomedEndDateText;
                }
                else
                {
                    startDateToShow = $"{pc.GetYear(currentStartDate)}/{pc.GetMonth(currentStartDate):00}/{pc.GetDayOfMonth(currentStartDate):00}";
                    endDateToShow = $"{pc.GetYear(currentEndDate)}/{pc.GetMonth(currentEndDate):00}/{pc.GetDayOfMonth(currentEndDate):00}";
                }
            }

            Font infoFont = new Font("B Nazanin", 10, FontStyle.Bold);
            string infoText;
            // The texts are compared as strings. When they are equal, one date is printed instead
            // of a from/to pair.
            if (startDateToShow == endDateToShow)
                infoText = $"تاریخ چاپ: {persianDayOfWeek}    {todayJalali}  {System.DateTime.Now:HH:mm:ss}" +
                           $"         گزارش گیری در تاریخ {startDateToShow}   میانگیری شده     نام دستگاه:   {Form1.wifiName} ";
            else
                infoText = $"تاریخ چاپ: {persianDayOfWeek}    {todayJalali}  {System.DateTime.Now:HH:mm:ss}" +
                           $"        گزارش گیری از تاریخ {startDateToShow} تا تاریخ {endDateToShow}   میانگیری شده    نام دستگاه:  {Form1.wifiName} ";

            SizeF infoSize = g.MeasureString(infoText, infoFont);
            // Places the header so that it ends at the right margin, 5 units below the title's
            // measured height.
            float infoX = pageWidth - margin - infoSize.Width;
            float infoY = titleY + titleSize.Height + 5;

            StringFormat infoFormat = new StringFormat();
            infoFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            infoFormat.Alignment = StringAlignment.Far;

            g.DrawString(infoText, infoFont, Brushes.Gray, infoX, infoY, infoFormat);
            infoFont.Dispose();
            infoFormat.Dispose();

            // The chart area starts 20 units under the header and runs down to the bottom margin.
            float chartStartY = infoY + infoSize.Height + 20;
            float availableHeight = pageHeight - chartStartY - margin;
            float availableWidth = pageWidth - 2 * margin;

            Control controlToPrint = null;

            if (chartCombined != null && chartCombined.Visible)
            {
                controlToPrint = chartCombined;
            }
            else if (splitContainer != null && splitContainer.Visible)
            {
                if (!splitContainer.Panel1Collapsed && !splitContainer.Panel2Collapsed)
                {
                    PrintBothCharts(g, e, chartStartY, pageHeight, margin);
                    return;
                }
                else if (!splitContainer.Panel1Collapsed)
                {
                    controlToPrint = chartTemperature;
                }
                else if (!splitContainer.Panel2Collapsed)
                {
                    controlToPrint = chartHumidity;
                }
            }

            if (controlToPrint != null)
            {
                // Captures the control as it is currently laid out on screen, so the image has the
                // on-screen pixel size and zoom.
                Bitmap bmp = new Bitmap(controlToPrint.Width, controlToPrint.Height);
                controlToPrint.DrawToBitmap(bmp, new Rectangle(0, 0, controlToPrint.Width, controlToPrint.Height));

                // Scales the image to the full printable width while keeping its aspect ratio,
                // then shrinks it if it is too tall. A 1000 by 500 capture gives a ratio of 0.5,
                // so a width of 627 would give a height of 313.5. If only 300 is available, the
                // size becomes 600 by 300, centered at x = (827 - 600) / 2 = 113.5.
                float aspectRatio = (float)bmp.Height / bmp.Width;
                float printWidth = availableWidth;
                float printHeight = printWidth * aspectRatio;

                if (printHeight > availableHeight)
                {
                    printHeight = availableHeight;
                    printWidth = printHeight / aspectRatio;
                }

                float x = (pageWidth - printWidth) / 2;

                g.DrawImage(bmp, x, chartStartY, printWidth, printHeight);
                bmp.Dispose();
            }

            // Everything fits on one page, so printing ends after this page.
            e.HasMorePages = false;
        }

        /// <summary>
        /// Prints the temperature chart with the humidity chart below it, each under a small
        /// caption. Each chart may use half the space below startY minus 20: page height 1169,
        /// startY 200 and margin 100 give 869 / 2 - 20 = 414.5. The height comes from the
        /// temperature capture's aspect ratio, capped at that limit. Both images are drawn at the
        /// full printable width and that same height.
        /// </summary>
        private void PrintBothCharts(Graphics g, PrintPageEventArgs e, float startY, int pageHeight, int margin)
        {
            int pageWidth = e.PageBounds.Width;
            float chartHeight = (pageHeight - startY - margin) / 2 - 20;
            float printWidth = pageWidth - 2 * margin;

            Bitmap tempBmp = new Bitmap(chartTemperature.Width, chartTemperature.Height);
            chartTemperature.DrawToBitmap(tempBmp, new Rectangle(0, 0, chartTemperature.Width, chartTemperature.Height));

            float aspectRatio = (float)tempBmp.Height / tempBmp.Width;
            float printHeight = printWidth * aspectRatio;

            if (printHeight > chartHeight)
                printHeight = chartHeight;

            float x = (pageWidth - printWidth) / 2;
            Font titleFont = new Font("B Nazanin", 12, FontStyle.Bold);

            // The caption is drawn 25 units above the image's top edge, in the gap the caller left
            // under the header.
            g.DrawString("نمودار دما", titleFont, Brushes.Black, x, startY - 25);
            g.DrawImage(tempBmp, x, startY, printWidth, printHeight);
            tempBmp.Dispose();

            // The humidity block starts 30 units below the temperature image, which leaves room
            // for its caption.
            float humStartY = startY + printHeight + 30;

            Bitmap humBmp = new Bitmap(chartHumidity.Width, chartHumidity.Height);
            chartHumidity.DrawToBitmap(humBmp, new Rectangle(0, 0, chartHumidity.Width, chartHumidity.Height));

            g.DrawString("نمودار رطوبت", titleFont, Brushes.Black, x, humStartY - 25);
            g.DrawImage(humBmp, x, humStartY, printWidth, printHeight);
            humBmp.Dispose();
            titleFont.Dispose();

            e.HasMorePages = false;
        }

        /// <summary>
        /// Switches the view. "temp" or "hum" shows the split container with the other panel
        /// collapsed. "both" expands both panels and re-halves the splitter. "combined" hides the
        /// split container, shows the combined chart and refills it from the list. Any other string
        /// only refreshes. The print handler reads these same Visible and Collapsed flags to choose
        /// what to print.
        /// </summary>
        private void ChangeChartDisplay(string displayType)
        {
            switch (displayType)
            {
                case "temp":
                    splitContainer.Visible = true;
                    chartCombined.Visible = false;
                    // The panel to show is expanded before the other is collapsed, because
                    // SplitContainer does not keep both panels collapsed at once.
                    splitContainer.Panel1Collapsed = false;
                    splitContainer.Panel2Collapsed = true;
                    break;
                case "hum":
                    splitContainer.Visible = true;
                    chartCombined.Visible = false;
                    splitContainer.Panel2Collapsed = false;
                    splitContainer.Panel1Collapsed = true;
                    break;
                case "both":
                    splitContainer.Visible = true;
                    chartCombined.Visible = false;
                    splitContainer.Panel1Collapsed = false;
                    splitContainer.Panel2Collapsed = false;
                    splitContainer.SplitterDistance = splitContainer.Height / 2;
                    break;
                case "combined":
                    splitContainer.Visible = false;
                    chartCombined.Visible = true;
                    DrawCombinedChart();
                    break;
            }

            // Forces an immediate repaint so the newly chosen layout appears at once.
            this.Refresh();
        }

        /// <summary>
        /// Attached by InitializeComponent. The splitter adjustment on load is done by the handler
        /// added in the constructor.
        /// </summary>
        private void Graph_Load(object sender, EventArgs e)
        {
        }
    }
}
