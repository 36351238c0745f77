/*
 * Builds an iCalendar VTIMEZONE text block for the machine's current time zone, along with helpers
 * that format dates and UTC offsets. The constructor runs GetTimeZoneData. That method fills the
 * static m_tzi from the kernel32 GetTimeZoneInformation call and the static m_ICS from
 * TimeZone.CurrentTimeZone: zone name, whether daylight saving applies, the start date of each
 * period, its yearly RRULE and its offsets. GetvTimeZone reruns that load and joins the m_ICS
 * fields into BEGIN/END lines, and GetTZID4vEvent returns the same TzID. Because m_ICS and m_tzi
 * are static, every instance shares and overwrites them. Each method catches its exception and
 * re-raises it through the VB Err object with vbObjectError plus a method-specific code.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;

namespace TorleRen.Utils
{
    public class TimeZoneUtil
    {
        /// <summary>
        /// Declared as the by-reference argument of the GetVersionEx import.
        /// </summary>
        internal struct OSVERSIONINFO
        {
            public int OSVSize;
            public int dwVerMajor;
            public int dwVerMinor;
            public int dwBuildNumber;
            public int PlatformID;
            public char[] szCSDVersion;
        }


        /// <summary>
        /// Sequential layout of eight 16-bit fields so it matches the Win32 SYSTEMTIME inside
        /// TIME_ZONE_INFORMATION. In a transition rule, wDay holds the week of the month (1 to 4,
        /// or 5 for the last) and wDayOfWeek counts from 0 for Sunday, which is how
        /// GetTimezoneChangeDate reads it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SYSTEMTIME
        {
            public short wYear;
            public short wMonth;
            public short wDayOfWeek;
            public short wDay;
            public short wHour;
            public short wMinute;
            public short wSecond;
            public short wMilliseconds;
        }


        /// <summary>
        /// Pieces of the VTIMEZONE block, filled by GetTimeZoneData and read by GetvTimeZone; the
        /// Std fields feed BEGIN:STANDARD and the Dls fields feed BEGIN:DAYLIGHT. The two DtStart
        /// fields are objects holding a DateTime and are read back with Conversions.ToDate.
        /// </summary>
        internal struct ICalStruct
        {
            public string TzID;
            public bool UseDls;
            public object StdDtStart;
            public string StdRRule;
            public string StdTzOffsetFrom;
            public string StdTzOffsetTo;
            public object DlsDtStart;
            public string DlsRRule;
            public string DlsTzOffsetFrom;
            public string DlsTzOffsetTo;
        }
        /// <summary>
        /// Static, so one copy is shared by all instances and rewritten by each GetTimeZoneData
        /// call.
        /// </summary>
        private static ICalStruct m_ICS;
        //
        // holds format styles for time calculation functions...
        //
        internal enum DateFormats
        {
            /// <summary>
            /// Values line up with Microsoft.VisualBasic.DateFormat, which lets
            /// GetTimezoneChangeDate and GetTimezoneChangeTime cast one to the other directly;
            /// vbShortDate is 2.
            /// </summary>
            vbGeneralDate = 0,
            vbLongDate = 1,
            vbShortDate = 2,
            vbLongTime = 3,
            vbShortTime = 4
        }
        //
        // holds timezone data...
        //
        private struct TIME_ZONE_INFORMATION
        {
            /// <summary>
            /// Minutes to add to local time to get UTC, so zones west of UTC are positive, e.g. 300
            /// for UTC-5; StandardBias or DaylightBias is added to it for each period.
            /// </summary>
            public int Bias;
            [VBFixedString(64), MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string StandardName;
            public SYSTEMTIME StandardDate;

            public int StandardBias;
            [VBFixedString(64), MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string DaylightName;
            public SYSTEMTIME DaylightDate;
            public int DaylightBias;
        }
        /// <summary>
        /// Cached copy filled by GetTimeZoneData; GetStandardTimeBias, HasDLS and HasDtStart read
        /// it instead of calling the API again.
        /// </summary>
        private static TIME_ZONE_INFORMATION m_tzi;
        //
        // Use these constants for version info checking.
        //
        private const short VER_PLATFORM_WIN32_WINDOWS = 1;
        private const short VER_PLATFORM_WIN32_NT = 2;
        private string m_sOutlookVersion;
        bool m_UseMarRrule;
        bool m_UseOctRrule;
        /// <summary>
        /// Set through UseDummyDaylight; GetvTimeZone only looks at it when the zone has no
        /// daylight saving.
        /// </summary>
        bool m_bUseDummyDaylight;
        bool _ISInit;

        //
        // Time zone information macros..
        //
        private const int TIME_ZONE_ID_INVALID = -1;
        private const int TIME_ZONE_ID_UNKNOWN = 1;
        private const int TIME_ZONE_ID_STANDARD = 1;
        /// <summary>
        /// GetCurrentTimeBias compares the API's return code with this to choose DaylightBias over
        /// StandardBias.
        /// </summary>
        private const int TIME_ZONE_ID_DAYLIGHT = 2;

        /// <summary>
        /// Set from GetvTimeZone's argument and used as DTSTART of the dummy DAYLIGHT block.
        /// </summary>
        private DateTime m_BaseDate;
        //
        // to open time zone entries in the registry...
        //
        private const int HKEY_LOCAL_MACHINE = unchecked((int)0x80000002);
        /// <summary>
        /// GetDisplayName picks this or SKEY_NT through IsWinNTPlus and appends the zone name as a
        /// subkey.
        /// </summary>
        private const string SKEY_9X = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Time Zones";
        private const string SKEY_NT = "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Time Zones";
        /// <summary>
        /// Fills the struct with the current system settings and returns a code; 2 means daylight
        /// time is in effect now.
        /// </summary>
        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern int GetTimeZoneInformation(ref TIME_ZONE_INFORMATION
        lpTimeZoneInformation);
        [DllImport("kernel32", EntryPoint = "GetVersionExA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern int GetVersionEx(ref OSVERSIONINFO lpVersionInformation);


        /// <summary>
        /// Loads the shared time-zone state before anything reads it; if GetTimeZoneData raises,
        /// the constructor throws and _ISInit is never set.
        /// </summary>
        public TimeZoneUtil()
        {
            GetTimeZoneData();
            _ISInit = true;
        }

        /// <summary>
        /// Builds the iCalendar DATE form of year, month and day with no separators, e.g. 5 March
        /// 2024 gives "20240305". Month and day go through MyPad for two digits; the year is
        /// written as is, so it has four digits only for years 1000 and later.
        /// </summary>
        public string FormatICalDate(DateTime thedate)
        {
            string value = "";
            try
            {
                value = Convert.ToString(DateAndTime.DatePart(DateInterval.Year, thedate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)) + MyPad(((short)(DateAndTime.DatePart(DateInterval.Month, thedate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)))) + MyPad(((short)(DateAndTime.DatePart(DateInterval.Day, thedate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1))));
            }
            catch (Exception ex)
            {
                // Records the exception for the VB runtime, then Err().Raise throws a new error
                // numbered vbObjectError plus this method's code, so the return below is not
                // reached.
                ProjectData.SetProjectError(ex);
                Information.Err().Raise(Constants.vbObjectError + 10033, "FormatICalDate", Convert.ToString(Information.Erl()) + ":" + Convert.ToString(Information.Err().Number) + ":" + Information.Err().Description);
            }
            return value;
        }

        /// <summary>
        /// Same as FormatICalDate with "T" and two-digit hour, minute and second appended, giving a
        /// local DATE-TIME with no Z suffix, e.g. 3 November 2024 02:00:00 gives "20241103T020000";
        /// midnight gives "T000000" because MyPad turns 0 into "00".
        /// </summary>
        public string FormatICalDateTime(DateTime thedate)
        {
            string value = "";
            try
            {
                value = Convert.ToString(DateAndTime.DatePart(DateInterval.Year, thedate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)) + MyPad(((short)(DateAndTime.DatePart(DateInterval.Month, thedate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)))) + MyPad(((short)(DateAndTime.DatePart(DateInterval.Day, thedate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)))) + "T" + MyPad(((short)(DateAndTime.DatePart(DateInterval.Hour, thedate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)))) + MyPad(((short)(DateAndTime.DatePart(DateInterval.Minute, thedate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)))) + MyPad(((short)(DateAndTime.DatePart(DateInterval.Second, thedate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1))));
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Information.Err().Raise(Constants.vbObjectError + 10013, "FormatICalDateTime", Convert.ToString(Information.Erl()) + ":" + Convert.ToString(Information.Err().Number) + ":" + Information.Err().Description);
            }
            return value;
        }

        /// <summary>
        /// Queries the API afresh rather than reading m_tzi, so it reflects the period in effect
        /// right now. The sum is minutes west of UTC, e.g. Bias 300 with DaylightBias -60 gives 240
        /// and "4 hours, 0 minutes". Integer division truncates toward zero, so for a negative
        /// total both parts carry the minus sign.
        /// </summary>
        internal string GetCurrentTimeBias()
        {
            string value = "";
            try
            {

                int bias;
                TIME_ZONE_INFORMATION tzi;
                tzi = new TIME_ZONE_INFORMATION();
                int sRet;
                sRet = GetTimeZoneInformation(ref tzi);
                if (sRet == TIME_ZONE_ID_DAYLIGHT)
                {
                    bias = tzi.Bias + tzi.DaylightBias;
                }
                else
                {
                    bias = tzi.Bias + tzi.StandardBias;
                }
                value = Convert.ToString(bias / 60) + " hours, " + Convert.ToString(bias % 60) + " minutes";
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Information.Err().Raise(Constants.vbObjectError + 10017, "GetCurrentTimeBias", Convert.ToString(Information.Erl()) + ":" + Convert.ToString(Information.Err().Number) + ":" + Information.Err().Description);
            }
            return value;
        }

        /// <summary>
        /// Daylight-period offset in the signed hhmm form of TZOFFSET lines. Negating Bias plus
        /// DaylightBias turns minutes west into minutes east, e.g. 300 + -60 = 240, negated to
        /// -240, which formats as "-04" and "00", giving "-0400". Only positive values get an
        /// explicit "+"; the minus comes from Strings.Format, and a zero total gives "0000".
        /// </summary>
        internal string GetDaylightTimeBias()
        {
            string value = "";
            try
            {
                string sign = "";
                TIME_ZONE_INFORMATION tzi;
                tzi = new TIME_ZONE_INFORMATION();
                GetTimeZoneInformation(ref tzi);
                int bias;
                bias = tzi.Bias + tzi.DaylightBias;
                bias = -bias;
                if (bias > 0)
                {
                    sign = "+";
                }
                value = sign + Strings.Format(bias / 60, "00") + Strings.Format(bias % 60, "00");
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Information.Err().Raise(Constants.vbObjectError + 10016, "GetDaylightTimeBias", Convert.ToString(Information.Erl()) + ":" + Convert.ToString(Information.Err().Number) + ":" + Information.Err().Description);
            }
            return value;
        }

        /// <summary>
        /// Reads the Display value under the Time Zones registry subkey named by TimeZoneName,
        /// which is passed by ref but not changed. If the subkey does not exist, OpenSubKey returns
        /// null, the GetValue call throws, and the error is re-raised with code 10008.
        /// </summary>
        public string GetDisplayName(ref string TimeZoneName)
        {
            string value = "";
            try
            {

                string skey;
                skey = SKEY_9X;
                if (IsWinNTPlus())
                {
                    skey = SKEY_NT;
                }
                skey = skey + "\\" + TimeZoneName;
                string valueHolder;
                valueHolder = Convert.ToString(Registry.LocalMachine.OpenSubKey(skey).GetValue("Display"));
                // Cuts the registry text at its first NUL character, if any.
                value = TrimNull(valueHolder);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Information.Err().Raise(Constants.vbObjectError + 10008, "GetDisplayName", Convert.ToString(Information.Erl()) + ":" + Convert.ToString(Information.Err().Number) + ":" + Information.Err().Description);
            }
            return value;
        }

        /// <summary>
        /// Same calculation as GetDaylightTimeBias but for the standard period and from the cached
        /// m_tzi, so it reflects the data as of the last GetTimeZoneData call.
        /// </summary>
        internal string GetStandardTimeBias()
        {
            string value = "";
            try
            {
                string sign = "";
                int bias;
                bias = m_tzi.Bias + m_tzi.StandardBias;
                bias = -bias;
                if (bias > 0)
                {
                    sign = "+";
                }
                value = sign + Strings.Format(bias / 60, "00") + Strings.Format(bias % 60, "00");
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Information.Err().Raise(Constants.vbObjectError + 10015, "GetStandardTimeBias", Convert.ToString(Information.Erl()) + ":" + Convert.ToString(Information.Err().Number) + ":" + Information.Err().Description);
            }
            return value;
        }

        /// <summary>
        /// Builds a yearly RRULE body for an nth-weekday-of-month rule. DayName is a weekday number
        /// 1 to 7 counting from Sunday, as DateAndTime.Weekday returns with FirstDayOfWeek.Sunday;
        /// empty or non-numeric text falls back to Sunday. Example: Month_Renamed 11, ByDayVal 1
        /// and DayName "1" give "FREQ=YEARLY;INTERVAL=1;BYDAY=1SU;BYMONTH=11", and ByDayVal -1
        /// gives "BYDAY=-1SU", the last Sunday.
        /// </summary>
        public string GetStdRRule(short Month_Renamed, short ByDayVal, string DayName = "")
        {
            string value = "";
            try
            {
                if (DayName == "")
                {
                    DayName = "SU";
                }
                else if (Versioned.IsNumeric(DayName))
                {
                    // The number minus one indexes the seven codes, so "7" maps to SA; a number
                    // outside 1 to 7 indexes past the array and is re-raised with code 10018.
                    DayName = Strings.Split("SU,MO,TU,WE,TH,FR,SA", ",", -1, CompareMethod.Binary)[(Conversions.ToShort(DayName) - 1)];
                }
                else
                {
                    DayName = "SU";
                }
                value = "FREQ=YEARLY;INTERVAL=1;BYDAY=" + Conversions.ToString(ByDayVal) + DayName + ";BYMONTH=" + Conversions.ToString(Month_Renamed);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Information.Err().Raise(Constants.vbObjectError + 10018, "GetStdRRule", Convert.ToString(Information.Erl()) + ":" + Convert.ToString(Information.Err().Number) + ":" + Information.Err().Description);
            }
            return value;
        }

        /// <summary>
        /// Turns a Win32 transition rule into the actual date in tziYear, formatted per dwType, and
        /// returns through BYDAYPARAM the ordinal GetStdRRule expects. A wDay other than 1 to 5,
        /// such as 0 for a zone without a rule, matches no case, so the result is empty and
        /// BYDAYPARAM keeps the value passed in.
        /// </summary>
        internal string GetTimezoneChangeDate(SYSTEMTIME tziDate, int tziYear, DateFormats dwType, ref short BYDAYPARAM)
        {
            string value = "";
            try
            {
                object dTemp;
                dTemp = null;
                int iBuff;
                switch (tziDate.wDay)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        // Weekday of the 1st of the month, shifted to count from 0 for Sunday to
                        // match wDayOfWeek.
                        iBuff = DateAndTime.Weekday(DateAndTime.DateSerial(tziYear, tziDate.wMonth, 1), FirstDayOfWeek.Sunday) - 1;
                        // Adding wDay*7 keeps the dividend non-negative before the modulo; the
                        // result is the first matching weekday plus whole weeks. Example: March
                        // 2024 starts on a Friday (iBuff 5), and the second Sunday gives (0 - 5 +
                        // 14) % 7 + 1 + 7 = 10, i.e. 10 March.
                        dTemp = DateAndTime.DateSerial(tziYear, tziDate.wMonth, (tziDate.wDayOfWeek - iBuff + tziDate.wDay * 7) % 7 + 1 + (tziDate.wDay - 1) * 7);
                        BYDAYPARAM = tziDate.wDay;
                        break;
                    case 5:
                        // Day 0 of the following month rolls back to the last day of wMonth,
                        // December included.
                        dTemp = DateAndTime.DateSerial(tziYear, tziDate.wMonth + 1, 0);
                        // Steps back to the last wanted weekday; Weekday counts from 1 and
                        // wDayOfWeek from 0, hence the -1. Example: 31 October 2024 is a Thursday
                        // (5), and for Sunday (5 - 0 + 6) % 7 = 4 days back gives 27 October.
                        dTemp = DateAndTime.DateAdd(DateInterval.Day, -((DateAndTime.Weekday(Conversions.ToDate(dTemp), FirstDayOfWeek.Sunday) - tziDate.wDayOfWeek + 7 - 1) % 7), Conversions.ToDate(dTemp));
                        // wDay is 5 here, so this always stores -1, the RRULE form for the last
                        // occurrence.
                        BYDAYPARAM = (short)(4 - tziDate.wDay);
                        break;

                }
                if (!Information.IsNothing(RuntimeHelpers.GetObjectValue(dTemp)))
                {
                    value = Strings.FormatDateTime(Conversions.ToDate(dTemp), (Microsoft.VisualBasic.DateFormat)dwType);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Information.Err().Raise(Constants.vbObjectError + 10009, "GetTimezoneChangeDate", Convert.ToString(Information.Erl()) + ":" + Convert.ToString(Information.Err().Number) + ":" + Information.Err().Description);
            }
            return value;
        }


        /// <summary>
        /// Formats the hour, minute and second of a transition rule as a time of day in the VB
        /// style chosen by dwType; the date fields of tzi are ignored.
        /// </summary>
        internal string GetTimezoneChangeTime(ref SYSTEMTIME tzi, DateFormats dwType)
        {
            string value = "";
            try
            {
                value = Strings.FormatDateTime(DateAndTime.TimeSerial(tzi.wHour, tzi.wMinute, tzi.wSecond), (Microsoft.VisualBasic.DateFormat)dwType);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Information.Err().Raise(Constants.vbObjectError + 10010, "GetTimezoneChangeTime", Convert.ToString(Information.Erl()) + ":" + Convert.ToString(Information.Err().Number) + ":" + Information.Err().Description);
            }
            return value;
        }

        /// <summary>
        /// UseDls is true when this year's daylight change has a non-zero delta. For such zones the
        /// method picks transition years, samples the offset in each period, and stores start dates
        /// and yearly rules. Otherwise it stores the current offset as both STANDARD offsets and
        /// leaves the dates and rules as they were.
        /// </summary>
        internal bool GetTimeZoneData()
        {
            bool value = false;
            try
            {
                TimeZone currTimeZone = TimeZone.CurrentTimeZone;
                GetTimeZoneInformation(ref m_tzi);
                TimeZone.CurrentTimeZone.GetDaylightChanges(DateAndTime.Now.Year);
                int currYear;
                currYear = DateAndTime.Year(DateAndTime.Now);
                m_ICS.TzID = currTimeZone.StandardName;
                m_ICS.UseDls = currTimeZone.GetDaylightChanges(currYear).Delta.Ticks != 0L;
                if (m_ICS.UseDls)
                {
                    short mrBuffer;
                    short mrByDayParm;
                    mrBuffer = 0;
                    mrByDayParm = 0;
                    int startYear, endYear;
                    startYear = DateAndTime.Now.Year;
                    endYear = DateAndTime.Now.Year;
                    // The branches choose years so that one transition is the last before now and
                    // the other the next after it. In daylight time before both of this year's
                    // dates, daylight began the year before; in daylight time after both, it ends
                    // next year. Outside daylight time before both, it last ended the year before;
                    // after both, it next starts next year. Otherwise both stay in the current
                    // year.
                    if (currTimeZone.IsDaylightSavingTime(DateAndTime.Now))
                    {
                        if (DateTime.Compare(DateAndTime.Now, currTimeZone.GetDaylightChanges(DateAndTime.Now.Year).End) < 0 & DateTime.Compare(DateAndTime.Now, currTimeZone.GetDaylightChanges(DateAndTime.Now.Year).Start) < 0)
                        {
                            startYear = startYear - 1;
                        }
                        else if (DateTime.Compare(DateAndTime.Now, currTimeZone.GetDaylightChanges(DateAndTime.Now.Year).End) > 0 & DateTime.Compare(DateAndTime.Now, currTimeZone.GetDaylightChanges(DateAndTime.Now.Year).Start) > 0)
                        {
                            endYear = endYear + 1;
                        }
                    }
                    else if (DateTime.Compare(DateAndTime.Now, currTimeZone.GetDaylightChanges(DateAndTime.Now.Year).End) < 0 & DateTime.Compare(DateAndTime.Now, currTimeZone.GetDaylightChanges(DateAndTime.Now.Year).Start) < 0)
                    {
                        endYear = endYear - 1;
                    }
                    else if (DateTime.Compare(DateAndTime.Now, currTimeZone.GetDaylightChanges(DateAndTime.Now.Year).End) > 0 & DateTime.Compare(DateAndTime.Now, currTimeZone.GetDaylightChanges(DateAndTime.Now.Year).Start) > 0)
                    {
                        startYear = startYear + 1;
                    }
                    DateTime endDateTime, startDateTime;
                    // The round trip through the short date string drops the time of day, so both
                    // DTSTART values fall at midnight; it relies on the current culture parsing
                    // its own short date format.
                    endDateTime = Conversions.ToDate(currTimeZone.GetDaylightChanges(endYear).End.ToShortDateString());
                    startDateTime = Conversions.ToDate(currTimeZone.GetDaylightChanges(startYear).Start.ToShortDateString());
                    string dlsTimeOffset, stdTimeOffset;
                    // Offsets are sampled a day after each change so the transition hour itself is
                    // avoided. The value one day after daylight ends is stored as dlsTimeOffset
                    // and fed to the STANDARD block. FormatUtcOffset gives signed hours and
                    // minutes, e.g. -5 gives "-0500".
                    dlsTimeOffset = FormatUtcOffset(currTimeZone.GetUtcOffset(endDateTime.AddDays(1)));
                    stdTimeOffset = FormatUtcOffset(currTimeZone.GetUtcOffset(startDateTime.AddDays(1)));
                    // stdTimeOffset was sampled inside daylight time and dlsTimeOffset inside
                    // standard time, so STANDARD goes from the daylight offset to the standard
                    // one; e.g. for UTC-5 with one hour of daylight saving, FROM is "-0400" and TO
                    // is "-0500".
                    m_ICS.StdTzOffsetFrom = stdTimeOffset;
                    m_ICS.StdTzOffsetTo = dlsTimeOffset;
                    m_ICS.StdDtStart = endDateTime;
                    // ByDayVal is the ordinal of the OS transition rule, followed by the weekday
                    // of the change date.
                    GetTimezoneChangeDate(m_tzi.StandardDate, endYear, DateFormats.vbShortDate, ref mrByDayParm);
                    // Example: daylight ending on Sunday 3 November with ordinal 1 yields
                    // BYDAY=1SU;BYMONTH=11, since weekday 1 maps to SU.
                    m_ICS.StdRRule = GetStdRRule(Month_Renamed: Conversions.ToShort(DateAndTime.Month(Conversions.ToDate(m_ICS.StdDtStart))), ByDayVal: mrByDayParm, DayName: Conversions.ToString(DateAndTime.Weekday(Conversions.ToDate(m_ICS.StdDtStart), FirstDayOfWeek.Sunday)));
                    m_ICS.DlsTzOffsetFrom = dlsTimeOffset;
                    // The DAYLIGHT block mirrors STANDARD: it runs from the standard offset to the
                    // daylight one and starts on the date daylight begins.
                    m_ICS.DlsTzOffsetTo = stdTimeOffset;
                    m_ICS.DlsDtStart = startDateTime;
                    // mrBuffer receives the ordinal for the daylight rule, e.g. 2 for a
                    // second-Sunday start.
                    GetTimezoneChangeDate(m_tzi.DaylightDate, startYear, DateFormats.vbShortDate, ref mrBuffer);
                    m_ICS.DlsRRule = GetStdRRule(Month_Renamed: Conversions.ToShort(DateAndTime.Month(Conversions.ToDate(m_ICS.DlsDtStart))), ByDayVal: mrBuffer, DayName: Conversions.ToString(DateAndTime.Weekday(Conversions.ToDate(m_ICS.DlsDtStart), FirstDayOfWeek.Sunday)));
                    return value;
                }
                // Without daylight saving both offsets are the current one, and GetvTimeZone
                // writes neither DTSTART nor RRULE.
                m_ICS.StdTzOffsetFrom = FormatUtcOffset(currTimeZone.GetUtcOffset(DateAndTime.Now));
                m_ICS.StdTzOffsetTo = FormatUtcOffset(currTimeZone.GetUtcOffset(DateAndTime.Now));
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Information.Err().Raise(Constants.vbObjectError + 10003, "GetTimeZoneData", Convert.ToString(Information.Erl()) + ":" + Convert.ToString(Information.Err().Number) + ":" + Information.Err().Description);
            }
            return value;
        }

        /// <summary>
        /// Renders a UTC offset as a sign plus two-digit hours and minutes. The sign is taken
        /// before Duration makes the span positive, so -3:30 gives "-0330" and zero gives "+0000".
        /// Only the Hours and Minutes components are used, which covers offsets under one day.
        /// </summary>
        private static string FormatUtcOffset(TimeSpan offset)
        {
            string sign = offset < TimeSpan.Zero ? "-" : "+";
            offset = offset.Duration();
            return sign + offset.Hours.ToString("00") + offset.Minutes.ToString("00");
        }

        /// <summary>
        /// Reads StandardName from the system's TimeZoneInformation key, opened read-only. A
        /// missing value converts to an empty string; a missing key makes the GetValue call throw,
        /// and the error is re-raised with code 10007.
        /// </summary>
        public string GetTimeZoneName()
        {
            string value = "";
            try
            {
                string key, valueHolder;
                key = "System\\CurrentControlSet\\Control\\TimeZoneInformation";
                valueHolder = Convert.ToString(Registry.LocalMachine.OpenSubKey(key, false).GetValue("StandardName"));
                value = TrimNull(valueHolder);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Information.Err().Raise(Constants.vbObjectError + 10007, "GetTimeZoneName", Convert.ToString(Information.Erl()) + ":" + Convert.ToString(Information.Err().Number) + ":" + Information.Err().Description);
            }
            return value;
        }

        /// <summary>
        /// Returns the zone name cached by the last GetTimeZoneData run, the same TZID that
        /// GetvTimeZone writes, so events can refer to it.
        /// </summary>
        public string GetTZID4vEvent()
        {
            string value = "";
            try
            {
                value = m_ICS.TzID;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Information.Err().Raise(Constants.vbObjectError + 10022, "GetTZID4vEvent", Convert.ToString(Information.Erl()) + ":" + Convert.ToString(Information.Err().Number) + ":" + Information.Err().Description);
            }
            return value;
        }

        /// <summary>
        /// Refreshes the shared data, then writes the VTIMEZONE lines with CRLF endings. With
        /// daylight saving, STANDARD gets DTSTART and RRULE and a full DAYLIGHT block follows.
        /// Without it, only STANDARD is written unless UseDummyDaylight was set.
        /// </summary>
        public string GetvTimeZone(DateTime BaseDate)
        {
            string value = "";
            try
            {
                // Stored before the refresh; only the dummy DAYLIGHT block below uses it.
                m_BaseDate = BaseDate;
                GetTimeZoneData();
                string tzString;
                tzString = "BEGIN:VTIMEZONE\r\n";
                tzString = tzString + "TZID:" + m_ICS.TzID + "\r\nBEGIN:STANDARD\r\n";
                if (m_ICS.UseDls)
                {
                    tzString = tzString + "DTSTART:" + FormatICalDateTime(
                        Conversions.ToDate(m_ICS.StdDtStart)) + "\r\nRRULE:" + m_ICS.StdRRule + "\r\n";
                }
                tzString = tzString + "TZOFFSETFROM:" + m_ICS.StdTzOffsetFrom+"\r\nTZOFFSETTO:" + m_ICS.StdTzOffsetTo+"\r\nTZNAME:Standard Time\r\nEND:STANDARD\r\n";
                if (m_ICS.UseDls)
                {
                    tzString = tzString + "BEGIN:DAYLIGHT\r\nDTSTART:" + FormatICalDateTime(
                        Conversions.ToDate(m_ICS.DlsDtStart)) + "\r\nRRULE:" + m_ICS.DlsRRule + "\r\nTZOFFSETFROM:" + m_ICS.DlsTzOffsetFrom+"\r\nTZOFFSETTO:" + m_ICS.DlsTzOffsetTo+"\r\nTZNAME:Daylight Savings Time\r\nEND:DAYLIGHT\r\n";
                }
                // add dummy daylight info...
                else if (m_bUseDummyDaylight == true)
                {
                    // The dummy block starts at BaseDate, recurs on the first Sunday of July, and
                    // uses the standard offsets for both FROM and TO, so it declares a daylight
                    // period with no change of offset.
                    tzString = tzString + "BEGIN:DAYLIGHT\r\nDTSTART:" + FormatICalDateTime(
                        m_BaseDate) + "\r\nRRULE:" + GetStdRRule(Month_Renamed: 7, ByDayVal: 1) + "\r\nTZOFFSETFROM:" + m_ICS.StdTzOffsetFrom+"\r\nTZOFFSETTO:" + m_ICS.StdTzOffsetTo+"\r\nTZNAME:Daylight Savings Time\r\nEND:DAYLIGHT\r\n";
                }
                value = tzString + "END:VTIMEZONE\r\n";
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Information.Err().Raise(Constants.vbObjectError + 10002, "GetvTimeZone", Convert.ToString(Information.Erl()) + ":" + Convert.ToString(Information.Err().Number) + ":" + Information.Err().Description);
            }
            return value;
        }

        /// <summary>
        /// True when the cached DaylightBias is non-zero; unlike m_ICS.UseDls, this is based on the
        /// API data rather than on TimeZone.CurrentTimeZone.
        /// </summary>
        internal bool HasDLS()
        {
            bool value = false;
            try
            {

                if (m_tzi.DaylightBias != 0)
                {
                    value = true;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Information.Err().Raise(Constants.vbObjectError + 10005, "HasDLS", Convert.ToString(Information.Erl()) + ":" + Convert.ToString(Information.Err().Number) + ":" + Information.Err().Description);
            }
            return value;
        }

        /// <summary>
        /// True when the cached standard transition rule has a week-of-month value; a wDay of 0 is
        /// the case for which GetTimezoneChangeDate returns an empty string.
        /// </summary>
        internal bool HasDtStart()
        {
            bool value = false;
            try
            {
                if (m_tzi.StandardDate.wDay != 0)
                {
                    value = true;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Information.Err().Raise(Constants.vbObjectError + 10004, "HasDtStart", Convert.ToString(Information.Erl()) + ":" + Convert.ToString(Information.Err().Number) + ":" + Information.Err().Description);
            }
            return value;
        }

        internal bool IsWinNTPlus()
        {
            bool value = false;
            return value;
        }

        /// <summary>
        /// Two-digit padding for date parts: 1 to 9 gain a leading zero, 10 and above are
        /// unchanged, and 0 or negative values all become "00"; e.g. 7 gives "07" and 12 gives
        /// "12".
        /// </summary>
        internal string MyPad(short thenum)
        {
            string value = "";
            try
            {
                if (thenum > 0 & thenum < 10)
                {
                    return "0" + Conversions.ToString(thenum);
                }
                else if (thenum >= 10)
                {
                    return Conversions.ToString(thenum);
                }
                else
                {
                    value = "00";
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Information.Err().Raise(Constants.vbObjectError + 10014, "mypad", Convert.ToString(Information.Erl()) + ":" + Convert.ToString(Information.Err().Number) + ":" + Information.Err().Description);
            }
            return value;
        }

        /// <summary>
        /// Returns the text before the first NUL character. A NUL at index 0, or none at all,
        /// returns the whole string, e.g. "Eastern\0\0" gives "Eastern" but "\0abc" stays as is. A
        /// null item makes IndexOf throw, and the error is re-raised with code 10012.
        /// </summary>
        internal string TrimNull(string item)
        {
            string value = "";
            try
            {
                short RetVal;
                RetVal = (short)item.IndexOf('\0');
                if (RetVal > 0)
                {
                    return Strings.Left(item, RetVal);
                }
                else
                {
                    value = item;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Information.Err().Raise(Constants.vbObjectError + 10012, "TrimNull", Convert.ToString(Information.Erl()) + ":" + Convert.ToString(Information.Err().Number) + ":" + Information.Err().Description);
            }
            return value;
        }

        /// <summary>
        /// Write-only switch read by GetvTimeZone; it takes effect only for zones without daylight
        /// saving.
        /// </summary>
        public bool UseDummyDaylight
        {
            set
            {
                try
                {
                    m_bUseDummyDaylight = value;
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    Information.Err().Raise(Constants.vbObjectError + 10020, "UseDummyDaylight", Convert.ToString(Information.Erl()) + ":" + Convert.ToString(Information.Err().Number) + ":" + Information.Err().Description);
                }
            }
        }
    }
}
