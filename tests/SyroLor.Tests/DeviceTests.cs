using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace SyroLor.Tests
{
    // The test plays the data logger: it connects to the program's server on this machine.
    sealed class Device : IDisposable
    {
        /// <summary>
        /// The form is shown before the constructor body runs, so its Load has finished before
        /// start is pressed.
        /// </summary>
        public readonly Form1 Form = UI.ShowMain();
        public TcpClient Client;
        public StreamReader Reader;

        public Device()
        {
            // Start must come first: it opens the server on port 5000 that Connect dials.
            UI.Click(Form, "btnStart_Click");
            Connect();
            // btnSend turning on is the program's sign that it has taken the device's connection;
            // until then no read can be sent.
            UI.Pump(() => UI.Get<Button>(Form, "btnSend").Enabled);
        }

        public void Connect()
        {
            Client = new TcpClient("127.0.0.1", 5000);
            // A request that never arrives fails ReadLine after 5 s instead of hanging the test.
            Client.GetStream().ReadTimeout = 5000;
            Reader = new StreamReader(Client.GetStream(), Encoding.ASCII);
        }

        public void Send(string line)
        {
            // The device's lines are ASCII, each ended by "\n".
            byte[] bytes = Encoding.ASCII.GetBytes(line + "\n");
            Client.GetStream().Write(bytes, 0, bytes.Length);
        }

        // Presses a read button for two days and waits until the read ends (0.8 s of silence).
        public string Read(string button, params string[] lines)
        {
            // These Jalali days are 10/12/2026 and 11/12/2026, the Gregorian dates expected in the
            // request.
            UI.Get<TextBox>(Form, "textBoxStartDate").Text = "1405/09/19";
            UI.Get<TextBox>(Form, "textBoxEndDate").Text = "1405/09/20";
            UI.Click(Form, button);
            // The request is read before any reply is sent, so replies only go out while the read
            // is running: form disabled, one progress window open.
            string request = Reader.ReadLine();
            Assert.False(Form.Enabled);
            Assert.Single(Application.OpenForms.OfType<ReadProgressBar>());
            foreach (string line in lines) Send(line);
            UI.Pump(() => Form.Enabled && !Application.OpenForms.OfType<ReadProgressBar>().Any());
            Assert.True(Form.Enabled);
            return request;
        }

        public void Dispose()
        {
            // Closing the socket first lets the program see the disconnect; a program still
            // connected is then stopped so the next test can take port 5000 again.
            Client.Close();
            UI.Pump(() => !UI.Get<Button>(Form, "btnSend").Enabled);
            if (UI.Get<Button>(Form, "btnStart").Text == "قطع ارتباط") UI.Click(Form, "btnStart_Click");
            UI.Pump(() => false, 200);
            Form.Close();
        }

        /// <summary>
        /// A data record is 26 characters: date 10, time 8, temperature 4, humidity 4, e.g.
        /// "10/12/2026" + "00:15:00" + "0235" + "0456".
        /// </summary>
        public static string Data(string date, string time, string temp, string hum) => date + time + temp + hum;
        public static string Pad(string record, int count) => string.Concat(Enumerable.Repeat(record, count));
    }

    public class DeviceTests
    {
        /// <summary>
        /// The first sub-item is the item's own text, the row number column.
        /// </summary>
        static string[] Row(ListViewItem item) => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();

        // With the port taken, connecting leaves the program disconnected, so the next press connects; connecting starts the server;
        // the device's connection enables reading; pressing again disconnects.
        [Fact]
        public void Connect_enables_reading_and_pressing_again_disconnects()
        {
            // Listening on port 5000 first makes the program's start fail.
            var taken = new TcpListener(IPAddress.Any, 5000);
            taken.Start();
            var refused = UI.ShowMain();
            UI.Click(refused, "btnStart_Click");
            taken.Stop();
            UI.Click(refused, "btnStart_Click");
            UI.Pump(() => UI.Get<Button>(refused, "btnStart").Text == "قطع ارتباط");
            Assert.Equal("قطع ارتباط", UI.Get<Button>(refused, "btnStart").Text);
            UI.Click(refused, "btnStart_Click");
            UI.Pump(() => false, 200);
            refused.Close();

            using (var device = new Device())
            {
                var form = device.Form;
                Assert.Equal("متصل", UI.Get<Label>(form, "labelConnectionState").Text);
                Assert.True(UI.Get<Button>(form, "buttonSendAlarm").Enabled);
                Assert.True(UI.Get<TextBox>(form, "textBoxStartDate").Enabled);
                Assert.True(UI.Get<ToolStripMenuItem>(form, "setWiFiSettingToolStripMenuItem").Enabled);

                // The device reconnects before its old connection ends: the old one closing leaves the new one in use.
                var old = device.Client;
                // The new connection opens while the old one is still up; closing the old one
                // afterwards must not disable reading.
                device.Connect();
                UI.Pump(() => false, 300);
                old.Close();
                UI.Pump(() => false, 300);
                Assert.True(UI.Get<Button>(form, "btnSend").Enabled);
                // The days go out as Gregorian S: and E: dates; a data read ends in D, an alarm
                // read in A.
                Assert.Equal("\"S:10/12/2026E:11/12/2026\"D", device.Read("btnSend_Click"));

                UI.Click(form, "btnStart_Click");
                UI.Pump(() => UI.Get<Label>(form, "labelConnectionState").Text == "قطع");
                Assert.Equal("قطع", UI.Get<Label>(form, "labelConnectionState").Text);
                Assert.Equal("متصل شدن به دستگاه", UI.Get<Button>(form, "btnStart").Text);
            }
        }

        // The request carries the Gregorian days; padding and sensor faults give no row; tenths become values.
        [Fact]
        public void Data_read_fills_the_table_with_the_valid_readings()
        {
            using (var device = new Device())
            {
                var first = new StringBuilder();
                // Each line carries 15 records. Record 4 has blank readings and gives no row, so
                // this line gives 14 rows and the second line's one real record gives the 15th.
                for (int i = 1; i <= 15; i++)
                    first.Append(i == 4 ? Device.Data("10/12/2026", "01:00:00", "    ", "    ")
                                        : Device.Data("10/12/2026", TimeSpan.FromMinutes(15 * i).ToString(@"hh\:mm\:ss"), "0235", "0456"));
                // Padding records are zeros in the same 26-character shape and give no row.
                string second = Device.Data("11/12/2026", "00:15:00", "-012", "0890") + Device.Pad("00/00/000000:00:0000000000", 14);

                string request = device.Read("btnSend_Click", first.ToString(), second);

                Assert.Equal("\"S:10/12/2026E:11/12/2026\"D", request);
                var rows = UI.Get<ListView>(device.Form, "listViewData").Items.Cast<ListViewItem>().Select(Row).ToList();
                Assert.Equal(15, rows.Count);
                Assert.Equal(new[] { "1", "23.5", "45.6", "00:15:00", "1405/09/19" }, rows[0]);
                // Row 4 is record 5, 15 × 5 = 75 minutes = 01:15:00, because record 4 was dropped.
                Assert.Equal("01:15:00", rows[3][3]);
                // Readings are tenths: "-012" is -1.2 and "0890" is 89.
                Assert.Equal(new[] { "15", "-1.2", "89", "00:15:00", "1405/09/20" }, rows[14]);
                Assert.True(UI.Get<Button>(device.Form, "btnDrawChart").Enabled);
            }
        }

        // Alarm codes become their cause and type, a sensor's disconnect too; codes of 25 and over show no values; padding adds no row.
        [Fact]
        public void Alarm_read_fills_the_alarm_table_with_cause_and_type()
        {
            using (var device = new Device())
            {
                // An alarm record is 28 characters: date 10, time 8, value 4, limit 4, code 2.
                // "0285" and "0270" give 28.5 and 27; 4 records plus 11 pads make 15.
                string line = "10/12/202610:00:000285027005" + "10/12/202611:00:000650060011" + "11/12/202612:00:000000000025"
                    + "11/12/202613:00:000000000007" + Device.Pad("00/00/000000:00:000000000000", 11);

                string request = device.Read("buttonSendAlarm_Click", line);

                Assert.Equal("\"S:10/12/2026E:11/12/2026\"A", request);
                var rows = UI.Get<ListView>(device.Form, "listViewAlarm").Items.Cast<ListViewItem>().Select(Row).ToList();
                Assert.Equal(4, rows.Count);
                Assert.Equal(new[] { "1", "دما", "حداکثر هشدار", "10:00:00", "1405/09/19", "28.5", "27" }, rows[0]);
                Assert.Equal(new[] { "2", "رطوبت", "حداکثر هشدار", "11:00:00", "1405/09/19", "65", "60" }, rows[1]);
                Assert.Equal(new[] { "3", "برق", "قطع برق", "12:00:00", "1405/09/20", "", "" }, rows[2]);
                Assert.Equal(new[] { "رطوبت", "اتصال" }, rows[3].Skip(1).Take(2));
            }
        }

        // The WiFi dialog sends the typed name to the device; an empty name is refused with the program's warning.
        [Fact]
        public void WiFi_dialog_sends_the_new_name_to_the_device()
        {
            using (var device = new Device())
            {
                string warning = null;
                // The name box is left empty, so the dialog's send gives the warning instead of
                // sending.
                UI.Answer<WiFiSetting>(() => UI.Click(device.Form, "setWiFiSettingToolStripMenuItem_Click"),
                    dialog => warning = UI.Message(() => UI.Click(dialog, "btnSend_Click")));
                Assert.Equal("خالی", warning);

                UI.Answer<WiFiSetting>(() => UI.Click(device.Form, "setWiFiSettingToolStripMenuItem_Click"), dialog =>
                {
                    UI.Get<TextBox>(dialog, "textBoxName").Text = "Lab-2";
                    UI.Click(dialog, "btnSend_Click");
                });
                // The name reaches the device as one line of its own.
                Assert.Equal("Lab-2", device.Reader.ReadLine());
            }
        }

        // A firmware HEX file becomes the image its addresses give: a gap is erased flash (FF), a record out of order
        // goes to its place; a broken line fails the whole file.
        [Fact]
        public void Hex_file_becomes_the_image_at_its_addresses_and_a_broken_line_fails_it()
        {
            string file = Path.GetTempFileName();
            using (var form = new Form1())
            {
                // Intel HEX: the type 04 record sets the upper address, the record for 0x0010
                // comes before the one for 0x0000, and type 01 ends the file.
                File.WriteAllLines(file, new[] { ":020000040800F2", ":02001000AABB00", ":02000000CCDD00", ":00000001FF" });
                byte[] image = (byte[])UI.Call(form, "HexToBinary", file);
                // 18 bytes: CC DD at 0 and 1, 14 FF bytes for 2 to 15, AA BB at 16 and 17.
                Assert.Equal(new byte[] { 0xCC, 0xDD }.Concat(Enumerable.Repeat((byte)0xFF, 14)).Concat(new byte[] { 0xAA, 0xBB }), image);

                // "ZZ" is not hex, so the second record cannot be read and the whole file gives
                // null.
                File.WriteAllLines(file, new[] { ":02000000CCDD00", ":02000200ZZ0000" });
                Assert.Null(UI.Call(form, "HexToBinary", file));
            }
            File.Delete(file);
        }

        // Error paths of a read: no start date is refused before anything is sent; short lines and lines that
        // do not parse whole are dropped.
        [Fact]
        public void Reads_refuse_a_missing_date_and_drop_short_or_broken_lines()
        {
            using (var device = new Device())
            {
                // No start date is set here, unlike in Read.
                Assert.Equal("لطفا تاریخ شروع را انتخاب کنید", UI.Message(() => UI.Click(device.Form, "btnSend_Click")));
                UI.Pump(() => false, 200);
                // Nothing reached the device's socket.
                Assert.Equal(0, device.Client.Available);

                UI.Set(device.Form, "sendType", 0);
                // Date and time only, 18 characters: shorter than a record, so it is logged with
                // "[short]" in textBox1.
                UI.Call(device.Form, "ProcessLineSafe", "10/12/202601:00:00");
                UI.Set(device.Form, "sendType", 1);
                // The first alarm record has a blank value, so the line does not parse whole and
                // gives no rows, though 14 pads follow.
                UI.Call(device.Form, "ProcessLineSafe", "10/12/202610:00:00    027005" + Device.Pad("00/00/000000:00:000000000000", 14));
                // Lets any queued table update land before the tables are checked.
                UI.Pump(() => false, 300);
                Assert.Empty(UI.Get<ListView>(device.Form, "listViewData").Items);
                Assert.Empty(UI.Get<ListView>(device.Form, "listViewAlarm").Items);
                Assert.Contains("[short]", UI.Get<TextBox>(device.Form, "textBox1").Text);
            }
        }
    }
}
