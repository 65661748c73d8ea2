namespace Lorvomex.PL.Common.eArchive.API.DTO
{
    public class KsefLogoutOperationArgs: ExecuteEArchiveOperationArgs
    {

        /// <summary>
        /// Kept under key "silentMode", not "silent".
        /// </summary>
        public bool silent
        {
            get
            {
                object val = GetAttribute("silentMode");
                if (val != null)
                    return (bool)val;
                return false;
            }
            set
            {
                bool wartosc = value;
                this.SetAttribute("silentMode", wartosc);
            }
        }

        /// <summary>
        /// Konstruktor wywołujący tryb bez interfejsu graficznego.
        /// </summary>
        /// <param name="silent">Wartówść trybu graficznego.</param>
        public KsefLogoutOperationArgs(bool silent)
        {
            // true selects logout without a user interface.
            this.silent = silent;
        }

        /// <summary>
        /// Konstruktor wywołujący tryb z interfejsem graficznym.
        /// </summary>
        public KsefLogoutOperationArgs()
        {
            // Always writes the key, so "silentMode" exists even for the default.
            this.silent = false;
        }
    }
}
