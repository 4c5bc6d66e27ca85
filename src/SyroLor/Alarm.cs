/*
 * Turns device alarm codes, which arrive as numeric strings, into two display labels: a cause
 * (which sensor or subsystem raised the alarm) and a type (what happened). Codes 1–18 form three
 * sensor blocks of six that share the same six conditions, each block offset by 6. Codes 25–42 are
 * single system events. ConvertAlarmCauseToTypedText picks the label by range or exact code.
 * ConvertAlarmTypeToTypedText first folds any code below 25 back to 1–6 through AlarmNumberDecode
 * and then picks the condition label. Text that cannot be parsed, and codes that match nothing,
 * give ALARM_NOT_KNOWN_STRING.
 */
using System;

namespace SyroLor
{
    /// <summary>
    /// The six ALARM_SENSORX_* codes are the conditions of the first sensor block. The second and
    /// third blocks reuse them shifted by 6 and 12, so the high warning of the second block is 5 +
    /// 6 = 11. Both converters rely on exactly six conditions per block.
    /// </summary>
    class Alarm
    {
        // alarms
        #region Alarm

        public const int ALARM_SENSORX_NC = 1;
        public const int ALARM_SENSORX_SC = 2;
        public const int ALARM_SENSORX_HVAL = 3;
        public const int ALARM_SENSORX_LVAL = 4;
        public const int ALARM_SENSORX_HWAR = 5;
        public const int ALARM_SENSORX_LWAR = 6;

        /// <summary>
        /// System event codes 25–42 each map to their own type label, but several share a cause
        /// label; for example, both POWER_GO and POWER_COME give ALARM_CAUSE_POWER_STRING. No
        /// constant is defined for codes 19–24.
        /// </summary>
        public const int ALARM_POWER_GO = 25;
        public const int ALARM_POWER_COME = 26;
        public const int ALARM_BATTERY_LOW = 27;
        public const int ALARM_SIM_FAIL = 28;
        public const int ALARM_BATTERY_CON = 29;
        public const int ALARM_BATTERY_DIS = 30;
        public const int ALARM_POWER_DOWN_HAND = 31;
        public const int ALARM_POWER_DOWN_BAT = 32;
        public const int ALARM_POWER_UP_HAND = 33;
        public const int ALARM_POWER_UP_ELEC = 34;
        public const int ALARM_PASS_CHANGED = 35;
        public const int ALARM_PASS_RESET = 36;
        public const int ALARM_MEM_DAY_ERASED = 37;
        public const int ALARM_MEM_FULL_ERASED = 38;
        public const int ALARM_TIME_CHANGED = 39;
        public const int ALARM_DATE_CHANGED = 40;
        public const int ALARM_FACTORY_RESET = 41;
        public const int ALARM_RESTART_DEVICE = 42;

        /// <summary>
        /// Fallback label for input that fails to parse, for 0, and for any code that no branch
        /// matches.
        /// </summary>
        public const string ALARM_NOT_KNOWN_STRING = "ناشناخته";
        public const string ALARM_TYPE_HWAR_STRING = "حداکثر هشدار";
        public const string ALARM_TYPE_LWAR_STRING = "حداقل هشدار";
        public const string ALARM_TYPE_HVALID_STRING = "حداکثر مجاز";
        public const string ALARM_TYPE_LVALID_STRING = "حداقل مجاز";
        public const string ALARM_TYPE_SENSOR_DIS_STRING = "اتصال";
        public const string ALARM_TYPE_POWER_GO_STRING = "قطع برق";
        public const string ALARM_TYPE_POWER_COME_STRING = "وصل برق";
        public const string ALARM_TYPE_SIM_FAILED_STRING = "ارتباط";
        public const string ALARM_TYPE_BAT_LOW_STRING = "باتری ضعیف";
        public const string ALARM_TYPE_BAT_DIS_STRING = "نبود باتری";
        public const string ALARM_TYPE_BAT_CON_STRING = "اتصال باتری";
        public const string ALARM_TYPE_POWER_DOWN_HAND_STRING = "خاموش دستی";
        public const string ALARM_TYPE_POWER_DOWN_BAT_STRING = "خاموش باتری";
        public const string ALARM_TYPE_POWER_UP_HAND_STRING = "روشن دستی";
        public const string ALARM_TYPE_POWER_UP_ELEC_STRING = "روشن برق";
        public const string ALARM_TYPE_PASS_CHANGED_STRING = "تغییر رمز";
        public const string ALARM_TYPE_PASS_RESET_STRING = "بازنشانی رمز";
        public const string ALARM_TYPE_MEM_DAY_ERASED_STRING = "\u200Dپاکسازی روز";
        public const string ALARM_TYPE_MEM_FULL_ERASED_STRING = "پاکسازی کلی";
        public const string ALARM_TYPE_TIME_CHANGED_STRING = "تغییر زمان";
        public const string ALARM_TYPE_DATE_CHANGED_STRING = "تغییر تاریخ";
        public const string ALARM_TYPE_FACTORY_RESET_STRING = "تنظیمات کارخانه";
        public const string ALARM_TYPE_RESTART_DEVICE_STRING = "راه اندازی مجدد";

        /// <summary>
        /// Cause labels group codes by source, so one label can serve several alarm numbers.
        /// </summary>
        public const string ALARM_CAUSE_TEMP_STRING = "دما";
        public const string ALARM_CAUSE_HUM_STRING = "رطوبت";
        public const string ALARM_CAUSE_TEMP2_STRING = "دمای دوم";
        public const string ALARM_CAUSE_BAT_STRING = "باتری";
        public const string ALARM_CAUSE_POWER_STRING = "برق";
        public const string ALARM_CAUSE_SIMCARD_STRING = "سیم کارت";
        public const string ALARM_CAUSE_POWER_DOWN = "خاموش";
        public const string ALARM_CAUSE_POWER_UP = "روشن";
        public const string ALARM_CAUSE_PASSWORD = "رمز عبور";
        public const string ALARM_CAUSE_MEMORY = "حافظه";
        public const string ALARM_CAUSE_SETTING = "تنظیمات";
        public const string ALARM_CAUSE_DATE = "تاریخ";
        public const string ALARM_CAUSE_TIME = "زمان";
        public const string ALARM_CAUSE_RESTART = "راه اندازی";
        #endregion


        /// <summary>
        /// Gives the cause label for an alarm code string. The checks never overlap, so the order
        /// of the else-if chain does not change the result.
        /// </summary>
        public string ConvertAlarmCauseToTypedText(string alarmN)
        {
            string retStr;
            int alarmNumber;

            try
            {
                // Int16.Parse throws on null, on non-numeric text and on values outside
                // -32768..32767, although it accepts surrounding whitespace such as " 7 ". The
                // catch turns every failure into 0, which no branch matches.
                alarmNumber = Int16.Parse(alarmN);
            }
            catch
            {
                alarmNumber = 0;
            }

            // The three sensor ranges are 1–6, 7–12 (NC+6..LWAR+6) and 13–18 (NC+12..LWAR+12). For
            // example, "9" falls in 7..12 and gives ALARM_CAUSE_HUM_STRING. Codes 19–24 match none
            // of the later equality tests and end as unknown.
            if ( (alarmNumber >= Alarm.ALARM_SENSORX_NC) && (alarmNumber <= Alarm.ALARM_SENSORX_LWAR) )
                retStr = ALARM_CAUSE_TEMP_STRING;
            else if ((alarmNumber >= Alarm.ALARM_SENSORX_NC + 6) && (alarmNumber <= Alarm.ALARM_SENSORX_LWAR + 6))
                retStr = ALARM_CAUSE_HUM_STRING;
            else if ((alarmNumber >= Alarm.ALARM_SENSORX_NC + 12) && (alarmNumber <= Alarm.ALARM_SENSORX_LWAR + 12))
                retStr = ALARM_CAUSE_TEMP2_STRING;
            else if (alarmNumber == Alarm.ALARM_POWER_GO)
                retStr = ALARM_CAUSE_POWER_STRING;
            else if (alarmNumber == Alarm.ALARM_POWER_COME)
                retStr = ALARM_CAUSE_POWER_STRING;
            else if (alarmNumber == Alarm.ALARM_SIM_FAIL)
                retStr = ALARM_CAUSE_SIMCARD_STRING;
            else if (alarmNumber == Alarm.ALARM_BATTERY_LOW)
                retStr = ALARM_CAUSE_BAT_STRING;
            else if (alarmNumber == Alarm.ALARM_BATTERY_DIS)
                retStr = ALARM_CAUSE_BAT_STRING;
            else if (alarmNumber == Alarm.ALARM_BATTERY_CON)
                retStr = ALARM_CAUSE_BAT_STRING;
            else if (alarmNumber == Alarm.ALARM_POWER_DOWN_HAND)
                retStr = ALARM_CAUSE_POWER_DOWN;
            else if (alarmNumber == Alarm.ALARM_POWER_DOWN_BAT)
                retStr = ALARM_CAUSE_POWER_DOWN;
            else if (alarmNumber == Alarm.ALARM_POWER_UP_HAND)
                retStr = ALARM_CAUSE_POWER_UP;
            else if (alarmNumber == Alarm.ALARM_POWER_UP_ELEC)
                retStr = ALARM_CAUSE_POWER_UP;
            else if (alarmNumber == Alarm.ALARM_PASS_CHANGED)
                retStr = ALARM_CAUSE_PASSWORD;
            else if (alarmNumber == Alarm.ALARM_PASS_RESET)
                retStr = ALARM_CAUSE_PASSWORD;
            else if (alarmNumber == Alarm.ALARM_MEM_DAY_ERASED)
                retStr = ALARM_CAUSE_MEMORY;
            else if (alarmNumber == Alarm.ALARM_MEM_FULL_ERASED)
                retStr = ALARM_CAUSE_MEMORY;
            else if (alarmNumber == Alarm.ALARM_TIME_CHANGED)
                retStr = ALARM_CAUSE_TIME;
            else if (alarmNumber == Alarm.ALARM_DATE_CHANGED)
                retStr = ALARM_CAUSE_DATE;
            else if (alarmNumber == Alarm.ALARM_FACTORY_RESET)
                retStr = ALARM_CAUSE_SETTING;
            else if (alarmNumber == Alarm.ALARM_RESTART_DEVICE)
                retStr = ALARM_CAUSE_RESTART;
            else
                retStr = ALARM_NOT_KNOWN_STRING;

            return retStr;
        }

        /// <summary>
        /// Gives the type label for an alarm code string. This works independently of the cause
        /// lookup, so a caller needs both methods to show the full alarm.
        /// </summary>
        public string ConvertAlarmTypeToTypedText(string alarmN)
        {
            // The default is set up front because the switch has no default case and the else-if
            // chain has no final else. Unmatched codes, including anything above 42, return this
            // value.
            string retStr = ALARM_NOT_KNOWN_STRING;
            int alarmNumber;

            try
            {
                // The same parsing as in the cause method: a failure becomes 0, and 0 leaves the
                // default label in place.
                alarmNumber = Int16.Parse(alarmN);
            }
            catch
            {
                alarmNumber = 0;
            }

            // Every code below 25 is treated as a sensor condition, whichever block it belongs to.
            // For example, "15" decodes to 15 % 6 = 3, which is HVAL, so the method returns
            // ALARM_TYPE_HVALID_STRING.
            if (alarmNumber < Alarm.ALARM_POWER_GO)
            {
                switch (AlarmNumberDecode(alarmNumber))
                {
                    // The NC and SC conditions share the connection label.
                    case Alarm.ALARM_SENSORX_NC:
                    case Alarm.ALARM_SENSORX_SC:
                        retStr = ALARM_TYPE_SENSOR_DIS_STRING;
                        break;
                    case Alarm.ALARM_SENSORX_HWAR:
                        retStr = ALARM_TYPE_HWAR_STRING;
                        break;
                    case Alarm.ALARM_SENSORX_LWAR:
                        retStr = ALARM_TYPE_LWAR_STRING;
                        break;
                    case Alarm.ALARM_SENSORX_HVAL:
                        retStr = ALARM_TYPE_HVALID_STRING;
                        break;
                    case Alarm.ALARM_SENSORX_LVAL:
                        retStr = ALARM_TYPE_LVALID_STRING;
                        break;
                }
            }
            else
            {
                // Codes 25 and above are compared directly without decoding, because each of them
                // is its own event.
                if (alarmNumber == Alarm.ALARM_POWER_GO)
                    retStr = ALARM_TYPE_POWER_GO_STRING;
                else if (alarmNumber == Alarm.ALARM_POWER_COME)
                    retStr = ALARM_TYPE_POWER_COME_STRING;
                else if (alarmNumber == Alarm.ALARM_BATTERY_LOW)
                    retStr = ALARM_TYPE_BAT_LOW_STRING;
                else if (alarmNumber == Alarm.ALARM_BATTERY_DIS)
                    retStr = ALARM_TYPE_BAT_DIS_STRING;
                else if (alarmNumber == Alarm.ALARM_BATTERY_CON)
                    retStr = ALARM_TYPE_BAT_CON_STRING;
                else if (alarmNumber == Alarm.ALARM_SIM_FAIL)
                    retStr = ALARM_TYPE_SIM_FAILED_STRING;
                else if (alarmNumber == Alarm.ALARM_POWER_DOWN_HAND)
                    retStr = ALARM_TYPE_POWER_DOWN_HAND_STRING;
                else if (alarmNumber == Alarm.ALARM_POWER_DOWN_BAT)
                    retStr = ALARM_TYPE_POWER_DOWN_BAT_STRING;
                else if (alarmNumber == Alarm.ALARM_POWER_UP_HAND)
                    retStr = ALARM_TYPE_POWER_UP_HAND_STRING;
                else if (alarmNumber == Alarm.ALARM_POWER_UP_ELEC)
                    retStr = ALARM_TYPE_POWER_UP_ELEC_STRING;
                else if (alarmNumber == Alarm.ALARM_PASS_CHANGED)
                    retStr = ALARM_TYPE_PASS_CHANGED_STRING;
                else if (alarmNumber == Alarm.ALARM_PASS_RESET)
                    retStr = ALARM_TYPE_PASS_RESET_STRING;
                else if (alarmNumber == Alarm.ALARM_MEM_DAY_ERASED)
                    retStr = ALARM_TYPE_MEM_DAY_ERASED_STRING;
                else if (alarmNumber == Alarm.ALARM_MEM_FULL_ERASED)
                    retStr = ALARM_TYPE_MEM_FULL_ERASED_STRING;
                else if (alarmNumber == Alarm.ALARM_TIME_CHANGED)
                    retStr = ALARM_TYPE_TIME_CHANGED_STRING;
                else if (alarmNumber == Alarm.ALARM_DATE_CHANGED)
                    retStr = ALARM_TYPE_DATE_CHANGED_STRING;
                else if (alarmNumber == Alarm.ALARM_FACTORY_RESET)
                    retStr = ALARM_TYPE_FACTORY_RESET_STRING;
                else if (alarmNumber == Alarm.ALARM_RESTART_DEVICE)
                    retStr = ALARM_TYPE_RESTART_DEVICE_STRING;
            }
            return retStr;
        }

        /// <summary>
        /// Reduces a sensor code to its condition 1–6 by taking the remainder mod 6. A remainder of
        /// 0 becomes 6, because the last condition of each block is a multiple of 6: 12 gives 0,
        /// which becomes 6 (LWAR).
        /// </summary>
        private int AlarmNumberDecode(int alarmNumber)
        {
            int retVal;

            // 0 comes from failed parsing and is passed through unchanged, so it matches no switch
            // case and the result stays unknown.
            if (alarmNumber == 0)
                return 0;
            else if (alarmNumber >= Alarm.ALARM_POWER_GO)
                return alarmNumber;
            else
            {
                retVal = alarmNumber % 6;

                if (retVal == 0)
                    retVal = 6;
            }
            return retVal;
        }

    }



}
