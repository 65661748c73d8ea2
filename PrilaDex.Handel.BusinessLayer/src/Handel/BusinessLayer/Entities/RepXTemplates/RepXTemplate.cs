namespace PrilaDex.Handel.BusinessLayer.Entities.RepXTemplates
{
    /// <summary>
    /// A RepX print template. Irremovable marks the templates that may not be removed.
    /// </summary>
    public class RepXTemplate
    {
        public bool Irremovable { get; set; }
    }
}
