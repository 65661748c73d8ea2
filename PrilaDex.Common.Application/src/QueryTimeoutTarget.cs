/*
 * Reports query timeouts to the user through a Prism event. ReportTimeout builds a message with a
 * help link and publishes it, and RegisterTimeoutReporter subscribes handlers to that same event.
 */
using System;
using System.Text;
using Prism.Events;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Common.Application
{

    public class QueryTimeoutTarget : IQueryTimeoutTarget
    {

        private readonly IEventAggregator _eventAggregator;

        public QueryTimeoutTarget(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        private readonly object _lockObject = new object();
        private DateTime _lastReport = DateTime.MinValue;

        /// <summary>
        /// The message is always built, but publishing happens under the lock and only if more than
        /// 999 ms have passed since the last published report. The first call always publishes,
        /// because _lastReport starts at MinValue. For example, calls at 0 ms, 500 ms and 1200 ms
        /// publish the first and the third.
        /// </summary>
        public void ReportTimeout(string resolveSuggestion)
        {
            var messageText = new StringBuilder();
            messageText.AppendLine("Przekroczono limit czasu na wczytanie danych. ");
            messageText.AppendLine(string.Empty);
            if (!string.IsNullOrEmpty(resolveSuggestion))
            {
                messageText.AppendLine(resolveSuggestion);
            }
            messageText.Append("Można także zwiększyć limit czasu kierując się ");

            var message = new MessageWithHyperLink
            {
                Message = messageText.ToString(),
                HyperLinkText = "instrukcją.",
                HyperLinkUri = @"https://support.example/hc/articles/query-timeout"
            };

            lock (_lockObject)
            {
                var diff = new TimeSpan(DateTime.Now.Ticks - _lastReport.Ticks);
                if (diff.TotalMilliseconds > 999)
                {
                    _lastReport = DateTime.Now;
                    _eventAggregator.GetEvent<PubSubEvent<MessageWithHyperLink>>().Publish(message);
                }
            }
        }


        /// <summary>
        /// Prism's Subscribe(Action) holds the handler by a weak reference and runs it on the
        /// publishing thread. Callers must keep the delegate alive and move work to the UI thread
        /// themselves where needed.
        /// </summary>
        public void RegisterTimeoutReporter(Action<MessageWithHyperLink> action)
        {
            _eventAggregator.GetEvent<PubSubEvent<MessageWithHyperLink>>().Subscribe(action);
        }
    }
}
