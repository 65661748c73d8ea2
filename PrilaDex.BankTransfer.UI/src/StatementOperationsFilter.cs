/*
 * Fixed filter for the statement-operation list: an EqualTo condition on StatementGuidFeature with
 * an empty value list. StatementOperationsControl creates it once and wraps it in a filter group.
 */
using System;
using System.Collections.Generic;

using PrilaDex.DocumentsSystem.UI.Controls;
using PrilaDex.Subjects.Interfaces;
using PrilaDex.UI;

namespace PrilaDex.BankTransfer.UI
{
    public class StatementOperationsFilter : BaseListedDetailedElementFeatureFilterValue
    {

        public StatementOperationsFilter()
            : base(
                new StatementGuidFeature(),
                ListedDetailedElementFeatureFilterType.EqualTo,
                new List<Object>()
            )
        { 
            
        }
        
    }
}
