/*
 * One filter field's name, label, type, operator and values, all kept as strings. It also has
 * separate ValueFrom and ValueTo strings and basic and dimension flags.
 */
namespace PrilaDex.App.Interfaces.Navigation
{
    public class FilterField
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public string Value { get; set; }
        public string ValueFrom { get; set; }
        public string ValueTo { get; set; }
        public string SelectedOperator { get; set; }
        public string Type { get; set; }
        public bool IsBasic { get; set; }
        public bool IsDimension { get; set; }
    }
}
