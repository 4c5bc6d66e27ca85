/*
 * Exercises Form1's two tables end to end. Each test writes .rdl text files into its own temporary
 * folder and loads them through the open dialog or a simulated drop. It then sets the filter check
 * boxes and text boxes and runs the apply handlers, answering every box they show. Results are
 * read back one column at a time. Dispose restores the shared static averaging length, closes the
 * window and deletes the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SyroLor.Tests
{
    public class TableTests : IDisposable
    {
        /// <summary>
        /// The header row is written as the first line of every file and comes back unchanged when
        /// a table is saved. The data header has 5 columns and the alarm header has 7.
        /// </summary>
        const string DataHeader = "ردیف,دما (°C),رطوبت (%RH),زمان,تاریخ";
        const string AlarmHeader = "ردیف,علت,نوع هشدار,زمان,تاریخ,مقدار,مقدار مجاز";
        /// <summary>
        /// Temperatures are 10 to 35 and humidity is always temperature + 30. Two rows share
        /// 1404/05/01, two share 05/03, and 08:00:00 appears twice, so every bound below lands
        /// exactly on some rows.
        /// </summary>
        static readonly string[] DataRows =
        {
            "1,10,40,08:00:00,1404/05/01",
            "2,20,50,12:00:00,1404/05/01",
            "3,30,60,16:00:00,1404/05/02",
            "4,15,45,08:00:00,1404/05/03",
            "5,25,55,20:00:00,1404/05/03",
            "6,35,65,23:00:00,1404/05/04",
        };

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a fresh main window and
        /// folder.
        /// </summary>
        readonly Form1 form = UI.ShowMain();
        /// <summary>
        /// A GUID name keeps each test's files apart.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "syrolor-" + Guid.NewGuid().ToString("N"));

        public TableTests() => Directory.CreateDirectory(folder);

        public void Dispose()
        {
            Form1.averageValue = Form1.FIXED_AVERAGE_VALUE;
            form.Close();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// This method hides the System.IO.File type, so inside it that type is named in full.
        /// </summary>
        string File(string name, params string[] lines)
        {
            string path = Path.Combine(folder, name);
            System.IO.File.WriteAllLines(path, lines);
            return path;
        }

        ListView Data => UI.Get<ListView>(form, "listViewData");
        ListView Alarms => UI.Get<ListView>(form, "listViewAlarm");

        /// <summary>
        /// Data columns are 0 row number, 1 temperature, 2 humidity, 3 time and 4 date. In the
        /// alarm table, time is column 3.
        /// </summary>
        static string[] Column(ListView table, int column) => table.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();

        // "انتخاب فایل": the open dialog, then the program's message of how many rows were loaded.
        string Load(string path)
        {
            string message = null;
            // The two answers go in turn to the open dialog and then to the count message the
            // handler shows after loading.
            UI.Answer(() => UI.Click(form, "btmSelectFile_Click"), UI.FileDialog(path), box => { message = UI.MessageText(box); box.Close(); });
            return message;
        }

        // A file dropped onto a table.
        string Drop(ListView table, string path)
        {
            // OnDragDrop is called directly with a FileDrop of one path, so no drag-enter step
            // runs first.
            var args = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
            return UI.Message(() => UI.Call(table, "OnDragDrop", args));
        }

        string ApplyData() => UI.Message(() => UI.Click(form, "btnApplyFilter_Click"));

        void Check(string box, bool on = true) => UI.Get<CheckBox>(form, box).Checked = on;
        void Type(string box, string text) => UI.Get<TextBox>(form, box).Text = text;

        // A data table loaded from a file and saved again gives the same file.
        [Fact]
        public void Data_table_saved_as_rdl_loads_back_the_same()
        {
            string source = File("source.rdl", new[] { DataHeader }.Concat(DataRows).ToArray());
            // The count is of data rows only: the header line is not counted.
            Assert.Equal("6 اطلاعات با موفقیت بارگذاری شد.", Load(source));
            Assert.True(UI.Get<Button>(form, "btnDrawChart").Enabled);

            string saved = Path.Combine(folder, "saved.rdl");
            string message = null;
            UI.Answer(() => UI.Click(form, "btnExportAsCSV_Click"), UI.FileDialog(saved), box => { message = UI.MessageText(box); box.Close(); });

            Assert.Equal("فایل با موفقیت ذخیره شد.", message);
            // The saved file matches the source line for line, header included.
            Assert.Equal(System.IO.File.ReadAllLines(source), System.IO.File.ReadAllLines(saved));
        }

        // The alarm table saved and dropped back goes into the alarm table; a file of neither kind is refused.
        [Fact]
        public void Alarm_table_saved_as_rdl_loads_back_into_the_alarm_table_and_unknown_files_are_refused()
        {
            // The power alarm leaves its two value fields empty but keeps their commas, so it
            // still has 7 fields.
            string[] rows = { "1,دما,حداکثر هشدار,10:00:00,1404/05/01,28.5,27", "2,برق,قطع برق,11:00:00,1404/05/02,," };
            string source = File("alarms.rdl", new[] { AlarmHeader }.Concat(rows).ToArray());
            // Although it is dropped on the data table, the file lands in the alarm table, so its
            // kind comes from its content.
            Assert.Equal("2 اطلاعات با موفقیت بارگذاری شد.", Drop(Data, source));
            Assert.Equal(2, Alarms.Items.Count);
            Assert.Empty(Data.Items);

            string saved = Path.Combine(folder, "alarms-saved.rdl");
            // The save's message box is closed without being read.
            UI.Answer(() => UI.Click(form, "btnExportAlarmAsCSV_Click"), UI.FileDialog(saved), box => box.Close());
            Assert.Equal(System.IO.File.ReadAllLines(source), System.IO.File.ReadAllLines(saved));

            string unknown = File("other.rdl", "a,b,c", "1,2,3");
            // The refused file leaves the alarm table's 2 rows in place.
            Assert.StartsWith("نوع فایل قابل تشخیص نیست!", Drop(Alarms, unknown));
            Assert.Equal(2, Alarms.Items.Count);
        }

        // Each filter kind keeps exactly the rows inside its bounds, bounds included; rows are renumbered;
        // every filter starts again from all rows loaded.
        [Fact]
        public void Data_filter_keeps_the_rows_inside_each_kind_of_bound()
        {
            Load(File("data.rdl", new[] { DataHeader }.Concat(DataRows).ToArray()));

            Check("checkBoxDateFilterData");
            // Dates 05/02 to 05/03 keep rows 3, 4 and 5, whose temperatures are 30, 15 and 25.
            Type("textBoxDataFilterStartDate", "1404/05/02");
            Type("textBoxDataFilterEndDate", "1404/05/03");
            ApplyData();
            Assert.Equal(new[] { "30", "15", "25" }, Column(Data, 1));
            // The kept rows are renumbered from 1 rather than keeping 3 to 5.
            Assert.Equal(new[] { "1", "2", "3" }, Data.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
            Assert.True(Data.Items[0].Bounds.Contains(Data.Items[0].SubItems[1].Bounds)); // the cell is drawn in its row
            // Each kind is turned off before the next so it runs alone; every apply starts again
            // from all loaded rows.
            Check("checkBoxDateFilterData", false);

            Check("checkBoxTimeFilterData");
            // 08:00 to 12:00 keeps rows 1, 2 and 4, including the two 08:00 rows at the bound.
            Type("textBoxDataFilterStartTime", "08:00:00");
            Type("textBoxDataFilterEndTime", "12:00:00");
            ApplyData();
            Assert.Equal(new[] { "10", "20", "15" }, Column(Data, 1));
            // An empty start means no lower bound, so raising the end to 16:00 adds row 3
            // (temperature 30).
            Type("textBoxDataFilterStartTime", "");
            Type("textBoxDataFilterEndTime", "16:00:00");
            ApplyData();
            Assert.Equal(new[] { "10", "20", "30", "15" }, Column(Data, 1));
            Check("checkBoxTimeFilterData", false);

            Check("checkBoxTempFilterData");
            // 15 to 25 keeps temperatures 20, 15 and 25, in file order.
            Type("textBoxFilterMinTemp", "15");
            Type("textBoxFilterMaxTemp", "25");
            ApplyData();
            Assert.Equal(new[] { "20", "15", "25" }, Column(Data, 1));
            Check("checkBoxTempFilterData", false);

            Check("checkBoxHumFilterData");
            // Only a maximum is set, so every humidity up to 50 is kept: 40, 50 and 45.
            Type("textBoxFilterMaxHum", "50");
            ApplyData();
            Assert.Equal(new[] { "40", "50", "45" }, Column(Data, 2));
            Check("checkBoxHumFilterData", false);
        }

        // Two kinds together, an empty start of a range, and a start after the end refused with the table kept.
        [Fact]
        public void Data_filter_combines_kinds_and_refuses_a_start_after_the_end()
        {
            Load(File("data.rdl", new[] { DataHeader }.Concat(DataRows).ToArray()));
            Check("checkBoxDateFilterData");
            // With no start date, rows 1 to 5 pass the date filter, and a minimum temperature of
            // 20 then keeps 20, 30 and 25.
            Type("textBoxDataFilterEndDate", "1404/05/03");
            Check("checkBoxTempFilterData");
            Type("textBoxFilterMinTemp", "20");
            ApplyData();
            Assert.Equal(new[] { "20", "30", "25" }, Column(Data, 1));

            // A start of 05/04 lies after the end of 05/03, so the filter is refused and the
            // previous result stays.
            Type("textBoxDataFilterStartDate", "1404/05/04");
            Assert.Equal("تاریخ شروع می بایست کوچک تر یا برابر تاریخ پایان باشد", ApplyData());
            Assert.Equal(new[] { "20", "30", "25" }, Column(Data, 1));
        }

        // Averaging groups rows by row count ÷ Form1.averageValue; each group's means, with its last row's time and date.
        [Fact]
        public void Averaging_gives_each_groups_means()
        {
            Load(File("data.rdl", new[] { DataHeader }.Concat(DataRows).ToArray()));
            // 6 rows ÷ 3 gives groups of 2 rows. The temperatures (10,20), (30,15) and (25,35)
            // average 15.0, 22.5 and 30.0, and the times come from rows 2, 4 and 6.
            Form1.averageValue = 3;
            Check("checkBoxAverage");
            ApplyData();
            Assert.Equal(new[] { "15.0", "22.5", "30.0" }, Column(Data, 1));
            Assert.Equal(new[] { "45.0", "52.5", "60.0" }, Column(Data, 2));
            Assert.Equal(new[] { "12:00:00", "08:00:00", "23:00:00" }, Column(Data, 3));
            Assert.Equal(new[] { "1404/05/01", "1404/05/03", "1404/05/04" }, Column(Data, 4));
        }

        // The alarm filter by date and by time, bounds included.
        [Fact]
        public void Alarm_filter_keeps_the_alarms_inside_the_date_and_time_bounds()
        {
            // The load message returned by Drop is not needed here.
            Drop(Alarms, File("alarms.rdl", AlarmHeader,
                "1,دما,حداکثر هشدار,10:00:00,1404/05/01,28.5,27",
                "2,رطوبت,حداکثر هشدار,11:00:00,1404/05/02,65,60",
                "3,برق,قطع برق,12:00:00,1404/05/03,,"));

            Check("checkBoxDateFilterAlarm");
            // With only a start date, alarms from 05/02 onward remain: alarms 2 and 3.
            Type("textBoxAlarmFilterStartDate", "1404/05/02");
            UI.Click(form, "btnApplyAlarmFilter_Click");
            Assert.Equal(new[] { "11:00:00", "12:00:00" }, Column(Alarms, 3));
            // The first kept alarm is renumbered 1.
            Assert.Equal("1", Alarms.Items[0].Text);
            Assert.True(Alarms.Items[0].Bounds.Contains(Alarms.Items[0].SubItems[3].Bounds)); // the cell is drawn in its row
            Check("checkBoxDateFilterAlarm", false);

            Check("checkBoxTimeFilterAlarm");
            // With the date filter off, all three alarms are candidates again; 10:00 to 11:00
            // keeps alarms 1 and 2.
            Type("textBoxAlarmFilterStartTime", "10:00:00");
            Type("textBoxAlarmFilterEndTime", "11:00:00");
            UI.Click(form, "btnApplyAlarmFilter_Click");
            Assert.Equal(new[] { "10:00:00", "11:00:00" }, Column(Alarms, 3));
        }
    }
}
