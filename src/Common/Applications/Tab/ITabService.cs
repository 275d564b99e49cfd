/*
 * Contracts for the main tab control: ITabService selects tabs and shows or hides them, and each
 * tab is an ITabItem whose Module holds a LabModules value as an int.
 */
namespace Quest.Tuning.Common.Applications.Tab
{
    public interface ITabItem
    {
        /// <summary>
        /// The LabModules value of the tab.
        /// </summary>
        int Module { get; }
    }

    public interface ITabService
    {
        ITabItem SelectedTabItem { get; }

        ITabItem PrevTabItem { get; }

        void PerformSelectTabModule(LabModules aModule);

        void SetModuleVisibility(LabModules aModule, bool aVisible);
    }
}
