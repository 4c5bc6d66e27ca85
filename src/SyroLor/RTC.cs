/*
 * Converts dates between Gregorian dd/MM/yyyy and Jalali yyyy/MM/dd text, and tests whether a
 * Jalali date or a clock time lies in a range. Text is first parsed into the year/month/date and
 * hour/minute/second structs. Those are reduced to a day count or a second count, so each range
 * test becomes an inclusive integer comparison. One static PersianCalendar serves every instance.
 */
using System;
using System.Globalization;

namespace SyroLor
{
    // قواعد تاریخ شمسی (جلالی) و زمان برنامه
    public class RTC
    {
        public struct rtcDatastr
        {
            public int year;
            public int month;
            public int date;
        }

        public struct rtcTimestr
        {
            public int hour;
            public int minute;
            public int second;
        }

        private static readonly PersianCalendar persianCalendar = new PersianCalendar();

        // تاریخ میلادی dd/MM/yyyy به شمسی yyyy/MM/dd
        public string RTC_Gre_Date_to_Jalali(string dateGre)
        {
            // Input must match dd/MM/yyyy exactly after trimming, or ParseExact throws; for
            // example 21/03/2023 becomes 1402/01/01.
            DateTime date = DateTime.ParseExact(dateGre.Trim(), "dd/MM/yyyy", CultureInfo.InvariantCulture);
            return ToPersianDateString(date);
        }

        // تاریخ شمسی yyyy/MM/dd به میلادی dd/MM/yyyy
        public string RTC_Jalali_Date_to_Gre(string dateJalali)
        {
            rtcDatastr date = RTC_String_to_Date_Jalali(dateJalali);
            // A zero date from empty or malformed text makes ToDateTime throw, because the Persian
            // calendar starts at year 1.
            return persianCalendar.ToDateTime(date.year, date.month, date.date, 0, 0, 0, 0).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
        }

        // تاریخ خالی یا 0000/00/00 تاریخ صفر می دهد
        public rtcDatastr RTC_String_to_Date_Jalali(string dateJalali)
        {
            rtcDatastr date = new rtcDatastr();
            if (string.IsNullOrEmpty(dateJalali))
                return date;

            string[] parts = dateJalali.Trim().Split('/');
            // Any other part count leaves all fields zero. TryParse sets a part it cannot read to
            // zero, so 1402/xx/05 gives year 1402, month 0, day 5.
            if (parts.Length == 3)
            {
                int.TryParse(parts[0], out date.year);
                int.TryParse(parts[1], out date.month);
                int.TryParse(parts[2], out date.date);
            }
            return date;
        }

        // شمارش روز، تفاضل دو تاریخ برابر فاصله روزهای آنهاست
        public long RTC_NumberOfDays_Jalali(rtcDatastr date)
        {
            // The count is the whole days from the calendar epoch to the first of the month, plus
            // the day. For example, 1402/01/05 and 1402/01/01 differ by 4. Years below 1 and
            // months outside 1..12 give 0.
            if (date.year < 1 || date.month < 1 || date.month > 12)
                return 0;

            DateTime monthStart = persianCalendar.ToDateTime(date.year, date.month, 1, 0, 0, 0, 0);
            return monthStart.Ticks / TimeSpan.TicksPerDay + date.date;
        }

        public bool RTC_Is_Date_Jalali_Between(rtcDatastr date, rtcDatastr startDate, rtcDatastr endDate)
        {
            long days = RTC_NumberOfDays_Jalali(date);
            return days >= RTC_NumberOfDays_Jalali(startDate) && days <= RTC_NumberOfDays_Jalali(endDate);
        }

        // زمان HH:mm:ss یا HH:mm
        public rtcTimestr RTC_String_to_Time(string timeStr)
        {
            rtcTimestr time = new rtcTimestr();
            if (string.IsNullOrEmpty(timeStr))
                return time;

            // Split always returns at least one part, so parts[0] exists. For example, 12:30 gives
            // 12:30:00, and any missing parts stay zero.
            string[] parts = timeStr.Trim().Split(':');
            int.TryParse(parts[0], out time.hour);
            if (parts.Length > 1) int.TryParse(parts[1], out time.minute);
            if (parts.Length > 2) int.TryParse(parts[2], out time.second);
            return time;
        }

        public int RTC_Time_NumberOfSecond(rtcTimestr time)
        {
            // For example, 01:02:03 gives 3723.
            return time.hour * 3600 + time.minute * 60 + time.second;
        }

        public bool RTC_Is_Time_Between(rtcTimestr time, rtcTimestr startTime, rtcTimestr endTime)
        {
            int seconds = RTC_Time_NumberOfSecond(time);
            // The comparison stays within one day, so a range whose start is later than its end,
            // such as 22:00 to 02:00, matches no time.
            return seconds >= RTC_Time_NumberOfSecond(startTime) && seconds <= RTC_Time_NumberOfSecond(endTime);
        }

        // تعداد روزهای ماه شمسی؛ ماه انتخاب نشده (0) مانند شش ماه اول 31 روز است
        public int GetNumberOfDays(int month, int year)
        {
            // Months 7 to 11 have 30 days. Any month above 11 follows the leap-year rule: 30 days
            // in a leap year, 29 otherwise.
            if (month <= 6)
                return 31;
            if (month <= 11)
                return 30;
            return persianCalendar.IsLeapYear(year) ? 30 : 29;
        }

        public static string ToPersianDateString(DateTime date)
        {
            return string.Format("{0:0000}/{1:00}/{2:00}", persianCalendar.GetYear(date), persianCalendar.GetMonth(date), persianCalendar.GetDayOfMonth(date));
        }
    }
}
