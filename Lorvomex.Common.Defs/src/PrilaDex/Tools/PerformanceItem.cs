/*
 * One timed operation, with its start taken at construction, a stop set later and a list of nested
 * child items. ToXml renders the item and its children recursively, filters short children and
 * adds an "Unknown" child for time not covered by the children. ToCSV renders a single line.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace PrilaDex.Tools
{
    internal sealed class PerformanceItem
    {
        #region Fields

        private readonly string _oper;

        private readonly string _param;

        private DateTime _start;

        private DateTime? _stop;

        private readonly List<PerformanceItem> _subs;

        #endregion

        #region Properties

        public string Oper { get { return _oper; } }

        public string Param { get { return _param; } }

        #endregion

        #region contructors

        internal PerformanceItem(string operation, string parameter)
        {
            _oper = operation;
            _param = parameter;
            _start = DateTime.Now;
            _stop = null;
            _subs = new List<PerformanceItem>();
        }

        #endregion

        #region Methods

        internal void Stop()
        {
            _stop = DateTime.Now;
        }

        internal void AddSubItem(PerformanceItem item)
        {
            // Children are accepted only while this item is still running.
            if (_stop != null) return;

            _subs.Add(item);
        }

        /// <summary>
        /// Returns an empty string until Stop has been called; every child must also have been
        /// stopped, because its stop value is read directly.
        /// </summary>
        internal string ToXml(int min_duration)
        {
            string xml = "";
            StringBuilder sb = new StringBuilder();

            if (_stop != null)
            {
                double ms = 0;
                foreach (PerformanceItem item in _subs)
                {
                    TimeSpan td = item._stop.Value - item._start;
                    // Every child's time counts toward the covered total, including children left
                    // out of the output by min_duration.
                    ms += td.TotalMilliseconds;
                    // A min_duration of 0 includes every child; otherwise a child must last
                    // strictly longer than min_duration.
                    if ((td.TotalMilliseconds > min_duration) || (min_duration == 0))
                        sb.Append(item.ToXml(min_duration));
                }

                // Duration() makes the span positive, and the milliseconds are rounded to a whole
                // number.
                long duration = Convert.ToInt64((_stop.Value - _start).Duration().TotalMilliseconds);

                // Example: duration 100 ms, children total 70 ms, min_duration 20: since 100 >=
                // 90, an Unknown child of 30 ms ending at this item's stop is added. It is not
                // added when there are no children.
                if ((ms > 0) && (duration >= ms + min_duration))
                {
                    PerformanceItem item = new PerformanceItem("Unknown", "");
                    item._stop = _stop;
                    item._start = item._stop.Value - TimeSpan.FromMilliseconds(duration - ms);
                    _subs.Add(item);
                    sb.Append(item.ToXml(min_duration));
                }

                Dictionary<string, string> atributes = new Dictionary<string, string>();
                atributes.Add("Operation", Oper);
                atributes.Add("Parameter", Param);
                atributes.Add("Start", _start.ToString("yyyy-MM-dd HH:mm:ss,ffff"));
                atributes.Add("Duration", duration.ToString());

                xml = XmlBuilder.Property("Item", sb.ToString(), atributes);
            }

            return xml;
        }

        internal string ToCSV()
        {
            // An item that has not stopped reports 0 and an empty stop column.
            long duration = _stop == null ? 0 : Convert.ToInt64((_stop.Value - _start).Duration().TotalMilliseconds);

            // Column order: thread id, process working set in bytes, operation, parameter, start,
            // stop, duration in milliseconds.
            string csv = $"{ Thread.CurrentThread.ManagedThreadId };{ Environment.WorkingSet };{ Oper };{ Param };{ _start.ToString("HH:mm:ss.ffff") };{ _stop?.ToString("HH:mm:ss.ffff") };{ duration }";

            return csv;
        }

        #endregion

        public override string ToString()
        {
            return this.Oper;
        }
    }

}
