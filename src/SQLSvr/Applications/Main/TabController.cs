/*
 * Drives the main tab strip. It builds one command per tab-strip action and binds them all into
 * MainTabViewModel in Initialize. Each command leads to a tab switch through ITabService, a dialog
 * taken from the container, or an action code sent to IWinProxyService. Search maps the view
 * model's engine name to a URL template and hands the engine, URL and text to the proxy's
 * MainTabSearch delegate. ModulesController calls Initialize and then Run, which selects the
 * Statistics tab, while Shutdown releases and nulls the three lazy imports.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Net;
using System.Windows;
using System.Windows.Input;
using System.Waf.Applications;
using Quest.Tuning.SQLSvr.Applications.Common.Controllers;
using Quest.Tuning.SQLSvr.Applications.Common.Interfaces;
using Quest.Tuning.SQLSvr.Applications.Common.Services;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Common.Applications;
using Quest.Tuning.Common.Applications.Tab;
using Quest.Tuning.Common.Applications.ViewModels;
using Quest.Tuning.SQLSvr.Business.Common;
using Quest.Tuning.SQLSvr.Business.Common.Integration;
using Quest.Tuning.SQLSvr.Applications.Main.Views;


namespace Quest.Tuning.SQLSvr.Applications.Main
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class TabController : Controller
    {
        private readonly CompositionContainer FContainer;
        private Lazy<ITabService> FMainTabService;
        private Lazy<IWinProxyService> FWinProxyService;
        private Lazy<MainTabViewModel> FMainTabViewModel;

        private readonly ICommand FShowConnManagerWindowCmd;
        private readonly ICommand FShowOptionCmd;
        private readonly ICommand FShowHelpCmd;
        private readonly ICommand FGotoSQLOptimizerCommunityCmd;
        private readonly ICommand FGotoToadWorldCmd;
        private readonly ICommand FSupportBundleCmd;
        private readonly ICommand FExperienceFeedbackCmd;
        private readonly ICommand FShowHideCommunityTabCmd;
        private readonly ICommand FReleaseNoteCmd;
        private readonly ICommand FLicensingCmd;
        private readonly ICommand FAboutCmd;
        private readonly ICommand FSearchNowCmd;

        /// <summary>
        /// Maps SearchEngine enum names to URL templates, or for the help entry to a help file
        /// path, and is filled once in the constructor.
        /// </summary>
        private Dictionary<string, string> FEngineDict;

        [ImportingConstructor]
        public TabController(CompositionContainer aContainer,
            Lazy<MainTabViewModel> aMainTabViewModel,
            Lazy<ITabService> aMainTabService,
            Lazy<IWinProxyService> aWinProxyService)
        {
            FContainer = aContainer;
            FMainTabViewModel = aMainTabViewModel;
            FMainTabService = aMainTabService;
            FWinProxyService = aWinProxyService;

            this.FShowConnManagerWindowCmd = new DelegateCommand(this.ShowConnManagerWindow);
            this.FShowOptionCmd = new DelegateCommand(this.ShowOptionWindow);
            this.FShowHelpCmd = new DelegateCommand(this.ShowHelp);
            this.FGotoSQLOptimizerCommunityCmd = new DelegateCommand(this.GotoSQLOptimizerCommunity);
            this.FGotoToadWorldCmd = new DelegateCommand(this.GotoToadWorld);
            this.FSupportBundleCmd = new DelegateCommand(this.ShowSupportBundle);
            this.FExperienceFeedbackCmd = new DelegateCommand(this.ShowExperienceFeedback);
            this.FShowHideCommunityTabCmd = new DelegateCommand(this.ShowHideCommunityTab);
            this.FReleaseNoteCmd = new DelegateCommand(this.ShowReleaseNote);
            // This is the only command with a CanExecute check, so it reports itself unavailable
            // when the application type is QDCOS.
            this.FLicensingCmd = new DelegateCommand(this.ShowLicensing, this.CanShowLicensing);
            this.FAboutCmd = new DelegateCommand(this.ShowAbout);
            this.FSearchNowCmd = new DelegateCommand(this.SearchNow);
            InitEngineDict();
        }

        private void InitEngineDict()
        {
            FEngineDict = new Dictionary<string, string>();
            // Templates differ: some hold {0} for the search text and one holds a keyword
            // placeholder. SearchNow replaces only the placeholder itself, so URLs with {0} are
            // passed on unformatted together with the raw search text.
            FEngineDict.Add(SearchEngine.Google.ToString(), "http://www.google.com/search?hl=en&source=hp&q={0}&btnG=Google+Search&rlz=1R2ADFA_enHK359&aq=f&aqi=g10&oq=)");
            FEngineDict.Add(SearchEngine.ToadWorld.ToString(), "http://www.community-portal.example/PortalSearch/Default.aspx?TwRel=True &RefName=TDM&Query=SEARCHKEYWOARDFORTOADWORLD");
            FEngineDict.Add(SearchEngine.QuestLocalSearch.ToString(), "http://203.0.113.24/search?q={0}&searchoption=sqloptimizersqlserver&site=sqloptimizersqlserver&client=sqloptimizersqlserver&proxystylesheet=sqloptimizersqlserver&output=xml_no_dtd&filter=0&x=22&y=21");
            // This entry is a local path built from GetHelpLocation plus the help file name, not a
            // web URL.
            FEngineDict.Add(SearchEngine.WebHelpSearch.ToString(), TBaseCommon.GetHelpLocation() + "QSOSS_Help.chm");
        }

        private void ShowOptionWindow()
        {
            MainTabAction(MainTabActions.Option);
        }

        private void ShowConnManagerWindow()
        {
            // Each click gets a fresh connection manager controller, which is initialized, shown
            // with ShowDialog(false) and shut down, then released in finally even if a step
            // throws.
            Lazy<ConnectionManagerController> lCtrl = FContainer.GetExport<ConnectionManagerController>();
            try
            {
                lCtrl.Value.Initialize();
                lCtrl.Value.ShowDialog(false);
                lCtrl.Value.Shutdown();
            }
            finally
            {
                FContainer.ReleaseExport(lCtrl);
            }
        }

        private void SearchNow()
        {
            string lKeyWord = "SEARCHKEYWOARDFORTOADWORLD";
            // An engine name not in FEngineDict yields an empty URL instead of a lookup failure.
            string lUrl = FEngineDict.ContainsKey(FMainTabViewModel.Value.SearchEngine) ? FEngineDict[FMainTabViewModel.Value.SearchEngine] : string.Empty;
            // For example, with the placeholder engine and the text "index scan", the Community
            // tab is selected and the placeholder is replaced by UrlEncode's "index+scan".
            if (FMainTabViewModel.Value.SearchEngine == SearchEngine.ToadWorld.ToString())
            {
                FMainTabService.Value.PerformSelectTabModule(LabModules.Community);
                lUrl = lUrl.Replace(lKeyWord, WebUtility.UrlEncode(FMainTabViewModel.Value.SearchContent));
            }
            else if (FMainTabViewModel.Value.SearchEngine == SearchEngine.WebHelpSearch.ToString())
            {
                // Do nothing for web help chm file.
            }
            else
            {
                // Every engine except the help entry selects the Community tab first.
                FMainTabService.Value.PerformSelectTabModule(LabModules.Community);
            }
    
            // The proxy receives the engine name, URL and raw text in all three branches; for the
            // help entry the URL is the help file path.
            FWinProxyService.Value.MainTabSearch.Invoke(FMainTabViewModel.Value.SearchEngine, lUrl, FMainTabViewModel.Value.SearchContent);
        }

        private void ShowAbout()
        {
            MainTabAction(MainTabActions.About);
        }

        private void ShowLicensing()
        {
            MainTabAction(MainTabActions.Licensing);
        }

        private bool CanShowLicensing()
        {
            if (TBaseCommon.GetApplicationType() == ApplicationType.QDCOS)
            {
                return false;
            }
            return true;
        }

        private void ShowReleaseNote()
        {
            MainTabAction(MainTabActions.ReleaseNote);
        }

        private void ShowHideCommunityTab()
        {
            // On show, the tab is made visible before the home page starts. On hide, the browser
            // is closed, and if Community was selected, the selection moves to the previously
            // selected tab.
            if (FMainTabViewModel.Value.IsShowCommunity)
            {
                // If the value is True, setting the visibility of Home tab should be ahead of starting the web browser.
                // That because the web browser control cannot be created under Collapsed visibility. 
                FMainTabService.Value.SetModuleVisibility(LabModules.Community, true);
                MainTabAction(MainTabActions.StartHomePage);
            }
            else
            {
                FMainTabService.Value.SetModuleVisibility(LabModules.Community, false);
                MainTabAction(MainTabActions.Close_Web_Browser);
                ITabItem lMainTabItem = FMainTabService.Value.SelectedTabItem;
                // With no selected tab there is no selection to move away from Community.
                if (lMainTabItem == null)
                    return;
                LabModules lLabModule = (LabModules)lMainTabItem.Module;
                if (lLabModule == LabModules.Community)
                {
                    FMainTabService.Value.PerformSelectTabModule((LabModules)FMainTabService.Value.PrevTabItem.Module);
                }
            }
        }

        private void ShowExperienceFeedback()
        {
            MainTabAction(MainTabActions.ExperienceFeedback);
        }

        private void ShowSupportBundle()
        {
            // Selects the SupportBundle tab before sending the action to the proxy.
            FMainTabService.Value.PerformSelectTabModule(LabModules.SupportBundle);
            MainTabAction(MainTabActions.SupportBundle);
        }

        private void GotoToadWorld()
        {
            // The tab is selected first, then IsShowCommunity is set, whose setter also stores
            // ShowHomeTab, and only then is the proxy action sent.
            FMainTabService.Value.PerformSelectTabModule(LabModules.Community);
            //If the value is True, setting the visibility of Home tab should be ahead of starting the web browser.
            //That because the web browser control cannot be created under Collapsed visibility. 
            FMainTabViewModel.Value.IsShowCommunity = true;
            MainTabAction(MainTabActions.GotoToadWorld);
        }

        private void GotoSQLOptimizerCommunity()
        {
            FMainTabService.Value.PerformSelectTabModule(LabModules.Community);
            //If the value is True, setting the visibility of Home tab should be ahead of starting the web browser.
            //That because the web browser control cannot be created under Collapsed visibility. 
            FMainTabViewModel.Value.IsShowCommunity = true;
            MainTabAction(MainTabActions.GotoQSOSSLab);
        }

        private void ShowHelp()
        {
            MainTabAction(MainTabActions.Help);
        }

        /// <summary>
        /// Every proxy action goes through here; search uses the proxy's MainTabSearch delegate
        /// instead.
        /// </summary>
        private void MainTabAction(MainTabActions aAction)
        {
            FWinProxyService.Value.MainTabAction(aAction);
        }

        /// <summary>
        /// Reading Value creates the tab view model and its view on the first call.
        /// </summary>
        internal object GetTabView()
        {
            return FMainTabViewModel.Value.View;
        }

        public void Initialize()
        {
            FMainTabViewModel.Value.ShowConnManagerWindowCmd = this.FShowConnManagerWindowCmd;
            FMainTabViewModel.Value.ShowOptionCmd = this.FShowOptionCmd;
            FMainTabViewModel.Value.ShowHelpCmd = this.FShowHelpCmd;
            FMainTabViewModel.Value.GotoSQLOptimizerCommunityCmd = this.FGotoSQLOptimizerCommunityCmd;
            FMainTabViewModel.Value.GotoToadWorldCmd = this.FGotoToadWorldCmd;
            FMainTabViewModel.Value.SupportBundleCmd = this.FSupportBundleCmd;
            // The feedback item is always hidden here, whatever value the view model held before.
            FMainTabViewModel.Value.IsExperienceFeedbackVisible = false;
            FMainTabViewModel.Value.ShowHideCommunityTabCmd = this.FShowHideCommunityTabCmd;
            FMainTabViewModel.Value.ReleaseNoteCmd = this.FReleaseNoteCmd;
            FMainTabViewModel.Value.LicensingCmd = this.FLicensingCmd;
            FMainTabViewModel.Value.AboutCmd = this.FAboutCmd;
            FMainTabViewModel.Value.SearchNowCmd = this.FSearchNowCmd;
            // Copies the stored flag into the view model and then applies it, so the Community
            // tab's visibility and browser state match the setting at startup.
            FMainTabViewModel.Value.IsShowCommunity = TParaComm.Instance.ShowHomeTab;
            ShowHideCommunityTab();
        }

        public void Run()
        {
            // Run always opens on the Statistics tab, whatever was selected during Initialize.
            FMainTabService.Value.PerformSelectTabModule(LabModules.Statistics);
        }

        public void Shutdown()
        {
            // After this the Lazy fields are null, so Initialize, Run and the commands may not be
            // used again.
            FContainer.ReleaseExport(FMainTabService);
            FMainTabService = null;
            FContainer.ReleaseExport(FWinProxyService);
            FWinProxyService = null;
            FContainer.ReleaseExport(FMainTabViewModel);
            FMainTabViewModel = null;
        }
    }
}
