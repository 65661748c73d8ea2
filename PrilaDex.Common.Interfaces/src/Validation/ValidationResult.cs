using System.Collections.Generic;

namespace PrilaDex.Common.Interfaces.Validation
{
    /// <summary>
    /// Klasa służąca do zwracania wyników walidacji. Może przechowywać listę ostrzeżeń oraz listę błędów. 
    /// Błąd ma wyższy priorytet niż ostrzeżenie dlatego zawsze jest wyświetlane najwyżej
    /// </summary>
    public class ValidationResult
    {
        /// <summary>
        /// Both lists start empty, never null, so Count checks are safe on a new instance.
        /// </summary>
        public List<string> Errors { get; set; } = new List<string>();
        public List<string> Warnings { get; set; } = new List<string>();

        public bool HasErrors => Errors.Count > 0;
        /// <summary>
        /// The name is spelt HasWarings; callers must use that spelling.
        /// </summary>
        public bool HasWarings => Warnings.Count > 0;
    }
}
