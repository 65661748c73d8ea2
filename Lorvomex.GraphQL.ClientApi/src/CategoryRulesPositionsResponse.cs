/*
 * Pairs a rule position's name with its id, and carries nothing else.
 */
using System;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CategoryRulesPositionsResponse {
        public Guid? Id { get; set; }
            
        public string PositionName { get; set; }
    }
}
