/*
 * Decides whether a whole dictionary's attributes may be edited from the UI and validates such
 * edits. Permission is settled in MayChangeAttributes by the dictionary's state, its UI lock and
 * the FDicts check. ValidateAttributesChange repeats the FDicts check only for a non-empty change
 * list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;

using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Dictionaries.UI
{
    [DaltedorADMHelp( HelpKeyWord = "176173" )]
    public class DictionaryAttributesControl : DictionaryElementAttributesControl
    {
        public DictionaryAttributesControl()
        {
            Label = "Atrybuty słownika";
            ReadOnLoad = false;
            IsMainDetailControl = false;
            gridColumnInherited.Visible = true;
        }

        protected override string GetDataName( Object data )
        {
            // The name is fixed; the data argument is ignored.
            return "Dicts";
        }

        protected override bool MayChangeAttributes( DataChangeType changeType, out string outMsg )
        {
            outMsg = null;
            // With no dictionary bound, changes are allowed without any check.
            if ( Dictionary != null )
            {
                // A newly added dictionary skips both the UI lock and the FDicts check.
                if ( Dictionary.DataState == DataState.Added )
                {
                    return true;
                }
                if ( !Dictionary.EditableInUI )
                {
                    outMsg = string.Format( "Modyfikowanie atrybutów słownika '{0}' z interfejsu użytkownika jest zablokowane.", Dictionary.Name );
                    return false;
                }
                bool dictAttrsFlag = false;
                // The call's result goes to Verify; the flag alone decides, and outMsg from FDicts
                // reaches the caller.
                EVRIVIKUtility.Verify( FDicts.CanChangeDictAttributes( Dictionary, out dictAttrsFlag, out outMsg ) );
                if (dictAttrsFlag == false)
                {
                    return false;
                }
            }
            return true;
        }

        protected override IResult ValidateAttributesChange( List<IExAttribute> list, DataChangeType changeType )
        {
            // An empty change list passes without consulting FDicts.
            if ( list.Count == 0 )
            {
                return new CResult( "" );
            }
            string outMsg;
            IResult result = FDicts.CanChangeDictAttributes( Dictionary, out outMsg );
            if ( result.Error )
            {
              return result;
            }
            return result;

        }
    }
}
