using PrilaDex.Handel.BusinessLayer.Enums;
using System;
using System.Collections.Generic;

namespace PrilaDex.Handel.BusinessLayer.Entities.InvoiceTemplate
{
    /// <summary>
    /// Фактура шаблон
    /// </summary>
    public class InvoiceTemplateEntity
    {
        /// <summary>
        /// Основен идентификатор
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Идентификатора документ
        /// </summary>
        public int IdDK { get; set; }
        /// <summary>
        /// Дата на създаване на шаблон
        /// </summary>
        public DateTime StartDate { get; set; }
        /// <summary>
        /// Дата за край на шаблон
        /// </summary>
        public DateTime ExpiredDate { get; set; }
        /// <summary>
        /// период за повторение
        /// </summary>
        public InvoiceTemplateIntervalEnum Interval { get; set; }
        /// <summary>
        /// Начин за определяне на датата на продажба в генерираната фактура
        /// </summary>
        public InvoiceTemplateSaleDateTypeEnum SaleDateType { get; set; }
        /// <summary>
        /// Дата на продажба , допълнително поле
        /// </summary>
        public Nullable<DateTime> OtherSaleDate { get; set; }

        /// <summary>
        /// Two templates are equal only when every stored field matches, including the exact date
        /// and time values.
        /// </summary>
        public override bool Equals(Object obj)
        {
            //Check for null and type.
            InvoiceTemplateEntity p = obj as InvoiceTemplateEntity;
            if (p == null)
            {
                return false;
            }
            else
            {
                return (Id == p.Id) && (IdDK == p.IdDK) && (StartDate == p.StartDate) && (ExpiredDate == p.ExpiredDate)
                    && (Interval == p.Interval) && (SaleDateType == p.SaleDateType) && (OtherSaleDate == p.OtherSaleDate);
            }
        }

        /// <summary>
        /// Combines the same fields that Equals compares, so equal templates always produce equal
        /// hash codes; the multiplication is allowed to wrap around on overflow.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = -927288454;
            hashCode = hashCode * -1521134295 + Id.GetHashCode();
            hashCode = hashCode * -1521134295 + IdDK.GetHashCode();
            hashCode = hashCode * -1521134295 + StartDate.GetHashCode();
            hashCode = hashCode * -1521134295 + ExpiredDate.GetHashCode();
            hashCode = hashCode * -1521134295 + Interval.GetHashCode();
            hashCode = hashCode * -1521134295 + SaleDateType.GetHashCode();
            hashCode = hashCode * -1521134295 + OtherSaleDate.GetHashCode();
            return hashCode;
        }
    }

    /// <summary>
    /// Сумаризирана информация за създадените фактури от шаблони
    /// </summary>
    public class SchedulerInvoiceTemplateEntity
    {
        public int Id { get; set; }
        public int DocId { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime SaleDate { get; set; }
        public int NewIdDk { get; set; }
        public SchedulerInvoiceDocStateEnum StateDoc{ get; set; }
    }


    /// <summary>
    ///Compare SchedulerInvoiceTemplateEntity
    /// </summary>
    public class SchedulerInvoiceTemplateEntityComparer : IEqualityComparer<SchedulerInvoiceTemplateEntity>
    {
        /// <summary>
        /// Two entries match on DocId and on the calendar dates of CreateDate and SaleDate; Id,
        /// NewIdDk, StateDoc and the time of day are ignored.
        /// </summary>
        public bool Equals(SchedulerInvoiceTemplateEntity x, SchedulerInvoiceTemplateEntity y)
        {
            if (x == null && y == null)
            {
                return true;
            }
            if (x == null || y == null)
            {
                return false;
            }

            if (x.DocId == y.DocId && x.CreateDate.Date == y.CreateDate.Date && x.SaleDate.Date == y.SaleDate.Date)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The hash uses only the calendar dates, as Equals does, so two entries that are equal but
        /// differ in time of day get the same hash code.
        /// </summary>
        public int GetHashCode(SchedulerInvoiceTemplateEntity obj)
        {
            if (obj == null)
            {
                return 0;
            }
            int hashCodeId = obj.DocId.GetHashCode();
            int hashCodeCreateDate = obj.CreateDate.Date.GetHashCode();
            int hashCodeSaleDate = obj.SaleDate.Date.GetHashCode();

            // XOR is order-insensitive, and equal components cancel out.
            return hashCodeId ^ hashCodeCreateDate ^ hashCodeSaleDate;
        }

    }
}
