/*
 * Groups several condition managers behind one ICalculatingConditionsManager and forwards every
 * state and lifecycle call to each member in list order, so callers can drive the whole group as a
 * single manager. Initialize swaps in the member list, and Get<T> picks out one member by its
 * concrete type. BeginUpdateData gathers one result per member into an array, while EndUpdateData
 * forwards only its flags.
 */
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers
{
    public class CalculatingConditionsManagers : IEnumerable<ICalculatingConditionsManager>, ICalculatingConditionsManager
    {
        /// <summary>
        /// Starts empty, so forwarding calls made before Initialize do nothing, and BeginUpdateData
        /// returns null.
        /// </summary>
        List<ICalculatingConditionsManager> Managers;

        public CalculatingConditionsManagers()
        {
            Managers = new List<ICalculatingConditionsManager>();
        }

        /// <summary>
        /// The type test also matches subclasses of T. Single throws when no member matches, or
        /// when more than one does, so each concrete manager type is expected to appear once.
        /// </summary>
        public T Get<T>() where T: CalculatingConditionsManager
        {
            return Managers.Where(x => x is T).Single() as T;
        }

        /// <summary>
        /// ToList copies the sequence, so later changes to the source collection are not seen. The
        /// previous members are dropped without being cleared.
        /// </summary>
        public void Initialize(IEnumerable<ICalculatingConditionsManager> managers)
        {
            Managers = managers.ToList();
        }

        public IEnumerator<ICalculatingConditionsManager> GetEnumerator()
        {
            return Managers.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return Managers.GetEnumerator();
        }

        public void Clear()
        {
            Managers.ForEach(x => x.Clear());
        }

        public void SetInitialState()
        {
            Managers.ForEach(x => x.SetInitialState());
        }

        /// <summary>
        /// Returns null when there are no members. Otherwise it returns an object array with one
        /// entry per member, in list order: two members give a two-element array whose first entry
        /// comes from the first member.
        /// </summary>
        public object BeginUpdateData()
        {
            if (Managers.Count() == 0)
            {
                return null;
            }

            var result = new object[Managers.Count()];
            int index = 0;
            foreach (var manager in Managers)
            {
                result[index] = manager.BeginUpdateData();
                index++;
            }
            return result;
        }

        /// <summary>
        /// Each member receives the same three flags. The array built by BeginUpdateData is not
        /// consulted here.
        /// </summary>
        public void EndUpdateData(bool raise = true, bool refreshAll = false, bool dontUpdate = false)
        {
            Managers.ForEach(x => x.EndUpdateData(raise, refreshAll, dontUpdate));
        }

        public void SetEditStatus(bool isEdited)
        {
            Managers.ForEach(x => x.SetEditStatus(isEdited));
        }

        public void SetNewStatus(bool isNew)
        {
            Managers.ForEach(x => x.SetNewStatus(isNew));
        }

        public void SetModified(bool isModified)
        {
            Managers.ForEach(x => x.SetModified(isModified));
        }

        public void SetSelectedRowsCount(string uiItemName, int count)
        {
            Managers.ForEach(x => x.SetSelectedRowsCount(uiItemName, count));
        }

        public void SetCurrentRow(string uiItemName, int currentRow)
        {
            Managers.ForEach(x => x.SetCurrentRow(uiItemName, currentRow));
        }

        public void SetLinkStatus(bool isAvailable)
        {
            Managers.ForEach(x => x.SetLinkStatus(isAvailable));
        }

        public void SetNavigationStatus(bool isAvailable)
        {
            Managers.ForEach(x => x.SetNavigationStatus(isAvailable));
        }

        public void SetNavigationPosition(CardIndexPosition cardIndexPosition)
        {
            Managers.ForEach(x => x.SetNavigationPosition(cardIndexPosition));
        }

        public void SetDictionaryData(string elementName, object value)
        {
            Managers.ForEach(x => x.SetDictionaryData(elementName, value));
        }

        public void SetBusinessData(string xPath, object value)
        {
            Managers.ForEach(x => x.SetBusinessData(xPath, value));
        }

        public void MarkChangedBusinessData(IEnumerable<string> xPaths)
        {
            Managers.ForEach(x => x.MarkChangedBusinessData(xPaths));
        }

        public void MarkChangedBusinessData()
        {
            Managers.ForEach(x => x.MarkChangedBusinessData());
        }
    }
}
