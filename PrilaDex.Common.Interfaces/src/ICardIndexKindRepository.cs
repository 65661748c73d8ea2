/*
 * Contract for card index kinds: list them, fetch or delete one by id, and assign one kind id to
 * items. Items are given either as explicit ids or as a query filter. Kinds must be classes with a
 * parameterless constructor implementing ICartIndexKind, whose Id is its only settable member.
 */
using System.Collections.Generic;
using PrilaDex.Common.Interfaces.Entities;

namespace PrilaDex.Common.Interfaces
{
	public interface ICardIndexKindRepository<T> where T : class, ICartIndexKind, new()
	{ 
		List<T> GetAll();
		
		T GetById(int id);
		 
		void Delete(int id);

		void SetKinds(IEnumerable<int> CardItemIds, int kindId);

		void SetKinds(App.Interfaces.Lists.ICardIndexQueryFilter query, int kindId);
	}

 	public interface ICartIndexKind 
	{ 
		int Id { get; set; } 
		string CardName { get; }  
		short DocumentBaseType { get; }  
		string DocumentType { get; }  
		string DocumentSeries { get; } 

	}
}
