/*
 * Mode passed to ICardIndexFilterRulesRunner.Run: First, Concat, Intersect or Union.
 */
namespace PrilaDex.Common.Interfaces.CardIndex.FilterRules;

public enum RunnerMode
{
  First,
  Concat,
  Intersect,
  Union,
}
