/*
 * One document type as listed in the KSeF settings, with its own auto-send mode.
 */
using PrilaDex.HandelBusinessLayer.Enums;

namespace PrilaDex.Handel.KSeFSettings.Models
{
    public class DocumentType
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public KsefAutoSendEnum AutoSend { get; set; }
    }
}
