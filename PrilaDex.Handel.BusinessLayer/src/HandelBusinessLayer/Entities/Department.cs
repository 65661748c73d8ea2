namespace PrilaDex.HandelBusinessLayer.Entities
{
    /// <summary>
    /// Dział of the company: its name and shortcut, whether it is in use, and its flag bits (16: left
    /// out of the KSeF settings).
    /// </summary>
    public class Department
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Shortcut { get; set; }

        public bool IsActive { get; set; }

        public int Flag { get; set; }
    }
}
