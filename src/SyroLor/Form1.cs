/*
 * Runs the main window of a temperature and humidity logger reader. It listens on TCP port 5000,
 * sends date-range requests to the connected device, and parses the fixed-width lines that come
 * back into a readings table or an alarm table. Each accepted socket gets its own
 * HandleClientAsync loop, which cuts the byte stream into newline-ended lines for ProcessLineSafe;
 * the shared sendType field decides which layout a line is read with, so it must be set before a
 * request goes out. The same tables can be loaded from, and saved to, comma-separated .rdl files
 * whose header row tells readings from alarms. Filters, averaging and the report work from
 * snapshot lists taken once after each read or load, and a separate group of handlers turns Intel
 * HEX firmware files into a flat byte image.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using System.Data;

using System.Timers;
using System.Threading.Tasks;

namespace SyroLor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Values of conState. It starts at DISCONNECTED and btnStart_Click flips it on each click,
        /// so the same button both starts and stops the listener.
        /// </summary>
        private const int DISCONNECTED = 0;
        private const int CONNECTED = 1;

        // چک کردن چنین متغیری از یک ترد با ترد دیگر، مشکل ساز است
        public static bool readFlagEnd { get; private set; }
        private static int conState = 0;

        // چک کردن چنین متغیری از یک ترد با ترد دیگر، مشکل ساز است
        public static string wiFiName { get; private set; }

        // در زیر متغیر مربوط به متود گرفتن نام و آی پی وای فای
        private static bool wifiGetSSID = false;
        /// <summary>
        /// wifiGetIP is set by GetWifiIPv4, and wifiGetSSID above it by GetWifiSSID.
        /// timerWiFiSetting_Tick enables btnStart and publishes wifiName only when both are true.
        /// </summary>
        private static bool wifiGetIP = false;

        /// <summary>
        /// The print and chart buttons set this to one of the PRINT_TYPE_ values just before
        /// opening a preview or chart. It is public so code outside the form can read which kind of
        /// output was last requested.
        /// </summary>
        public static int printType { get; private set; }
        public const int PRINT_TYPE_DATA = 1;
        public const int PRINT_TYPE_ALARM = 2;
        public const int PRINT_TYPE_CURVE = 3;
        /// <summary>
        /// btnDrawChart_Click sets GRAPH_TYPE_FILTER and btnDrawReport_Click sets
        /// GRAPH_TYPE_REPORT, in each case just before a Graph is created.
        /// </summary>
        public static int graphType { get; private set; }
        /// <summary>
        /// Default target row count for the averaging filter. btnApplyFilter_Click divides the
        /// filtered row count by averageValue to get the group size, so 960 rows with 96 give
        /// groups of 10 and about 96 averaged rows. Unlike the other shared values, averageValue is
        /// public and writable.
        /// </summary>
        public const int FIXED_AVERAGE_VALUE = 96;
        public static int averageValue = FIXED_AVERAGE_VALUE;
        /// <summary>
        /// Values of sendType. They are set by btnSend_Click or buttonSendAlarm_Click and read by
        /// ProcessLineSafe to choose between the 26-character data layout and the 28-character
        /// alarm layout.
        /// </summary>
        private const int SEND_TYPE_DATA = 0;
        private const int SEND_TYPE_ALARM = 1;

        private const int FILTER_JUST_START = 1;
        private const int FILTER_JUST_END = 2;
        private const int FILTER_START_END = 3;
        public const int GRAPH_TYPE_FILTER = 2;
        public const int GRAPH_TYPE_REPORT = 1;

        /// <summary>
        /// Holds the firmware image from the last successful HEX conversion and the path it came
        /// from. buttonSaveBinary_Click and buttonShowBinaryInfo_Click_1 refuse to run while the
        /// array is null or empty.
        /// </summary>
        private byte[] currentBinaryData = null;
        private string currentHexPath = "";

        public const int ARRAYLENGTH = 15;
        /// <summary>
        /// Divisor BuildDataReport uses for its group size, so the report ends with about 96
        /// averaged rows whatever the range. At even spacing, 96 samples a day is one every 15
        /// minutes.
        /// </summary>
        public const int SAMPLESPERDAY = 96;

        /// <summary>
        /// Day numbers of the requested range. The send buttons compute them through
        /// rtc.RTC_NumberOfDays_Jalali, and ReadDateDif holds their difference.
        /// </summary>
        private long endDateNumOfDays = 0;
        private long startDateNumOfDays = 0;

        /// <summary>
        /// Public and static so code outside this form can follow a read. ReadDateDif is the day
        /// span of the request. readProgressValue counts device lines handled so far; each send
        /// resets it to 0 and the UI callback in ProcessLineSafe adds one per line.
        /// </summary>
        public static long ReadDateDif = 0;
        public static int readProgressValue = 0;

        /// <summary>
        /// Hold the date column of the first and last rows of the table being printed or reported.
        /// They are set just before a ListViewPrinter or report Graph is opened.
        /// </summary>
        public static string startDateReport { get; private set; }
        public static string endDateReport { get; private set; }



        /// <summary>
        /// Only timer1_Tick uses this; the listener that accepts clients is _listener.
        /// </summary>
        TcpListener tcpServerListener;

        /// <summary>
        /// Tells ProcessLineSafe which layout to apply to incoming lines. It keeps the last
        /// request's value, so switching between data and alarm reads while replies are still
        /// arriving makes the remaining lines parse with the new layout.
        /// </summary>
        int sendType = SEND_TYPE_DATA;

        /// <summary>
        /// rtc performs every Jalali/Gregorian conversion and every date or time comparison in this
        /// form. alarm turns the two-character alarm codes into cause and type text.
        /// </summary>
        RTC rtc = new RTC();
        Alarm alarm = new Alarm();

        int cc = 0; // برای تست
        /// <summary>
        /// Port the listener binds on every local address (IPAddress.Any) when btnStart_Click
        /// starts it.
        /// </summary>
        static int tcpPort = 5000;

        bool comContinue = true;




        TcpListener server = null;
        StreamWriter serverStreamWriter = null;
        StreamReader serverStreamReader = null;
        Socket serverSocker = null;
        // **چک کردن چنین متغیری از یک ترد با ترد دیگر، مشکل ساز است
        const int TIMEOUT = 500;   // TIMEOUT PERIOD

        IPAddress hostAddress = IPAddress.Parse("127.0.0.1");
        int resultStartServer = 0;
        int timeoutCounter = 0;
        int counter = 0;
        int timerOvfValue = 0;
        string readBuffer;
        // **چک کردن چنین متغیری از یک ترد با ترد دیگر، مشکل ساز است
        string writeBuffer = "Kian";
        string timeStr, dateStr, tempStr, humStr;
        string readTempBuffer;
        double humVal, tempVal;

        /// <summary>
        /// Snapshots used by the filters. They are refilled from the visible table only when
        /// dataUpdateFlag or alarmUpdateFlag is 1, so each later filter starts from the full read
        /// or loaded set rather than from the last filtered view.
        /// </summary>
        List<ListViewItem> allDataItems = new List<ListViewItem>();
        List<ListViewItem> allAlarmItems = new List<ListViewItem>();
        /// <summary>
        /// A new device read or file load sets these to 1. The first of btnApplyFilter_Click,
        /// BuildDataReport or btnApplyAlarmFilter_Click to run takes the snapshot and resets the
        /// flag to 0.
        /// </summary>
        int dataUpdateFlag = 0;
        int alarmUpdateFlag = 0;

        /// <summary>
        /// Next row numbers for addToListView and addToListViewAlarm. The send buttons reset them
        /// to 1 when they clear their table.
        /// </summary>
        int autoID = 1; // شمارنده اتوماتیک
        int autoIDAlarm = 1; // شمارنده اتوماتیک

        long xNumber = 0;

        /// <summary>
        /// Lets only one WriteAsync/FlushAsync pair run at a time in SendToClientAsync, so two
        /// packets sent close together cannot interleave on the stream.
        /// </summary>
        private readonly SemaphoreSlim _sendLock = new SemaphoreSlim(1, 1); // برای ارسال مداوم داده ها

        /// <summary>
        /// _listener and _cts are replaced on each start. _clientSocket and _clientStream point at
        /// the most recently accepted client, and HandleClientAsync clears them only if its own
        /// socket is still that one.
        /// </summary>
        private TcpListener _listener;
        private CancellationTokenSource _cts;
        private Socket _clientSocket;
        private NetworkStream _clientStream;

        /// <summary>
        /// Marked volatile because HandleClientAsync writes it on thread-pool threads while
        /// SendToClientAsync reads it from whichever thread calls it.
        /// </summary>
        private volatile bool _connected = false;


        /// <summary>
        /// The device send buttons stay disabled until HandleClientAsync sees a client. The
        /// drag-and-drop handlers are attached here, once, because each setup call adds another
        /// pair of handlers.
        /// </summary>
        public Form1()   // تابع سازنده
        {
            InitializeComponent();

            conState = DISCONNECTED;
            btnSend.Enabled = false;
            buttonSendAlarm.Enabled = false;
            btnStart.Enabled = true;

            // فعال و تنظیم قابلیت‌های Drag & Drop
            SetupDragAndDropData();
            SetupDragAndDropAlarm();

        }

        private void btnPause_Click(object sender, EventArgs e)
        {

            comContinue = false;
        }




        // راه اندازی سرور سوکت
        private async void btnStart_Click(object sender, EventArgs e)
        {



            // Stop branch. Cancelling _cts asks the accept loop, and every client loop holding its
            // token, to stop. Stopping the listener makes the pending accept below fail and end
            // the loop; any exceptions from both calls are ignored.
            if (conState == CONNECTED)
            {
                try { _cts?.Cancel(); } catch { }
                try { _listener?.Stop(); } catch { }
                Append("Server Stopped\r\n");
                conState = DISCONNECTED;
                // These updates are queued with BeginInvoke, so they run after this handler
                // returns rather than inline.
                this.BeginInvoke(new Action(() => btnStart.Text = "متصل شدن به دستگاه"));
                this.BeginInvoke(new Action(() => labelConnectionState.Text = "قطع"));
                this.BeginInvoke(new Action(() => labelConnectionState.BackColor = Color.Tomato));
                this.BeginInvoke(new Action(() => btnSend.Enabled = false));
                this.BeginInvoke(new Action(() => buttonSendAlarm.Enabled = false));
            }
            else
            {
                // conState is set before the listener starts, so a second click during start takes
                // the stop branch. A failed Start restores DISCONNECTED and returns before the
                // accept loop.
                conState = CONNECTED;
                // The earlier token is cancelled before a new one replaces it, so loops left over
                // from a previous start see cancellation.
                _cts?.Cancel();                 // اگر قبلی بود، قطعش کن
                _cts = new CancellationTokenSource();
                _listener = new TcpListener(IPAddress.Any, tcpPort);
                try { _listener.Start(); }
                catch (SocketException ex) { conState = DISCONNECTED; Append("Start error: " + ex.Message + "\r\n"); return; }
                Append("Server Started\r\n");
                this.BeginInvoke(new Action(() => btnStart.Text = "قطع ارتباط"));
                this.BeginInvoke(new Action(() => labelConnectionState.Text = "...در حال اتصال"));
                this.BeginInvoke(new Action(() => labelConnectionState.BackColor = Color.Gold));

                // اکسپت ناهمزمان: هر اتصال را هندل کن و برگرد به Accept بعدی
                try
                {
                    // This async void handler keeps running after the click returns.
                    // ConfigureAwait(false) moves everything after the first accept onto the
                    // thread pool, which is why every control update from here on goes through
                    // BeginInvoke or Append.
                    while (!_cts.IsCancellationRequested)
                    {
                        var sock = await _listener.AcceptSocketAsync().ConfigureAwait(false);
                        // The handler task is discarded, not awaited, so the loop returns to
                        // accepting at once. HandleClientAsync catches its own exceptions, so none
                        // are left unobserved on the discarded task.
                        _ = HandleClientAsync(sock, _cts.Token); // به ترد UI نمی‌چسبد
                    }
                }
                catch (ObjectDisposedException) { }
                catch (Exception ex) { Append("Accept error: " + ex.Message + "\r\n"); }
            }
        }


        /// <summary>
        /// Owns one accepted socket. It publishes the socket as the current client, enables the
        /// device buttons and reads bytes into an accumulator, cutting complete lines out for
        /// ProcessLineSafe. The loop ends when the peer closes, on cancellation, or on an I/O or
        /// socket error. The finally block always disposes this socket's stream and socket.
        /// </summary>
        private async Task HandleClientAsync(Socket sock, CancellationToken ct)
        {
            NetworkStream stream = null;   // this client's own stream; the fields hold the newest client's

            try
            {
                // NoDelay sends small packets without Nagle batching. A zero-second linger makes
                // Dispose reset the connection instead of waiting for unsent data. Keep-alive is
                // requested where the platform allows it; a failure there is ignored.
                sock.NoDelay = true;
                sock.LingerState = new LingerOption(enable: false, seconds: 0);
                try { sock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true); } catch {}

                _clientSocket = sock;
                // With ownsSocket set to true, disposing the stream closes the socket as well.
                _clientStream = stream = new NetworkStream(sock, ownsSocket: true);
                _connected = true;

                this.BeginInvoke(new Action(() => btnSend.Enabled = true));
                this.BeginInvoke(new Action(() => buttonSendAlarm.Enabled = true));
                this.BeginInvoke(new Action(() => textBoxEndDate.Enabled = true));
                this.BeginInvoke(new Action(() => textBoxStartDate.Enabled = true));
                this.BeginInvoke(new Action(() => labelConnectionState.Text = "متصل"));
                this.BeginInvoke(new Action(() => labelConnectionState.BackColor = Color.LimeGreen));
                this.BeginInvoke(new Action(() => setWiFiSettingToolStripMenuItem.Enabled = true));
                Append("Client connected\r\n");

                // buf receives each read chunk. acc carries partial lines between reads, so a line
                // split across two TCP segments is joined before it is parsed.
                var buf = new byte[4096];
                var acc = new List<byte>(8192);

                while (!ct.IsCancellationRequested)
                {
                    int n = await stream.ReadAsync(buf, 0, buf.Length, ct).ConfigureAwait(false);
                    // A read of 0 bytes means the remote side closed its end; leaving the loop
                    // runs the cleanup in finally.
                    if (n == 0) break;
                    for (int i = 0; i < n; i++) acc.Add(buf[i]);

                    // استخراج خط‌های کامل با \n
                    int idx;
                    // Each pass removes one line together with its '\n'. For example, acc holding
                    // "AB\r\nC" yields "AB" and keeps "C" for the next read; trimming '\r' makes
                    // CRLF and LF endings parse alike.
                    while ((idx = acc.FindIndex(b => b == (byte)'\n')) >= 0)
                    {
                        var lineBytes = acc.GetRange(0, idx + 1).ToArray();
                        acc.RemoveRange(0, idx + 1);
                        string line = Encoding.ASCII.GetString(lineBytes).TrimEnd('\r', '\n');
                        // Runs on this loop's thread-pool thread. ProcessLineSafe parses here and
                        // marshals only the table updates to the UI.
                        ProcessLineSafe(line);
                    }
                    // Once 64 KiB build up with no newline, the buffered bytes are thrown away so
                    // acc cannot grow without bound. The partial line is lost and logged as an
                    // accumulator reset.
                    if (acc.Count > 64 * 1024) { acc.Clear(); Append("[acc reset]\r\n"); }
                }
            }
            catch (OperationCanceledException) { }
            catch (ObjectDisposedException) { }
            catch (IOException ex) { Append($"IO error: {ex.Message}\r\n"); }
            catch (SocketException ex) { Append($"Socket error ({ex.ErrorCode}): {ex.Message}\r\n"); }
            finally
            {
                // Only the handler whose socket is still _clientSocket disables the send buttons
                // and clears the shared fields. If a newer client was accepted in the meantime,
                // its handler keeps them.
                bool current = _clientSocket == sock;   // a newer client's connection is left to its own handler
                if (current)
                {
                    _connected = false;
                    this.BeginInvoke(new Action(() => btnSend.Enabled = false));
                    this.BeginInvoke(new Action(() => buttonSendAlarm.Enabled = false));
                }
                Append("Client disconnected\r\n");
                try { stream?.Dispose(); } catch { }
                try { sock.Dispose(); } catch { }
                if (current) { _clientStream = null; _clientSocket = null; }
            }
        }








        /// <summary>
        /// Parses one device line according to sendType. A line packs ARRAYLENGTH records at fixed
        /// offsets, and values are sent as tenths, so "0253" becomes 25.3. Slicing and parsing run
        /// on the calling thread and rows are added through BeginInvoke, so only the UI thread
        /// touches the ListViews. Any exception thrown before the BeginInvoke is swallowed by the
        /// outer catch and the whole line is dropped.
        /// </summary>
        private void ProcessLineSafe(string line)
        {
            // Marks records to skip: either both value fields are blank or one of them is not a
            // number.
            bool[] fault = new bool[ARRAYLENGTH] { false, false, false, false, false, false, false, false, false, false, false, false, false, false, false };

            // Lines shorter than one record are only logged. Longer lines that still fall short of
            // 15 records throw in Substring, and the outer catch drops them.
            if (line.Length < 26) { Append("[short] " + line + "\r\n"); return; }

            try
            {
                if (sendType == SEND_TYPE_DATA)
                {
                    string[] dateStrShamsi = new string[ARRAYLENGTH];


                    string[] dateStr = new string[ARRAYLENGTH];
                    string[] timeStr = new string[ARRAYLENGTH];
                    string[] tempStr = new string[ARRAYLENGTH];
                    string[] humStr = new string[ARRAYLENGTH];
                    double[] tempVal = new double[ARRAYLENGTH];
                    double[] humVal = new double[ARRAYLENGTH];

                    for (int i = 0; i < ARRAYLENGTH; i++)
                    {
                        // Data record i starts at character 26*i: date 10 characters, time 8,
                        // temperature 4, humidity 4. Record 2, for example, covers characters 52
                        // to 77.
                        dateStr[i] = line.Substring(26 * i + 0, 10);
                        timeStr[i] = line.Substring(26 * i + 10, 8);
                        tempStr[i] = line.Substring(26 * i + 18, 4);
                        humStr[i] = line.Substring(26 * i + 22, 4);

                        // Four spaces in both value fields marks an empty slot, which is skipped
                        // rather than treated as a parse failure.
                        if (tempStr[i] == "    " && humStr[i] == "    ")
                        {
                            fault[i] = true;
                        }
                        else
                        {
                            try
                            {
                                // Parsed with the current culture and divided by ten, so "-015"
                                // gives -1.5 and "0653" gives 65.3.
                                tempVal[i] = double.Parse(tempStr[i]) / 10.0;
                                humVal[i] = double.Parse(humStr[i]) / 10.0;
                            }
                            catch
                            {
                                fault[i] = true;
                            }
                        }
                    }

                    // The callback captures these local arrays, so lines arriving later cannot
                    // overwrite them before it runs on the UI thread.
                    this.BeginInvoke(new Action(() =>
                    {
                        textBox1.AppendText(line + "\r\n");
                        for (int i = 0; i < ARRAYLENGTH; i++)
                        {
                            // Resetting on each line means timerEndSendCheck_Tick counts only
                            // ticks with no incoming data; eight quiet ticks mark the read as
                            // finished.
                            timerOvfValue = 0;
                            // Placeholder records with an all-zero date or time are not shown. The
                            // device date is Gregorian and is converted to Jalali, the form the
                            // date filters and saved files expect in column 4.
                            if ((dateStr[i] != "00/00/0000") && (timeStr[i] != "00:00:00") && !fault[i])
                            {
                                dateStrShamsi[i] = rtc.RTC_Gre_Date_to_Jalali(dateStr[i]);


                                addToListView(tempVal[i].ToString(), humVal[i].ToString(), timeStr[i], dateStrShamsi[i]);
                            }
                        }
                        // Counts lines, not rows, so a line whose records are all placeholders
                        // still advances the progress.
                        readProgressValue++;
                    }));
                }
                else if (sendType == SEND_TYPE_ALARM)
                {
                    string[] dateStrShamsi = new string[ARRAYLENGTH];


                    string[] dateStr = new string[ARRAYLENGTH];
                    string[] timeStr = new string[ARRAYLENGTH];
                    string[] valueStr = new string[ARRAYLENGTH];
                    string[] validValueStr = new string[ARRAYLENGTH];
                    string[] alarmStr = new string[ARRAYLENGTH];
                    double[] valueVal = new double[ARRAYLENGTH];
                    double[] validValueVal = new double[ARRAYLENGTH];

                    for (int i = 0; i < ARRAYLENGTH; i++)
                    {
                        // Alarm record i starts at character 28*i: date 10, time 8, measured value
                        // 4, allowed value 4, then a two-character alarm code.
                        dateStr[i] = line.Substring(28 * i + 0, 10);
                        timeStr[i] = line.Substring(28 * i + 10, 8);
                        valueStr[i] = line.Substring(28 * i + 18, 4);
                        validValueStr[i] = line.Substring(28 * i + 22, 4);
                        alarmStr[i] = line.Substring(28 * i + 26, 2);

                        // There is no blank-slot check here. A value field that does not parse
                        // throws, and the outer catch drops the whole line, including the records
                        // before it.
                        valueVal[i] = double.Parse(valueStr[i]) / 10.0;
                        validValueVal[i] = double.Parse(validValueStr[i]) / 10.0;
                    }

                    this.BeginInvoke(new Action(() =>
                    {
                        textBox1.AppendText(line + "\r\n");
                        // Reset once per alarm line rather than once per record as for data lines;
                        // either way it restarts the end-of-read count.
                        timerOvfValue = 0;
                        for (int i = 0; i < ARRAYLENGTH; i++)
                        {
                            // Placeholder records are skipped here, and addToListViewAlarm also
                            // drops records whose code is 0.
                            if ((dateStr[i] != "00/00/0000") && (timeStr[i] != "00:00:00"))
                            {
                                dateStrShamsi[i] = rtc.RTC_Gre_Date_to_Jalali(dateStr[i]);


                                addToListViewAlarm(alarmStr[i], timeStr[i], dateStrShamsi[i], valueVal[i].ToString(), validValueVal[i].ToString());
                            }
                        }
                        readProgressValue++;
                    }));
                }
            }
            catch { }
        }





        /// <summary>
        /// Sends text to the current client as ASCII with a trailing newline and returns whether
        /// both the write and the flush finished. With no connected, writable client it returns
        /// false without sending. Stream, I/O and socket failures are reported through Append.
        /// Characters outside ASCII are sent as '?', which is how Encoding.ASCII handles them.
        /// </summary>
        public async Task<bool> SendToClientAsync(string text)
        {
            if (!(_connected && _clientStream != null) || !_clientStream.CanWrite)
            {
                Append("No active client.\r\n");
                return false;
            }

            if (!text.EndsWith("\n")) text += "\n";
            var bytes = Encoding.ASCII.GetBytes(text);

            // The lock is taken before writing and released in finally, so a failed write never
            // leaves it held.
            await _sendLock.WaitAsync().ConfigureAwait(false);
            try
            {
                await _clientStream.WriteAsync(bytes, 0, bytes.Length).ConfigureAwait(false);
                await _clientStream.FlushAsync().ConfigureAwait(false);
                return true;
            }
            catch (OperationCanceledException) { return false; }     // اگر از CancellationToken استفاده کنی
            catch (ObjectDisposedException) { Append("Send failed: stream disposed.\r\n"); return false; }
            catch (IOException ex) { Append("Send IO error: " + ex.Message + "\r\n"); return false; }
            catch (SocketException ex) { Append($"Send socket error ({ex.ErrorCode}): {ex.Message}\r\n"); return false; }
            finally { _sendLock.Release(); }
        }




        /// <summary>
        /// Writes to the hidden log box textBox1 from any thread. Off the UI thread the append is
        /// queued with BeginInvoke; on the UI thread the text is added at once.
        /// </summary>
        void Append(string s)
        {
            if (InvokeRequired) BeginInvoke(new Action(() => textBox1.AppendText(s)));
            else textBox1.AppendText(s);
        }



        /// <summary>
        /// Cancels and stops the server before closing. Each step is wrapped on its own so that one
        /// failure does not skip the next.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {

            try { _cts?.Cancel(); } catch { }
            try { _listener?.Stop(); } catch { }
            Close();
        }



        /// <summary>
        /// Counts ticks, and at TIMEOUT (500) of them logs a timeout, stops tcpServerListener and
        /// turns itself off. Any exception is swallowed so the tick never throws into the message
        /// loop.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {

                timeoutCounter++;

                if (timeoutCounter >= TIMEOUT)
                {
                    timeoutCounter = 0;
                   textBox1.AppendText("Time out!!!\r\n");
                    tcpServerListener.Stop();
                    timer1.Enabled = false;
                   }
            }
            catch { }
        }


        /*******************************************************/
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {

        }


        private bool controlsScaled;   // the designed positions, sizes and fonts are scaled once; a resize must not scale them again

        /// <summary>
        /// Moves and resizes every nested control through DpiHelper.ScaleInt and multiplies each
        /// font's point size by factor; a factor of 1.5 turns a 12 pt font into 18 pt.
        /// GetAllControls lists each container before its children, so a container is resized
        /// before what it holds.
        /// </summary>
        private void ScaleAllControls(Control parent, float factor)
        {
            if (controlsScaled) return;
            controlsScaled = true;
            foreach (Control ctrl in GetAllControls(parent))
            {
                // Reposition
                ctrl.Left = DpiHelper.ScaleInt(ctrl.Left);
                ctrl.Top = DpiHelper.ScaleInt(ctrl.Top);
                ctrl.Width = DpiHelper.ScaleInt(ctrl.Width);
                ctrl.Height = DpiHelper.ScaleInt(ctrl.Height);

                if (ctrl.Font != null)
                {
                    float newSize = ctrl.Font.SizeInPoints * factor;
                    // Font objects are immutable, so a new one is built; only the family, size and
                    // style are kept.
                    ctrl.Font = new Font(ctrl.Font.FontFamily, newSize, ctrl.Font.Style);
                }
            }
        }
        /// <summary>
        /// Returns every descendant of parent, depth first, with each control listed before its own
        /// children. parent itself is not included.
        /// </summary>
        private List<Control> GetAllControls(Control parent)
        {
            List<Control> list = new List<Control>();
            foreach (Control ctrl in parent.Controls)
            {
                list.Add(ctrl);
                if (ctrl.HasChildren)
                {
                    list.AddRange(GetAllControls(ctrl));
                }
            }
            return list;
        }
        private void SetControlsSizeAndPositionByAnchor()
        {
            if (lblAnchor == null) return;

        }

        private void Form1_Resize(object sender, EventArgs e)
        {
            SetControlsSizeAndPositionByAnchor();  // فرمول فرم: ضروری
        }


        /// <summary>
        /// Switches the fixed border to a sizable one, scales all controls once and spreads the
        /// alarm columns again. The Resize handler added here calls ScaleAllControls too, but
        /// controlsScaled makes that a no-op, so on resize only SetFixedColumnWidthsAlarm has an
        /// effect.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            float factor = DpiHelper.Factor;

            // The border becomes resizable only after the form has been shown and fitted to its
            // controls by Form1_Load.
            this.FormBorderStyle = FormBorderStyle.Sizable;
            ScaleAllControls(this, factor);
            SetFixedColumnWidthsAlarm();  // به محض نمایش پهن می کند

            // اگر ریسایز فرم را می‌خواهی پشتیبانی کن:
            this.Resize += (s, ev) =>
            {
                ScaleAllControls(this, DpiHelper.Factor);
                SetFixedColumnWidthsAlarm();

            };
        }


        /// <summary>
        /// Fits the client area to the controls and builds the columns of both tables. It also
        /// disables every date, time and range box until its filter check box is ticked.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {

            // Client size becomes the right and bottom edges of the top-level controls plus 10
            // pixels. With panel1 at (11, 39) sized 2043 × 1094, that gives 2064 × 1143 at design
            // scale.
            int maxRight = 0, maxBottom = 0;
            foreach (Control c in this.Controls)
            {
                if (c.Right > maxRight) maxRight = c.Right;
                if (c.Bottom > maxBottom) maxBottom = c.Bottom;
            }
            this.ClientSize = new Size(maxRight + 10, maxBottom + 10); // یه حاشیه کوچک اضافه کن

            this.CenterToScreen();
            // Has no effect here because listViewAlarm has no columns yet. The call at the end of
            // this method, after the columns exist, sets the widths.
            SetFixedColumnWidthsAlarm();

            textBoxDataFilterEndDate.Enabled = false;
            textBoxDataFilterStartDate.Enabled = false;
            textBoxDataFilterEndTime.Enabled = false;
            textBoxDataFilterStartTime.Enabled = false;
            textBoxAlarmFilterEndDate.Enabled = false;
            textBoxAlarmFilterStartDate.Enabled = false;
            textBoxAlarmFilterEndTime.Enabled = false;
            textBoxAlarmFilterStartTime.Enabled = false;
            // The start and end dates of the device request stay disabled until a client connects;
            // HandleClientAsync enables them.
            textBoxStartDate.Enabled = false;
            textBoxEndDate.Enabled = false;
            textBoxFilterMinHum.Enabled = false;
            textBoxFilterMaxHum.Enabled = false;
            textBoxFilterMinTemp.Enabled = false;
            textBoxFilterMaxTemp.Enabled = false;


            listViewData.View = View.Details;    // استایل نمایش ستونی
            listViewData.GridLines = true;
            listViewData.FullRowSelect = true;

            listViewAlarm.View = View.Details;    // استایل نمایش ستونی
            listViewAlarm.GridLines = true;
            listViewAlarm.FullRowSelect = true;

            // Other code relies on this column order. The filters, report and print buttons read
            // SubItems[1] as temperature, [2] as humidity, [3] as time and [4] as date, and
            // DetectFileType expects these same names in saved files.
            listViewData.Columns.Add("ردیف", 100, HorizontalAlignment.Center);
            listViewData.Columns.Add("دما (°C)", 100, HorizontalAlignment.Center);
            listViewData.Columns.Add("رطوبت (%RH)", 100, HorizontalAlignment.Center);
            listViewData.Columns.Add("زمان", 100, HorizontalAlignment.Center);
            listViewData.Columns.Add("تاریخ", 100, HorizontalAlignment.Center);

            // reportItems is hidden; it only holds the averaged rows that BuildDataReport passes
            // to the report Graph.
            reportItems.Columns.Add("ردیف", 100, HorizontalAlignment.Center);
            reportItems.Columns.Add("دما (°C)", 100, HorizontalAlignment.Center);
            reportItems.Columns.Add("رطوبت (%RH)", 100, HorizontalAlignment.Center);
            reportItems.Columns.Add("زمان", 100, HorizontalAlignment.Center);
            reportItems.Columns.Add("تاریخ", 100, HorizontalAlignment.Center);

            SetFixedColumnWidthsData();

            // Alarm columns are added in the order addToListViewAlarm fills them. The alarm filter
            // and print buttons read [3] as time and [4] as date.
            listViewAlarm.Columns.Add("ردیف", 100, HorizontalAlignment.Center);
            listViewAlarm.Columns.Add("علت", 100, HorizontalAlignment.Center);
            listViewAlarm.Columns.Add("نوع هشدار", 100, HorizontalAlignment.Center);
            listViewAlarm.Columns.Add("زمان", 100, HorizontalAlignment.Center);
            listViewAlarm.Columns.Add("تاریخ", 100, HorizontalAlignment.Center);
            listViewAlarm.Columns.Add("مقدار", 100, HorizontalAlignment.Center);
            listViewAlarm.Columns.Add("مقدار مجاز", 100, HorizontalAlignment.Center);




            // Removes the blank placeholder row the designer put into each table.
            listViewData.Items.Clear();       // پاک کردن همه آیتم‌ها
            listViewAlarm.Items.Clear();       // پاک کردن همه آیتم‌ها

            SetFixedColumnWidthsAlarm();





        }

        /// <summary>
        /// Stops listening like the stop branch of btnStart_Click, but leaves conState and the
        /// button captions as they were.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            try { _cts?.Cancel(); } catch { }
            try { _listener?.Stop(); } catch { }
            Append("Server Stopped\r\n");
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {

        }




        /**************** ارسال اطلاعات به کلاینت ****************/
        private  async void btnSend_Click(object sender, EventArgs e)
        {
            // Asks the device for readings between the chosen dates. It validates the dates,
            // clears the data table and opens a progress window that keeps this form disabled
            // until it closes, then sends the request. The flags and the end-check timer are set
            // before validation, so they remain set even when a date check returns early.
            readFlagEnd = false;
            timerOvfValue = 0;
            dataUpdateFlag = 1;
            sendType = SEND_TYPE_DATA;
            timerEndSendCheck.Enabled = true;

            if (string.IsNullOrEmpty(textBoxStartDate.Text))
            {
                MessageBox.Show("لطفا تاریخ شروع را انتخاب کنید");
                return;
            }
            if (string.IsNullOrEmpty(textBoxEndDate.Text))
            {
                MessageBox.Show("لطفا تاریخ پایان را انتخاب کنید");
                return;
            }
            // Compares day numbers, so equal start and end dates pass and request a single day.
            if (rtc.RTC_NumberOfDays_Jalali(rtc.RTC_String_to_Date_Jalali(textBoxStartDate.Text)) > rtc.RTC_NumberOfDays_Jalali(rtc.RTC_String_to_Date_Jalali(textBoxEndDate.Text)))
            {
                MessageBox.Show("تاریخ شروع می بایست کوچک تر یا برابر تاریخ پایان باشد");
                return;
            }

            // The boxes hold Jalali dates, while the device request carries Gregorian ones.
            string textStart = rtc.RTC_Jalali_Date_to_Gre(textBoxStartDate.Text);

            string textEnd = rtc.RTC_Jalali_Date_to_Gre(textBoxEndDate.Text);



            // Request packet: S: start and E: end inside double quotes, followed by D for data.
            // buttonSendAlarm_Click sends the same shape ending in A, and SendToClientAsync
            // appends the newline.
            string packet = $"\"S:{textStart}E:{textEnd}\"D";


            listViewData.Items.Clear();
            // Row numbers restart at 1 because the table was just cleared for the new read.
            autoID = 1;
            {
                startDateNumOfDays = rtc.RTC_NumberOfDays_Jalali(rtc.RTC_String_to_Date_Jalali(textBoxStartDate.Text));
                endDateNumOfDays = rtc.RTC_NumberOfDays_Jalali(rtc.RTC_String_to_Date_Jalali(textBoxEndDate.Text));
                ReadDateDif = endDateNumOfDays - startDateNumOfDays;
                readProgressValue = 0;
                // The main form stays disabled until the progress window closes; that window's
                // FormClosed handler re-enables it.
                this.Enabled = false;
                ReadProgressBar rp = new ReadProgressBar();
                rp.FormClosed += (s, ev) => { this.Enabled = true; };
                rp.TopMost = true;
                rp.Show();
            }

            if (string.IsNullOrWhiteSpace(packet)) return;
            var ok = await SendToClientAsync(packet);
            if (!ok) Append("Send failed (connection not valid).\r\n");

        }



        /// <summary>
        /// Saves the visible data table, filtered or not, to a comma-separated .rdl file. The
        /// header uses the same five names as the table so that DetectFileType recognises the file
        /// when it is loaded again. Any failure, including a file write error, ends in an error
        /// message.
        /// </summary>
        private void btnExportAsCSV_Click(object sender, EventArgs e)
        {
            try
            {
                // ساخت DataTable
                DataTable dt = new DataTable("MyTable");

                dt.Columns.Add("ردیف", typeof(string));
                dt.Columns.Add("دما (°C)", typeof(string));
                dt.Columns.Add("رطوبت (%RH)", typeof(string));
                dt.Columns.Add("زمان", typeof(string));
                dt.Columns.Add("تاریخ", typeof(string));

                // پر کردن داده‌ها
                foreach (ListViewItem item in listViewData.Items)
                {
                    dt.Rows.Add(
                        item.Text,
                        item.SubItems[1].Text,
                        item.SubItems[2].Text,
                        item.SubItems[3].Text,
                        item.SubItems[4].Text
                    );
                }

                string fileName;
                // The default file name uses the request dates: one date when start equals end,
                // otherwise both joined by '_'.
                if (textBoxStartDate.Text == textBoxEndDate.Text)
                {
                    fileName = $"{textBoxStartDate.Text}";
                }
                else
                {
                    fileName = $"{textBoxStartDate.Text}_{textBoxEndDate.Text}";
                }
                string defaultFileName = $"{textBoxWiFiName.Text}_Data_{fileName}";

                // پاکسازی کاراکترهای نامعتبر برای نام فایل (اختیاری ولی توصیه شده)
                foreach (char c in Path.GetInvalidFileNameChars())
                {
                    // Characters not allowed in file names, including the '/' in the dates, become
                    // '_'. For example, "Net1_Data_1403/01/05" becomes "Net1_Data_1403_01_05".
                    defaultFileName = defaultFileName.Replace(c, '_');
                }

                // انتخاب فایل ذخیره
                using (SaveFileDialog sfd = new SaveFileDialog())
                {
                    sfd.Title = "محل ذخیره فایل را انتخاب کنید";
                    sfd.Filter = "RDL Files (*.rdl)|*.rdl|All Files (*.*)|*.*";
                    sfd.DefaultExt = "rdl";
                    sfd.AddExtension = true;
                    sfd.FileName = defaultFileName + ".rdl";
                    sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        ExportToCsv(dt, sfd.FileName);
                        MessageBox.Show("فایل با موفقیت ذخیره شد.", "ذخیره فایل", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطا در ذخیره فایل:\n" + ex.Message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        private void timerReadContinuous_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs once, about one second after start, because the designer enables this timer with an
        /// interval of 1000. It reads the Wi-Fi address and name, then disables itself.
        /// </summary>
        private void timerWiFiSetting_Tick(object sender, EventArgs e)
        {
            textBoxWiFiIP.Text = GetWifiIPv4();
            textBoxWiFiName.Text = GetWifiSSID();
            timerWiFiSetting.Enabled = false;
            // The non-short-circuit & evaluates both flags. The name is published only when both
            // lookups succeeded.
            if (wifiGetIP & wifiGetSSID) { btnStart.Enabled = true; wifiName = textBoxWiFiName.Text; }
        }


        private void textBoxTime_TextChanged(object sender, EventArgs e)
        {

        }

        private void label5_Click(object sender, EventArgs e)
        {

        }
        private void textBoxHum_TextChanged(object sender, EventArgs e)
        {

        }

        private void listBoxStartMonth_ValueMemberChanged(object sender, EventArgs e)
        {

        }

        /*************************   ارسال اطلاعات هشدار ها   ***************************/
        private async void buttonSendAlarm_Click(object sender, EventArgs e)
        {
            // Same flow as btnSend_Click, but for the alarm log. sendType is switched to
            // SEND_TYPE_ALARM first so ProcessLineSafe reads the replies as 28-character alarm
            // records, and the alarm table and its row counter are reset.
            sendType = SEND_TYPE_ALARM;
            alarmUpdateFlag = 1;
            readFlagEnd = false;
            timerOvfValue = 0;
            timerEndSendCheck.Enabled = true;
            if (string.IsNullOrEmpty(textBoxStartDate.Text))
            {
                MessageBox.Show("لطفا تاریخ شروع را انتخاب کنید");
                return;
            }
            if (string.IsNullOrEmpty(textBoxEndDate.Text))
            {
                MessageBox.Show("لطفا تاریخ پایان را انتخاب کنید");
                return;
            }
            if (rtc.RTC_NumberOfDays_Jalali(rtc.RTC_String_to_Date_Jalali(textBoxStartDate.Text)) > rtc.RTC_NumberOfDays_Jalali(rtc.RTC_String_to_Date_Jalali(textBoxEndDate.Text)))
            {
                MessageBox.Show("تاریخ شروع می بایست کوچک تر یا برابر تاریخ پایان باشد");
                return;
            }

            string textStart = rtc.RTC_Jalali_Date_to_Gre(textBoxStartDate.Text);

            string textEnd = rtc.RTC_Jalali_Date_to_Gre(textBoxEndDate.Text);


            // Ends with A instead of D; that final letter is the only difference from the data
            // request.
            string packet = $"\"S:{textStart}E:{textEnd}\"A";


            listViewAlarm.Items.Clear();
            autoIDAlarm = 1;
            {
                startDateNumOfDays = rtc.RTC_NumberOfDays_Jalali(rtc.RTC_String_to_Date_Jalali(textBoxStartDate.Text));
                endDateNumOfDays = rtc.RTC_NumberOfDays_Jalali(rtc.RTC_String_to_Date_Jalali(textBoxEndDate.Text));
                ReadDateDif = endDateNumOfDays - startDateNumOfDays;
                readProgressValue = 0;
                this.Enabled = false;
                ReadProgressBar rp = new ReadProgressBar();
                rp.FormClosed += (s, ev) => { this.Enabled = true; };
                rp.TopMost = true;
                rp.Show();
            }

            if (string.IsNullOrWhiteSpace(packet)) return;
            var ok = await SendToClientAsync(packet);
            if (!ok) Append("Send failed (connection not valid).\r\n");

        }



        /**************** تنظیم زمان و تاریخ ****************/
        private void btnGetTmeDate_Click(object sender, EventArgs e)
        {
            // Only stores the command text in writeBuffer; nothing is sent from here.
            writeBuffer = "GETTIMEDATE";
        }

        /**************** اعمال فیلتر روی داده ها ****************/
        private void btnApplyFilter_Click(object sender, EventArgs e)
        {

            // Validates each ticked filter, takes the full snapshot if one is pending, then
            // refills listViewData with the rows that pass every ticked filter, optionally reduced
            // by group averaging. A failed validation shows a message and returns before the table
            // is touched.
            double minTemp = 0.0;
            double maxTemp = 0.0;
            double minHum = 0.0;
            double maxHum = 0.0;
            // These defaults apply only when the matching check box is off, and in that case the
            // test for that filter is skipped anyway.
            string startDate = "0000/00/00";
            string endDate = "0000/00/00";
            string startTime = "00:00";
            string endTime = "00:00";

            // فیلترهای تاریخ وقتی فعال باشند
            if (checkBoxDateFilterData.Checked)
            {
                if (string.IsNullOrEmpty(textBoxDataFilterStartDate.Text) && string.IsNullOrEmpty(textBoxDataFilterEndDate.Text))
                {
                    MessageBox.Show("لطفا تاریخ شروع یا پایان را انتخاب کنید یا گزینش تاریخ را غیر فعال کنید");
                    return;
                }
                if (string.IsNullOrEmpty(textBoxDataFilterStartDate.Text))
                {
                    // An empty start date becomes an early Jalali bound and an empty end date a
                    // late one, which leaves the range open on that side.
                    startDate = "1400/01/01";
                    endDate = textBoxDataFilterEndDate.Text;

                }
                else if (string.IsNullOrEmpty(textBoxDataFilterEndDate.Text))
                {
                    endDate = "1500/01/01";
                    startDate = textBoxDataFilterStartDate.Text;
                }
                else
                {
                    if (rtc.RTC_NumberOfDays_Jalali(rtc.RTC_String_to_Date_Jalali(textBoxDataFilterStartDate.Text)) > rtc.RTC_NumberOfDays_Jalali(rtc.RTC_String_to_Date_Jalali(textBoxDataFilterEndDate.Text)))
                    {
                        MessageBox.Show("تاریخ شروع می بایست کوچک تر یا برابر تاریخ پایان باشد");
                        return;
                    }
                    startDate = textBoxDataFilterStartDate.Text;
                    endDate = textBoxDataFilterEndDate.Text;
                }

            }



            // فیلترهای سی وقتی فعال باشند
            if (checkBoxTimeFilterData.Checked)
            {
                if (string.IsNullOrEmpty(textBoxDataFilterStartTime.Text) && string.IsNullOrEmpty(textBoxDataFilterEndTime.Text))
                {
                    MessageBox.Show("لطفا ساعت شروع یا پایان را انتخاب کنید");
                    return;
                }
                if (string.IsNullOrEmpty(textBoxDataFilterStartTime.Text))
                {
                    // Times use the same open-bound rule: a missing start means midnight and a
                    // missing end means 23:59:59. Time is compared apart from the date, so
                    // 08:00–12:00 keeps those hours on every day.
                    startTime = "00:00:00";
                    endTime = textBoxDataFilterEndTime.Text;
                }
                else if (string.IsNullOrEmpty(textBoxDataFilterEndTime.Text))
                {
                    endTime = "23:59:59";
                    startTime = textBoxDataFilterStartTime.Text;
                }
                else
                {
                    if (rtc.RTC_Time_NumberOfSecond(rtc.RTC_String_to_Time(textBoxDataFilterStartTime.Text)) > rtc.RTC_Time_NumberOfSecond(rtc.RTC_String_to_Time(textBoxDataFilterEndTime.Text)))
                    {
                        MessageBox.Show("ساعت شروع می بایست کوچک تر یا برابر ساعت پایان باشد");
                        return;
                    }
                    startTime = textBoxDataFilterStartTime.Text;
                    endTime = textBoxDataFilterEndTime.Text;
                }
            }

            // فیلترهای دما وقتی فعال باشند
            if (checkBoxTempFilterData.Checked)
            {
                if (string.IsNullOrEmpty(textBoxFilterMinTemp.Text) && string.IsNullOrEmpty(textBoxFilterMaxTemp.Text))
                {
                    MessageBox.Show("لطفا مقدار حداقل  یا حداکثر دما را وارد کنید");
                    return;
                }

                // With one bound missing, the other must parse, and the missing side is set to
                // ±9999, far outside any reading.
                if (string.IsNullOrEmpty(textBoxFilterMaxTemp.Text))
                {
                    if (double.TryParse(textBoxFilterMinTemp.Text, out minTemp))
                    {
                        maxTemp = 9999.0;
                    }
                    else
                    {
                        MessageBox.Show("عدد حداقل دما نامعتبر است");
                        return;
                    }
                }
                else if (string.IsNullOrEmpty(textBoxFilterMinTemp.Text))
                {
                    if (double.TryParse(textBoxFilterMaxTemp.Text, out maxTemp))
                    {
                        minTemp = -9999.0;
                    }
                    else
                    {
                        MessageBox.Show("عدد حداکثر دما نامعتبر است");
                        return;
                    }

                }
                else
                {
                    // With both bounds given, the TryParse results are not checked, so an
                    // unparsable entry leaves 0 for that bound.
                    double.TryParse(textBoxFilterMaxTemp.Text, out maxTemp);
                    double.TryParse(textBoxFilterMinTemp.Text, out minTemp);
                    if (maxTemp < minTemp)
                    {
                        MessageBox.Show("مقدار حدکقر دما می بایست بزرگ تر یا برابر مقدار حداقل باشد");
                        return;
                    }

                }
            }

            // فیلترهای رطوبت وقتی فعال باشند
            if (checkBoxHumFilterData.Checked)
            {
                if (string.IsNullOrEmpty(textBoxFilterMinHum.Text) && string.IsNullOrEmpty(textBoxFilterMaxHum.Text))
                {
                    MessageBox.Show("لطفا مقدار حداقل یا حداکثر رطوبت  را وارد کنید");
                    return;
                }
                // The humidity checks mirror the temperature ones, with the min and max branches
                // in the opposite order.
                if (string.IsNullOrEmpty(textBoxFilterMinHum.Text))
                {
                    if (double.TryParse(textBoxFilterMaxHum.Text, out maxHum))
                    {
                        minHum = -9999.0;
                    }
                    else
                    {
                        MessageBox.Show("عدد حداکثر رطوبت نامعتبر است");
                        return;
                    }
                }
                else if (string.IsNullOrEmpty(textBoxFilterMaxHum.Text))
                {
                    if (double.TryParse(textBoxFilterMinHum.Text, out minHum))
                    {
                        maxHum = 9999.0;
                    }
                    else
                    {
                        MessageBox.Show("عدد حداقل رطوبت نامعتبر است");
                        return;
                    }

                }
                else
                {
                    double.TryParse(textBoxFilterMaxHum.Text, out maxHum);
                    double.TryParse(textBoxFilterMinHum.Text, out minHum);
                    if (maxHum < minHum)
                    {
                        MessageBox.Show("مقدار حدکقر رطویت می بایست بزرگ تر یا برابر مقدار حداقل باشد");
                        return;
                    }
                }
            }

            // درج آیتم ها در یک لیست
            // ✅ ردیابی تغییرات: فقط وقتی dataUpdateFlag == 1 باشد کپی انجام می‌شود
            if (dataUpdateFlag == 1)
            {
                // Snapshot of the table as it was read or loaded. The rows are cloned so they stay
                // separate from the rows shown after filtering.
                dataUpdateFlag = 0; // ریست فلگ
                allDataItems.Clear();
                foreach (ListViewItem item in listViewData.Items)
                {
                    allDataItems.Add((ListViewItem)item.Clone());
                }
            }

            List<ListViewItem> temporaryResult = new List<ListViewItem>(); // مجموعه ای از فیلتر ها

            listViewData.Items.Clear();

            temporaryResult.Clear();

            // لیست گزینش عناصر مورد نظر 
            foreach (ListViewItem item in allDataItems)
            {
                // The nested ifs act as one AND: every ticked filter must pass and unticked ones
                // are skipped. Column 4 is the Jalali date, 3 the time, 1 temperature and 2
                // humidity; the number columns are parsed with double.Parse on each test.
                if (!checkBoxDateFilterData.Checked || rtc.RTC_Is_Date_Jalali_Between(rtc.RTC_String_to_Date_Jalali(item.SubItems[4].Text), rtc.RTC_String_to_Date_Jalali(startDate), rtc.RTC_String_to_Date_Jalali(endDate)))
                    if (!checkBoxTimeFilterData.Checked || rtc.RTC_Is_Time_Between(rtc.RTC_String_to_Time(item.SubItems[3].Text), rtc.RTC_String_to_Time(startTime), rtc.RTC_String_to_Time(endTime)))
                        if (!checkBoxTempFilterData.Checked || (double.Parse(item.SubItems[1].Text) >= minTemp) && double.Parse(item.SubItems[1].Text) <= maxTemp)
                            if (!checkBoxHumFilterData.Checked || (double.Parse(item.SubItems[2].Text) >= minHum) && double.Parse(item.SubItems[2].Text) <= maxHum)
                                temporaryResult.Add((ListViewItem)item.Clone());
            } // foreach

            // فیلتر میزان گام
            if (checkBoxAverage.Checked)
            {
                // Group size for averaging. With 1000 rows and averageValue 96, 1000 / 96 = 10, so
                // each run of 10 consecutive rows becomes one averaged row and 100 rows remain. A
                // result of 0 or 1 means too few rows, and they are copied unchanged.
                int fillterFactor = temporaryResult.Count / averageValue;
                if (fillterFactor == 0 || fillterFactor == 1)
                {
                    foreach (ListViewItem item in temporaryResult)
                    {
                        listViewData.Items.Add(CopyOfRow(item));
                    }
                }
                else
                {
                    // هر fillterFactor رکورد، یک آیتم میانگین تولید می‌شود
                    double tempAccum = 0.0, humAccum = 0.0;
                    double tmpSample = 0.0, humSample = 0.0;
                    int count = 0;

                    foreach (var item in temporaryResult)
                    {
                        // A new row object is made for every source row, but only the one built on
                        // a group's last row is added.
                        var newItem = new ListViewItem(item.Text); // ردیف اولیه (بعداً ReIndex می‌کنیم)

                        // Unparsable cells count as 0 in the sums, while the divisor stays at
                        // fillterFactor.
                        double.TryParse(item.SubItems[1].Text, out tmpSample);
                        double.TryParse(item.SubItems[2].Text, out humSample);

                        tempAccum += tmpSample;
                        humAccum += humSample;
                        count++;

                        // Rows after the last full group are never output. With 1000 rows in
                        // groups of 10 none are lost; with 1005 rows the last 5 are dropped.
                        if (count < fillterFactor) continue; // هنوز به اندازه‌ای نداریم

                        count = 0;
                        for (int j = 1; j < item.SubItems.Count; j++)
                        {
                            string text = item.SubItems[j].Text;
                            if (j == 1)
                            {
                                if (double.TryParse(text, out tmpSample))
                                {
                                    // Mean over the group, written with one decimal. For example,
                                    // 10 temperatures summing to 215.0 give 21.5. Time and date
                                    // come from the group's last row.
                                    double tempAverage = tempAccum / fillterFactor;
                                    newItem.SubItems.Add(tempAverage.ToString("F1"));
                                }
                                else
                                {
                                    newItem.SubItems.Add(text);
                                }
                            }
                            else if (j == 2)
                            {
                                if (double.TryParse(text, out humSample))
                                {
                                    double humAverage = humAccum / fillterFactor;
                                    newItem.SubItems.Add(humAverage.ToString("F1"));
                                }
                                else
                                {
                                    newItem.SubItems.Add(text);
                                }
                            }
                            else
                            {
                                newItem.SubItems.Add(text); // زمان و تاریخ از ردیف جاری
                            }
                        }

                        // The sums are cleared for the next group; count was already cleared
                        // above.
                        tempAccum = 0.0; humAccum = 0.0; // ریست برای گروه بعدی
                        listViewData.Items.Add(newItem);
                    }
                }
            }
            else
            {
                foreach (ListViewItem item in temporaryResult)
                {
                    listViewData.Items.Add(CopyOfRow(item));
                }
            } // else


            // Filtered and averaged rows keep their old numbers until they are renumbered 1..n
            // here.
            ReIndexListView(listViewData);
            // Export is enabled when two or more rows remain but is not disabled otherwise, so
            // with fewer rows it keeps its previous state.
            if (listViewData.Items.Count > 1)
            {
                btnExportDataAsCSV.Enabled = true;
            }


        } // apply filter









        /// <summary>
        /// Fills the hidden reportItems table with the whole snapshot reduced to about
        /// SAMPLESPERDAY averaged rows. It reads allDataItems, not the visible table, so a data
        /// filter currently applied does not shape the report. If a snapshot is still pending
        /// (dataUpdateFlag is 1), it is taken from listViewData here first.
        /// </summary>
        private void BuildDataReport()
        {
            List<ListViewItem> temporaryResult = new List<ListViewItem>(); //
            reportItems.Items.Clear();
            temporaryResult.Clear();

            // ✅ ردیابی تغییرات: فقط وقتی dataUpdateFlag == 1 باشد کپی انجام می‌شود
            if (dataUpdateFlag == 1)
            {
                dataUpdateFlag = 0; // ریست فلگ
                allDataItems.Clear();
                foreach (ListViewItem item in listViewData.Items)
                {
                    allDataItems.Add((ListViewItem)item.Clone());
                }
            }

            foreach (ListViewItem item in allDataItems)
            {
                temporaryResult.Add((ListViewItem)item.Clone());
            } // foreach

            // فیلتر میزان گام (هر روز ۹۶ رکورد انتظار داریم)
            int fillterFactor = temporaryResult.Count / SAMPLESPERDAY; // 96
            if (fillterFactor == 0 || fillterFactor == 1)
            {
                foreach (ListViewItem item in temporaryResult)
                {
                    reportItems.Items.Add((ListViewItem)item.Clone());
                }
            }
            else
            {
                double tempAccum = 0.0, humAccum = 0.0;
                double tmpSample = 0.0, humSample = 0.0;
                int count = 0;

                // Grouping and averaging follow the same steps as in btnApplyFilter_Click,
                // including dropping a short last group.
                foreach (var item in temporaryResult)
                {
                    var newItem = new ListViewItem(item.Text);

                    double.TryParse(item.SubItems[1].Text, out tmpSample);
                    double.TryParse(item.SubItems[2].Text, out humSample);

                    tempAccum += tmpSample;
                    humAccum += humSample;
                    count++;

                    if (count < fillterFactor) continue;

                    count = 0;
                    for (int j = 1; j < item.SubItems.Count; j++)
                    {
                        string text = item.SubItems[j].Text;
                        if (j == 1)
                        {
                            if (double.TryParse(text, out tmpSample))
                            {
                                double tempAverage = tempAccum / fillterFactor;
                                newItem.SubItems.Add(tempAverage.ToString("F1"));
                            }
                            else
                            {
                                newItem.SubItems.Add(text);
                            }
                        }
                        else if (j == 2)
                        {
                            if (double.TryParse(text, out humSample))
                            {
                                double humAverage = humAccum / fillterFactor;
                                newItem.SubItems.Add(humAverage.ToString("F1"));
                            }
                            else
                            {
                                newItem.SubItems.Add(text);
                            }
                        }
                        else
                        {
                            newItem.SubItems.Add(text); // زمان و تاریخ آخرین رکورد گروه
                        }
                    }

                    tempAccum = 0.0; humAccum = 0.0;
                    reportItems.Items.Add(newItem);
                }
            }

            ReIndexListView(reportItems);
        }






        /// <summary>
        /// Overwrites column 0 with 1-based positions; for example, surviving rows numbered 4, 9
        /// and 17 become 1, 2 and 3.
        /// </summary>
        private void ReIndexListView(ListView lv)
        {
            // بازاندیس کردن آیتم ها
            for (int j = 0; j < lv.Items.Count; j++)
            {
                lv.Items[j].Text = (j + 1).ToString();
            }
        }

        // Mono's ListViewItem.Clone leaves the copy's cells owned by the source row, so they are not drawn in a shown table
        private static ListViewItem CopyOfRow(ListViewItem item)
        {
            // Builds a fresh row from the cell texts only, so colours, fonts and tags of the
            // source row are not carried over.
            return new ListViewItem(item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text).ToArray());
        }

        private void textBoxut_Click(object sender, EventArgs e)
        {

        }

        private void listBoxStartDay_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the Jalali date picker set to the box's current text and writes the chosen date
        /// back only on OK. The other date and time boxes below follow the same pattern.
        /// </summary>
        private void textBoxOutEnd_Click(object sender, EventArgs e)
        {

            DatePickerShamsi picker = new DatePickerShamsi();
            picker.SelectedDate = textBoxDataFilterEndDate.Text;

            if (picker.ShowDialog() == DialogResult.OK)
            {
                textBoxDataFilterEndDate.Text = picker.SelectedDate;
            }

        }

        private void textBoxDataFilterStartDate_Click(object sender, EventArgs e)
        {
            DatePickerShamsi picker = new DatePickerShamsi();
            picker.SelectedDate = textBoxDataFilterStartDate.Text;

            if (picker.ShowDialog() == DialogResult.OK)
            {
                textBoxDataFilterStartDate.Text = picker.SelectedDate;
            }
        }

        private void textBoxStartDate_Click(object sender, EventArgs e)
        {

            DatePickerShamsi picker = new DatePickerShamsi();
            picker.SelectedDate = textBoxStartDate.Text;

            if (picker.ShowDialog() == DialogResult.OK)
            {
                textBoxStartDate.Text = picker.SelectedDate;
            }
        }

        private void textBoxEndDate_Click(object sender, EventArgs e)
        {
            DatePickerShamsi picker = new DatePickerShamsi();
            picker.SelectedDate = textBoxEndDate.Text;

            if (picker.ShowDialog() == DialogResult.OK)
            {
                textBoxEndDate.Text = picker.SelectedDate;
            }
        }

        private void textBoxDataFilterEndTime_Click(object sender, EventArgs e)
        {
            TimePicker picker = new TimePicker();
            picker.SelectedTime = textBoxDataFilterEndTime.Text;

            if (picker.ShowDialog() == DialogResult.OK)
            {
                textBoxDataFilterEndTime.Text = picker.SelectedTime;
            }
        }

        private void textBoxDataFilterStartTime_Click(object sender, EventArgs e)
        {

            TimePicker picker = new TimePicker();
            picker.SelectedTime = textBoxDataFilterStartTime.Text;

            if (picker.ShowDialog() == DialogResult.OK)
            {
                textBoxDataFilterStartTime.Text = picker.SelectedTime;
            }
        }

        /// <summary>
        /// The date boxes follow the check box. Their text is kept while disabled and is used again
        /// once they are re-enabled.
        /// </summary>
        private void checkBoxDateFilterData_CheckStateChanged(object sender, EventArgs e)
        {
            if (checkBoxDateFilterData.Checked)
            {
                textBoxDataFilterEndDate.Enabled = true;
                textBoxDataFilterStartDate.Enabled = true;
            }
            else
            {
                textBoxDataFilterEndDate.Enabled = false;
                textBoxDataFilterStartDate.Enabled = false;
            }
        }

        private void checkBoxTimeFilterData_CheckStateChanged(object sender, EventArgs e)
        {
            if (checkBoxTimeFilterData.Checked)
            {
                textBoxDataFilterEndTime.Enabled = true;
                textBoxDataFilterStartTime.Enabled = true;

            }
            else
            {
                textBoxDataFilterEndTime.Enabled = false;
                textBoxDataFilterStartTime.Enabled = false;
            }
            // Time, temperature and humidity filters cannot be combined with averaging. Ticking
            // one of them clears checkBoxAverage, and ticking averaging clears them in
            // checkBoxAverage_CheckedChanged.
            if (checkBoxTimeFilterData.Checked)
                checkBoxAverage.Checked = false;
        }

        /// <summary>
        /// Accepts control keys, digits, one '.' and one leading '-'. The checks run one after
        /// another and can only set Handled, so a key rejected by any one of them is dropped.
        /// </summary>
        private void textBoxFilterMinTemp_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar)) return; // اجازه Backspace

            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '-')
                e.Handled = true;

            TextBox tb = (TextBox)sender;

            if (e.KeyChar == '.' && tb.Text.Contains("."))
                e.Handled = true;

            // '-' is accepted only with the caret at position 0, so -12.5 can be typed but 12-5
            // cannot.
            if (e.KeyChar == '-' && tb.SelectionStart != 0)
                e.Handled = true;

            if (e.KeyChar == '-' && tb.Text.Contains("-"))
                e.Handled = true;
        }

        private void textBoxFilterMaxTemp_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar)) return; // اجازه Backspace

            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '-')
                e.Handled = true;

            TextBox tb = (TextBox)sender;

            if (e.KeyChar == '.' && tb.Text.Contains("."))
                e.Handled = true;

            if (e.KeyChar == '-' && tb.SelectionStart != 0)
                e.Handled = true;

            if (e.KeyChar == '-' && tb.Text.Contains("-"))
                e.Handled = true;
        }

        private void checkBoxHumFilterData_CheckStateChanged(object sender, EventArgs e)
        {
            if (!checkBoxHumFilterData.Checked)
            {
                textBoxFilterMinHum.Enabled = false;
                textBoxFilterMaxHum.Enabled = false;
            }
            else
            {


                textBoxFilterMinHum.Enabled = true;
                textBoxFilterMaxHum.Enabled = true;
            }

            if (checkBoxHumFilterData.Checked)
                checkBoxAverage.Checked = false;
        }

        /// <summary>
        /// Tidies a half-typed number when focus leaves: "." is cleared, ".5" becomes "0.5" and
        /// "12." becomes "12".
        /// </summary>
        private void textBoxFilterMinTemp_Leave(object sender, EventArgs e)
        {
            string input = textBoxFilterMinTemp.Text;

            if (input == ".")
            {
                textBoxFilterMinTemp.Text = "";
            }
            else if (input.StartsWith("."))
            {
                input = "0" + input;
                textBoxFilterMinTemp.Text = input;
            }
            else if (input.EndsWith("."))
            {
                input = input.TrimEnd('.');
                textBoxFilterMinTemp.Text = input;
            }
        }

        /// <summary>
        /// Applies the same key rules as the temperature boxes.
        /// </summary>
        private void textBoxFilterMinHum_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar)) return; // اجازه Backspace

            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '-')
                e.Handled = true;

            TextBox tb = (TextBox)sender;

            if (e.KeyChar == '.' && tb.Text.Contains("."))
                e.Handled = true;

            if (e.KeyChar == '-' && tb.SelectionStart != 0)
                e.Handled = true;

            if (e.KeyChar == '-' && tb.Text.Contains("-"))
                e.Handled = true;
        }

        private void textBoxFilterMinHum_Leave(object sender, EventArgs e)
        {
            string input = textBoxFilterMinHum.Text;

            if (input == ".")
            {
                textBoxFilterMinHum.Text = "";
            }
            else if (input.StartsWith("."))
            {
                input = "0" + input;
                textBoxFilterMinHum.Text = input;
            }
            else if (input.EndsWith("."))
            {
                input = input.TrimEnd('.');
                textBoxFilterMinHum.Text = input;
            }
        }

        private void textBoxFilterMaxHum_Leave(object sender, EventArgs e)
        {
            string input = textBoxFilterMaxHum.Text;

            if (input == ".")
            {
                textBoxFilterMaxHum.Text = "";
            }
            else if (input.StartsWith("."))
            {
                input = "0" + input;
                textBoxFilterMaxHum.Text = input;
            }
            else if (input.EndsWith("."))
            {
                input = input.TrimEnd('.');
                textBoxFilterMaxHum.Text = input;
            }
        }


        private void textBoxFilterMaxHum_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar)) return; // اجازه Backspace

            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '-')
                e.Handled = true;

            TextBox tb = (TextBox)sender;

            if (e.KeyChar == '.' && tb.Text.Contains("."))
                e.Handled = true;

            if (e.KeyChar == '-' && tb.SelectionStart != 0)
                e.Handled = true;

            if (e.KeyChar == '-' && tb.Text.Contains("-"))
                e.Handled = true;


        }




        /*********************************************************************************************************** */


        private void textBoxAlarmFilterEndDate_Click(object sender, EventArgs e)
        {
            DatePickerShamsi picker = new DatePickerShamsi();
            picker.SelectedDate = textBoxAlarmFilterEndDate.Text;

            if (picker.ShowDialog() == DialogResult.OK)
            {
                textBoxAlarmFilterEndDate.Text = picker.SelectedDate;
            }
        }

        private void textBoxAlarmFilterStartTime_Click(object sender, EventArgs e)
        {
            TimePicker picker = new TimePicker
            {
                SelectedTime = textBoxAlarmFilterStartTime.Text
            };

            if (picker.ShowDialog() == DialogResult.OK)
            {
                textBoxAlarmFilterStartTime.Text = picker.SelectedTime;
            }
        }

        private void textBoxAlarmFilterEndTime_Click(object sender, EventArgs e)
        {
            TimePicker picker = new TimePicker
            {
                SelectedTime = textBoxAlarmFilterEndTime.Text
            };

            if (picker.ShowDialog() == DialogResult.OK)
            {
                textBoxAlarmFilterEndTime.Text = picker.SelectedTime;
            }

        }

        private void checkBoxDateFilterAlarm_CheckStateChanged(object sender, EventArgs e)
        {
            if (checkBoxDateFilterAlarm.Checked)
            {
                textBoxAlarmFilterEndDate.Enabled = true;
                textBoxAlarmFilterStartDate.Enabled = true;
            }
            else
            {
                textBoxAlarmFilterEndDate.Enabled = false;
                textBoxAlarmFilterStartDate.Enabled = false;
            }
        }

        /*************************** اعمال فیلتر بر روی هشدار ها ******************************/
        private void btnApplyAlarmFilter_Click(object sender, EventArgs e)
        {

            // Alarm counterpart of btnApplyFilter_Click, with only date and time filters and no
            // averaging. Rows are rebuilt from allAlarmItems, so each run starts from the full
            // alarm set.
            string startDate = "0000/00/00";
            string endDate = "0000/00/00";
            string startTime = "00:00";
            string endTime = "00:00";

            // فیلترهای تاریخ وقتی فعال باشند
            if (checkBoxDateFilterAlarm.Checked)
            {
                if (string.IsNullOrEmpty(textBoxAlarmFilterStartDate.Text) && string.IsNullOrEmpty(textBoxAlarmFilterEndDate.Text))
                {
                    MessageBox.Show("لطفا تاریخ شروع یا پایان را انتخاب کنید یا گزینش تاریخ را غیر فعال کنید");
                    return;
                }
                if (string.IsNullOrEmpty(textBoxAlarmFilterStartDate.Text))
                {
                    startDate = "1400/01/01";
                    endDate = textBoxAlarmFilterEndDate.Text;
                }
                else if (string.IsNullOrEmpty(textBoxAlarmFilterEndDate.Text))
                {
                    endDate = "1500/01/01";
                    startDate = textBoxAlarmFilterStartDate.Text;
                }
                else
                {
                    if (rtc.RTC_NumberOfDays_Jalali(rtc.RTC_String_to_Date_Jalali(textBoxAlarmFilterStartDate.Text)) >
                        rtc.RTC_NumberOfDays_Jalali(rtc.RTC_String_to_Date_Jalali(textBoxAlarmFilterEndDate.Text)))
                    {
                        MessageBox.Show("تاریخ شروع می بایست کوچک تر یا برابر تاریخ پایان باشد");
                        return;
                    }
                    startDate = textBoxAlarmFilterStartDate.Text;
                    endDate = textBoxAlarmFilterEndDate.Text;
                }
            }



            // فیلترهای سی وقتی فعال باشند
            if (checkBoxTimeFilterAlarm.Checked)
            {
                if (string.IsNullOrEmpty(textBoxAlarmFilterStartTime.Text) && string.IsNullOrEmpty(textBoxAlarmFilterEndTime.Text))
                {
                    MessageBox.Show("لطفا ساعت شروع یا پایان را انتخاب کنید");
                    return;
                }
                if (string.IsNullOrEmpty(textBoxAlarmFilterStartTime.Text))
                {
                    startTime = "00:00:00";
                    endTime = textBoxAlarmFilterEndTime.Text;
                }
                else if (string.IsNullOrEmpty(textBoxAlarmFilterEndTime.Text))
                {
                    endTime = "23:59:59";
                    startTime = textBoxAlarmFilterStartTime.Text;
                }
                else
                {
                    if (rtc.RTC_Time_NumberOfSecond(rtc.RTC_String_to_Time(textBoxAlarmFilterStartTime.Text)) > rtc.RTC_Time_NumberOfSecond(rtc.RTC_String_to_Time(textBoxAlarmFilterEndTime.Text)))
                    {
                        MessageBox.Show("ساعت شروع می بایست کوچک تر یا برابر ساعت پایان باشد");
                        return;
                    }
                    startTime = textBoxAlarmFilterStartTime.Text;
                    endTime = textBoxAlarmFilterEndTime.Text;
                }
            }

            // ✅ ردیابی تغییرات: فقط وقتی alarmUpdateFlag == 1 باشد کپی انجام می‌شود
            if (alarmUpdateFlag == 1)
            {
                // Snapshot of the alarm table, taken once after each read or file load.
                alarmUpdateFlag = 0; // ریست فلگ
                allAlarmItems.Clear();
                foreach (ListViewItem item in listViewAlarm.Items)
                {
                    allAlarmItems.Add((ListViewItem)item.Clone());
                }
            }


            //// لیست آیتم های اولیه
            foreach (ListViewItem item in allAlarmItems)
            {
                // The rows added here are removed again by the Clear below, so the table ends up
                // showing only the filtered result.
                listViewAlarm.Items.Add((ListViewItem)item.Clone());
            }

            listViewAlarm.Items.Clear();

            //  فیلتر بر روی آیتم ها
            foreach (ListViewItem item in allAlarmItems)
            {
                // Column 4 is the Jalali date and column 3 the time, the same positions as in the
                // data table.
                if (!checkBoxDateFilterAlarm.Checked || rtc.RTC_Is_Date_Jalali_Between(rtc.RTC_String_to_Date_Jalali(item.SubItems[4].Text), rtc.RTC_String_to_Date_Jalali(startDate), rtc.RTC_String_to_Date_Jalali(endDate)))
                    if (!checkBoxTimeFilterAlarm.Checked || rtc.RTC_Is_Time_Between(rtc.RTC_String_to_Time(item.SubItems[3].Text), rtc.RTC_String_to_Time(startTime), rtc.RTC_String_to_Time(endTime)))
                        listViewAlarm.Items.Add(CopyOfRow(item));
            } // foreach

            // بازاندیس کردن آیتم ها
            ReIndexListView(listViewAlarm);

            // Unlike the data filter, this one disables export when fewer than two alarm rows
            // remain.
            if (listViewAlarm.Items.Count > 1)
            {
                btnExportAlarmAsCSV.Enabled = true;
            }
            else btnExportAlarmAsCSV.Enabled = false;

        }

        /// <summary>
        /// Reachable only after a client has connected, because the menu item starts disabled and
        /// HandleClientAsync enables it.
        /// </summary>
        private void setWiFiSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WiFiSetting wiFiSetting = new WiFiSetting();
            wiFiSetting.Owner = this; // یا برای فرم خاص Owner = this;
            wiFiSetting.ShowDialog();
        }

        private void textBoxFilterMaxTemp_Leave(object sender, EventArgs e)
        {
            string input = textBoxFilterMaxTemp.Text;

            if (input == ".")
            {
                textBoxFilterMaxTemp.Text = "";
            }
            else if (input.StartsWith("."))
            {
                input = "0" + input;
                textBoxFilterMaxTemp.Text = input;
            }
            else if (input.EndsWith("."))
            {
                input = input.TrimEnd('.');
                textBoxFilterMaxTemp.Text = input;
            }
        }

        /// <summary>
        /// Appends one reading as a row numbered autoID, with temperature, humidity, time and
        /// Jalali date in the column order set in Form1_Load, then advances the counter. It must
        /// run on the UI thread; ProcessLineSafe calls it inside BeginInvoke.
        /// </summary>
        void addToListView(string temp, string hum, string time, string date)
        {
            ListViewItem item = new ListViewItem(autoID.ToString());
            ListViewItem.ListViewSubItem tempSubItem = new ListViewItem.ListViewSubItem(item, temp);
            ListViewItem.ListViewSubItem humSubItem = new ListViewItem.ListViewSubItem(item, hum);
            ListViewItem.ListViewSubItem timeSubItem = new ListViewItem.ListViewSubItem(item, time);
            ListViewItem.ListViewSubItem dateSubItem = new ListViewItem.ListViewSubItem(item, date);
            item.SubItems.Add(tempSubItem);
            item.SubItems.Add(humSubItem);
            item.SubItems.Add(timeSubItem);
            item.SubItems.Add(dateSubItem);


            listViewData.Items.Add(item);

            autoID++;
        }

        /// <summary>
        /// Cancelling the event and restoring the old width keeps the percentage widths set by
        /// SetFixedColumnWidthsData.
        /// </summary>
        private void listViewData_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)  // این متودکار می کنه
        {
            e.Cancel = true; // هر تلاشی برای تغییر عرض ستون رو لغو کن
            e.NewWidth = listViewData.Columns[e.ColumnIndex].Width;
        }

        /// <summary>
        /// Appends one alarm row numbered autoIDAlarm, with cause and type text from alarm, then
        /// time, date, value and allowed value. A code that parses to 0, or does not parse at all,
        /// is dropped before the counter moves, so the numbering has no gaps.
        /// </summary>
        void addToListViewAlarm(string alarmNumber, string time, string date, string value, string validValue)
        {
            ListViewItem item = new ListViewItem(autoIDAlarm.ToString());

            string cause = alarm.ConvertAlarmCauseToTypedText(alarmNumber);
            string type = alarm.ConvertAlarmTypeToTypedText(alarmNumber);
            short alarmVal;
            try
            {
                alarmVal = Int16.Parse(alarmNumber);
            }
            catch
            {
                alarmVal = 0;
            }
            if (alarmVal == 0) return;

            // Codes at or above Alarm.ALARM_POWER_GO are shown with both value columns blank.
            if (alarmVal >= Alarm.ALARM_POWER_GO)
            {
                validValue = "";
                value = "";
            }
            ListViewItem.ListViewSubItem valueSubItem = new ListViewItem.ListViewSubItem(item, value);
            ListViewItem.ListViewSubItem validValueSubItem = new ListViewItem.ListViewSubItem(item, validValue);
            ListViewItem.ListViewSubItem causeSubItem = new ListViewItem.ListViewSubItem(item, cause);
            ListViewItem.ListViewSubItem typeSubItem = new ListViewItem.ListViewSubItem(item, type);
            ListViewItem.ListViewSubItem timeSubItem = new ListViewItem.ListViewSubItem(item, time);
            ListViewItem.ListViewSubItem dateSubItem = new ListViewItem.ListViewSubItem(item, date);


            // The cells are appended after the row-number cell in column order: cause, type, time,
            // date, value, allowed value. The value cells were created first but are added last.
            item.SubItems.Add(causeSubItem);
            item.SubItems.Add(typeSubItem);
            item.SubItems.Add(timeSubItem);
            item.SubItems.Add(dateSubItem);
            item.SubItems.Add(valueSubItem);
            item.SubItems.Add(validValueSubItem);
            listViewAlarm.Items.Add(item);
            autoIDAlarm++;
        }







        /***************************************** ذخیره سازی فایل سی اس وی*******************************/
        private static void ExportToCsv(DataTable dt, string filePath)
        {
            // Writes the header names, then one line per row, with fields joined by commas; a
            // field containing a comma is wrapped in double quotes. StreamWriter(path) writes
            // UTF-8 and replaces any existing file, and both loaders read the file back as UTF-8.
            using (var sw = new StreamWriter(filePath))
            {
                // نوشتن هدر
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    sw.Write(dt.Columns[i]);
                    if (i < dt.Columns.Count - 1)
                        sw.Write(",");
                }
                sw.WriteLine();

                // نوشتن ردیف‌ها
                foreach (DataRow row in dt.Rows)
                {
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        string field = row[i].ToString();

                        // در صورت وجود کاما درون داده‌ها، اونو داخل علامت کوتیشن قرار بده
                        if (field.Contains(","))
                            field = "\"" + field + "\"";

                        sw.Write(field);
                        if (i < dt.Columns.Count - 1)
                            sw.Write(",");
                    }
                    sw.WriteLine();
                }
            }
        }

        private void listViewAlarm_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            e.Cancel = true; // هر تلاشی برای تغییر عرض ستون رو لغو کن
            e.NewWidth = listViewAlarm.Columns[e.ColumnIndex].Width;
        }




        /// <summary>
        /// Runs "netsh wlan show interfaces", waits for it to exit, and takes the text after the
        /// first ':' on the first line that starts with SSID. It also turns the name box green and
        /// sets wifiGetSSID. If no line matches, it clears the flag and returns a Persian
        /// placeholder.
        /// </summary>
        private string GetWifiSSID()
        {
            Process p = new Process();
            p.StartInfo.FileName = "netsh";
            p.StartInfo.Arguments = "wlan show interfaces";
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.CreateNoWindow = true;
            p.Start();
            // The output is read to the end before WaitForExit, so the child process cannot block
            // on a full output pipe while this thread waits for it.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();

            foreach (var line in output.Split('\n'))
            {
                string trimmed = line.Trim();
                // Trimmed lines that begin with "SSID" already exclude the "BSSID" line; the
                // Contains test is a second guard.
                if (trimmed.StartsWith("SSID") && !trimmed.Contains("BSSID"))
                {
                    textBoxWiFiName.BackColor = Color.LightGreen;
                    wifiGetSSID = true;
                    return trimmed.Split(':')[1].Trim();
                }
            }
            wifiGetSSID = false;
            return "متصل نشده";
        }

        /// <summary>
        /// Returns the first IPv4 unicast address of the first operational 802.11 adapter, turning
        /// the IP box green and setting wifiGetIP. IPv6 addresses are skipped. With no match it
        /// clears the flag and returns a Persian placeholder.
        /// </summary>
        private string GetWifiIPv4()
        {
            foreach (var adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.OperationalStatus == OperationalStatus.Up &&
                    adapter.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                {
                    var props = adapter.GetIPProperties();
                    foreach (var addr in props.UnicastAddresses)
                    {
                        if (addr.Address.AddressFamily == AddressFamily.InterNetwork) // IPv4
                        {
                            textBoxWiFiIP.BackColor = Color.LightGreen;
                            wifiGetIP = true;
                            return addr.Address.ToString();
                        }
                    }
                }
            }
            wifiGetIP = false;
            return "یافت نشد";
        }

        /// <summary>
        /// Public entry point that forwards a string to the device through SendToClientAsync; empty
        /// or whitespace input shows a message and sends nothing. Because it is async void, a
        /// caller cannot await the send, and failures only reach the log.
        /// </summary>
        public async void OnNameReceived(string str)
        {
            if (string.IsNullOrWhiteSpace(str)) { MessageBox.Show("خالی"); return; }
            var ok = await SendToClientAsync(str);
            if (!ok) Append("Send failed (connection not valid).\r\n");
        }


        /// <summary>
        /// Loads a saved .rdl file into the data table or the alarm table according to its header.
        /// It sets the matching update flag so the next filter takes a snapshot of the new rows,
        /// and enables the related buttons only when at least two rows loaded.
        /// </summary>
        private void btmSelectFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openDialog = new OpenFileDialog())
            {
                openDialog.Filter = "فایل RDL (*.rdl)|*.rdl";
                openDialog.Title = "انتخاب فایل RDL";
                openDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                if (openDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string filePath = openDialog.FileName;
                    textBoxFilePath.Text = filePath;
                    FileType fileType = DetectFileType(filePath);

                    // The target table comes from the header row, not from the file name.
                    switch (fileType)
                    {
                        case FileType.Data:
                            LoadCSVToListViewDataAdvanced(filePath);
                            dataUpdateFlag = 1; // ✅ فلگ ریست برای شروع کپی جدید
                            if (listViewData.Items.Count > 1)
                            {
                                btnApplyFilter.Enabled = true;
                                btnDrawChart.Enabled = true;
                                btnPrintPreview.Enabled = true;
                                btnDrawReport.Enabled = true;
                                btnExportDataAsCSV.Enabled = true;
                            }
                            else
                            {
                                btnApplyFilter.Enabled = false;
                                btnDrawChart.Enabled = false;
                                btnPrintPreview.Enabled = false;
                                btnDrawReport.Enabled = false;
                                btnExportDataAsCSV.Enabled = false;
                            }
                            break;

                        case FileType.Alarms:
                            LoadCSVToListViewAlarmAdvanced(filePath);
                            alarmUpdateFlag = 1; // ✅ فلگ ریست برای شروع کپی جدید
                            if (listViewAlarm.Items.Count > 1)
                            {
                                btnApplyAlarmFilter.Enabled = true;
                                btnExportAlarmAsCSV.Enabled = true;
                                btnPrintPreviewAlarm.Enabled = true;
                            }
                            else
                            {
                                btnApplyAlarmFilter.Enabled = false;
                                btnExportAlarmAsCSV.Enabled = false;
                                btnPrintPreviewAlarm.Enabled = false;
                            }
                            break;

                        case FileType.Unknown:
                        default:
                            System.Windows.Forms.MessageBox.Show(
                                "نوع فایل قابل تشخیص نیست! لطفاً فایل معتبر داده یا هشدار انتخاب کنید.",
                                "خطا",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1,
                                // این پارامتر برای راست‌چین کردن متن و دکمه‌ها است
                                System.Windows.Forms.MessageBoxOptions.RightAlign |
                                System.Windows.Forms.MessageBoxOptions.RtlReading
                            );
                            break;
                    }
                }
            }
        }



        /// <summary>
        /// Alarm counterpart of btnExportAsCSV_Click with the seven alarm columns. The default name
        /// uses "_Alarm_" instead of "_Data_" together with the same request dates.
        /// </summary>
        private void btnExportAlarmAsCSV_Click(object sender, EventArgs e)
        {
            try
            {
                // ساخت DataTable
                DataTable dt = new DataTable("MyTable");

                dt.Columns.Add("ردیف", typeof(string));
                dt.Columns.Add("علت", typeof(string));
                dt.Columns.Add("نوع هشدار", typeof(string));
                dt.Columns.Add("زمان", typeof(string));
                dt.Columns.Add("تاریخ", typeof(string));
                dt.Columns.Add("مقدار", typeof(string));
                dt.Columns.Add("مقدار مجاز", typeof(string));

                // پر کردن داده‌ها
                foreach (ListViewItem item in listViewAlarm.Items)
                {
                    dt.Rows.Add(
                        item.Text,
                        item.SubItems[1].Text,
                        item.SubItems[2].Text,
                        item.SubItems[3].Text,
                        item.SubItems[4].Text,
                        item.SubItems[5].Text,
                        item.SubItems[6].Text
                    );
                }

                string fileName;
                if (textBoxStartDate.Text == textBoxEndDate.Text)
                {
                    fileName = $"{textBoxStartDate.Text}";
                }
                else
                {
                    fileName = $"{textBoxStartDate.Text}_{textBoxEndDate.Text}";
                }
                string defaultFileName = $"{textBoxWiFiName.Text}_Alarm_{fileName}";

                // پاکسازی کاراکترهای نامعتبر برای نام فایل (اختیاری ولی توصیه شده)
                foreach (char c in Path.GetInvalidFileNameChars())
                {
                    defaultFileName = defaultFileName.Replace(c, '_');
                }

                // انتخاب فایل ذخیره
                using (SaveFileDialog sfd = new SaveFileDialog())
                {
                    sfd.Title = "محل ذخیره فایل را انتخاب کنید";
                    sfd.Filter = "RDL Files (*.rdl)|*.rdl|All Files (*.*)|*.*";
                    sfd.DefaultExt = "rdl";
                    sfd.AddExtension = true;
                    sfd.FileName = defaultFileName + ".rdl";
                    sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        ExportToCsv(dt, sfd.FileName);
                        MessageBox.Show("فایل با موفقیت ذخیره شد.", "ذخیره فایل", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطا در ذخیره فایل:\n" + ex.Message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }






        /// <summary>
        /// Makes the data table as wide as the filter group box below it and gives each column a
        /// share of that width; the shares add up to 97 %. With a width of 734, column 0 gets 734 ×
        /// 18 / 100 = 132 pixels by integer division.
        /// </summary>
        private void SetFixedColumnWidthsData()
        {
            if (listViewData == null) return;
            if (groupBoxDataFilter == null) return;
            if (listViewData.Columns.Count == 0) return;
            listViewData.Width = this.groupBoxDataFilter.Width; // تنظیم عرض به اندازه گروه فیلتر

            int[] percents = { 18, 19, 24, 16, 20 }; // درصد عرض هر ستون
            // Stops at the shorter of the column list and the percentage list, so a loaded file
            // with more than five columns keeps 100-pixel widths for the extra columns.
            for (int i = 0; i < listViewData.Columns.Count && i < percents.Length; i++)
            {
                listViewData.Columns[i].Width = listViewData.Width * percents[i] / 100;

            }

        }


        /// <summary>
        /// Alarm version: seven shares adding up to 98 % of groupBox1's width. It returns early
        /// while the table has no columns.
        /// </summary>
        private void SetFixedColumnWidthsAlarm()
        {
            if (listViewAlarm == null) return;
            if (groupBox1 == null) return;
            if (listViewAlarm.Columns.Count == 0) return;


            listViewAlarm.Width = this.groupBox1.Width; // تنظیم عرض به اندازه گروه فیلتر

            int[] percents = { 11, 15, 20, 13, 15, 10, 14 }; // درصد عرض هر ستون
            for (int i = 0; i < listViewAlarm.Columns.Count && i < percents.Length; i++)
            {
                listViewAlarm.Columns[i].Width = listViewAlarm.Width * percents[i] / 100;
            }

        }
        private void LoadCSVToListViewDataAdvanced(string filePath)
        {
            try
            {
                if (!File.Exists(filePath))
                {
                    MessageBox.Show("فایل وجود ندارد!", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                listViewData.Items.Clear();
                listViewData.Columns.Clear();

                // خواندن فایل با پشتیبانی UTF-8
                string[] lines = File.ReadAllLines(filePath, System.Text.Encoding.UTF8);

                // An empty file leaves the table with no columns and no rows, and no message is
                // shown.
                if (lines.Length == 0)
                    return;

                // خواندن هدر
                string[] headers = lines[0].Split(',');
                for (int i = 0; i < headers.Length; i++)
                {

                    // Rewrites a pair of U+FFFD replacement characters in a header as °C.
                    string header = headers[i].Trim().Replace("��", "°C");
                    listViewData.Columns.Add(header, 100, HorizontalAlignment.Center);
                }

                // خواندن داده‌ها با پشتیبانی از داده‌های خالی
                for (int i = 1; i < lines.Length; i++)
                {
                    string line = lines[i].Trim();
                    if (string.IsNullOrEmpty(line))
                        continue;

                    string[] values = ParseCSVLine(line);

                    if (values.Length == 0)
                        continue;

                    // ایجاد آیتم جدید
                    ListViewItem item = new ListViewItem(values[0].Trim());

                    // افزودن زیرآیتم‌ها با بررسی داده‌های خالی
                    for (int j = 1; j < values.Length && j < headers.Length; j++)
                    {
                        // Fields beyond the header count are ignored.
                        item.SubItems.Add(values[j].Trim());
                    }

                    // در صورت نیاز، زیرآیتم‌های خالی اضافه کنید
                    for (int j = values.Length; j < headers.Length; j++)
                    {
                        // Pads short rows so that a cell exists for every header; with the five
                        // data headers, the filters and export can always read SubItems[1..4].
                        item.SubItems.Add("");
                    }

                    listViewData.Items.Add(item);
                }
                SetFixedColumnWidthsData();

                listViewData.View = View.Details;
                listViewData.GridLines = true;
                listViewData.FullRowSelect = true;

                MessageBox.Show($"{listViewData.Items.Count} اطلاعات با موفقیت بارگذاری شد.", "بارگذاری موفق", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"خطا: {ex.Message}", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Opens the chart on whatever listViewData shows now, filtered and averaged or not, after
        /// recording the chart type and Wi-Fi name in the static fields.
        /// </summary>
        private void btnDrawChart_Click(object sender, EventArgs e)
        {
            printType = PRINT_TYPE_CURVE;
            graphType = GRAPH_TYPE_FILTER;
            if (listViewData.Items.Count == 0)
            {
                MessageBox.Show(
                    "هیچ داده‌ای برای رسم نمودار وجود ندارد!",
                    "اطلاع",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1,
                    System.Windows.Forms.MessageBoxOptions.RightAlign |
                            System.Windows.Forms.MessageBoxOptions.RtlReading);

                return;
            }
            wifiName = textBoxWiFiName.Text;
            Graph chart = new Graph(listViewData);
            chart.ShowDialog();
        }


        private void averageValueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetAverageValue averageValue = new SetAverageValue();
            averageValue.ShowDialog();
        }

        /// <summary>
        /// Ticking averaging clears the time, temperature and humidity filters; date filtering can
        /// still be combined with it.
        /// </summary>
        private void checkBoxAverage_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxAverage.Checked)
            {
                if (checkBoxTempFilterData.Checked) checkBoxTempFilterData.Checked = false;
                if (checkBoxHumFilterData.Checked) checkBoxHumFilterData.Checked = false;
                if (checkBoxTimeFilterData.Checked) checkBoxTimeFilterData.Checked = false;
            }

        }

        private void timer2_Tick(object sender, EventArgs e)
        {

        }

        private void groupBoxReadData_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Detects the end of a device read by silence. Each incoming line resets timerOvfValue,
        /// and eight ticks without one (about 0.8 s at the default 100 ms interval) set readFlagEnd
        /// and enable the buttons that need at least two rows. The timer is not turned off here, so
        /// it keeps re-checking the tables every eight ticks.
        /// </summary>
        private void timerEndSendCheck_Tick(object sender, EventArgs e)
        {

            timerOvfValue++;
            if (timerOvfValue >= 8)
            {
                timerOvfValue = 0;
                readFlagEnd = true;
                if (listViewData.Items.Count > 1)
                {
                    btnApplyFilter.Enabled = true;
                    btnDrawChart.Enabled = true;
                    btnPrintPreview.Enabled = true;
                    btnDrawReport.Enabled = true;
                    btnExportDataAsCSV.Enabled = true;
                }
                else
                {
                    // btnApplyFilter keeps its previous state when too few rows arrived; the alarm
                    // branch below leaves btnApplyAlarmFilter the same way.
                    btnDrawChart.Enabled = false;
                    btnPrintPreview.Enabled = false;
                    btnDrawReport.Enabled = false;
                    btnExportDataAsCSV.Enabled = false;
                }
                if (listViewAlarm.Items.Count > 1)
                {
                    btnApplyAlarmFilter.Enabled = true;
                    btnExportAlarmAsCSV.Enabled = true;
                    btnPrintPreviewAlarm.Enabled = true;
                }
                else
                {
                    btnExportAlarmAsCSV.Enabled = false;
                    btnPrintPreviewAlarm.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Copied from the Wi-Fi name box before printing or charting, and once at startup by
        /// timerWiFiSetting_Tick. It is public so code outside the form can read it.
        /// </summary>
        public static string wifiName { get; private set; }

        /// <summary>
        /// Builds the averaged report rows and opens the chart on reportItems. The report dates
        /// come from column 4 of the first and last rows of the visible data table.
        /// </summary>
        private void btnDrawReport_Click(object sender, EventArgs e)
        {
            printType = PRINT_TYPE_CURVE;
            graphType = GRAPH_TYPE_REPORT;
            if (listViewData.Items.Count == 0)
            {
                MessageBox.Show(
                    "هیچ داده‌ای برای رسم نمودار وجود ندارد!",
                    "اطلاع",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1,
                    System.Windows.Forms.MessageBoxOptions.RightAlign |
                            System.Windows.Forms.MessageBoxOptions.RtlReading);

                return;
            }
            BuildDataReport();
            wifiName = textBoxWiFiName.Text;
            Graph chart = new Graph(reportItems);
            startDateReport = listViewData.Items[0].SubItems[4].Text;
            endDateReport = listViewData.Items[listViewData.Items.Count - 1].SubItems[4].Text;
            chart.ShowDialog();
        }

        /// <summary>
        /// Converts a chosen Intel HEX file to a flat image with HexToBinary and keeps it in
        /// currentBinaryData for the save and info buttons. The path goes into textBoxFilePath, the
        /// box the other HEX buttons read.
        /// </summary>
        private void btnSelectHexFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = "انتخاب فایل HEX برنامه";
                openFileDialog.Filter = "فایل‌های HEX (*.hex)|*.hex|همه فایل‌ها (*.*)|*.*";
                openFileDialog.FilterIndex = 1;
                openFileDialog.Multiselect = false;

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string hexFilePath = openFileDialog.FileName;
                    textBoxFilePath.Text = hexFilePath;

                    // تبدیل فایل HEX به باینری
                    try
                    {
                        byte[] binaryData = HexToBinary(hexFilePath);
                        if (binaryData != null && binaryData.Length > 0)
                        {
                            // نمایش اطلاعات فایل
                            System.IO.FileInfo fileInfo = new System.IO.FileInfo(hexFilePath);
                            labelStatus.Text = $"✅ فایل انتخاب شد: {fileInfo.Name} ({fileInfo.Length} بایت) - تبدیل به باینری: {binaryData.Length} بایت";

                            // ذخیره در حافظه
                            currentBinaryData = binaryData;
                            currentHexPath = hexFilePath;

                            // فعال کردن دکمه‌ها
                            buttonShowHexContent.Enabled = true;
                            buttonShowBinaryInfo.Enabled = true;
                            buttonSendToSTM32.Enabled = true;
                            buttonSaveBinary.Enabled = true;
                        }
                        else
                        {
                            labelStatus.Text = "❌ خطا در تبدیل فایل HEX به باینری!";
                            MessageBox.Show("فایل HEX معتبر نیست یا خالی است!", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    catch (Exception ex)
                    {
                        labelStatus.Text = $"❌ خطا: {ex.Message}";
                        MessageBox.Show($"خطا در پردازش فایل: {ex.Message}", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        /// <summary>
        /// Shows at most the first 10 lines of the file named in textBoxFilePath.
        /// </summary>
        private void buttonShowHexContent_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxFilePath.Text))
            {
                MessageBox.Show("لطفا ابتدا یک فایل HEX انتخاب کنید!", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                string[] lines = System.IO.File.ReadAllLines(textBoxFilePath.Text);
                int linesToShow = Math.Min(10, lines.Length);

                string preview = string.Join(Environment.NewLine, lines.Take(linesToShow));

                MessageBox.Show($"پیش‌نمایش فایل HEX (10 خط اول):\n\n{preview}", "محتوای فایل", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"خطا در خواندن فایل: {ex.Message}", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // تبدیل فایل HEX به باینری
        private byte[] HexToBinary(string hexFilePath)
        {
            // Turns Intel HEX text into one byte array. Each record is ':' followed by a byte
            // count (2 hex digits), a 16-bit address (4), a type (2) and data from position 9.
            // Type 2 and type 4 records set a base that is added to later data addresses, and
            // PutByte places each byte at its absolute address. A data record cut short, or any
            // parse error, returns null.
            var dataList = new List<byte>();

            try
            {
                string[] lines = File.ReadAllLines(hexFilePath);
                uint baseAddress = 0;
                uint imageAddress = 0; // آدرس اولین بایت باینری

                foreach (string line in lines)
                {
                    if (!line.StartsWith(":"))
                    {    // اگر خط با : شروع نشود، Skip می‌شود
                        continue;
                    }

                    // 11 characters is the smallest possible record: ':' plus the count, address,
                    // type and checksum fields.
                    if (line.Length < 11)
                    {
                        continue;
                    }

                    try
                    {
                        int byteCount = Convert.ToInt32(line.Substring(1, 2), 16); // اولین دو رقم خط :

                        int address = Convert.ToInt32(line.Substring(3, 4), 16);

                        int recordType = Convert.ToInt32(line.Substring(7, 2), 16);

                        switch (recordType)
                        {
                            case 0: // Data Record
                                if (byteCount > 0)
                                {
                                    // محاسبه آدرس واقعی
                                    uint fullAddress = baseAddress + (uint)address;

                                    // خواندن بایت‌های داده
                                    for (int i = 0; i < byteCount; i++)
                                    {
                                        int hexPos = 9 + (i * 2);
                                        if (hexPos + 2 <= line.Length)
                                        {
                                            byte dataByte = Convert.ToByte(line.Substring(hexPos, 2), 16);
                                            // fullAddress + i is this byte's absolute address; for
                                            // example, base 0x08000000 with record address 0x0100
                                            // puts data byte 3 at 0x08000103.
                                            PutByte(dataList, ref imageAddress, fullAddress + (uint)i, dataByte);


                                        }
                                        else
                                        {
                                            return null; // خط ناقص
                                        }
                                    }
                                }
                                break;

                            // The end-of-file record does not stop the loop, so any records after
                            // it are still read.
                            case 1: // EOF
                                break;

                            case 2: // Extended Segment Address
                                if (line.Length >= 13)
                                {
                                    // Segment base: the 16-bit value times 16, so 0x1000 gives
                                    // 0x00010000.
                                    baseAddress = (uint)Convert.ToUInt16(line.Substring(9, 4), 16) << 4;
                                }
                                break;

                            case 4: // Extended Linear Address (معمولاً برای STM32)
                                if (line.Length >= 13)
                                {
                                    // Linear base: the value becomes the upper 16 bits of the
                                    // address, so 0x0800 gives 0x08000000.
                                    baseAddress = (uint)Convert.ToUInt16(line.Substring(9, 4), 16) << 16;
                                }
                                break;

                            case 5: // Start Linear Address
                                if (line.Length >= 17)
                                {
                                    // The start address is only logged; it does not change the
                                    // image.
                                    uint startAddress = Convert.ToUInt32(line.Substring(9, 8), 16);
                                    System.Diagnostics.Debug.WriteLine($"Start Address: 0x{startAddress:X8}");
                                }
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Debug.WriteLine($"Error in line: {line}\n{ex.Message}");
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show($"Error reading HEX file: {ex.Message}", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return null;
            }

            return dataList.ToArray();
        }

        // بایت را در جای آدرسش در باینری می‌گذارد؛ فاصله‌ها با 0xFF (حافظه پاک شده) پر می‌شوند
        private static void PutByte(List<byte> image, ref uint imageAddress, uint address, byte value)
        {
            // The first byte fixes imageAddress, the address of index 0. For example, after one
            // byte at 0x08000000 a byte at 0x08000004 pads indices 1–3 with 0xFF and is stored at
            // index 4. A byte below imageAddress inserts 0xFF at the front and moves imageAddress
            // down. A byte at an address already filled overwrites it.
            if (image.Count == 0) imageAddress = address;
            if (address < imageAddress)
            {
                image.InsertRange(0, Enumerable.Repeat((byte)0xFF, (int)(imageAddress - address)));
                imageAddress = address;
            }
            int index = (int)(address - imageAddress);
            while (image.Count <= index) image.Add(0xFF);
            image[index] = value;
        }

        /// <summary>
        /// Bitwise CRC-32 with the reflected polynomial 0xEDB88320, an initial value of 0xFFFFFFFF
        /// and a final inversion, the common variant used by zip. Each data byte takes eight shift
        /// steps.
        /// </summary>
        private uint CalculateCRC32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;

            for (int i = 0; i < data.Length; i++)
            {
                crc ^= data[i];
                for (int j = 0; j < 8; j++)
                {
                    if ((crc & 1) == 1)
                        crc = (crc >> 1) ^ 0xEDB88320;
                    else
                        crc >>= 1;
                }
            }

            return ~crc;
        }



        /// <summary>
        /// Converts the file in textBoxFilePath again rather than using currentBinaryData, then
        /// shows the size and the first 20 bytes in hex.
        /// </summary>
        private void buttonShowBinaryInfo_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxFilePath.Text))
            {
                MessageBox.Show("لطفا ابتدا یک فایل HEX انتخاب کنید!");
                return;
            }

            byte[] binaryData = HexToBinary(textBoxFilePath.Text);

            if (binaryData != null && binaryData.Length > 0)
            {
                MessageBox.Show(
                    $"تبدیل فایل HEX به باینری:\n" +
                    $"تعداد بایت‌ها: {binaryData.Length}\n" +
                    $"اندازه بر حسب KB: {binaryData.Length / 1024.0:F2} KB\n" +
                    $"اولین 20 بایت: {BitConverter.ToString(binaryData.Take(20).ToArray())}",
                    "اطلاعات باینری",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );
            }
            else
            {
                MessageBox.Show("تبدیل فایل HEX ناموفق بود یا فایل خالی است!",
                               "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Counts records by type and adds up their data byte counts. Type 4 records count as
        /// address records, while type 2 records fall into the "other" count. The data byte total
        /// equals the image size only when the data is contiguous, because PutByte fills gaps with
        /// 0xFF.
        /// </summary>
        private void AnalyzeHexFile(string hexFilePath)
        {
            try
            {
                string[] lines = File.ReadAllLines(hexFilePath);

                int dataRecords = 0;
                int addressRecords = 0;
                int startRecords = 0;
                int otherRecords = 0;
                int totalDataBytes = 0;

                foreach (string line in lines)
                {
                    if (!line.StartsWith(":"))
                    {
                        continue;
                    }

                    if (line.Length < 11)
                    {
                        continue;
                    }

                    // There is no per-line try here, so a malformed count or type field jumps to
                    // the outer catch and ends the analysis.
                    int recordType = Convert.ToInt32(line.Substring(7, 2), 16);
                    int byteCount = Convert.ToInt32(line.Substring(1, 2), 16);

                    switch (recordType)
                    {
                        case 0: // Data
                            dataRecords++;
                            totalDataBytes += byteCount;
                            break;
                        case 1: // EOF
                            break;
                        case 4: // Extended Address
                            addressRecords++;
                            break;
                        case 5: // Start Address
                            startRecords++;
                            break;
                        default:
                            otherRecords++;
                            break;
                    }
                }

                var fileInfo = new FileInfo(hexFilePath);
                string analysis = $"📊 آنالیز فایل HEX:\n\n" +
                                 $"📁 اندازه فایل: {fileInfo.Length:N0} بایت\n" +
                                 $"📝 تعداد کل خطوط: {lines.Length}\n\n" +
                                 $"📦 رکوردهای داده: {dataRecords}\n" +
                                 $"📦 بایت‌های داده: {totalDataBytes:N0} بایت\n" +
                                 $"🔧 رکوردهای آدرس افزونه: {addressRecords}\n" +
                                 $"🎯 رکوردهای آدرس شروع: {startRecords}\n" +
                                 $"❓ سایر رکوردها: {otherRecords}\n\n" +
                                 $"💡 نتیجه: باینری نهایی باید حدود {totalDataBytes} بایت باشد!\n" +
                                 $"⚠️ اگر عدد کمتری می‌بینید، در تبدیل مشکل وجود دارد.";

                System.Windows.Forms.MessageBox.Show(analysis, "آنالیز فایل HEX", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show($"خطا در آنالیز: {ex.Message}", "خطا", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }


        // ذخیره فایل باینری
        private void buttonSaveBinary_Click(object sender, EventArgs e)
        {
            // Writes the last converted image as it is; the default name is the HEX file's name
            // with a .bin extension.
            if (currentBinaryData == null || currentBinaryData.Length == 0)
            {
                MessageBox.Show("لطفا ابتدا یک فایل HEX معتبر انتخاب کنید!", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using (SaveFileDialog saveDialog = new SaveFileDialog())
            {
                saveDialog.Title = "ذخیره فایل باینری";
                saveDialog.FileName = System.IO.Path.GetFileNameWithoutExtension(currentHexPath) + ".bin";
                saveDialog.Filter = "فایل‌های باینری (*.bin)|*.bin|همه فایل‌ها (*.*)|*.*";

                if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    System.IO.File.WriteAllBytes(saveDialog.FileName, currentBinaryData);
                    MessageBox.Show($"✅ فایل باینری با موفقیت ذخیره شد!\n\n" +
                                  $"📁 مسیر: {saveDialog.FileName}\n" +
                                  $"📦 اندازه: {currentBinaryData.Length:N0} بایت",
                                  "ذخیره موفق", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }




        /// <summary>
        /// Same conversion as HexToBinary, but it handles only type 0 and type 4 records.
        /// totalHexBytes counts the characters of each record line, totalBinaryBytes counts the
        /// data bytes placed, and a per-record log goes to hex_debug.txt in the temp folder. On any
        /// exception it returns null, with the out values holding whatever they had reached.
        /// </summary>
        private byte[] HexToBinaryWithDebug(string hexFilePath, out int totalHexBytes, out int totalBinaryBytes)
        {
            var dataList = new List<byte>();
            totalHexBytes = 0;
            totalBinaryBytes = 0;

            try
            {
                string[] lines = File.ReadAllLines(hexFilePath);
                uint baseAddress = 0;
                uint imageAddress = 0; // آدرس اولین بایت باینری

                int lineNum = 0;
                var debugInfo = new System.Text.StringBuilder();
                debugInfo.AppendLine("جزئیات تبدیل HEX به باینری:");
                debugInfo.AppendLine("=================================");

                foreach (string line in lines)
                {
                    lineNum++;

                    if (!line.StartsWith(":"))
                    {
                        continue;
                    }

                    if (line.Length < 11)
                    {
                        continue;
                    }

                    int byteCount = Convert.ToInt32(line.Substring(1, 2), 16);
                    int address = Convert.ToInt32(line.Substring(3, 4), 16);
                    int recordType = Convert.ToInt32(line.Substring(7, 2), 16);

                    totalHexBytes += line.Length; // فقط طول کامل خط HEX

                    if (recordType == 0)
                    {
                        uint fullAddress = baseAddress + (uint)address;
                        debugInfo.AppendLine($"Line {lineNum}: {byteCount} bytes at 0x{fullAddress:X8}");

                        // خواندن بایت‌های داده
                        for (int i = 0; i < byteCount; i++)
                        {
                            byte dataByte = Convert.ToByte(line.Substring(9 + (i * 2), 2), 16);
                            PutByte(dataList, ref imageAddress, fullAddress + (uint)i, dataByte);
                            // Counts data bytes placed, so when records overlap or leave gaps it
                            // differs from dataList.Count.
                            totalBinaryBytes++;
                        }
                    }
                    else if (recordType == 4)
                    {
                        if (line.Length >= 13)
                        {
                            baseAddress = (uint)Convert.ToUInt16(line.Substring(9, 4), 16) << 16;
                            debugInfo.AppendLine($"Line {lineNum}: Extended address = 0x{baseAddress:X8}");
                        }
                    }
                }

                debugInfo.AppendLine($"=================================");
                debugInfo.AppendLine($"کل بایت‌های استخراج شده: {totalBinaryBytes}");
                debugInfo.AppendLine($"اندازه فایل باینری نهایی: {dataList.Count} بایت");

                // نمایش اطلاعات دیباگ
                string debugPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "hex_debug.txt");
                File.WriteAllText(debugPath, debugInfo.ToString());

                MessageBox.Show($"اطلاعات دیباگ در فایل زیر ذخیره شد:\n{debugPath}\n\n" +
                               $"تعداد بایت‌های استخراج شده: {totalBinaryBytes}\n" +
                               "لطفاً آن را بررسی کنید.", "دیباگ تبدیل",
                               MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error: {ex.Message}");
                return null;
            }

            return dataList.ToArray();
        }

        private void buttonSendToSTM32_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows the size, the value from Crc32Helper.Compute as eight hex digits, and the first 32
        /// bytes of the image held in memory.
        /// </summary>
        private void buttonShowBinaryInfo_Click_1(object sender, EventArgs e)
        {
            if (currentBinaryData == null || currentBinaryData.Length == 0)
            {
                MessageBox.Show("لطفا ابتدا یک فایل HEX انتخاب کنید!", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // محاسبه CRC برای نمایش
            uint crc32 = Crc32Helper.Compute(currentBinaryData);

            MessageBox.Show($"✅ اطلاعات فایل باینری:\n\n" +
                          $"📦 تعداد بایت‌ها: {currentBinaryData.Length:N0}\n" +
                          $"💾 اندازه: {currentBinaryData.Length / 1024.0:F2} KB\n" +
                          $"🔢 CRC32: {crc32:X8}\n" +
                          $"📋 32 بایت اول:\n{BitConverter.ToString(currentBinaryData.Take(32).ToArray())}",
                          "اطلاعات باینری", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Compares the image size with the HEX file size. As text, each data byte takes two
        /// characters plus per-record overhead, so the ratio is normally well under 50 % unless
        /// PutByte padded large gaps.
        /// </summary>
        private void buttonTestConversion_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxFilePath.Text))
            {
                MessageBox.Show("لطفا اول فایل HEX را انتخاب کنید");
                return;
            }

            byte[] binaryData = HexToBinary(textBoxFilePath.Text);

            if (binaryData != null)
            {
                var fileInfo = new System.IO.FileInfo(textBoxFilePath.Text);

                MessageBox.Show($"✅ تبدیل با موفقیت انجام شد!\n\n" +
                               $"📁 فایل HEX اصلی: {fileInfo.Length:N0} بایت ({fileInfo.Length / 1024.0:F2} KB)\n" +
                               $"📦 فایل باینری حاصل: {binaryData.Length:N0} بایت ({binaryData.Length / 1024.0:F2} KB)\n" +
                               $"📊 نسبت: {(binaryData.Length * 100.0 / fileInfo.Length):F1}% اندازه فایل HEX\n\n" +
                               $"✅ اگر فایل HEX شما 15KB بوده، باینری也应该 حدود 15KB باشد!",
                               "نتیجه تبدیل", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Runs the record count and then the logged conversion. On success the new image replaces
        /// currentBinaryData and its path.
        /// </summary>
        private void buttonAnalyzeHex_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxFilePath.Text))
            {
                MessageBox.Show("لطفا ابتدا یک فایل HEX انتخاب کنید!");
                return;
            }

            // اولاً آنالیز فایل
            AnalyzeHexFile(textBoxFilePath.Text);

            // بعد تبدیل با دیباگ
            int totalHex, totalBinary;
            byte[] binaryData = HexToBinaryWithDebug(textBoxFilePath.Text, out totalHex, out totalBinary);

            if (binaryData != null)
            {
                MessageBox.Show($"✅ تبدیل انجام شد!\n\n" +
                               $"📁 فایل HEX: {totalHex:N0} بایت (با احتساب فرمت متنی)\n" +
                               $"📦 داده خالص HEX: {totalBinary:N0} بایت\n" +
                               $"💾 باینری نهایی: {binaryData.Length:N0} بایت\n\n" +
                               $"📊 نسبت: {(binaryData.Length * 100.0 / totalBinary):F1}%",
                               "نتیجه تبدیل", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // ذخیره برای ارسال
                currentBinaryData = binaryData;
                currentHexPath = textBoxFilePath.Text;
            }
        }





        private void btnTablePrint_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prints the visible data table. The report dates come from the date column of its first
        /// and last rows, so they follow the table order.
        /// </summary>
        private void btnPrintPreview_Click(object sender, EventArgs e)
        {
            printType = PRINT_TYPE_DATA;
            if (listViewData.Items.Count == 0)
            {
                MessageBox.Show(
                    "هیچ داده‌ای برای چاپ وجود ندارد!",
                    "اخطار",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1,
                   System.Windows.Forms.MessageBoxOptions.RightAlign |
                            System.Windows.Forms.MessageBoxOptions.RtlReading);
                return;
            }

            try
            {
                wifiName = textBoxWiFiName.Text;

                startDateReport = listViewData.Items[0].SubItems[4].Text;
                endDateReport = listViewData.Items[listViewData.Items.Count - 1].SubItems[4].Text;
                ListViewPrinter listViewPrinter = new ListViewPrinter(listViewData);
                listViewPrinter.ShowPrintPreviewWithTitleDialog();

            }
            catch (Exception ex)
            {
                MessageBox.Show($"خطا در چاپ: {ex.Message}", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSaveAsPdf_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Alarm counterpart of btnPrintPreview_Click, printing the alarm table with the dates from
        /// its first and last rows.
        /// </summary>
        private void btnPrintPreviewAlarm_Click(object sender, EventArgs e)
        {
            printType = PRINT_TYPE_ALARM;
            if (listViewAlarm.Items.Count == 0)
            {
                MessageBox.Show(
                    "هیچ داده‌ای برای چاپ وجود ندارد!",
                    "اخطار",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1,
                   System.Windows.Forms.MessageBoxOptions.RightAlign |
                            System.Windows.Forms.MessageBoxOptions.RtlReading);

                return;
            }

            try
            {
                wifiName = textBoxWiFiName.Text;

                startDateReport = listViewAlarm.Items[0].SubItems[4].Text;
                endDateReport = listViewAlarm.Items[listViewAlarm.Items.Count - 1].SubItems[4].Text;
                ListViewPrinter listViewPrinter = new ListViewPrinter(listViewAlarm);
                listViewPrinter.ShowPrintPreviewWithTitleDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"خطا در چاپ: {ex.Message}", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Refreshes the Jalali date and the 24-hour clock. At a 700 ms interval, each new second
        /// appears within 0.7 s.
        /// </summary>
        private void timerDateTimeUpdate_Tick(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;

            // تاریخ شمسی
            string persianDate = RTC.ToPersianDateString(now);
            labelDateTime.Text = persianDate;

            // زمان (ساعت، دقیقه، ثانیه)
            string time = now.ToString("HH:mm:ss");
            labelTime.Text = time;
        }

        /// <summary>
        /// Opens the link with the shell's default handler. UseShellExecute must be true for
        /// Process.Start to open a URL instead of looking for an executable.
        /// </summary>
        private void ToolStripMenuItemVideoTutorial_Click(object sender, EventArgs e)
        {
            string url = "https://vendor.example/images/Pages/Products/Datalogger_Tutorial.mp4";
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }

        private void ToolStripMenuItemManual_Click(object sender, EventArgs e)
        {
            string url = "https://vendor.example/images/Pages/Products/Datalogger_manual.pdf";
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }

        private void ToolStripMenuItemSupport_Click(object sender, EventArgs e)
        {
            SupportForm2 support = new SupportForm2();
            support.ShowDialog();

        }

        private void textBoxFilterMinHum_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBoxAlarmFilterStartDate_Click(object sender, EventArgs e)
        {
            DatePickerShamsi picker = new DatePickerShamsi();
            picker.SelectedDate = textBoxAlarmFilterStartDate.Text;

            if (picker.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                textBoxAlarmFilterStartDate.Text = picker.SelectedDate;
            }
        }

        private void checkBoxTimeFilterAlarm_CheckStateChanged(object sender, EventArgs e)
        {
            if (checkBoxTimeFilterAlarm.Checked)
            {
                textBoxAlarmFilterEndTime.Enabled = true;
                textBoxAlarmFilterStartTime.Enabled = true;

            }
            else
            {
                textBoxAlarmFilterEndTime.Enabled = false;
                textBoxAlarmFilterStartTime.Enabled = false;
            }

        }

        private void checkBoxTempFilterData_CheckStateChanged(object sender, EventArgs e)
        {
            if (!checkBoxTempFilterData.Checked)
            {
                textBoxFilterMinTemp.Enabled = false;
                textBoxFilterMaxTemp.Enabled = false;
            }
            else
            {


                textBoxFilterMinTemp.Enabled = true;
                textBoxFilterMaxTemp.Enabled = true;
            }

            if (checkBoxTempFilterData.Checked)
                checkBoxAverage.Checked = false;
        }

        private void btnExit_Click_1(object sender, EventArgs e)
        {
            Application.Exit();
        }






        /// <summary>
        /// Alarm counterpart of LoadCSVToListViewDataAdvanced: the same header and padding rules,
        /// followed by the seven-column widths.
        /// </summary>
        private void LoadCSVToListViewAlarmAdvanced(string filePath)
        {
            try
            {
                if (!File.Exists(filePath))
                {
                    MessageBox.Show("فایل وجود ندارد!", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                listViewAlarm.Items.Clear();
                listViewAlarm.Columns.Clear();

                // خواندن فایل با پشتیبانی UTF-8
                string[] lines = File.ReadAllLines(filePath, System.Text.Encoding.UTF8);

                if (lines.Length == 0)
                    return;

                // خواندن هدر
                string[] headers = lines[0].Split(',');
                for (int i = 0; i < headers.Length; i++)
                {

                    string header = headers[i].Trim().Replace("��", "°C");
                    listViewAlarm.Columns.Add(header, 100, HorizontalAlignment.Center);
                }

                // خواندن داده‌ها با پشتیبانی از داده‌های خالی
                for (int i = 1; i < lines.Length; i++)
                {
                    string line = lines[i].Trim();
                    if (string.IsNullOrEmpty(line))
                        continue;

                    string[] values = ParseCSVLine(line);

                    if (values.Length == 0)
                        continue;

                    // ایجاد آیتم جدید
                    ListViewItem item = new ListViewItem(values[0].Trim());

                    // افزودن زیرآیتم‌ها با بررسی داده‌های خالی
                    for (int j = 1; j < values.Length && j < headers.Length; j++)
                    {
                        item.SubItems.Add(values[j].Trim());
                    }

                    // در صورت نیاز، زیرآیتم‌های خالی اضافه کنید
                    for (int j = values.Length; j < headers.Length; j++)
                    {
                        item.SubItems.Add("");
                    }

                    listViewAlarm.Items.Add(item);
                }


                SetFixedColumnWidthsAlarm();

                listViewAlarm.View = View.Details;
                listViewAlarm.GridLines = true;
                listViewAlarm.FullRowSelect = true;

                MessageBox.Show($"{listViewAlarm.Items.Count} اطلاعات با موفقیت بارگذاری شد.", "بارگذاری موفق", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"خطا: {ex.Message}", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // جدا کردن فیلدهای یک خط CSV با کاما
        private string[] ParseCSVLine(string line)
        {
            // Splits on every comma; quote characters get no special treatment.
            return line.Split(',');
        }

        /// <summary>
        /// A width of -2 asks the ListView to size each column to fit both its header and its
        /// contents.
        /// </summary>
        private void AutoSizeColumns()
        {
            foreach (ColumnHeader column in listViewData.Columns)
            {
                column.Width = -2; // تنظیم خودکار عرض بر اساس محتوا
            }
        }




        // تنظیم Drag&Drop برای فایل داده‌ها
        private void SetupDragAndDropData()
        {
            // Lets a .rdl file be dropped onto the data table. The drop goes through
            // DetectFileType just as btmSelectFile_Click does, so an alarm file dropped here still
            // loads into the alarm table. Only the first file is used, and the extension check
            // ignores case.
            listViewData.AllowDrop = true;
            listViewData.DragEnter += (s, e) =>
            {
                // Unless Effect is set here, the cursor shows no-drop and DragDrop is never
                // raised.
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                    e.Effect = DragDropEffects.Copy;
            };
            listViewData.DragDrop += (s, e) =>
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (files != null && files.Length > 0 && Path.GetExtension(files[0]).ToLower() == ".rdl")
                {
                    textBoxFilePath.Text = files[0];
                    // The header decides the target table, whichever list the file was dropped on.
                    FileType fileType = DetectFileType(files[0]);

                    switch (fileType)
                    {
                        case FileType.Data:
                            LoadCSVToListViewDataAdvanced(files[0]);
                            dataUpdateFlag = 1; // ✅ فلگ ریست برای شروع کپی جدید
                            if (listViewData.Items.Count > 1)
                            {
                                btnApplyFilter.Enabled = true;
                                btnDrawChart.Enabled = true;
                                btnPrintPreview.Enabled = true;
                                btnDrawReport.Enabled = true;
                                btnExportDataAsCSV.Enabled = true;
                            }
                            else
                            {
                                btnApplyFilter.Enabled = false;
                                btnDrawChart.Enabled = false;
                                btnPrintPreview.Enabled = false;
                                btnDrawReport.Enabled = false;
                                btnExportDataAsCSV.Enabled = false;
                            }
                            break;

                        case FileType.Alarms:
                            LoadCSVToListViewAlarmAdvanced(files[0]);
                            alarmUpdateFlag = 1; // ✅ فلگ ریست برای شروع کپی جدید
                            if (listViewAlarm.Items.Count > 1)
                            {
                                btnApplyAlarmFilter.Enabled = true;
                                btnExportAlarmAsCSV.Enabled = true;
                                btnPrintPreviewAlarm.Enabled = true;
                            }
                            else
                            {
                                btnApplyAlarmFilter.Enabled = false;
                                btnExportAlarmAsCSV.Enabled = false;
                                btnPrintPreviewAlarm.Enabled = false;
                            }
                            break;

                        case FileType.Unknown:
                        default:
                            System.Windows.Forms.MessageBox.Show(
                                "نوع فایل قابل تشخیص نیست! لطفاً فایل معتبر داده یا هشدار انتخاب کنید.",
                                "خطا",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1,
                                // این پارامتر برای راست‌چین کردن متن و دکمه‌ها است
                                System.Windows.Forms.MessageBoxOptions.RightAlign |
                                System.Windows.Forms.MessageBoxOptions.RtlReading
                            );
                            break;
                    }
                }
            };

        }

        // تنظیم Drag&Drop برای فایل هشدار‌ها
        private void SetupDragAndDropAlarm()
        {
            // Same drop handling as SetupDragAndDropData, attached to the alarm table. A data file
            // dropped here still loads into the data table.
            listViewAlarm.AllowDrop = true;
            listViewAlarm.DragEnter += (s, e) =>
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                    e.Effect = DragDropEffects.Copy;
            };
            listViewAlarm.DragDrop += (s, e) =>
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (files != null && files.Length > 0 && Path.GetExtension(files[0]).ToLower() == ".rdl")
                {
                    textBoxFilePath.Text = files[0];
                    FileType fileType = DetectFileType(files[0]);

                    switch (fileType)
                    {
                        case FileType.Data:
                            LoadCSVToListViewDataAdvanced(files[0]);
                            dataUpdateFlag = 1; // ✅ فلگ ریست برای شروع کپی جدید
                            if (listViewData.Items.Count > 1)
                            {
                                btnApplyFilter.Enabled = true;
                                btnDrawChart.Enabled = true;
                                btnPrintPreview.Enabled = true;
                                btnDrawReport.Enabled = true;
                                btnExportDataAsCSV.Enabled = true;
                            }
                            else
                            {
                                btnApplyFilter.Enabled = false;
                                btnDrawChart.Enabled = false;
                                btnPrintPreview.Enabled = false;
                                btnDrawReport.Enabled = false;
                                btnExportDataAsCSV.Enabled = false;
                            }
                            break;

                        case FileType.Alarms:
                            LoadCSVToListViewAlarmAdvanced(files[0]);
                            alarmUpdateFlag = 1; // ✅ فلگ ریست برای شروع کپی جدید
                            if (listViewAlarm.Items.Count > 1)
                            {
                                btnApplyAlarmFilter.Enabled = true;
                                btnExportAlarmAsCSV.Enabled = true;
                                btnPrintPreviewAlarm.Enabled = true;
                            }
                            else
                            {
                                btnApplyAlarmFilter.Enabled = false;
                                btnExportAlarmAsCSV.Enabled = false;
                                btnPrintPreviewAlarm.Enabled = false;
                            }
                            break;

                        case FileType.Unknown:
                        default:
                            System.Windows.Forms.MessageBox.Show(
                                "نوع فایل قابل تشخیص نیست! لطفاً فایل معتبر داده یا هشدار انتخاب کنید.",
                                "خطا",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1,
                                System.Windows.Forms.MessageBoxOptions.RightAlign |
                                System.Windows.Forms.MessageBoxOptions.RtlReading
                            );
                            break;
                }
            }
            };

        }







        /// <summary>
        /// Chooses the table for a saved file from its first line alone. Five columns with the data
        /// names, temperature and humidity matched by substring, mean data; seven exactly matching
        /// alarm names mean alarms. Anything else, a missing file or a read error gives Unknown.
        /// These names must stay in step with the headers written by the two export buttons.
        /// </summary>
        private FileType DetectFileType(string filePath)
        {
            try
            {
                if (!File.Exists(filePath)) return FileType.Unknown;

                string header = System.IO.File.ReadLines(filePath, System.Text.Encoding.UTF8).FirstOrDefault();
                // An empty first line, or an empty file, counts as Unknown.
                if (string.IsNullOrEmpty(header)) return FileType.Unknown;

                string[] columns = header.Split(',');
                for (int i = 0; i < columns.Length; i++)
                {
                    // ToLower leaves the Persian names unchanged; it affects only Latin letters.
                    columns[i] = columns[i].Trim().ToLower();
                }

                bool isData = false;
                if (columns.Length == 5)
                {
                    isData = columns[0] == "ردیف" &&
                             (columns[1].Contains("دما")) &&
                             (columns[2].Contains("رطوبت")) &&
                             columns[3] == "زمان" &&
                             columns[4] == "تاریخ";
                }

                bool isAlarms = false;
                if (columns.Length == 7)
                {
                    isAlarms = columns[0] == "ردیف" &&
                               columns[1] == "علت" &&
                               columns[2] == "نوع هشدار" &&
                               columns[3] == "زمان" &&
                               columns[4] == "تاریخ" &&
                               columns[5] == "مقدار" &&
                               columns[6] == "مقدار مجاز";
                }

                if (isData) return FileType.Data;
                if (isAlarms) return FileType.Alarms;
                return FileType.Unknown;
            }
            catch
            {
                return FileType.Unknown;
            }
        }


        /// <summary>
        /// Result of DetectFileType; Unknown covers a missing, empty, unreadable or unrecognised
        /// file.
        /// </summary>
        public enum FileType
        {
            Data,
            Alarms,
            Unknown
        }




    }






}
