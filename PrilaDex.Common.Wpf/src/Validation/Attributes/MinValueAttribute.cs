/*
 * Passes a value greater than Value, or equal to it when CanEqual is set, after converting it to
 * double.
 */
using System;

namespace PrilaDex.Common.Wpf.Validation.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class MinValueAttribute : ValidationAttribute
    {
        public bool CanEqual { get; set; }

        public double Value { get; set; }

        public override bool IsValid(object propertyValue)
        {
            double DoublePropertyValue = 0;
            if (propertyValue is double)
            {
                DoublePropertyValue = (double)propertyValue;
            }
            else
            {
                DoublePropertyValue = Convert.ToDouble(propertyValue);
            }
            if ((this.CanEqual && DoublePropertyValue == this.Value) || DoublePropertyValue > this.Value)
                return true;
            else
                return false;
        }
    }
}
