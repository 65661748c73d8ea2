// Stand-in for DevExpress.Mvvm.DataAnnotations.POCOViewModelAttribute (DevExpress MVVM): marks a class whose
// runtime POCO type (ViewModelSource) should also implement IDataErrorInfo from its validation attributes.
using System;

namespace DevExpress.Mvvm.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class POCOViewModelAttribute : Attribute
    {
        public bool ImplementIDataErrorInfo { get; set; }
    }
}
