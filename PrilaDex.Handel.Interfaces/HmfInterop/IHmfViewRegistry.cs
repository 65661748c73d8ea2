/*
 * Registers settings view types under tree nodes and group nodes, and clears that registry.
 */
using System;

namespace PrilaDex.Handel.Interfaces.HmfInterop
{
    public interface IHmfViewRegistry
    {
        void AddSettingsView(Type viewType, TreeNode node, TreeNode groupNode);

        void ClearRegistry();
    }
}
