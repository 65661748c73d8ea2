/*
 * Exercises three common-application services without any UI: TakeThresholdQueryableSource
 * rewriting Take, InterProcessCacheOnMMF built with a null argument, and OperationContext's keyed
 * lookups.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using PrilaDex.Common.Application;
using PrilaDex.Common.Application.QuerySources;
using Xunit;

namespace Backend.Tests.CommonApplication
{
	/// <summary>
	/// The common application's services on plain input (no WPF needed).
	/// </summary>
	public class CommonServicesTests
	{
		[Fact]
		public void TakeOnAnInMemoryRootQueryIsLoweredUnderTheThreshold()
		{
			var source = TakeThresholdQueryableSource.CreateWrapper(new[] { 1, 2, 3 }.AsQueryable());
			// Take(3) is built on the wrapper's own Expression, so the wrapper's provider handles
			// it; with three items in, only two come back.
			var take = Expression.Call(typeof(Queryable), nameof(Queryable.Take), new[] { typeof(int) }, source.Expression, Expression.Constant(3));

			Assert.Equal(new[] { 1, 2 }, source.Provider.CreateQuery<int>(take).ToArray());
		}

		[Fact]
		public void SettingAValueInTheInterProcessCacheOfDefaultSizeStoresNothing()
		{
			// Built with null, the cache keeps nothing: a Set followed by a Get returns null.
			var cache = new InterProcessCacheOnMMF(null);

			cache.Set("key", new byte[] { 1, 2, 3 });

			Assert.Null(cache.Get("key"));
		}

		[Fact]
		public void CachedLookupsWithANullInAnotherPlaceGetTheirOwnObjects()
		{
			using (new OperationContext())
			{
				var first = OperationContext.Resolve("Rate", 5, null, () => new object());
				// The keys (5, null) and (null, 5) must differ; asking again with (5, null) inside
				// the same context returns the first object, not a new one.
				var second = OperationContext.Resolve("Rate", null, 5, () => new object());

				Assert.NotSame(first, second);
				Assert.Same(first, OperationContext.Resolve("Rate", 5, null, () => new object()));
			}
		}
	}
}
