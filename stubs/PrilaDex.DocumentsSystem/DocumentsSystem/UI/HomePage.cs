// Stand-in for the host's documents system (PrilaDex.DocumentsSystem.UI.Tools, not in this repository): the start page
// of the program, whose tiles (elements with items) plug-ins register.
using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using PrilaDex.UI;

namespace PrilaDex.DocumentsSystem.UI.Tools
{
    /// <summary>
    /// The tiles registered for the start page.
    /// </summary>
    public static class HomePageService
    {
        private static readonly object sync = new object();
        private static readonly List<HomePageElementBase> elements = new List<HomePageElementBase>();

        /// <summary>
        /// Adds the tile to the start page (a tile registered already stays once).
        /// </summary>
        public static IResult RegisterElement(HomePageElementBase element)
        {
            CResult result = EVRIVIKParamsValidator.Validate("HomePageService.RegisterElement", new CParamValidator("element", element));
            if (result.Error)
                return result;
            lock (sync)
                if (!elements.Contains(element))
                    elements.Add(element);
            return result;
        }

        /// <summary>
        /// The registered tiles, in the order of registration.
        /// </summary>
        public static IList<HomePageElementBase> RegisteredElements
        {
            get
            {
                lock (sync)
                    return elements.ToArray();
            }
        }
    }

    /// <summary>
    /// A tile of the start page: a title and items.
    /// </summary>
    public abstract class HomePageElementBase
    {
        protected HomePageElementBase(string title)
        {
            Title = title;
            Items = new List<HomePageItem>();
        }

        public string Title { get; private set; }

        public List<HomePageItem> Items { get; private set; }

        /// <summary>
        /// Whether the tile is shown: a tile with no items is not.
        /// </summary>
        public virtual bool Visible
        {
            get { return Items.Count > 0; }
        }
    }

    /// <summary>
    /// An item of a tile: a label with a value worked out each time it is shown; choosing it raises
    /// <see cref="ItemSelected"/>.
    /// </summary>
    public class HomePageItem
    {
        private readonly ReturnEventHandler<string> value;

        public HomePageItem(string label, ReturnEventHandler<string> value)
        {
            Label = label;
            this.value = value;
        }

        public string Label { get; private set; }

        /// <summary>The value now (none given: empty).</summary>
        public string Value
        {
            get { return value != null ? value() : string.Empty; }
        }

        public string Text
        {
            get { return Label + Value; }
        }

        public event NotifyEventHandler ItemSelected;

        /// <summary>
        /// The user chose the item.
        /// </summary>
        public void Select()
        {
            if (ItemSelected != null)
                ItemSelected();
        }
    }
}
