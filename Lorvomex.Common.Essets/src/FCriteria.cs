/*
 * Stores, reads and deletes criteria definitions and attaches concrete criteria to tree nodes. A
 * definition is a CriteriaDefs row plus its own attribute type, registered for propagation on the
 * element kind's set definition. AddCriteriaToNode saves an EffCriteria row whose Expression joins
 * the column name, an operator and a value text, then stores that row's id as an attribute of the
 * definition's type on the node; DeleteCriteriaFromNode removes such attributes. Public methods
 * validate arguments, gather errors and caught exceptions in a CResult, and complete multi-step
 * writes' TransScope only after every step succeeded.
 */
namespace Lorvomex.Common.Essets
{
    using Application;

    using DAL;
    using Defs;
    using StructTree;
    using StructTree.Struct;
    using StructTree.Tree;
    using Essets.DS;
    using System;
    using System.Text;
    using System.Collections;


    /// <summary>
    /// The FCriteria implementation
    /// </summary>
    public static class FCriteria
    {
        #region public static IResult CreateCriteriaDef(string criteriaDefName, IIdentifier elementKindId, ICondition condition, out IIdentifier criteriaDefId)
        /// <summary>
        /// Creates the criteria def.
        /// </summary>
        /// <param name="criteriaDefName">Name of the criteria def.</param>
        /// <param name="elementKindId">The element kind id.</param>
        /// <param name="condition">The condition.</param>
        /// <param name="criteriaDefId">The criteria def id.</param>
        /// <returns>IResult</returns>
        public static IResult CreateCriteriaDef(string criteriaDefName, IIdentifier elementKindId, ICondition condition, out IIdentifier criteriaDefId)
        {
            // The out value is set before validation so it is Empty on every failure path.
            criteriaDefId = CIdentifier.Empty;
            // Name and element kind id are checked against null and their empty values; the
            // condition only against null.
            CResult rc = EVRIVIKParamsValidator.Validate(FCriteriaResources.CreateCriteriaDef,
                new CParamValidator[] 
                {
                    new CParamValidator("criteriaDefName", criteriaDefName, null, string.Empty),
                    new CParamValidator("elementKindId", elementKindId, null, CIdentifier.Empty),
                    new CParamValidator("condition", condition, null)
                });
            // Invalid arguments return the validation result without taking the lock or touching
            // the database.
            if (!rc.Success)
                return rc;

            try
            {
                // The disposable returned here is held until the end of the using block, so all
                // lookups and writes below run inside it.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.ElementKindsRow elementKindRow;
                    // Each call's result is merged into rc with Check, and rc.Success is tested
                    // before the next step so later steps run only while nothing has failed.
                    rc.Check(FElementKind.GetElementKind(elementKindId, out elementKindRow));
                    if (rc.Success)
                    {
                        // A successful lookup can still yield no row; that case is reported as an
                        // invalid element kind.
                        if (null != elementKindRow)
                        {
                            // The attribute type, the definition row and the propagation entry are
                            // written in one scope, which reaches Complete only when all three
                            // succeeded.
                            using (TransScope scope = new TransScope())
                            {
                                // tworzenie nowego, unikalnego typu atrybutu dla obiektu krytrium
                                IIdentifier attrTypeId;
                                // A new Guid string as the type name gives each criteria
                                // definition its own attribute type, declared as object.
                                rc.Check(FTree.CreateAttributeType(Guid.NewGuid().ToString(), typeof(object).FullName, out attrTypeId));
                                if (rc.Success)
                                {
                                    DataSetStruct.CriteriaDefsDataTable criteriaDefsTable = new DataSetStruct.CriteriaDefsDataTable();
                                    DataSetStruct.CriteriaDefsRow criteriaDefRow = criteriaDefsTable.NewCriteriaDefsRow();
                                    criteriaDefRow.AttributeTypeId = attrTypeId.IntId;
                                    criteriaDefRow.ElementKindId = elementKindId.IntId;
                                    criteriaDefRow.Name = criteriaDefName;
                                    // Only the column name and the comparison name are stored;
                                    // GetCriteriaDef later rebuilds the definition from this row
                                    // through CCriteriaDef.
                                    criteriaDefRow.ColumnName = condition.Column.ColumnName;
                                    criteriaDefRow.Comparison = condition.Comparision.ToString();

                                    criteriaDefsTable.AddCriteriaDefsRow(criteriaDefRow);
                                    // The same reserved save command is used by every write in
                                    // this class, each time with the table holding the changed
                                    // rows.
                                    rc.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", criteriaDefsTable)));
                                    if (rc.Success)
                                    {
                                        // The new attribute type is registered for propagation on
                                        // the set definition referenced by the element kind row,
                                        // paired with a fresh Guid.
                                        rc.Check(FEssets.AddAttribTypeToPropagate(new CIdentifier(attrTypeId), new CIdentifier(elementKindRow.SetDefId, Guid.NewGuid())));
                                        if (rc.Success)
                                        {
                                            // The returned identifier combines the row Id read
                                            // after the save with a newly generated Guid.
                                            criteriaDefId = new CIdentifier(criteriaDefRow.Id, Guid.NewGuid());
                                            scope.Complete();
                                        }
                                    }
                                }
                            }
                        }
                        else
                            rc.Add(new CriteriaException(FCriteriaResources.EXC_ELEMENT_KIND_INVALID));
                    }
                }
            }
            catch (Exception exc)
            {
                // Exceptions are not rethrown; they become part of the returned result.
                rc.Add(exc);
            }
            return rc;
        }
        #endregion

        #region public static IResult GetCriteriaDef(IIdentifier criteriaDefId, out ICriteriaDef criteriaDef)
        /// <summary>
        /// Gets the criteria def.
        /// </summary>
        /// <param name="criteriaDefId">The criteria def id.</param>
        /// <param name="criteriaDef">The criteria def.</param>
        /// <returns>IResult</returns>
        public static IResult GetCriteriaDef(IIdentifier criteriaDefId, out ICriteriaDef criteriaDef)
        {
            criteriaDef = null;
            DataSetStruct.CriteriaDefsRow criteriaDefRow;
            // The row is fetched before the try block, so its own validation and not-found errors
            // reach rc and leave criteriaDef null.
            CResult rc = new CResult(GetCriteriaDef(criteriaDefId, out criteriaDefRow));
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    if (rc.Success)
                    {
                        // Wraps the row in a CCriteriaDef only after a successful fetch.
                        criteriaDef = new CCriteriaDef(criteriaDefRow);
                    }
                }
            }
            catch (Exception exc)
            {
                rc.Add(exc);
            }
            return rc;
        }
        #endregion

        #region public static IResult GetCriteriaDef(IIdentifier criteriaDefId, out DataSetStruct.CriteriaDefsRow criteriaDef)
        /// <summary>
        /// Gets the criteria def.
        /// </summary>
        /// <param name="criteriaDefId">The criteria def id.</param>
        /// <param name="criteriaDef">The criteria def.</param>
        /// <returns>IResult</returns>
        public static IResult GetCriteriaDef(IIdentifier criteriaDefId, out DataSetStruct.CriteriaDefsRow criteriaDef)
        {
            criteriaDef = null;
            CResult rc = EVRIVIKParamsValidator.Validate(FCriteriaResources.GetCriteriaDef,
                                                     new CParamValidator("criteriaDefId", criteriaDefId, null, CIdentifier.Empty));
            if (!rc.Success)
                return rc;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.CriteriaDefsDataTable criteriaDefsTable = new DataSetStruct.CriteriaDefsDataTable();
                    // Reads the CriteriaDefs rows whose Id column equals the integer part of the
                    // identifier; the Guid part plays no role in the query.
                    rc.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(criteriaDefsTable, new CCondition(criteriaDefsTable.IdColumn, criteriaDefId.IntId))));
                    if (rc.Success)
                    {
                        // Only the first matching row is returned; no match is reported as a
                        // not-found error and the out value stays null.
                        if (criteriaDefsTable.Rows.Count > 0)
                            criteriaDef = criteriaDefsTable.Rows[0] as DataSetStruct.CriteriaDefsRow;
                        else
                            rc.Add(new CriteriaCriteriaDefNotFoundException(criteriaDefId));
                    }
                }
            }
            catch (System.Exception exc)
            {
                rc.Add(exc);
            }
            return rc;
        }
        #endregion

        #region public static IResult DeleteCriteriaDef(IIdentifier criteriaDefId)
        /// <summary>
        /// Deletes the criteria def.
        /// </summary>
        /// <param name="criteriaDefId">The criteria def id.</param>
        /// <returns>IResult</returns>
        public static IResult DeleteCriteriaDef(IIdentifier criteriaDefId)
        {
            CResult rc = EVRIVIKParamsValidator.Validate(FCriteriaResources.DeleteCriteriaDef,
                                                     new CParamValidator("criteriaDefId", criteriaDefId, null, CIdentifier.Empty));
            if (!rc.Success)
                return rc;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.CriteriaDefsRow criteriaDefRow;
                    rc.Check(GetCriteriaDef(criteriaDefId, out criteriaDefRow));
                    if (rc.Success)
                    {
                        if (null != criteriaDefRow)
                        {
                            // Delete only marks the row; the save command below is what removes it
                            // from the database.
                            criteriaDefRow.Delete();
                            // Only this CriteriaDefs row is deleted; the attribute type created
                            // for it is not touched here.
                            rc.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", criteriaDefRow.Table)));
                        }
                        else
                            rc.Add(new CriteriaCriteriaDefNotFoundException(criteriaDefId));
                    }
                }
            }
            catch (Exception exc)
            {
                rc.Add(exc);
            }
            return rc;
        }
        #endregion

        #region public static IResult DeleteCriteriaFromNode(IIdentifier nodeId, IIdentifier criteriaDefId)
        /// <summary>
        /// Deletes the criteria from node.
        /// </summary>
        /// <param name="nodeId">The node id.</param>
        /// <param name="criteriaDefId">The criteria def id.</param>
        /// <returns>IResult</returns>
        public static IResult DeleteCriteriaFromNode(IIdentifier nodeId, IIdentifier criteriaDefId)
        {
            CResult rc = EVRIVIKParamsValidator.Validate(FCriteriaResources.DeleteCriteriaDef,
                new CParamValidator[] 
                {
                    new CParamValidator("nodeId", nodeId, null, CIdentifier.Empty),
                    new CParamValidator("criteriaDefId", criteriaDefId, null, CIdentifier.Empty)
                });
            if (!rc.Success)
                return rc;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    ICriteriaDef criteriaDef;
                    // The definition supplies the attribute type under which this criterion was
                    // attached to nodes.
                    rc.Check(GetCriteriaDef(criteriaDefId, out criteriaDef));
                    if (rc.Success)
                    {
                        if (null != criteriaDef)
                        {
                            DSTree.FAttributesDataTable attributesTable;
                            // Collects every attribute of that type on the node, so all criteria
                            // of this definition on the node are removed, not just one.
                            rc.Check(FTree.GetNodeAttributes(nodeId, criteriaDef.AttributeTypeId, out attributesTable));
                            if (rc.Success)
                            {
                                using (TransScope scope = new TransScope())
                                {
                                    // Removal stops at the first failure; an empty attribute table
                                    // completes the scope with nothing removed.
                                    foreach (DSTree.FAttributesRow attribRow in attributesTable.Rows)
                                    {
                                        // Each attribute identifier is built from the row Id and a
                                        // fresh Guid.
                                        rc.Check(FTree.RemoveAttribute(new CIdentifier(attribRow.Id, Guid.NewGuid())));
                                        if (!rc.Success)
                                            break;
                                    }
                                    // The scope is completed only when every removal succeeded.
                                    if (rc.Success)
                                        scope.Complete();
                                }
                            }
                        }
                        else
                            rc.Add(new CriteriaCriteriaDefNotFoundException(criteriaDefId));
                    }
                }
            }
            catch (Exception exc)
            {
                rc.Add(exc);
            }

            return rc;
        }
        #endregion

        #region public static IResult AddCriteriaToNode(IIdentifier nodeId, IIdentifier criteriaDefId, object value)
        /// <summary>
        /// Adds the criteria to node.
        /// </summary>
        /// <param name="nodeId">The node id.</param>
        /// <param name="criteriaDefId">The criteria def id.</param>
        /// <param name="value">The value.</param>
        /// <returns>IResult</returns>
        public static IResult AddCriteriaToNode(IIdentifier nodeId, IIdentifier criteriaDefId, object value)
        {
            // The value is checked only for null; its form is interpreted later by
            // MakeValueExpression.
            CResult rc = EVRIVIKParamsValidator.Validate(FCriteriaResources.AddingCriteriaToNode,
                new CParamValidator[] 
                {
                    new CParamValidator("nodeId", nodeId, null, CIdentifier.Empty),
                    new CParamValidator("criteriaDefId", criteriaDefId, null, CIdentifier.Empty),
                    new CParamValidator("value", value, null)
                });
            if (!rc.Success)
                return rc;


            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // The effective criterion row and the node attribute are written in one scope,
                    // completed only after both succeeded.
                    using (TransScope scope = new TransScope())
                    {
                        // Dodaje skuteczne kryterium na podstawie definicji i wartosci
                        ICriteriaDef criteriaDef;
                        // The definition is read here for its attribute type; AddEffCriteria reads
                        // it again for its condition.
                        rc.Check(GetCriteriaDef(criteriaDefId, out criteriaDef));
                        if (rc.Success)
                        {
                            IIdentifier effCriteriaId;
                            // Produces the id of the new EffCriteria row, which becomes the value
                            // of the node attribute below.
                            rc.Check(AddEffCriteria(criteriaDefId, value, out effCriteriaId));
                            if (rc.Success)
                            {
                                // Dodaje atrybut do skladnika w drzewie
                                if (null != criteriaDef)
                                {
                                    if (rc.Success)
                                    {
                                        IIdentifier attribId;
                                        // The attribute type of the definition links the node to
                                        // the effective criterion; DeleteCriteriaFromNode looks
                                        // attributes up by the same type.
                                        rc.Check(FTree.AddAttribute(nodeId, criteriaDef.AttributeTypeId, effCriteriaId, out attribId));
                                        if (rc.Success)
                                        {
                                            scope.Complete();
                                        }
                                    }
                                }
                                else
                                    rc.Add(new CriteriaCriteriaDefNotFoundException(criteriaDefId));
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                rc.Add(exc);
            }
            return rc;
        }

        #endregion

        #region private static IResult AddEffCriteria(IIdentifier criteriaDefId, object value, out IIdentifier effCriteriaId)
        /// <summary>
        /// Adds the eff criteria.
        /// </summary>
        /// <param name="criteriaDefId">The criteria def id.</param>
        /// <param name="value">The value.</param>
        /// <param name="effCriteriaId">The eff criteria id.</param>
        /// <returns>IResult</returns>
        private static IResult AddEffCriteria(IIdentifier criteriaDefId, object value, out IIdentifier effCriteriaId)
        {
            // Set first so the out value is Empty whenever validation, lookup or the save fails.
            effCriteriaId = CIdentifier.Empty;
            CResult rc = EVRIVIKParamsValidator.Validate(FCriteriaResources.AddingEffectiveCriteria, 
                new CParamValidator[] 
                {
                    new CParamValidator("criteriaDefId", criteriaDefId, null, CIdentifier.Empty),
                    new CParamValidator("value", value, null)
                });
            if (!rc.Success)
                return rc;
            // No lock is taken here; the only caller shown, AddCriteriaToNode, already holds it
            // and the surrounding scope.
            try
            {
                ICriteriaDef criteriaDef;
                rc.Check(GetCriteriaDef(criteriaDefId, out criteriaDef));
                if (rc.Success)
                {
                    ESSets.EffCriteriaDataTable effCriteriaTable = new ESSets.EffCriteriaDataTable();
                    ESSets.EffCriteriaRow effCriteriaRow = effCriteriaTable.NewEffCriteriaRow();
                    effCriteriaRow.CriteriaDefId = criteriaDefId.IntId;
                    // For example, column Price with Greater and value 10 gives Price > 10; In
                    // with values 1 and 2 gives Price IN [1,2].
                    effCriteriaRow.Expression = MakeExpressionCore(criteriaDef.Condition) +
                        MakeValueExpression(value, criteriaDef.Condition.Comparision);
                    effCriteriaTable.AddEffCriteriaRow(effCriteriaRow);
                    rc.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", effCriteriaTable)));
                    if (rc.Success)
                    {
                        // The returned identifier is the saved row's Id with a newly generated
                        // Guid.
                        effCriteriaId = new CIdentifier(effCriteriaRow.Id, Guid.NewGuid());
                    }
                }
            }
            catch (Exception exc)
            {
                rc.Add(exc);
            }
            return rc;
        }
        #endregion

        #region private static string MakeExpressionCore(ICondition condition)
        /// <summary>
        /// Makes the core part of expression.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <returns>Core part of criteria expression</returns>
        private static string MakeExpressionCore(ICondition condition)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(condition.Column.ColumnName);
            
            switch(condition.Comparision)
            {
                case SSOperationType.Equal: 
                    {
                        sb.Append(" = ");
                        break;
                    }
                case SSOperationType.Greater: 
                    {
                        sb.Append(" > ");
                        break;
                    }
                case SSOperationType.GreaterOrEqual: 
                    {
                        sb.Append(" >= ");
                        break;
                    }
                case SSOperationType.In:
                    {
                        sb.Append(" IN ");
                        break;
                    }
                // InSelect uses the same IN text as In; the two differ only in how
                // MakeValueExpression renders the value.
                case SSOperationType.InSelect:
                    {
                        sb.Append(" IN ");
                        break;
                    }
                case SSOperationType.NotIn:
                    {
                        sb.Append(" NOT IN ");
                        break;
                    }
                // IsNull and IsNotNull emit only IS or IS NOT, so the NULL keyword has to come
                // from the value text.
                case SSOperationType.IsNull:
                    {
                        sb.Append(" IS ");
                        break;
                    }
                case SSOperationType.IsNotNull:
                    {
                        sb.Append(" IS NOT ");
                        break;
                    }
                case SSOperationType.Less:
                    {
                        sb.Append(" < ");
                        break;
                    }
                case SSOperationType.LessOrEqual:
                    {
                        sb.Append(" <= ");
                        break;
                    }
                case SSOperationType.Like:
                    {
                        sb.Append(" LIKE ");
                        break;
                    }
                case SSOperationType.NotLike:
                    {
                        sb.Append(" NOT LIKE ");
                        break;
                    }
                case SSOperationType.NotEqual:
                    {
                        sb.Append(" <> ");
                        break;
                    }
                default:
                    // An unlisted comparison throws; AddEffCriteria catches this and adds it to
                    // its result, so nothing is saved.
                    throw new CriteriaInvalidConditionException(condition);
            }
            return sb.ToString();
        }
        #endregion

        #region private static string MakeValueExpression(object value, SSOperationType cmp)
        /// <summary>
        /// Makes the expression part for values.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="cmp">The comparison.</param>
        /// <returns>Expresion for values</returns>
        private static string MakeValueExpression(object value, SSOperationType cmp)
        {
            // Because a string is also IEnumerable, a string value with In or NotIn is rendered
            // character by character, for example ab as [a,b].
            if (value is IEnumerable)
            {
                if (SSOperationType.In == cmp ||
                    SSOperationType.NotIn == cmp)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("[");
                    // Each element is written with a trailing comma, rendered by its own
                    // formatting.
                    foreach (object obj in (IEnumerable)value)
                    {
                        sb.AppendFormat("{0},", obj);
                    }
                    // The trailing comma is removed only when at least one element was added: {7}
                    // gives [7, then [7], while an empty collection stays [ and ends as [].
                    if (2 < sb.Length)
                        sb.Remove(sb.Length - 1, 1);
                    sb.Append("]");
                    return sb.ToString();
                }
            }
            // For InSelect the string is taken as a subquery and wrapped in parentheses, for
            // example SELECT Id FROM T becomes (SELECT Id FROM T).
            if (value is string && SSOperationType.InSelect == cmp)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("(").Append(value as string).Append(")");
                return sb.ToString();
            }
            // Every other combination, including an IEnumerable with a comparison other than In or
            // NotIn, falls back to the value's own ToString.
            return value.ToString();
        }
        #endregion
    }
}
