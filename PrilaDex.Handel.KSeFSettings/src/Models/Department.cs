/*
 * One department as listed in the KSeF settings, with its own auto-send mode.
 */
using PrilaDex.HandelBusinessLayer.Enums;

namespace PrilaDex.Handel.KSeFSettings.Models
{
    public class Department
    {
        public int Id { get; set; }
        public string Shortcut { get; set; }
        public string Name { get; set; }
        public KsefAutoSendEnum AutoSend { get; set; }
    }
}
