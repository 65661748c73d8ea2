/*
 * Supplies enum display texts from an attribute, a shared culture whose short date pattern is
 * yyyy-MM-dd, and date helpers that round milliseconds to a precision kept in the current server
 * session. Now reads time from FTimeManagement, falls back to the local clock on any exception and
 * passes the result through MakeDatabaseCompatible. That method asks GetMiliSecondsDigits for the
 * precision, which SetMiliSecondsDigits stores under a fixed session key. When no session is open
 * or the read fails, the precision is -1.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lorvomex.Common.Defs.TimeSync;

namespace Lorvomex.Common.Defs
{
    #region DateTime
    public class EVRIVIKEnumDescription : System.Attribute
    {
        public string Text;

        public EVRIVIKEnumDescription(string text)
        {
            this.Text = text;
        }

        /// <summary>
        /// Looks up the enum member named by ToString. A value with no named member gets no match
        /// and falls back to ToString, as does a member without the attribute.
        /// </summary>
        public static string GetDescription(object en)
        {
            Type type = en.GetType();
            MemberInfo[] memInfo = type.GetMember(en.ToString());
            if ((memInfo != null) && (memInfo.Length > 0))
            {
                object[] attrs = memInfo[0].GetCustomAttributes(typeof(EVRIVIKEnumDescription), false);
                if ((attrs != null) && (attrs.Length > 0))
                    return ((EVRIVIKEnumDescription)attrs[0]).Text;
            }
            return en.ToString();
        }

        /// <summary>
        /// Names of unattributed fields are collected only until the first attributed field
        /// appears; the list is then cleared and only description texts are added. For fields A
        /// (plain), B ("Bee"), C (plain) the result is ["Bee"], while an enum with no attributes
        /// yields all its names.
        /// </summary>
        public static List<string> GetDescriptions(Type enumType)
        {
            List<string> list = new List<string>();
            bool first = false;
            foreach (FieldInfo fi in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                object[] attrs = fi.GetCustomAttributes(typeof(EVRIVIKEnumDescription), true);
                if ((attrs != null) && (attrs.Length > 0))
                {
                    if (!first)
                    {
                        list.Clear();
                        first = true;
                    }
                    foreach (object obj in attrs)
                    {
                        EVRIVIKEnumDescription desc = obj as EVRIVIKEnumDescription;
                        if (desc != null)
                        {
                            list.Add(desc.Text);
                        }
                    }
                }
                else
                {
                    if (!first)
                        list.Add(fi.Name);
                }
            }
            return list;
        }

        /// <summary>
        /// The text comparison is ordinal and case-sensitive, and the first matching field wins.
        /// GetFields() also returns the enum's instance value field, but it carries no attribute
        /// and is skipped. Null means no description matched.
        /// </summary>
        public static object GetValueByDescription(Type enumType, string description)
        {
            foreach (FieldInfo fi in enumType.GetFields())
            {
                object[] attrs = fi.GetCustomAttributes(typeof(EVRIVIKEnumDescription), true);
                if ((attrs != null) && (attrs.Length > 0))
                {
                    foreach (object obj in attrs)
                    {
                        EVRIVIKEnumDescription desc = obj as EVRIVIKEnumDescription;
                        if (desc != null)
                        {
                            if (desc.Text.Equals(description))
                                return fi.GetValue(null);
                        }
                    }
                }
            }
            return null;
        }
    }

    public static class EVRIVIKCultureInfo
    {
        private static readonly CultureInfo ci;

        /// <summary>
        /// Every call returns the one instance built in the static constructor.
        /// </summary>
        public static CultureInfo Current
        {
            get
            {
                return ci;
            }
        }

        static EVRIVIKCultureInfo()
        {
            ci = new CultureInfo("pl-PL");
            ci.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
        }
    }

    public static class EVRIVIKDateTime
    {
        #region Constructors & Destructors

        static EVRIVIKDateTime()
        {
            internalStyle = DateTimeStyles.AllowWhiteSpaces;
            // Both bounds fall at midnight with zero milliseconds, so the rounding leaves them as
            // parsed. With no session open, GetMiliSecondsDigits returns -1 here.
            theMinValue = MakeDatabaseCompatible(DateTime.Parse("1753-01-01", EVRIVIKCultureInfo.Current.DateTimeFormat, internalStyle));
            theMaxValue = MakeDatabaseCompatible(DateTime.Parse("9999-12-31", EVRIVIKCultureInfo.Current.DateTimeFormat, internalStyle));
        }

        #endregion
        #region Fields

        private static readonly DateTimeStyles internalStyle;
        private static readonly DateTime theMinValue;
        private static readonly DateTime theMaxValue;

        #endregion
        #region Properties

        public static DateTime MinValue
        {
            get
            {
                return theMinValue;
            }
        }

        public static DateTime MaxValue
        {
            get
            {
                return theMaxValue;
            }
        }

        // metoda zwracająca czas wg. serwera synchronizacji
        // bądź (w przypadku niepowodzenia) czas systemowy
        public static DateTime Now
        {
            get
            {
                DateTime result;
                try
                {
                    EVRIVIKUtility.Verify(FTimeManagement.GetTime(out result));
                }
                catch
                {
                    // Any exception from the synchronized lookup or from the Verify call lands
                    // here.
                    result = DateTime.Now;
                }
                return MakeDatabaseCompatible(result);
            }
        }

        public static DateTime Today
        {
            get
            {
                // The date part of the synchronized, rounded time, not of the local clock.
                return EVRIVIKDateTime.Now.Date;
            }
        }
        #endregion
        #region Methods

        public static DateTime MakeDatabaseCompatible(DateTime dt)
        {
            int digits = GetMiliSecondsDigits();

            // Precision -1 maps the last millisecond digit to 0, 3 or 7. For example, 121 becomes
            // 120, 122 becomes 123, 125 becomes 127, and 129 becomes 139 after the shift and then
            // 130. For 999, the extra 10 ms rolls into the next second at 9 ms, which gives 0.
            if (digits < 0)
            {
                int lastDigit = dt.Millisecond % 10;
                int realMS = (dt.Millisecond == 0 ? 0 : (dt.Millisecond / 10) * 10);

                if (lastDigit >= 2 && lastDigit <= 4)
                {
                    realMS = realMS + 3;
                }
                else if (lastDigit >= 5 && lastDigit <= 8)
                {
                    realMS = realMS + 7;
                }
                else if (lastDigit == 9)
                {
                    // przesun +10 ms
                    dt = dt.AddMilliseconds(10);
                    realMS = (dt.Millisecond / 10) * 10;
                }

                // Rebuilding from date and time parts drops any ticks below one millisecond.
                return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, realMS, dt.Kind);
            }
            if (digits > 2)
            {
                // A precision above 2 keeps every tick.
                return new DateTime(dt.Ticks);
            }
            if (digits == 2)
            {
                // 456 ms becomes 450 ms, and values under 100 such as 45 stay unchanged.
                int realMS = dt.Millisecond >= 100 ? 10 * (dt.Millisecond / 10) : dt.Millisecond;

                return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, realMS, dt.Kind);
            }
            if (digits == 1)
            {
                // 456 becomes 400, 45 becomes 40 and 7 stays 7.
                int realMS =
                    dt.Millisecond >= 100 ? 100 * (dt.Millisecond / 100)
                    : dt.Millisecond >= 10 ? 10 * (dt.Millisecond / 10)
                    : dt.Millisecond;

                return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, realMS, dt.Kind);
            }

            // A precision of 0 drops the milliseconds entirely.
            return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, 0, dt.Kind);
        }

        private const string SessionMSDigitsKey = "{D80D9863-B8B4-492d-B6B2-88416CD63990}";

        private static int GetMiliSecondsDigits()
        {
            // jeśli istnieje żądana wartość w kontekście sesji
            try
            {
                object MSDigits = null;
                if (FCommonServer.CurrentSessionOpened)
                {
                    // GetData supplies -1 when the key is absent. Any exception goes to the catch
                    // below, so callers without a session still get the -1 rounding.
                    MSDigits = FCommonServer.CurrentSession.GetData<int>(SessionMSDigitsKey, -1);
                }

                if (MSDigits == null)
                    return -1;
                else
                    return (int)MSDigits;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public static void SetMiliSecondsDigits(int MiliSecondsDigits)
        { 
            // The value is not validated. It applies to later MakeDatabaseCompatible calls made
            // while this session is current, and negative values select the 0/3/7 rounding.
            FCommonServer.CurrentSession[SessionMSDigitsKey] = MiliSecondsDigits; 
        }
        #endregion
    }
    #endregion
}
