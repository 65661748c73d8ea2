/*
 * Uses Distinct with SchedulerInvoiceTemplateEntityComparer to check that two entries for the same
 * DocId count as one when their dates differ only in the time of day.
 */
using System;
using System.Linq;
using PrilaDex.Handel.BusinessLayer.Entities.InvoiceTemplate;
using Xunit;

namespace Backend.Tests.Handel
{
	public class SchedulerInvoiceTemplateEntityComparerTests
	{
		[Fact]
		public void EntriesOfTheSameDocumentAndDaysAreOneWhateverTheTimeOfDay()
		{
			// The invoice scheduler's comparer matches entries on the document and the calendar dates only.
			var morning = new SchedulerInvoiceTemplateEntity { DocId = 7, CreateDate = new DateTime(2024, 3, 1, 8, 0, 0), SaleDate = new DateTime(2024, 2, 29, 9, 0, 0) };
			// Both times differ from those of the morning entry: creation is 18:30 against 8:00,
			// and sale is 9:15 against 9:00.
			var evening = new SchedulerInvoiceTemplateEntity { DocId = 7, CreateDate = new DateTime(2024, 3, 1, 18, 30, 0), SaleDate = new DateTime(2024, 2, 29, 9, 15, 0) };

			Assert.Single(new[] { morning, evening }.Distinct(new SchedulerInvoiceTemplateEntityComparer()));
		}
	}
}
