using Quest.Tuning.Common.Applications;
using Quest.Tuning.Common.Business;
using Xunit;

namespace Quest.Tuning.SQLSvr.Tests
{
    public class MainTabTests
    {
        [Fact]
        public void StartSelectsTheStatisticsTab()
        {
            TestApp lApp = new TestApp();

            Assert.Equal((int)LabModules.Statistics, lApp.Tabs.SelectedTabItem.Module);
        }

        [Fact]
        public void TheCommunityTabIsShownOrHiddenAndTheNextStartAppliesTheChoice()
        {
            // Setting ShowHomeTab to true before the start makes the start show the Community tab
            // and send StartHomePage to the host.
            TParaComm.Instance.ShowHomeTab = true;
            TestApp lApp = new TestApp();
            Assert.Contains("IWinProxyService.MainTabAction: StartHomePage", lApp.TakeOutput());

            lApp.MainTab.IsShowCommunity = false;
            lApp.MainTab.ShowHideCommunityTabCmd.Execute(null);

            Assert.False(lApp.Tabs.TabItems[LabModules.Community].IsVisible);
            Assert.Equal(new[] { "IWinProxyService.MainTabAction: Close_Web_Browser" }, lApp.TakeOutput());
            Assert.Equal((int)LabModules.Statistics, lApp.Tabs.SelectedTabItem.Module);
            // A new TParaComm reads the file again instead of using the cached Instance, so this
            // proves the value was written to disk.
            Assert.False(new TParaComm().ShowHomeTab);

            // The second start reads the saved false, so the Community tab begins hidden.
            lApp = new TestApp();
            Assert.False(lApp.MainTab.IsShowCommunity);
            Assert.False(lApp.Tabs.TabItems[LabModules.Community].IsVisible);
            lApp.TakeOutput();

            lApp.MainTab.IsShowCommunity = true;
            lApp.MainTab.ShowHideCommunityTabCmd.Execute(null);

            Assert.True(lApp.Tabs.TabItems[LabModules.Community].IsVisible);
            Assert.Equal(new[] { "IWinProxyService.MainTabAction: StartHomePage" }, lApp.TakeOutput());
            Assert.True(new TParaComm().ShowHomeTab);
        }

        [Fact]
        public void HidingTheSelectedCommunityTabSelectsThePreviousTabAgain()
        {
            TestApp lApp = new TestApp();
            lApp.Tabs.PerformSelectTabModule(LabModules.Laboratory);
            lApp.Tabs.PerformSelectTabModule(LabModules.Community);
            // The repeated selection keeps PrevTabItem at Laboratory, so hiding the selected
            // Community tab goes back to Laboratory.
            lApp.Tabs.PerformSelectTabModule(LabModules.Community);

            lApp.MainTab.IsShowCommunity = false;
            lApp.MainTab.ShowHideCommunityTabCmd.Execute(null);

            Assert.Equal((int)LabModules.Laboratory, lApp.Tabs.SelectedTabItem.Module);
        }

        /// <summary>
        /// Each topic id follows the help file name after a space. Community gives -1, and
        /// Statistics gives null, which means F1 prints nothing.
        /// </summary>
        [Theory]
        [InlineData(LabModules.Laboratory, " 1038")]
        [InlineData(LabModules.SupportBundle, " 1045")]
        [InlineData(LabModules.Community, " -1")]
        [InlineData(LabModules.Statistics, null)]
        public void F1ShowsTheHelpTopicOfTheSelectedTab(LabModules aModule, string aTopic)
        {
            TestApp lApp = new TestApp();
            lApp.Tabs.PerformSelectTabModule(aModule);
            lApp.TakeOutput();

            lApp.Shell.F1HelpCmd.Execute(null);

            // A null topic expects no lines at all, not an empty line.
            string[] lExpected = aTopic == null ? new string[0] : new[] { "IHelpService.ShowSqlHelpTopic: " + TBaseCommon.GetHelpLocation() + "QSOSS_Help.chm" + aTopic };
            Assert.Equal(lExpected, lApp.TakeOutput());
        }

        [Fact]
        public void ShowHomeTabIsReadBackByAFreshLoad()
        {
            // With the folder emptied, the settings file is missing, and a missing file reads as
            // true.
            TestApp.ClearSettings();
            Assert.True(new TParaComm().ShowHomeTab);

            TParaComm.Instance.ShowHomeTab = false;
            Assert.False(new TParaComm().ShowHomeTab);

            TParaComm.Instance.ShowHomeTab = true;
            Assert.True(new TParaComm().ShowHomeTab);
        }
    }
}
