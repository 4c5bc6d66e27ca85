// Stand-in for the WiFi temperature and humidity data logger (no real device can be had here).
// It connects to SyroLor's TCP server (host and port from its arguments, default 127.0.0.1 5000)
// and answers the program's requests with readings it computes from each reading's own date and
// time, in the line format of Form1.ProcessLineSafe:
//   "S:dd/MM/yyyyE:dd/MM/yyyy"D  -> data lines of 15 records of 26 characters
//   "S:dd/MM/yyyyE:dd/MM/yyyy"A  -> alarm lines of 15 records of 28 characters
//   anything else                -> the device's new WiFi name
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

static class Logger
{
    const int RecordsPerLine = 15;
    const int TempWarningMax = 270;   // 27.0 °C, alarm code 5
    const int HumWarningMax = 600;    // 60.0 %RH, alarm code 11
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

    struct Reading
    {
        public DateTime Time;
        public int Temp, Hum;      // tenths
        public bool Missed;        // the sensor gave nothing
    }

    static int Main(string[] args)
    {
        string host = args.Length > 0 ? args[0] : "127.0.0.1";
        int port = args.Length > 1 ? int.Parse(args[1]) : 5000;

        TcpClient client = null;
        while (client == null)
        {
            try { client = new TcpClient(host, port); }
            catch (SocketException) { Console.WriteLine($"waiting for the server at {host}:{port} ..."); Thread.Sleep(1000); }
        }
        Console.WriteLine($"connected to {host}:{port}");

        using (client)
        using (var stream = client.GetStream())
        using (var reader = new StreamReader(stream, Encoding.ASCII))
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                Console.WriteLine("received: " + line);
                var m = Regex.Match(line.Trim(), "^\"S:(\\d\\d/\\d\\d/\\d{4})E:(\\d\\d/\\d\\d/\\d{4})\"([DA])$");
                if (!m.Success)
                {
                    Console.WriteLine("new WiFi name: " + line.Trim());
                    continue;
                }
                DateTime start = DateTime.ParseExact(m.Groups[1].Value, "dd/MM/yyyy", Invariant);
                DateTime end = DateTime.ParseExact(m.Groups[2].Value, "dd/MM/yyyy", Invariant);
                var readings = Readings(start, end);
                List<string> records = m.Groups[3].Value == "D" ? DataRecords(readings) : AlarmRecords(readings);
                string padding = "00/00/0000" + "00:00:00" + "0000" + "0000" + (m.Groups[3].Value == "D" ? "" : "00");
                int lines = Send(stream, records, padding);
                Console.WriteLine($"sent {lines} lines, {records.Count} records");
            }
        }
        Console.WriteLine("disconnected");
        return 0;
    }

    // 96 readings a day, every 15 minutes: temperature and humidity follow the hour of the day.
    static List<Reading> Readings(DateTime start, DateTime end)
    {
        var list = new List<Reading>();
        for (DateTime t = start.Date; t < end.Date.AddDays(1); t = t.AddMinutes(15))
        {
            double phase = 2 * Math.PI * (t.Hour + t.Minute / 60.0 - 9) / 24;
            int day = t.DayOfYear;
            list.Add(new Reading
            {
                Time = t,
                Temp = (int)Math.Round(220 + 60 * Math.Sin(phase) + day % 7 * 3),
                Hum = (int)Math.Round(500 - 150 * Math.Sin(phase) + day % 5 * 10),
                Missed = (day * 96 + t.Hour * 4 + t.Minute / 15) % 41 == 0,
            });
        }
        return list;
    }

    static string Tenths(int value)
    {
        return value < 0 ? "-" + (-value).ToString("000") : value.ToString("0000");
    }

    static string Stamp(DateTime t)
    {
        return t.ToString("dd/MM/yyyy", Invariant) + t.ToString("HH:mm:ss", Invariant);
    }

    static List<string> DataRecords(List<Reading> readings)
    {
        var records = new List<string>();
        foreach (var r in readings)
            records.Add(Stamp(r.Time) + (r.Missed ? "        " : Tenths(r.Temp) + Tenths(r.Hum)));
        return records;
    }

    // An alarm each time a reading goes over its warning maximum.
    static List<string> AlarmRecords(List<Reading> readings)
    {
        var records = new List<string>();
        bool tempOver = false, humOver = false;
        foreach (var r in readings)
        {
            if (r.Missed) continue;
            if (r.Temp > TempWarningMax && !tempOver)
                records.Add(Stamp(r.Time) + Tenths(r.Temp) + Tenths(TempWarningMax) + "05");
            if (r.Hum > HumWarningMax && !humOver)
                records.Add(Stamp(r.Time) + Tenths(r.Hum) + Tenths(HumWarningMax) + "11");
            tempOver = r.Temp > TempWarningMax;
            humOver = r.Hum > HumWarningMax;
        }
        return records;
    }

    // Lines of 15 records, the last one padded, sent without pauses.
    static int Send(NetworkStream stream, List<string> records, string padding)
    {
        int lines = 0;
        for (int i = 0; i < records.Count; i += RecordsPerLine)
        {
            var line = new StringBuilder();
            for (int j = i; j < i + RecordsPerLine; j++)
                line.Append(j < records.Count ? records[j] : padding);
            byte[] bytes = Encoding.ASCII.GetBytes(line.Append('\n').ToString());
            stream.Write(bytes, 0, bytes.Length);
            lines++;
        }
        stream.Flush();
        return lines;
    }
}
