/*
 * Resolves a card index filter rule from a filter type and a rule set name.
 */
using PrilaDex.Common.Interfaces.CardIndex.FilterRules;
using System;

namespace PrilaDex.Common.Application.FilterRules.Core;

public delegate ICardIndexFilterRule CardIndexFilterRuleResolver(Type filterType, string ruleSetName);
