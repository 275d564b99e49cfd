/*
 * Coordinates the shell window and every module controller exported to the container. The
 * constructor creates the shell view model, publishes its view through ShellService and gathers
 * lazy exports. Initialize wires the shell's commands and views and then initializes each module
 * before the tab controller. Run shows the shell and then starts the modules and the tab
 * controller, and Shutdown closes, shuts down and releases them all. It also hooks the shell's
 * Closing event so that any module can veto closing, and it supplies the F1 help and
 * window-message commands the shell invokes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Waf.Applications;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Common.Business.DebugLog;
using Quest.Tuning.Common.Applications;
using Quest.Tuning.SQLSvr.Applications.Main.Services;
using Quest.Tuning.SQLSvr.Applications.Main.ViewModels;
using Quest.Tuning.SQLSvr.Applications.Common.Services;
using Quest.Tuning.SQLSvr.Applications.Common.Interfaces;
using Quest.Tuning.SQLSvr.Applications.Common.Controllers;
using Quest.Tuning.SQLSvr.Business.Common;
using Quest.Tuning.Common.Applications.Tab;
using Quest.Tuning.Common.Business.Integration;
using System.ComponentModel;
using Quest.Tuning.SQLSvr.Business.Common.Integration;


namespace Quest.Tuning.SQLSvr.Applications.Main.Controllers
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class ModulesController : Controller
    {
        private readonly CompositionContainer FContainer;
        /// <summary>
        /// Each Lazy creates its module controller on the first read of Value, which happens in the
        /// Initialize loop.
        /// </summary>
        private IEnumerable<Lazy<IModuleController>> FModuleControllers;
        private Lazy<ModulesViewModel> FModulesViewModel;
        private Lazy<ShellViewModel> FShellViewModel;
        private Lazy<TWpfQSOI> FWpfQSOI;
        private Lazy<TabController> FTabController;

        // For Help Service IoC
        private readonly DelegateCommand FF1HelpCmd;
        private readonly DelegateCommand FWndProcCmd;

        [ImportingConstructor]
        public ModulesController(CompositionContainer aContainer, ShellService aShellService, Lazy<TabController> aTabController)
        {
            FContainer = aContainer;

            // The first view that should be created is the shell. All other views should be created on demand by the controller or service.
            // Set the shell view in ShellService
            FShellViewModel = aContainer.GetExport<ShellViewModel>();
            // Reading Value here creates the shell view model and its view before any other view,
            // then publishes that view through the shared ShellService.
            aShellService.ShellView = FShellViewModel.Value.View;

            FWpfQSOI = aContainer.GetExport<TWpfQSOI>();
           FModulesViewModel = aContainer.GetExport<ModulesViewModel>();

            FTabController = aTabController;

            // Collects every IModuleController export without creating any of them yet.
            FModuleControllers = FContainer.GetExports<IModuleController>();

            // Help Service IoC
            this.FF1HelpCmd = new DelegateCommand(this.F1Help);
            this.FWndProcCmd = new DelegateCommand(this.WndProc);

            // Subscribing here lets closing the shell ask each module whether it may close; see
            // FShellViewModel_Closing.
            this.FShellViewModel.Value.Closing += this.FShellViewModel_Closing;

            TQPIProcessor.Init();
        }

        public void Initialize()
        {
            // Help Service IoC
            FShellViewModel.Value.F1HelpCmd = FF1HelpCmd;
            FShellViewModel.Value.WndProcCmd = FWndProcCmd;

            // GetTabView forces the tab view model into existence, so the tab view exists before
            // the tab controller's Initialize binds commands into it.
            FModulesViewModel.Value.MainTabView = FTabController.Value.GetTabView();
            FModulesViewModel.Value.ShellService = FContainer.GetExportedValue<IShellService>();

            // Initialize child controllers
            foreach (Lazy<IModuleController> lModuleController in FModuleControllers)
                lModuleController.Value.Initialize();
            
            // Runs after all modules; its Initialize also applies the stored community-tab
            // visibility.
            FTabController.Value.Initialize();
        }

        public void Run()
        {
            // The modules view is set as main content before Show, so the shell first appears with
            // its content in place.
            FShellViewModel.Value.MainContentView = FModulesViewModel.Value.View;
            FShellViewModel.Value.Show();

            // InitDirect is called only after Show and receives the shell view together with the
            // log file path, name, size limit and file count from TBaseLogMessage.
            FWpfQSOI.Value.InitDirect(0u, TBaseLogMessage.LogFilePath, TBaseLogMessage.LogFileName, TBaseLogMessage.LogFileMaxSize, TBaseLogMessage.LogFileTotal, FShellViewModel.Value.View);
            
            // Run child controllers
            foreach (Lazy<IModuleController> lModuleController in FModuleControllers)
                lModuleController.Value.Run();

            // Starting the tab controller last means the Statistics tab is selected after every
            // module has run.
            FTabController.Value.Run();
        }

        public void Shutdown()
        {
            // Every module gets Closing before any module is shut down, and TWpfQSOI is cleaned up
            // before the tab controller and modules are released.
            foreach (Lazy<IModuleController> lModuleController in FModuleControllers)
                lModuleController.Value.Closing();

            FWpfQSOI.Value.Cleanup();

            FTabController.Value.Shutdown();
            FContainer.ReleaseExport(FTabController);
            FTabController = null;

            foreach (Lazy<IModuleController> lModuleController in FModuleControllers)
            {
                lModuleController.Value.Shutdown();
                // ReleaseExport lets the container dispose the NonShared parts it created for this
                // export.
                FContainer.ReleaseExport(lModuleController);
            }
            // After Shutdown every Lazy field is null, so this controller cannot be initialized or
            // run again.
            FModuleControllers = null;

            FContainer.ReleaseExport(FShellViewModel);
            FShellViewModel = null;

            FContainer.ReleaseExport(FModulesViewModel);
            FModulesViewModel = null;

            FContainer.ReleaseExport(FWpfQSOI);
            FWpfQSOI = null;
        }

        // Help Service IoC
        private void WndProc(object aWParam)
        {
            WndProcMessage lMessage = aWParam as WndProcMessage;
            // The parameter is cast to WndProcMessage, and its WParam is handed to ParseQAITXml as
            // an int.
            TCmdLineProcessor.ParseQAITXml(lMessage.WParam.ToInt32());
        }

        /// <summary>
        /// Stops at the first module whose CanClosing returns false and cancels the close, so later
        /// modules are not asked; if all modules agree, e is left unchanged.
        /// </summary>
        private void FShellViewModel_Closing(object sender, CancelEventArgs e)
        {
            foreach (Lazy<IModuleController> lModuleController in FModuleControllers)
            {
                if (!lModuleController.Value.CanClosing())
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        // Help Service IoC
        private void F1Help()
        {
            // Both services are fetched on each keypress and released in finally, even if reading
            // the selected tab throws.
            Lazy<IHelpService> lHelpSrv = FContainer.GetExport<IHelpService>();
            Lazy<ITabService> lTabSrv = FContainer.GetExport<ITabService>();
            try
            {
                ITabItem lTabItem = lTabSrv.Value.SelectedTabItem;
                // The selected tab's Module value is cast to LabModules to pick a topic: its own
                // id for Laboratory and for SupportBundle, -1 for Community, Options and any
                // module not listed, and no help call at all for the five modules grouped
                // together.
                LabModules lLabModule = (LabModules)lTabItem.Module;
                switch (lLabModule)
                {
                    case LabModules.Community:
                        lHelpSrv.Value.ShowSqlHelpTopic(-1);
                        break;
                    case LabModules.Laboratory:
                        lHelpSrv.Value.ShowSqlHelpTopic(1038);
                        break;
                    case LabModules.SupportBundle:
                        lHelpSrv.Value.ShowSqlHelpTopic(1045);
                        break;
                    case LabModules.Options:
                        lHelpSrv.Value.ShowSqlHelpTopic(-1);
                        break;
                    case LabModules.SqlScanner:
                    case LabModules.Statistics:
                    case LabModules.SqlOptimizer:
                    case LabModules.IndexOptimizer:
                    case LabModules.PlanControl:
                        break;
                    default:
                        lHelpSrv.Value.ShowSqlHelpTopic(-1);
                        break;
                }
            }
            finally
            {
                FContainer.ReleaseExport(lHelpSrv);
                FContainer.ReleaseExport(lTabSrv);
            }
        }
    }
}
