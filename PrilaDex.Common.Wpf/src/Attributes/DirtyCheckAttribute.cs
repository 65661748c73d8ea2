using System;

namespace PrilaDex.Common.Wpf.Attributes
{
    /// <summary>
    /// Marks a view model property whose change sets DirtyCheckViewModel.IsDirty.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DirtyCheckAttribute : Attribute
    {
    }
}
