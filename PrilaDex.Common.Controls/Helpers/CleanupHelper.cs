using System.Windows.Input;

namespace PrilaDex.Common.Controls.Helpers
{
    /// <summary>
    /// Releases what a closed view still holds, so the view and its view model can be collected.
    /// </summary>
    public static class CleanupHelper
    {
        /// <summary>
        /// Drops the key and mouse bindings of a view: their commands point at its view model.
        /// </summary>
        public static void ClearInputBindings(this InputBindingCollection inputBindings)
        {
            if (inputBindings == null)
                return;
            foreach (InputBinding binding in inputBindings)
                binding.Command = null;
            inputBindings.Clear();
        }
    }
}
