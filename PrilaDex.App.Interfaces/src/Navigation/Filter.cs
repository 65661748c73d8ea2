/*
 * Saved filter: id, name, entity type, field values, the filter control view models and a
 * serialized view-model string.
 */
using System.Collections.Generic;

namespace PrilaDex.App.Interfaces.Navigation
{
    public class Filter
    {
        private List<FilterField> filterFields;
        /// <summary>
        /// Never initialised here, so it stays null until assigned, unlike filterFields.
        /// </summary>
        private List<IFilterControlViewModel> filterControlsViewModels;

        public Filter()
        {
            filterFields = new List<FilterField>();
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public List<FilterField> FilterFields { get => filterFields; set => filterFields = value; }
        public List<IFilterControlViewModel> FilterControlsViewModels { get => filterControlsViewModels; set => filterControlsViewModels = value; }
        public string SerializedFilterVM { get; set; }
        public string EntityType { get; set; }
    }
}
