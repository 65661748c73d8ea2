using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Common.Interfaces.CardIndex;

namespace PrilaDex.Common.Application
{
    /// <summary>
    /// Opens a card index form through the handlers the modules register (MetadataModule with priority 91): the handler
    /// with the highest priority is asked first, and the first one that handles the request gives the result.
    /// </summary>
    public class CardIndexFormsNavigator : ICardIndexFormsNavigator
    {
        private readonly List<KeyValuePair<int, Func<OpenEditFormArgs, CardIndexViewOpenResult>>> handlers = new List<KeyValuePair<int, Func<OpenEditFormArgs, CardIndexViewOpenResult>>>();

        public CardIndexViewOpenResult OpenForm(OpenEditFormArgs args)
        {
            List<Func<OpenEditFormArgs, CardIndexViewOpenResult>> ordered;
            lock (handlers)
            {
                ordered = handlers.OrderByDescending(h => h.Key).Select(h => h.Value).ToList();
            }
            foreach (var handler in ordered)
            {
                var result = handler(args);
                if (result)
                    return result;
            }
            return false;
        }

        public CardIndexViewOpenResult OpenForm(string formName, params object[] args)
        {
            return OpenForm(new OpenEditFormArgs(formName, args));
        }

        public void RegisterHandler(Func<OpenEditFormArgs, CardIndexViewOpenResult> action, int priority = 0)
        {
            lock (handlers)
            {
                handlers.Add(new KeyValuePair<int, Func<OpenEditFormArgs, CardIndexViewOpenResult>>(priority, action));
            }
        }
    }
}
