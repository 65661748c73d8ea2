/*
 * Tracks form-state variables and business-data changes, and works out which condition items
 * depend on each change so they can be refreshed. Each item compiles its condition strings in
 * Prepere and collects the variable names they read. AddItem then indexes the item under those
 * names in ItemsModifiers. Every setter goes through AddDataChange into ChangesToUpdate, which is
 * applied at once outside a BeginUpdateData scope and held until EndUpdateData inside one.
 * Applying a batch marks matching items dirty with the names that triggered them, copies "$"
 * variables into Data, and raises the dirty items. Initialize must run first, because the name
 * conversions read DataProvider.
 */
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
	public abstract class CalculatingConditionsManager : ICalculatingConditionsManager
	{
		/// <summary>
		/// Holds a subclass's condition strings, their compiled expressions and the variable names
		/// those expressions read. It also acts as the value provider during Evaluate, resolving
		/// properties and functions through the manager with Parent as context.
		/// </summary>
		protected abstract class ConditionItem : IDisposable, IValueProvider
		{
			protected abstract IEnumerable<string> Conditions { get; }
			public bool IsDirty { get; protected set; }
			public UIItem Parent { get; private set; }
			/// <summary>
			/// Receives the distinct names that dirtied the item, or an empty list when everything
			/// is refreshed.
			/// </summary>
			public Action<IList<string>> RaiseAction { get; set; }
			/// <summary>
			/// Keyed by condition text, so identical conditions share one entry.
			/// </summary>
			protected Dictionary<string, bool> ComputedSubResults { get; private set; }
			public bool HasConditions => Conditions?.Any() == true;
			private IList<Tuple<string, IBooleanExpression>> Expressions { get; set; }
			public IList<string> Variables { get; private set; }
			private CalculatingConditionsManager Manager { get; set; }
			protected string RelatedXPath { get; set; }
			/// <summary>
			/// Collects one name per SetDirty call and may hold duplicates; Raise removes them
			/// before passing them on.
			/// </summary>
			private IList<string> VariablesThatTriggeredExecution { get; set; }

			public ConditionItem(UIItem parent)
			{
				ComputedSubResults = new Dictionary<string, bool>();
				Expressions = new List<Tuple<string, IBooleanExpression>>();
				Variables = new List<string>();
				VariablesThatTriggeredExecution = new List<string>();
				// A new item starts dirty, so the first raise pass includes it.
				IsDirty = true;
				Parent = parent;
			}

			protected void AddVariable(string name)
			{
				if (!string.IsNullOrEmpty(name) && !Variables.Contains(name))
					Variables.Add(name);
			}

			/// <summary>
			/// Returns false and stores no manager when there are no conditions. Otherwise it
			/// rebuilds Expressions and Variables from scratch, so it can be called again after the
			/// conditions change.
			/// </summary>
			public virtual bool Prepere(CalculatingConditionsManager manager)
			{
				if (!HasConditions)
					return false;
				Manager = manager;
				Expressions.Clear();
				Variables.Clear();
				foreach (var condition in Conditions)
				{
					ICompiledExpression compiled = ODataCompileHelper.Compile(
						condition, Manager?.DataProvider?.EnumValueProvider);

					Expressions.Add(new Tuple<string, IBooleanExpression>(condition, compiled));

					// A plain property name such as "Amount" on an item with a RelatedXPath
					// becomes the related path in variable form, then the provider's name
					// separator, then "Amount". Function parts become keys in the style
					// "Name('arg')".
					foreach (IExpression expressionPart in compiled.GetExpressions<IExpression>())
					{
						string name = string.Empty;
						if (expressionPart is PropertyExpression property)
							name = Manager.GetPropertyVarName(property.Name, RelatedXPath);
						else if (expressionPart is FunctionExpression function)
							name = Manager.GetFuncVarName(function.Name, function.Argument);

						AddVariable(name);
					}
				}
				// Registers the bound field itself, so an edit to it also dirties this item.
				if (!string.IsNullOrEmpty(RelatedXPath))
					AddVariable(Manager.GetPropertyVarName(RelatedXPath));
				return true;
			}

			/// <summary>
			/// Each compiled expression calls back into Get on this item for its values. Prepere
			/// must have run first, or Expressions is empty and nothing is computed.
			/// </summary>
			public void Evaluate()
			{
				if (HasConditions)
				{
					ComputedSubResults.Clear();
					foreach (var item in Expressions)
					{
						var result = item.Item2.Evaluate(this);
						ComputedSubResults[item.Item1] = result;
					}
				}
			}

			public void Raise(bool refreshAll = false)
			{
				var updatedProperties = refreshAll ? new List<string>() : VariablesThatTriggeredExecution.Distinct().ToList();

				VariablesThatTriggeredExecution.Clear();
				IsDirty = false;
				RaiseAction?.Invoke(updatedProperties);
			}

			/// <summary>
			/// Passing false drops the collected triggers as well as the flag.
			/// </summary>
			public void SetDirty(bool isDirty, string variable)
			{
				if (isDirty)
					VariablesThatTriggeredExecution.Add(variable);
				else
					VariablesThatTriggeredExecution.Clear();
				IsDirty = isDirty;
			}

			/// <summary>
			/// Parent lets $HasValue, $CurrentRow and $SelectedRowsCount resolve relative to the
			/// owning UI item.
			/// </summary>
			public object Get(PropertyExpression property)
			{
				return Manager.GetVariableValue(property.Name, Parent);
			}
			public object Get(FunctionExpression function)
			{
				// The function argument is passed as its string form, or null when there is none.
				return Manager.DataProvider.InvokeDataFunction(function.Name, function.Argument?.ToString());
			}

			/// <summary>
			/// Clear calls this on every item before dropping the list, so an item must not be used
			/// afterwards.
			/// </summary>
			public virtual void Dispose()
			{
				Parent = null;
				RaiseAction = null;
				ComputedSubResults = null;
				Expressions = null;
				Variables = null;
			}
		}

		/// <summary>
		/// Holds only "$" variables; business values are always read back from DataProvider.
		/// </summary>
		protected Dictionary<string, object> Data;
		/// <summary>
		/// Pending changes keyed by name; a later change to the same name within a scope replaces
		/// the earlier value.
		/// </summary>
		private Dictionary<string, object> ChangesToUpdate;
		protected List<ConditionItem> Items;
		/// <summary>
		/// Maps each dependency name to the items reading it. An item listed twice here only
		/// produces duplicate trigger names, which Raise removes.
		/// </summary>
		private Dictionary<string, List<ConditionItem>> ItemsModifiers;
		protected bool BeginUpdateDataScope { get; private set; }
		protected string DataName => DataProvider.DataName;
		protected IFormDataProvider DataProvider { get; private set; }
		protected object lockObject = new object();
		/// <summary>
		/// Names starting with "$" are form-state variables; anything else is a business-data path
		/// in variable form.
		/// </summary>
		public static bool IsVariable(string name) => name.StartsWith("$");

		/// <summary>
		/// For example, with DataName "Doc", separator "/" and name separator ".", "Doc/Order/Id"
		/// becomes "/Order/Id", then ".Order.Id", then "Order.Id". The root check is a plain prefix
		/// test.
		/// </summary>
		private string XPathToVariable(string xPath)
		{
			string path;
			if (xPath.StartsWith(DataName))
				path = xPath.Substring(DataName.Length).Replace(XPathExtensions.Separator, DataProvider.NameSeparator);
			else
				path = xPath.Replace(XPathExtensions.Separator, DataProvider.NameSeparator);

			return path.Trim(DataProvider.NameSeparator.ToCharArray());
		}
		private string VariableToXPath(string name)
		{
			return XPathExtensions.JoinWithRoot(DataName, name.Replace(DataProvider.NameSeparator, XPathExtensions.Separator));
		}
		/// <summary>
		/// "$CurrentRow.Price" with uiName "Lines" gives key "$CurrentRow.Lines", item "Lines" and
		/// field "Price". "$CurrentRow.Orders.Price" names its grid explicitly, and any parts after
		/// the third are ignored. A bare "$CurrentRow" returns false.
		/// </summary>
		private bool GetCurrentRowVariable(string name, string uiName, out string key, out string item, out string field)
		{
			key = string.Empty;
			item = string.Empty;
			field = string.Empty;
			var splitted = name.Split('.');
			if (splitted.Count() < 2 || !splitted[0].Equals("$CurrentRow"))
				return false;
			if (splitted.Count() == 2)
			{
				key = "$CurrentRow." + uiName;
				item = uiName;
				field = splitted[1];
			}
			else
			{
				key = "$CurrentRow." + splitted[1];
				item = splitted[1];
				field = splitted[2];
			}
			return true;
		}
		/// <summary>
		/// Returns an empty string unless SetCurrentRow stored an int index for the grid. When the
		/// named grid is not the parent, it is looked up by name in the UI tree. With row 3 on
		/// "Lines", the result is the indexed Lines element joined with the field.
		/// </summary>
		private string CurrentRowToXPath(string name, UIItem parent)
		{
			string path = string.Empty;
			if (GetCurrentRowVariable(name, parent?.Name, out var key, out var item, out var field) && Data.ContainsKey(key))
			{
				var data = Data[key];
				if (data is int ri)
				{
					if (!item.Equals(parent?.Name))
						parent = DataProvider.RootUIItem.FindItemByPredicate(it => it.Name.Equals(item), false);

					if (parent != null)
					{
						path = XPathExtensions.MakeElementIndex(parent.XPath, ri);
						path = XPathExtensions.JoinWithRoot(path, field);
					}
				}
			}
			return path;
		}
		protected string GetDictVarName(string name) => $"$Dictionary('{name}')";
		/// <summary>
		/// Turns expression property names into the variable form used as ItemsModifiers keys. A
		/// name containing the name separator is rooted and converted back, which also strips the
		/// root. A name containing an XPath separator is converted directly. A bare name is
		/// prefixed with the related path, and "$" names pass through unchanged.
		/// </summary>
		protected string GetPropertyVarName(string name, string relatedXPath = null)
		{
			if (!IsVariable(name))
			{
				if (name.Contains(DataProvider.NameSeparator))
					name = XPathExtensions.JoinWithRoot(name.Replace(DataProvider.NameSeparator, XPathExtensions.Separator));
				if (name.Contains(XPathExtensions.Separator))
					return XPathToVariable(name);
				if (!string.IsNullOrEmpty(relatedXPath))
					return XPathToVariable(relatedXPath) + DataProvider.NameSeparator + name;
			}
			return name;
		}
		/// <summary>
		/// A null argument gives "Fn()", the string "x" gives "Fn('x')", and 5 gives "Fn(5)". A
		/// function named $Dictionary with a string argument therefore keys to the same entry that
		/// SetDictionaryData writes.
		/// </summary>
		protected string GetFuncVarName(string name, object arg)
		{
			if (arg == null)
				return name + "()";
			if (arg.GetType() == typeof(string))
				return string.Format("{0}('{1}')", name, arg);
			return string.Format("{0}({1})", name, arg);
		}

		public CalculatingConditionsManager()
		{
			BeginUpdateDataScope = false;
			Data = new Dictionary<string, object>();
			ChangesToUpdate = new Dictionary<string, object>();
			Items = new List<ConditionItem>();
			ItemsModifiers = new Dictionary<string, List<ConditionItem>>();
		}

		public void Initialize(IFormDataProvider dataProvider)
		{
			DataProvider = dataProvider;
		}

		/// <summary>
		/// Resets the data, drops the dependency index and disposes all items, so items must be
		/// added again with AddItem.
		/// </summary>
		public void Clear()
		{
			lock (lockObject)
			{
				SetInitialState();
				ItemsModifiers.Clear();
				Items.ForEach(x => x.Dispose());
				Items.Clear();
			}
		}

		public void SetInitialState()
		{
			lock (lockObject)
			{
				BeginUpdateDataScope = false;
				Data.Clear();
				ChangesToUpdate.Clear();
			}
		}

		private object GetBusinessValue(string name, bool byXPath)
		{
			string path = byXPath ? name : VariableToXPath(name);
			return DataProvider.GetValueByXPath(path);
		}
		private object GetCurrentRowValue(string name, UIItem parent)
		{
			string path = CurrentRowToXPath(name, parent);
			if (!string.IsNullOrEmpty(path))
				return GetBusinessValue(path, true);
			return null;
		}
		/// <summary>
		/// Qualifies a bare name with the parent's name to match the key that SetSelectedRowsCount
		/// writes. It returns 0 when there is no parent, no entry, or a value that is not an int.
		/// </summary>
		private object GetSelectedRowsCount(string variable, UIItem parent)
		{
			if (parent != null)
			{
				if (!variable.Contains('.'))
					variable = variable + "." + parent.Name;
				if (Data.ContainsKey(variable))
				{
					var data = Data[variable];
					if (data is int i)
						return i;
				}
			}
			return 0;
		}
		/// <summary>
		/// Fallbacks for flags that were never set. $IsEdited, $IsNew and $NavigationPosition fall
		/// through to null.
		/// </summary>
		private object GetDefaultValue(string name)
		{
			if (name.Equals("$IsModified"))
				return false;
			if (name.Equals("$IsLinkAvailable"))
				return false;
			if (name.Equals("$IsNavigationAvailable"))
				return false;
			if (name.StartsWith("$SelectedRowsCount"))
				return 0;
			return null;
		}
		/// <summary>
		/// The order matters. Stored Data is checked before the $CurrentRow handling, so a
		/// grid-qualified "$CurrentRow.Lines" returns the row index itself, while a three-part name
		/// reads the cell value.
		/// </summary>
		private object GetVariableValue(string name, UIItem parent)
		{
			if (!IsVariable(name))
				return GetBusinessValue(name, false);
			if (name == "$HasValue")
				return !string.IsNullOrEmpty(parent?.GetValue()?.ToString());
			if (Data.ContainsKey(name))
				return Data[name];
			if (name.StartsWith("$CurrentRow"))
				return GetCurrentRowValue(name, parent);
			if (name.StartsWith("$SelectedRowsCount"))
				return GetSelectedRowsCount(name, parent);
			if (DataProvider.TryGetVariableValue(name, out var custom))
				return custom;
			return GetDefaultValue(name);
		}

		/// <summary>
		/// Qualifies grid-relative names with the parent's name, turning "$SelectedRowsCount" into
		/// "$SelectedRowsCount.Lines" and "$CurrentRow.Price" into "$CurrentRow.Lines.Price", so
		/// they match the keys the setters produce.
		/// </summary>
		private void AddVariable(string variable, ConditionItem item)
		{
			if (item.Parent != null)
			{
				if (variable.StartsWith("$SelectedRowsCount") && !variable.Contains('.'))
					variable = variable + "." + item.Parent.Name;
				if (variable.StartsWith("$CurrentRow"))
				{
					var part = variable.Split('.');
					if (part.Count() == 2)
						variable = $"{part[0]}.{item.Parent.Name}.{part[1]}";
				}
			}
			if (!ItemsModifiers.ContainsKey(variable))
				ItemsModifiers.Add(variable, new List<ConditionItem>());
			ItemsModifiers[variable].Add(item);
		}

		/// <summary>
		/// The result of Prepere is ignored. An item without conditions is still kept, and it is
		/// registered only under additionalVars, with empty entries skipped.
		/// </summary>
		protected void AddItem(ConditionItem item, params string[] additionalVars)
		{
			item.Prepere(this);
			Items.Add(item);
			foreach (var variable in item.Variables)
				AddVariable(variable, item);
			foreach (var var in additionalVars.Where(x => !string.IsNullOrEmpty(x)))
				AddVariable(var, item);
		}

		/// <summary>
		/// Returns the previous flag, but EndUpdateData always clears it, so this class does not
		/// restore nested scopes.
		/// </summary>
		public object BeginUpdateData()
		{
			var old = BeginUpdateDataScope;
			BeginUpdateDataScope = true;
			return old;
		}

		/// <summary>
		/// With dontUpdate, the pending changes stay queued until the next DoUpdateData. With raise
		/// false, they are copied without dirtying or raising any items.
		/// </summary>
		public void EndUpdateData(bool raise = true, bool refreshAll = false, bool dontUpdate = false)
		{
			BeginUpdateDataScope = false;
			if (!dontUpdate)
				DoUpdateData(raise, refreshAll);
		}

		/// <summary>
		/// Always returns true, so callers always follow up with SetModified, which is a second
		/// change and, outside a scope, a second pass.
		/// </summary>
		private bool AddDataChange(string name, object value = null)
		{
			ChangesToUpdate[name] = value;
			if (!BeginUpdateDataScope)
				DoUpdateData(true);
			return true;
		}

		/// <summary>
		/// Items are selected before the copy, so the $CurrentRow paths in SelectItemsToUpdate use
		/// the row indexes stored before this batch.
		/// </summary>
		private void DoUpdateData(bool raise, bool refreshAll = false)
		{
			if (raise)
				SelectItemsToUpdate(ChangesToUpdate.Select(x => x.Key));
			CopyChangesToData();
			ChangesToUpdate.Clear();
			if (raise)
				Raise(refreshAll);
		}

		/// <summary>
		/// The first pass matches keys directly, removing element indexes from business paths so
		/// that a row edit hits list-level dependencies. A "$CurrentRow.Lines" change also dirties
		/// the "$CurrentRow.Lines.*" keys. The second pass dirties every business or current-row
		/// dependency whose path starts with a changed path, so a change to a parent covers its
		/// children.
		/// </summary>
		private void SelectItemsToUpdate(IEnumerable<string> changes)
		{
			foreach (var change in changes)
			{
				string variable = IsVariable(change) ? change : change.RemoveElementIndexes();
				if (ItemsModifiers.ContainsKey(variable))
				{
					string vnorm = IsVariable(change) ? change : VariableToXPath(change);
					ItemsModifiers[variable].ForEach(x => x.SetDirty(true, vnorm));
				}
				if (IsVariable(change) && change.StartsWith("$CurrentRow"))
					foreach (var modifier in ItemsModifiers.Where(x => x.Key.StartsWith(change + ".")))
						modifier.Value.ForEach(x => x.SetDirty(true, change));
			}

			foreach (var change in changes.Where(x => !IsVariable(x)))
			{
				string xPath = change.RemoveElementIndexes();
				var vars = ItemsModifiers.Where(x => !IsVariable(x.Key) || x.Key.StartsWith("$CurrentRow"));
				foreach (var modifier in vars)
					foreach (var item in modifier.Value)
					{
						string path = string.Empty;
						if (!IsVariable(modifier.Key))
							path = modifier.Key;
						else if (modifier.Key.StartsWith("$CurrentRow"))
							path = XPathToVariable(CurrentRowToXPath(modifier.Key, item.Parent)).RemoveElementIndexes();
						if (!string.IsNullOrEmpty(path) && path.StartsWith(xPath))
							item.SetDirty(true, VariableToXPath(change));
					}
			}
		}

		private void CopyChangesToData()
		{
			foreach (var x in ChangesToUpdate)
				if (IsVariable(x.Key))
					Data[x.Key] = x.Value;
		}
		/// <summary>
		/// Takes a snapshot of the dirty items before invoking any callbacks.
		/// </summary>
		private void Raise(bool refreshAll)
		{
			foreach (var item in Items.Where(x => x.IsDirty | refreshAll).ToList())
				item.Raise(refreshAll);
		}

		public void SetEditStatus(bool isEdited)
		{
			AddDataChange("$IsEdited", isEdited);
		}

		public void SetNewStatus(bool isNew)
		{
			AddDataChange("$IsNew", isNew);
		}

		public void SetModified(bool isModified)
		{
			AddDataChange("$IsModified", isModified);
		}

		public void SetSelectedRowsCount(string uiItemName, int count)
		{
			AddDataChange("$SelectedRowsCount." + uiItemName, count);
		}

		public void SetCurrentRow(string uiItemName, int currentRow)
		{
			AddDataChange("$CurrentRow." + uiItemName, currentRow);
		}

		public void SetLinkStatus(bool isAvailable)
		{
			AddDataChange("$IsLinkAvailable", isAvailable);
		}

		public void SetNavigationStatus(bool isAvailable)
		{
			AddDataChange("$IsNavigationAvailable", isAvailable);
		}

		/// <summary>
		/// First and NONE map to "First", ONLY and ONLYIN keep their own names, and every other
		/// position maps to "MID"; the result is stored as a string.
		/// </summary>
		public void SetNavigationPosition(App.Interfaces.Enums.CardIndexPosition cardIndexPosition)
		{
			string navigationPosition = string.Empty;
			switch (cardIndexPosition)
			{
				case App.Interfaces.Enums.CardIndexPosition.First:
				case App.Interfaces.Enums.CardIndexPosition.NONE:
					navigationPosition = App.Interfaces.Enums.CardIndexPosition.First.ToString();
					break;
				case App.Interfaces.Enums.CardIndexPosition.ONLY:
				case App.Interfaces.Enums.CardIndexPosition.ONLYIN:
					navigationPosition = cardIndexPosition.ToString();
					break;
				default:
					navigationPosition = App.Interfaces.Enums.CardIndexPosition.MID.ToString();
					break;
			}
			AddDataChange("$NavigationPosition", navigationPosition.ToString());
		}

		public void SetDictionaryData(string elementName, object value)
		{
			AddDataChange(GetDictVarName(elementName), value);
		}

		/// <summary>
		/// The value only drives dirty selection, because CopyChangesToData keeps only "$" keys.
		/// </summary>
		public void SetBusinessData(string xPath, object value)
		{
			var variable = XPathToVariable(xPath);
			if (AddDataChange(variable, value))
				SetModified(true);
		}

		/// <summary>
		/// Each path is queued with a null value. An empty sequence queues nothing and leaves
		/// $IsModified untouched.
		/// </summary>
		public void MarkChangedBusinessData(IEnumerable<string> xPaths)
		{
			bool modified = false;
			foreach (var xPath in xPaths)
			{
				var variable = XPathToVariable(xPath);
				modified |= AddDataChange(variable);
			}
			if (modified)
				SetModified(true);
		}

		/// <summary>
		/// The root path strips to an empty name, which is then treated as a change at the top of
		/// the business data.
		/// </summary>
		public void MarkChangedBusinessData()
		{
			var variable = XPathToVariable(DataName);
			if (AddDataChange(variable))
				SetModified(true);
		}
	}
}
