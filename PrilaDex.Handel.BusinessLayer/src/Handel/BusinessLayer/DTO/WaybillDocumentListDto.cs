/*
 * Holds the few columns of one waybill list row: id, code, type, name, series and an optional
 * date.
 */
namespace PrilaDex.Handel.BusinessLayer.DTO
{
    using System;

    public class WaybillDocumentListDto
    {
        public int Id { get; set; }

        public string Code { get; set; }

        public short Type { get; set; }

        public string NameDoc { get; set; }

        public string SeriesDoc { get; set; }

        public DateTime? DateDoc { get; set; }

    }
}
