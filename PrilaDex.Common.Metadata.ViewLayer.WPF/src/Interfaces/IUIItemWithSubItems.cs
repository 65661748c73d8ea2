/*
 * Internal contract letting an item expose its child UIItem objects as a single list that callers
 * can walk.
 */
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;
using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces
{
    internal interface IUIItemWithSubItems
    {
        /// <summary>
        /// Коллекция элементов
        /// </summary>
        IList<UIItem> SubItems { get; }
    }
}
