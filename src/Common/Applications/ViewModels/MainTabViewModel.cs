/*
 * Holds the bindable state of the main tab view: command slots, the search engine name and search
 * text, and two visibility flags. Every setter compares the new value with the current one and
 * raises PropertyChanged only when it changes, so assigning the same value again does nothing. No
 * command is created here: TabController assigns them all in its Initialize and reads SearchEngine
 * and SearchContent back when the search command runs. IsShowCommunity is the one setter with a
 * side effect, because it also writes the new value to the shared TParaComm ShowHomeTab setting.
 */
using System;
using System.ComponentModel.Composition;
using System.Waf.Applications;
using System.Windows.Input;
using Quest.Tuning.Common.Business;
using Quest.Tuning.SQLSvr.Business.Common;
using Quest.Tuning.Common.Applications.Tab;

namespace Quest.Tuning.Common.Applications.ViewModels
{
    /// <summary>
    /// NonShared means each import gets its own instance, so the controller holding the Lazy owns
    /// the instance bound to the view.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    class MainTabViewModel : ViewModel<ITabView>
    {
        /// <summary>
        /// These names are passed to RaisePropertyChanged and each must match its property name
        /// exactly, or bindings to that property will not refresh.
        /// </summary>
        private const string C_Prop_ShowConnManagerWindowCmd = "ShowConnManagerWindowCmd";
        private const string C_Prop_ShowOptionCmd = "ShowOptionCmd";
        private const string C_Prop_ShowHelpCmd = "ShowHelpCmd";
        private const string C_Prop_GotoSQLOptimizerCommunityCmd = "GotoSQLOptimizerCommunityCmd";
        private const string C_Prop_GotoToadWorldCmd = "GotoToadWorldCmd";
        private const string C_Prop_SupportBundleCmd = "SupportBundleCmd";
        private const string C_Prop_ExperienceFeedbackCmd = "ExperienceFeedbackCmd";
        private const string C_Prop_ShowHideCommunityTabCmd = "ShowHideCommunityTabCmd";
        private const string C_Prop_IsShowCommunity = "IsShowCommunity";
        private const string C_Prop_ReleaseNoteCmd = "ReleaseNoteCmd";
        private const string C_Prop_LicensingCmd = "LicensingCmd";
        private const string C_Prop_AboutCmd = "AboutCmd";
        private const string C_Prop_SearchNowCmd = "SearchNowCmd";
        private const string C_Prop_SearchEngine = "SearchEngine";
        private const string C_Prop_SearchContent = "SearchContent";
        private const string C_Prop_IsExperienceFeedbackVisible = "IsExperienceFeedbackVisible";

        /// <summary>
        /// Resolved only on the first read of TabService, so constructing the view model does not
        /// create the tab service.
        /// </summary>
        private readonly Lazy<ITabService> FTabService;

        private ICommand FShowConnManagerWindowCmd;
        private ICommand FShowOptionCmd;
        private ICommand FShowHelpCmd;
        private ICommand FGotoSQLOptimizerCommunityCmd;
        private ICommand FGotoToadWorldCmd;
        private ICommand FSupportBundleCmd;
        private ICommand FExperienceFeedbackCmd;
        private ICommand FShowHideCommunityTabCmd;
        /// <summary>
        /// Stays false until TabController.Initialize copies the stored ShowHomeTab setting into
        /// IsShowCommunity.
        /// </summary>
        private bool FIsShowCommunity;
        private ICommand FReleaseNoteCmd;
        private ICommand FLicensingCmd;
        private ICommand FAboutCmd;
        private ICommand FSearchNowCmd;
        /// <summary>
        /// TabController compares this with SearchEngine enum names via ToString and uses it as a
        /// key into its URL dictionary, so only an exact enum name finds a URL.
        /// </summary>
        private string FSearchEngine;
        private string FSearchContent;
        private bool FIsExperienceFeedbackVisible;

        /// <summary>
        /// The first read creates the service through the Lazy, and later reads return that same
        /// instance.
        /// </summary>
        public ITabService TabService
        {
            get
            {
                return FTabService.Value;
            }
        }

        public ICommand ShowConnManagerWindowCmd
        {
            get { return FShowConnManagerWindowCmd; }
            set
            {
                // This is a reference comparison, so only assigning a different command object
                // notifies the view; the other command setters below work the same way.
                if (FShowConnManagerWindowCmd != value)
                {
                    FShowConnManagerWindowCmd = value;
                    RaisePropertyChanged(C_Prop_ShowConnManagerWindowCmd);
                }
            }
        }

        public ICommand ShowOptionCmd
        {
            get { return FShowOptionCmd; }
            set
            {
                if (FShowOptionCmd != value)
                {
                    FShowOptionCmd = value;
                    RaisePropertyChanged(C_Prop_ShowOptionCmd);
                }
            }
        }

        public ICommand ShowHelpCmd
        {
            get { return FShowHelpCmd; }
            set
            {
                if (FShowHelpCmd != value)
                {
                    FShowHelpCmd = value;
                    RaisePropertyChanged(C_Prop_ShowHelpCmd);
                }
            }
        }

        public ICommand GotoSQLOptimizerCommunityCmd
        {
            get { return FGotoSQLOptimizerCommunityCmd; }
            set
            {
                if (FGotoSQLOptimizerCommunityCmd != value)
                {
                    FGotoSQLOptimizerCommunityCmd = value;
                    RaisePropertyChanged(C_Prop_GotoSQLOptimizerCommunityCmd);
                }
            }
        }

        public ICommand GotoToadWorldCmd
        {
            get { return FGotoToadWorldCmd; }
            set
            {
                if (FGotoToadWorldCmd != value)
                {
                    FGotoToadWorldCmd = value;
                    RaisePropertyChanged(C_Prop_GotoToadWorldCmd);
                }
            }
        }

        public ICommand SupportBundleCmd
        {
            get { return FSupportBundleCmd; }
            set
            {
                if (FSupportBundleCmd != value)
                {
                    FSupportBundleCmd = value;
                    RaisePropertyChanged(C_Prop_SupportBundleCmd);
                }
            }
        }

        public ICommand ExperienceFeedbackCmd
        {
            get { return FExperienceFeedbackCmd; }
            set
            {
                if (FExperienceFeedbackCmd != value)
                {
                    FExperienceFeedbackCmd = value;
                    RaisePropertyChanged(C_Prop_ExperienceFeedbackCmd);
                }
            }
        }

        public ICommand ShowHideCommunityTabCmd
        {
            get { return FShowHideCommunityTabCmd; }
            set
            {
                if (FShowHideCommunityTabCmd != value)
                {
                    FShowHideCommunityTabCmd = value;
                    RaisePropertyChanged(C_Prop_ShowHideCommunityTabCmd);
                }
            }
        }

        public bool IsShowCommunity
        {
            get { return FIsShowCommunity; }
            set
            {
                // An equal value skips the block, so assigning the same flag neither notifies
                // listeners nor rewrites the shared setting.
                if (FIsShowCommunity != value)
                {
                    FIsShowCommunity = value;
                    RaisePropertyChanged(C_Prop_IsShowCommunity);
                    // Listeners are notified first, then the flag is written to the shared
                    // parameter object, so the ShowHomeTab value that TabController.Initialize
                    // reads back is the last one set here.
                    TParaComm.Instance.ShowHomeTab = value;
                }
            }
        }

        public ICommand ReleaseNoteCmd
        {
            get { return FReleaseNoteCmd; }
            set
            {
                if (FReleaseNoteCmd != value)
                {
                    FReleaseNoteCmd = value;
                    RaisePropertyChanged(C_Prop_ReleaseNoteCmd);
                }
            }
        }

        public ICommand LicensingCmd
        {
            get { return FLicensingCmd; }
            set
            {
                if (FLicensingCmd != value)
                {
                    FLicensingCmd = value;
                    RaisePropertyChanged(C_Prop_LicensingCmd);
                }
            }
        }

        public ICommand AboutCmd
        {
            get { return FAboutCmd; }
            set
            {
                if (FAboutCmd != value)
                {
                    FAboutCmd = value;
                    RaisePropertyChanged(C_Prop_AboutCmd);
                }
            }
        }

        public ICommand SearchNowCmd
        {
            get { return FSearchNowCmd; }
            set
            {
                if (FSearchNowCmd != value)
                {
                    FSearchNowCmd = value;
                    RaisePropertyChanged(C_Prop_SearchNowCmd);
                }
            }
        }

        public string SearchEngine
        {
            get { return FSearchEngine; }
            set
            {
                // String != compares contents, so entering the same text again raises no
                // notification.
                if (FSearchEngine != value)
                {
                    FSearchEngine = value;
                    RaisePropertyChanged(C_Prop_SearchEngine);
                }
            }
        }

        public string SearchContent
        {
            get { return FSearchContent; }
            set
            {
                if (FSearchContent != value)
                {
                    FSearchContent = value;
                    RaisePropertyChanged(C_Prop_SearchContent);
                }
            }
        }

        public bool IsExperienceFeedbackVisible
        {
            get { return FIsExperienceFeedbackVisible; }
            // The setter is internal, so the view can bind to this flag only for reading.
            internal set
            {
                if (FIsExperienceFeedbackVisible != value)
                {
                    FIsExperienceFeedbackVisible = value;
                    RaisePropertyChanged(C_Prop_IsExperienceFeedbackVisible);
                }
            }
        }

        /// <summary>
        /// MEF supplies the view and a lazy tab service, and the view is passed on to the ViewModel
        /// base class.
        /// </summary>
        [ImportingConstructor]
        public MainTabViewModel(ITabView aView,
            Lazy<ITabService> aTabService) : base(aView)
        {
            FTabService = aTabService;
        }
    }
}
