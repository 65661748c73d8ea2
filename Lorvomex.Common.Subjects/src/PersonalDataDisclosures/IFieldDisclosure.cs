/*
 * One field's disclosure entry: field name, data name and a disclosed flag. It is hidden from COM.
 */
using System.Runtime.InteropServices;

namespace Lorvomex.Common.Subjects.PersonalDataDisclosures
{
    [ComVisible(false)]
    public interface IFieldDisclosure
    {
        string FieldName { get; set; } 
        string DataName { get; set; }
        bool Disclosured { get; set; }
    }
}
