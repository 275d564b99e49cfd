/*
 * Keeps one TabItem for each LabModules value and tracks which item is selected and which was
 * selected before it. The constructor fills the table from Enum.GetValues, so later lookups by any
 * defined module succeed. Selecting a tab updates both references, while hiding or showing a tab
 * only sets a flag on its item and leaves the selection alone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Quest.Tuning.Common.Applications.Tab
{
    /// <summary>
    /// Holds one tab item per LabModules value and the selection among them; shared, so that every
    /// importer sees the same selection.
    /// </summary>
    [Export(typeof(ITabService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class TabService : ITabService
    {
        private readonly Dictionary<LabModules, TabItem> FTabItems = new Dictionary<LabModules, TabItem>();
        private ITabItem FSelectedTabItem;
        private ITabItem FPrevTabItem;

        public TabService()
        {
            foreach (LabModules lModule in Enum.GetValues(typeof(LabModules)))
                FTabItems.Add(lModule, new TabItem(lModule));
        }

        public IReadOnlyDictionary<LabModules, TabItem> TabItems { get { return FTabItems; } }

        public ITabItem SelectedTabItem { get { return FSelectedTabItem; } }

        public ITabItem PrevTabItem { get { return FPrevTabItem; } }

        public void PerformSelectTabModule(LabModules aModule)
        {
            // Every defined module is in the table, so only a value outside the enum reaches a
            // KeyNotFoundException here.
            TabItem lTabItem = FTabItems[aModule];
            // Selecting the tab that is already selected changes nothing. For example, after
            // Laboratory, Community, Community, PrevTabItem is still Laboratory rather than
            // Community.
            if (lTabItem != FSelectedTabItem)
            {
                // On the very first selection, the previous item becomes null.
                FPrevTabItem = FSelectedTabItem;
                FSelectedTabItem = lTabItem;
            }
        }

        public void SetModuleVisibility(LabModules aModule, bool aVisible)
        {
            // Only the flag changes; a hidden tab can stay selected here.
            FTabItems[aModule].IsVisible = aVisible;
        }
    }

    internal class TabItem : ITabItem
    {
        public TabItem(LabModules aModule)
        {
            // Stored as an int because ITabItem exposes Module that way.
            Module = (int)aModule;
            IsVisible = true;
        }

        public int Module { get; private set; }

        public bool IsVisible { get; set; }
    }
}
