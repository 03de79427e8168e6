using System;
using System.Globalization;
using System.Threading;
using Microsoft.Win32;

using System.Data;
using System.Linq;

namespace VelriRex.Languages
{
    public class LanguageHelper
    {
        const string cultureKey = "Culture";

        /// <summary>
        /// These formats are filled by InitGlobalDateTimeFormat and stay null until it runs.
        /// </summary>
        public static string GLOBAL_FORMAT_HOUR { get; set; }       
        public static string GLOBAL_FORMAT_HOUR_MINUTE { get; set; }       
        public static string GLOBAL_FORMAT_HOUR_MINUTE_SECOND { get; set; }

        public static string GLOBAL_FORMAT_DATE { get; set; }
        public static string GLOBAL_FORMAT_DATE_HOUR { get; set; }
        public static string GLOBAL_FORMAT_DATE_HOUR_MINUTE { get; set; }
        public static string GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND { get; set; }

        /// <summary>
        /// The ULTRA formats are filled only by SetCultureInfo, through
        /// InitUltraGlobalDateTimeFormat.
        /// </summary>
        public static string GLOBAL_ULTRA_FORMAT_DATE { get; set; }
        public static string GLOBAL_ULTRA_FORMAT_DATE_HOUR { get; set; }
        public static string GLOBAL_ULTRA_FORMAT_DATE_HOUR_MINUTE { get; set; }
        public static string GLOBAL_ULTRA_FORMAT_DATE_HOUR_MINUTE_SECOND { get; set; }

        /// <summary>
        /// Set as a side effect of GetGlobalDateFormat; GetSQLCultureNumberByDateFormat needs them
        /// set first or it throws.
        /// </summary>
        private static string _globalShortDatePattern { get; set; }
        private static string _globalTimeSeperator { get; set; }
        private static string _globalDateSeperator { get; set; }

        public static string GLOBAL_REPORT_FORMAT_24_HOUR_MINUTE_SECOND
        {
            get
            {
                return "HH:mm:ss";
            }
        }

        /// <summary>
        /// Built on every read, so it follows later changes to GLOBAL_FORMAT_DATE.
        /// </summary>
        public static string GLOBAL_REPORT_FORMAT_DATE_24_HOUR_MINUTE_SECOND
        {
            get
            {
                return GLOBAL_FORMAT_DATE + " HH:mm:ss";
            }
        }

        public static string GLOBAL_REPORT_FORMAT_12_HOUR_MINUTE_SECOND
        {
            get
            {
                // The leading space is part of the value, so this can be appended directly after a
                // date pattern.
                return " hh:mm:ss tt";
            }

        }
        public static string GLOBAL_REPORT_FORMAT_DATE_12_HOUR_MINUTE_SECOND
        {
            get
            {
                return GLOBAL_FORMAT_DATE + " hh:mm:ss tt";
            }

        }

        enum TimeFormat { Hour, HourMinute, HourMinuteSecond, UltraHour, UltraHourMinute, UltraHourMinuteSecond };

        /// <summary>
        /// Builds a time pattern from the culture's LongTimePattern split on the time separator,
        /// e.g. "h:mm:ss tt" with ":" gives "h", "h:mm" or "h:mm:ss", then " tt" is appended
        /// because the pattern contains "t".
        /// </summary>
        private static string GetTimeFormat(CultureInfo pGlobalSystemCulture, TimeFormat pFormatType)
        {
            string rslt = string.Empty;
            
            _globalTimeSeperator = pGlobalSystemCulture.DateTimeFormat.TimeSeparator;
            string timeFormat = pGlobalSystemCulture.DateTimeFormat.LongTimePattern;
            // Convert.ToChar throws if the separator is longer than one character, and a pattern
            // with fewer than two parts makes HourMinute throw on index 1.
            string[] splitTimeFormat = timeFormat.Split(Convert.ToChar(_globalTimeSeperator));
                        
            switch (pFormatType)
            {
                case TimeFormat.Hour:
                    rslt = splitTimeFormat[0];
                    break;
                case TimeFormat.HourMinute:
                    rslt = splitTimeFormat[0] + _globalTimeSeperator + splitTimeFormat[1];
                    break;
                case TimeFormat.HourMinuteSecond:
                    // The third part can carry a trailing AM/PM designator ("ss tt"), so only the
                    // text before the first space is kept; " tt" is added back below.
                    if (splitTimeFormat.Length >= 3)
                        rslt = splitTimeFormat[0] + _globalTimeSeperator + splitTimeFormat[1] + _globalTimeSeperator + splitTimeFormat[2].Split(' ')[0];
                    else
                        rslt = splitTimeFormat[0] + _globalTimeSeperator + splitTimeFormat[1];
                    break;

                case TimeFormat.UltraHour:
                    rslt = "hh";
                    break;
                case TimeFormat.UltraHourMinute:
                    rslt = "hh" + _globalTimeSeperator + "mm";
                    break;
                case TimeFormat.UltraHourMinuteSecond:
                    rslt = "hh" + _globalTimeSeperator + "mm" + _globalTimeSeperator + "ss";
                    break;
                default:
                    break;
            }

            // The designator is re-added for every format type, including the Ultra ones, whenever
            // the culture pattern uses one and the parts taken do not already hold it (a pattern
            // such as "tt h:mm:ss" keeps it before the hour).
            if (timeFormat.Contains("t") && !rslt.Contains("t"))
                rslt = rslt + " tt";

            return rslt;
        }

        /// <summary>
        /// Normalizes the short date pattern to "mm", "dd" and "yyyy" parts in the culture's order,
        /// e.g. "M/d/yyyy" with "/" gives "mm/dd/yyyy"; the final ToLower keeps every part lower
        /// case.
        /// </summary>
        private static string GetUltraDateTimeFormat(CultureInfo pGlobalSystemCulture)
        {
            string rslt = string.Empty;

            string localPattern =pGlobalSystemCulture.DateTimeFormat.ShortDatePattern;            
            string localDateSeperator = pGlobalSystemCulture.DateTimeFormat.DateSeparator;
            
            string[] formatStuff = localPattern.Split(Convert.ToChar(localDateSeperator));
            // FindIndex returns -1 when no part contains the letter, and indexing with -1 throws;
            // the pattern must contain month, day and year parts.
            formatStuff[Array.FindIndex<string>(formatStuff, item => item.ToLower().Contains("m"))] = "mm";
            formatStuff[Array.FindIndex<string>(formatStuff, item => item.ToLower().Contains("d"))] = "dd";
            formatStuff[Array.FindIndex<string>(formatStuff, item => item.ToLower().Contains("y"))] = "yyyy";
            
            // Only two parts are guaranteed to be used; a third is appended only when present.
            rslt = formatStuff[0] + localDateSeperator + formatStuff[1];

            if (formatStuff.Length > 2)
                rslt = rslt + localDateSeperator + formatStuff[2];

            return rslt.ToLower();
        }

        /// <summary>
        /// Keeps the culture's own order and separator but shortens a textual month to one letter,
        /// e.g. "dd-MMM-yyyy" with "-" gives "dd-M-yyyy".
        /// </summary>
        private static string GetGlobalDateFormat(CultureInfo pGlobalSystemCulture)
        {
            _globalShortDatePattern = pGlobalSystemCulture.DateTimeFormat.ShortDatePattern;
            _globalDateSeperator = pGlobalSystemCulture.DateTimeFormat.DateSeparator;

            // Three parts are assumed: the return indexes part 2 and throws on a pattern with
            // fewer.
            string[] splitDateFormat = _globalShortDatePattern.Split(Convert.ToChar(_globalDateSeperator));

            int indexM = Array.FindIndex<string>(splitDateFormat, item => item.ToLower().Contains("m"));
            string actualM = splitDateFormat[indexM];
            if (actualM.Length > 2)
            {
                actualM = actualM.Substring(0, 1);
                splitDateFormat[indexM] = actualM;
            }

            return splitDateFormat[0] + _globalDateSeperator + splitDateFormat[1] + _globalDateSeperator + splitDateFormat[2];
            
        }

        /// <summary>
        /// Must run before GetSQLCultureNumberByDateFormat, since it sets the stored short date
        /// pattern and separator.
        /// </summary>
        public static void InitGlobalDateTimeFormat(CultureInfo pGlobalSystemCulture)
        {
            GLOBAL_FORMAT_HOUR = GetTimeFormat(pGlobalSystemCulture, TimeFormat.Hour);
            GLOBAL_FORMAT_HOUR_MINUTE = GetTimeFormat(pGlobalSystemCulture, TimeFormat.HourMinute);
            GLOBAL_FORMAT_HOUR_MINUTE_SECOND = GetTimeFormat(pGlobalSystemCulture, TimeFormat.HourMinuteSecond);

            GLOBAL_FORMAT_DATE = GetGlobalDateFormat(pGlobalSystemCulture);
            GLOBAL_FORMAT_DATE_HOUR = GLOBAL_FORMAT_DATE + " " + GetTimeFormat(pGlobalSystemCulture, TimeFormat.Hour);
            GLOBAL_FORMAT_DATE_HOUR_MINUTE = GLOBAL_FORMAT_DATE + " " + GetTimeFormat(pGlobalSystemCulture, TimeFormat.HourMinute);
            GLOBAL_FORMAT_DATE_HOUR_MINUTE_SECOND = GLOBAL_FORMAT_DATE + " " + GetTimeFormat(pGlobalSystemCulture, TimeFormat.HourMinuteSecond);            
        }

        private static void InitUltraGlobalDateTimeFormat(CultureInfo pGlobalSystemCulture)
        {
            GLOBAL_ULTRA_FORMAT_DATE = GetUltraDateTimeFormat(pGlobalSystemCulture);
            GLOBAL_ULTRA_FORMAT_DATE_HOUR = GLOBAL_ULTRA_FORMAT_DATE + " " + GetTimeFormat(pGlobalSystemCulture, TimeFormat.UltraHour);
            GLOBAL_ULTRA_FORMAT_DATE_HOUR_MINUTE = GLOBAL_ULTRA_FORMAT_DATE + " " + GetTimeFormat(pGlobalSystemCulture, TimeFormat.UltraHourMinute);
            GLOBAL_ULTRA_FORMAT_DATE_HOUR_MINUTE_SECOND = GLOBAL_ULTRA_FORMAT_DATE + " " + GetTimeFormat(pGlobalSystemCulture, TimeFormat.UltraHourMinuteSecond);
        }

        #region Language

        /// <summary>
        /// gets language from registery and sets the language
        /// </summary>
        public static void SetCultureInfo(string pBaseKey)
        {
            //Set datetime globals            
            InitGlobalDateTimeFormat(CultureInfo.CurrentCulture);
            // Formats are built from the culture current before the registry culture is applied
            // below, so they reflect the incoming culture, not the stored one.
            InitUltraGlobalDateTimeFormat(CultureInfo.CurrentCulture);

            // Zero means nothing was stored or it could not be read; SetCultureInfoByCulture then
            // leaves the thread culture unchanged.
            int regCulture = GetRegCulture(pBaseKey);
            SetCultureInfoByCulture(regCulture);
        }

        public static void SetCultureInfoByCulture(int pCulture)
        {
            // Zero and negative values are ignored, so the current culture stays in place.
            if (pCulture > 0)
            {
                // GetCultureInfo throws for an unknown LCID; this method does not catch that.
                CultureInfo info = CultureInfo.GetCultureInfo(pCulture);

                //if Retireveing Culture succeeded
                if (info != null)
                {
                    //change the current culture 
                    System.Threading.Thread.CurrentThread.CurrentCulture = info;

                    //change the current UI culture
                    System.Threading.Thread.CurrentThread.CurrentUICulture = info;
                }
            }
        }

        /// <summary>
        /// Gets the Registered culture
        /// </summary>
        /// <returns>Returns the registered culture, if exists else it returns zero.</returns>
        public static int GetRegCulture(string pBaseKey)
        {
            int rslt = 0;
            try
            {
                // CreateSubKey creates the key when absent, so reading a culture can write an
                // empty key under the current user.
                RegistryKey key = Registry.CurrentUser.CreateSubKey(pBaseKey);
                if (key != null)
                {
                    object val = key.GetValue(cultureKey);
                    if (val != null)
                    {                       
                        // A value that cannot be converted to an int throws and is swallowed
                        // below, giving zero.
                        rslt = Convert.ToInt32(val);
                    }
                    key.Close();
                }
            }
            catch (Exception)
            {
            }

            return rslt;
        }

        /// <summary>
        /// Gets the Registered culture
        /// </summary>
        /// <returns>Returns the registered culture, if exists else it returns zero.</returns>
        public static int GetRegGlobalCulture(string pBaseKey)
        {
            int rslt = 0;
            try
            {
                // Same as GetRegCulture but under the local machine hive, opened for reading.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(pBaseKey);
                if (key != null)
                {
                    object val = key.GetValue(cultureKey);
                    if (val != null)
                    {
                        rslt = Convert.ToInt32(val);
                    }
                    key.Close();
                }
            }
            catch (Exception)
            {
            }

            return rslt;
        }

        /// <summary>
        /// Clears the text cache before switching so cached strings in the old language are not
        /// returned afterwards.
        /// </summary>
        public static void SetCultureInfoWithFlash(int pCulture)
        {
            //LCID is a unique LanguageId, hence checking Languageid difference is sufficient to check for language required changes
            if (pCulture != Thread.CurrentThread.CurrentCulture.LCID)
            {
                LanguageLoader.FlushCache();
                SetCultureInfoByCulture(pCulture);
            }
        }

        /// <summary>
        /// Translates only the display text of the placeholder rows: rows whose id equals
        /// pFieldValue (default "0") for int or string ids, or the empty Guid for Guid ids. The
        /// table is changed in place and also returned.
        /// </summary>
        public static DataTable SetLookupDisplayMember(ref DataTable pDt, string pFieldId = "ValueMember", string pFieldName = "DisplayMember", string pFieldValue = "0")
        {
            try
            {
                if (pDt != null && pDt.Rows.Count > 0 && pDt.Columns.Contains(pFieldId) && pDt.Columns.Contains(pFieldName))
                {
                    if (pDt.Columns[pFieldId].DataType == Type.GetType("System.Int32") || pDt.Columns[pFieldId].DataType == Type.GetType("System.String"))
                    {
                        // Single quotes are doubled so the value stays inside the quoted filter
                        // literal.
                        foreach (DataRow pdtRow in pDt.Select(pFieldId + " = '" + (pFieldValue ?? string.Empty).Replace("'", "''") + "'"))
                        {
                            pdtRow[pFieldName] = LanguageLoader.PrefixOrString("List", pdtRow[pFieldName].ToString());
                        }
                    }

                    if (pDt.Columns[pFieldId].DataType == Type.GetType("System.Guid"))
                    {
                        foreach (DataRow pdtRow in pDt.Select(pFieldId + " = Convert('00000000-0000-0000-0000-000000000000', 'System.Guid')"))
                        {
                            pdtRow[pFieldName] = LanguageLoader.PrefixOrString("List", pdtRow[pFieldName].ToString());
                        }
                    }
                }
            }
            catch
            { }
            // Any failure is swallowed and the table is returned with whatever rows were already
            // translated.
            return pDt;            
        }

        public static DataTable TranslateTable(ref DataTable pDt)
        {
            return TranslateTable(ref pDt, string.Empty, null);
        }

        /// <summary>
        /// A null column list means every column; each cell is replaced by its translation, or by
        /// its own text when no resource matches.
        /// </summary>
        public static DataTable TranslateTable(ref DataTable pDt, string pPrefix, string[] pColumnList)
        {
            try
            {
                // A null pDt throws here and is swallowed by the empty catch, so the null is
                // returned.
                if (pColumnList == null)
                    pColumnList = pDt.Columns.Cast<DataColumn>().Select(dc => dc.ColumnName).ToArray();

                foreach (DataRow dr in pDt.Rows)
                {
                    foreach (string s in pColumnList)
                        dr[s] = LanguageLoader.PrefixOrString(pPrefix, dr[s].ToString());
                }
            }
            catch
            {
            }

            return pDt;
        }

        

        /// <summary>
        /// Gets the appropriate language culture number based on the language name.
        /// </summary>
        /// <param name="culturename">language culture name</param>
        /// <returns>language number if the languag available, else en-US number will retured.</returns>
        public static int GetSQLCultureNumber(string culturename)
        {
            // Maps a culture name to a SQL Server CONVERT date style number; unknown names fall
            // back to 101, the same as "en-US".
            switch (culturename)
            {
                case "ar-SA":
                    return 3;
                case "da-DK":
                case "nl-NL":
                    return 105;
                case "fr-FR":
                case "fr-BE":
                case "it-IT":
                case "es-ES":
                case "es-MX":
                case "pt-BR":
                case "ms-MY":
                    return 103;
                case "en-US":
                    return 101;
                case "ja-JP":
                    return 111;
                case "ru-RU":
                    return 104;
                case "sv-SE":
                    return 120;
                default:
                    return 101;
            }
        }

        /// <summary>
        /// Derives the style from the letters leading each pattern part, e.g. "dd.MM.yyyy" gives
        /// "dmy" with "." and a four digit year, hence 104. Order and separators with no case keep
        /// the passed-in value.
        /// </summary>
        public static int GetSQLCultureNumberByDateFormat(int oprlanguageid)
        {
            int intSQLCulture = oprlanguageid;

            string dateFormat = string.Empty;
            string[] datetimeformat = _globalShortDatePattern.Split(Convert.ToChar(_globalDateSeperator));
            foreach (string s in datetimeformat)
            {
                // Substring(0, 1) throws on an empty part, such as one left by a doubled
                // separator.
                dateFormat = dateFormat + s.Substring(0, 1);
            }

            // A month part longer than two letters is a name (MMM); the year counts as four digits
            // when its part is longer than three.
            bool monthIsText = datetimeformat[Array.FindIndex<string>(datetimeformat, item => item.ToLower().Contains("m"))].Length > 2;
            bool yearIsFourDigits = datetimeformat[Array.FindIndex<string>(datetimeformat, item => item.ToLower().Contains("y"))].Length > 3;
            switch (dateFormat.ToLower())
            {
                #region mdy
                case "mdy":
                    if (monthIsText)
                    {
                        intSQLCulture = 107;
                        break;
                    }

                    switch (_globalDateSeperator)
                    {
                        case "/":
                            if (yearIsFourDigits)
                                intSQLCulture = 101;
                            else
                                intSQLCulture = 1;
                            break;
                        case "-":
                            if (yearIsFourDigits)
                                intSQLCulture = 110;
                            else
                                intSQLCulture = 10;
                            break;
                    }

                    break;
                #endregion

                #region ymd
                // A textual month is not checked for ymd, so such a pattern is treated like a
                // numeric one.
                case "ymd":
                    switch (_globalDateSeperator)
                    {
                        case "/":
                            if (yearIsFourDigits)
                                intSQLCulture = 111;
                            else
                                intSQLCulture = 11;
                            break;
                        case "-":
                            intSQLCulture = 120;
                            break;
                        case ".":
                            if (yearIsFourDigits)
                                intSQLCulture = 102;
                            else
                                intSQLCulture = 2;
                            break;
                    }
                    break;
                #endregion

                #region dmy
                case "dmy":
                    if (monthIsText)
                    {
                        intSQLCulture = 106;
                        break;
                    }

                    switch (_globalDateSeperator)
                    {
                        case "/":
                            if (yearIsFourDigits)
                                intSQLCulture = 103;
                            else
                                intSQLCulture = 3;
                            break;
                        case "-":
                            if (yearIsFourDigits)
                                intSQLCulture = 105;
                            else
                                intSQLCulture = 5;
                            break;
                        case ".":
                            if (yearIsFourDigits)
                                intSQLCulture = 104;
                            else
                                intSQLCulture = 4;
                            break;
                    }
                    break;
                    #endregion
            }

            return intSQLCulture;
        }

        #endregion
    }
}
