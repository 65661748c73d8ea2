/*
 * Checks that a numeric property lies between limits read from other properties of the view model,
 * named by MinPropertyName and MaxPropertyName. Callers must set PropertyToCheck and ViewModel
 * first: IsValid scans the properties of PropertyToCheck's reflected type and reads their values
 * from ViewModel, which can also switch AllowNull on or off. On failure, ErrorMessage is rebuilt
 * either from a caller-set template or from a default Polish text that names the limits.
 */
using PrilaDex.Common.Wpf.ViewModel;
using System;
using System.Reflection;

namespace PrilaDex.Common.Wpf.Validation.Attributes
{
    /// <summary>
    /// Attribute which let you define upper and lower values against which property is validated
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class BoundsAttribute : ValidationAttribute, IValidationByReflectionAttribute
    {
        public string MinPropertyName { get; set; }
        public string MaxPropertyName { get; set; }
        public string AllowNullPropertyName { get; set; }
        /// <summary>
        /// Defaults to true; IsValid may overwrite it from the view model, and the new value stays
        /// on this instance for later calls.
        /// </summary>
        private bool allowNull = true;
        /// <summary>
        /// Indicator if null is valid value of property
        /// </summary>
        public bool AllowNull
        {
            get { return allowNull; }
            set { allowNull = value; }
        }


        public string IsRequiredPropertyName { get; set; }

        /// <summary>
        /// Holds the last template taken from ErrorMessage, while generatedMessage holds the text
        /// this class last wrote there, so a differing value is taken as a new template from the
        /// caller.
        /// </summary>
        private string messageTemplate;
        private string generatedMessage;

        public PropertyInfo PropertyToCheck { get; set; }
        public ViewModelBase ViewModel { get; set; }

        public override bool IsValid(object propertyValue)
        {

            double? max = null;
            double? min = null;

            bool result = true;
            // to przykład na wykorzystanie refleksji jeżeli chcemy skorzystać z innych właściwości nie z viewmodel ale węzła XML ...itp

            if (PropertyToCheck != null)
            {
                // dodaj zmienne do sprawdzenia właściwości. tu podmiana wartości jeżeli właściwości zostają zmienione.
                foreach (PropertyInfo prop in PropertyToCheck.ReflectedType.GetProperties())
                {

                    if (prop.Name == MaxPropertyName)
                    {
                        // The bound is unboxed as double?, so the view model property must be
                        // double or nullable double or the cast throws; a null bound leaves that
                        // side unchecked.
                        max = ((double?)prop.GetValue(this.ViewModel, null));

                    }
                    else if (prop.Name == MinPropertyName)
                    {
                        min = ((double?)prop.GetValue(this.ViewModel, null));

                    }
                    else if (prop.Name == AllowNullPropertyName)
                    {
                        this.AllowNull = ((bool)prop.GetValue(this.ViewModel, null));
                    }
                    else if (prop.Name == IsRequiredPropertyName)
                    {
                        // If both AllowNullPropertyName and IsRequiredPropertyName match
                        // properties, the one enumerated later decides AllowNull.
                        this.AllowNull = !((bool)prop.GetValue(this.ViewModel, null));
                    }
                }


                if (propertyValue == null)
                {
                    if (AllowNull)
                    {
                        return true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                else result = (max == null || Convert.ToDouble(propertyValue) <= max) && (min == null || Convert.ToDouble(propertyValue) >= min);
            }



            // Only a failure touches ErrorMessage; with PropertyToCheck unset the result stays
            // true and the message is left as it was.
            if (!result)
            {
                if (this.ErrorMessage != generatedMessage)
                { messageTemplate = this.ErrorMessage; }
                if (!string.IsNullOrWhiteSpace(messageTemplate))
                {
                    try
                    {
                        // The message is rebuilt from the stored template on every failure. A
                        // format error leaves the unformatted template.
                        ErrorMessage = messageTemplate;
                        // Placeholders follow the bounds present: with both, {0} is min and {1} is
                        // max, so 'od {0} do {1}' with 1 and 10 gives 'od 1 do 10'; with one bound
                        // it fills {0}.
                        if (max != null && min != null)
                        { ErrorMessage = string.Format(messageTemplate, min, max); }
                        else if (max != null)
                        { ErrorMessage = string.Format(messageTemplate, max); }
                        else if (min != null)
                        { ErrorMessage = string.Format(messageTemplate, min); }
                    }
                    catch (Exception ex)
                    {
                    }
                }
                else
                {
                    ErrorMessage = "";
                    if (propertyValue == null)
                    { ErrorMessage = "Pole nie może być puste. "; }
                    // Example: a null value with min 0 and max 100 gives the empty-field sentence
                    // followed by 'Wprowadź wartość od 0 do 100 '.
                    if (max != null && min != null)
                    { ErrorMessage += string.Format("Wprowadź wartość od {0} do {1} ", min, max); }
                    else if (max != null)
                    { ErrorMessage += string.Format("Wprowadź wartość mniejszą niż {0}", max); }
                    else if (min != null)
                    { ErrorMessage += string.Format("Wprowadź wartość większą niż {0}", min); }
                }
                // Remembered so the next call can tell this generated text apart from a template
                // the caller assigns.
                generatedMessage = this.ErrorMessage;
            }

            return result;
        }
    }
}
