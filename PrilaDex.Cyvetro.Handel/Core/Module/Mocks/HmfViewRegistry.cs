/*
 * Implements IHmfViewRegistry with the explicit members AddSettingsView and ClearRegistry. Both
 * throw NotSupportedException, so the registry neither adds nor clears any settings view.
 */
using System;
using PrilaDex.Handel.Interfaces.HmfInterop;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Mocks
{
    public class HmfViewRegistry : IHmfViewRegistry
    {
        void IHmfViewRegistry.AddSettingsView(Type viewType, TreeNode node, TreeNode groupNode)
        {
            throw new NotSupportedException();
        }

        void IHmfViewRegistry.ClearRegistry()
        {
            throw new NotSupportedException();
        }
    }
}
