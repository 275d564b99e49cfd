/*
 * Serves as the view model for the modules view, exposing the main tab view and the shell service
 * for binding. ModulesController fills both properties in its Initialize and later sets this view
 * as the shell's main content, and each setter notifies only when the reference changes.
 */
using System.ComponentModel.Composition;
using System.Waf.Applications;
using Quest.Tuning.SQLSvr.Applications.Common.Services;
using Quest.Tuning.SQLSvr.Applications.Main.Views;

namespace Quest.Tuning.SQLSvr.Applications.Main.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class ModulesViewModel : ViewModel<IModulesView>
    {
        private const string C_MainTabView = "MainTabView";
        private const string C_ShellService = "ShellService";

        private IShellService FShellService;
        private object FMainTabView;

        public object MainTabView
        {
            get { return FMainTabView; }
            set
            {
                if (FMainTabView != value)
                {
                    FMainTabView = value;
                    RaisePropertyChanged(C_MainTabView);
                }
            }
        }

        public IShellService ShellService
        {
            get { return FShellService; }
            set
            {
                if (FShellService != value)
                {
                    FShellService = value;
                    RaisePropertyChanged(C_ShellService);
                }
            }
        }

        /// <summary>
        /// MEF supplies the modules view, and both properties stay null until
        /// ModulesController.Initialize assigns them.
        /// </summary>
        [ImportingConstructor]
        public ModulesViewModel(IModulesView aView) : base(aView)
        { }
    }
}
