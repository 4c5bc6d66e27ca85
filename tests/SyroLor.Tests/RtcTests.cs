/*
 * Checks RTC's conversions between Gregorian dd/MM/yyyy and Jalali yyyy/MM/dd strings, its day
 * counts, month lengths, time parsing and inclusive range tests. Days chains parsing and counting,
 * so the differences of its results give day spans without depending on any fixed starting point.
 */
using Xunit;

namespace SyroLor.Tests
{
    // The Jalali date and time rules every job rests on.
    public class RtcTests
    {
        readonly RTC rtc = new RTC();

        long Days(string jalali) => rtc.RTC_NumberOfDays_Jalali(rtc.RTC_String_to_Date_Jalali(jalali));

        [Theory]
        [InlineData("20/03/2025", "1403/12/30")]
        [InlineData("21/03/2025", "1404/01/01")]
        [InlineData("10/12/2026", "1405/09/19")]
        public void Gregorian_and_Jalali_convert_both_ways(string gregorian, string jalali)
        {
            Assert.Equal(jalali, rtc.RTC_Gre_Date_to_Jalali(gregorian));
            Assert.Equal(gregorian, rtc.RTC_Jalali_Date_to_Gre(jalali));
        }

        [Fact]
        public void Day_counts_differ_by_true_days_across_months_leap_years_and_zero_dates()
        {
            // Month 6 has 31 days, so its 31st is valid and the next day is 07/01.
            Assert.Equal(1, Days("1404/07/01") - Days("1404/06/31"));
            Assert.Equal(1, Days("1404/01/01") - Days("1403/12/30"));
            // 1403 is a leap year, because its last month has 30 days.
            Assert.Equal(366, Days("1404/01/01") - Days("1403/01/01"));
            // A zero date, an empty string and null all give zero rather than throwing.
            Assert.Equal(0, Days("0000/00/00"));
            Assert.Equal(0, Days(""));
            Assert.Equal(0, rtc.RTC_String_to_Date_Jalali(null).year);
        }

        [Fact]
        public void Month_lengths_follow_the_Jalali_calendar()
        {
            // Month 6 gives 31 and month 7 gives 30. Month 12 gives 30 in leap 1403 but 29 in
            // 1404, and month 0 also gives 31.
            Assert.Equal(31, rtc.GetNumberOfDays(0, 1404));
            Assert.Equal(31, rtc.GetNumberOfDays(6, 1404));
            Assert.Equal(30, rtc.GetNumberOfDays(7, 1404));
            Assert.Equal(30, rtc.GetNumberOfDays(12, 1403));
            Assert.Equal(29, rtc.GetNumberOfDays(12, 1404));
        }

        [Fact]
        public void Times_parse_with_and_without_seconds_and_bounds_are_included()
        {
            // 14:15:30 counts 50400 + 900 + 30 = 51330 seconds; a time without seconds counts them
            // as zero.
            Assert.Equal(3600 * 14 + 60 * 15 + 30, rtc.RTC_Time_NumberOfSecond(rtc.RTC_String_to_Time("14:15:30")));
            Assert.Equal(3600 * 14 + 60 * 15, rtc.RTC_Time_NumberOfSecond(rtc.RTC_String_to_Time("14:15")));
            var start = rtc.RTC_String_to_Time("08:00:00");
            var end = rtc.RTC_String_to_Time("09:00:00");
            // Both ends of a range count as inside; one second past the end does not.
            Assert.True(rtc.RTC_Is_Time_Between(start, start, end));
            Assert.True(rtc.RTC_Is_Time_Between(end, start, end));
            Assert.False(rtc.RTC_Is_Time_Between(rtc.RTC_String_to_Time("09:00:01"), start, end));
            // This range crosses the new year, so the check must compare month and year, not only
            // the day.
            var from = rtc.RTC_String_to_Date_Jalali("1403/12/30");
            var to = rtc.RTC_String_to_Date_Jalali("1404/01/02");
            Assert.True(rtc.RTC_Is_Date_Jalali_Between(from, from, to));
            Assert.True(rtc.RTC_Is_Date_Jalali_Between(to, from, to));
            Assert.False(rtc.RTC_Is_Date_Jalali_Between(rtc.RTC_String_to_Date_Jalali("1404/01/03"), from, to));
        }
    }
}
