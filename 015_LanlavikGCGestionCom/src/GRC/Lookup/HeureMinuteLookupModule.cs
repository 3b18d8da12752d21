/*
 * Value lookup offering times of day in half-hour steps. It formats each value as hh:mm and
 * accepts a typed time in that exact format as a new value, which is inserted into the cached list
 * in sorted order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.GC.GestionCom.GRC.Lookup
{
    public class HeureMinuteLookupModule : UIValueLookupModule<HeureMinuteLookupModule, TimeSpan, LookupParamsEmpty>
    {
        /// <summary>
        /// Built lazily by LoadValues, then reused and extended by UnknownValueToNewEntity.
        /// </summary>
        private List<TimeSpan> _listeValeurTimeSpan;

        #region  Implémentation du ValueLookupModule<TValue>

        protected override IEnumerable<TimeSpan> LoadValues()
        {
            if (_listeValeurTimeSpan == null)
            {
                _listeValeurTimeSpan = new List<TimeSpan>();

                TimeSpan heure = new TimeSpan();
                // Starts at 00:00 and adds 30 minutes each pass. After 23:30 the next value is
                // 1.00:00, whose Days is 1, so the loop ends with 48 values.
                while (heure.Days == 0)
                {
                    _listeValeurTimeSpan.Add(heure);
                    heure = heure.Add(new TimeSpan(0, 30, 0));
                }
            }
            return _listeValeurTimeSpan;
        }

        protected override string ValueToText(TimeSpan value)
        {
            TimeSpan timeSpan = value;
            return timeSpan.ToString(@"hh\:mm", CultureInfo.CurrentCulture);
        }


        protected override ValueEntity<TimeSpan> UnknownValueToNewEntity(string text, UnknownValueToNewItemArgs e)
        {
            TimeSpan myTimeSpan;
            // The trimmed text must be exactly 5 characters, so "09:15" is accepted while "9:15"
            // is rejected.
            if (text.Trim().Length == 5 && TimeSpan.TryParseExact(text, @"hh\:mm", CultureInfo.CurrentCulture, out myTimeSpan))
            {
                _listeValeurTimeSpan.Add(myTimeSpan);
                // Sorting keeps a typed time such as 09:15 between 09:00 and 09:30.
                _listeValeurTimeSpan.Sort();
                return new ValueEntity<TimeSpan>() { Value = myTimeSpan };
            }

            // Invalid text cancels the value, and the returned Zero entity is only a placeholder.
            e.CancelValue = true;
            return new ValueEntity<TimeSpan>() { Value = TimeSpan.Zero };
        }
        #endregion
    }
}
