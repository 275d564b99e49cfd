using System;
using Quest.Tuning.Common.Applications;
using Quest.Tuning.Common.Business;
using Xunit;

namespace Quest.Tuning.SQLSvr.Tests
{
    public class RibbonTests
    {
        [Fact]
        public void OptionsHelpReleaseNotesAndAboutAreHandedToTheHost()
        {
            TestApp lApp = new TestApp();
            // Discards the startup lines, so that only the lines printed by the commands are
            // compared.
            lApp.TakeOutput();

            lApp.MainTab.ShowOptionCmd.Execute(null);
            lApp.MainTab.ShowHelpCmd.Execute(null);
            lApp.MainTab.ReleaseNoteCmd.Execute(null);
            lApp.MainTab.AboutCmd.Execute(null);

            Assert.Equal(new[] { "IWinProxyService.MainTabAction: Option", "IWinProxyService.MainTabAction: Help", "IWinProxyService.MainTabAction: ReleaseNote", "IWinProxyService.MainTabAction: About" }, lApp.TakeOutput());
        }

        [Fact]
        public void LicensingIsHandedToTheHostUnlessTheApplicationTypeIsQDCOS()
        {
            TestApp lApp = new TestApp();
            lApp.TakeOutput();

            Assert.True(lApp.MainTab.LicensingCmd.CanExecute(null));
            lApp.MainTab.LicensingCmd.Execute(null);
            Assert.Equal(new[] { "IWinProxyService.MainTabAction: Licensing" }, lApp.TakeOutput());

            // Sets the runtime configuration key that TBaseCommon.GetApplicationType reads.
            // CanExecute is asked again after the switch, so no restart is needed, and the finally
            // block puts back null so that later tests run as SQLSvr.
            AppContext.SetData("ApplicationType", "QDCOS");
            try
            {
                Assert.False(lApp.MainTab.LicensingCmd.CanExecute(null));
            }
            finally
            {
                AppContext.SetData("ApplicationType", null);
            }
        }

        [Fact]
        public void CommunityAndCommunitySiteSelectTheCommunityTabAndKeepItShown()
        {
            // Starting with the tab hidden makes the command both show it and save true.
            TParaComm.Instance.ShowHomeTab = false;
            TestApp lApp = new TestApp();
            lApp.TakeOutput();

            lApp.MainTab.GotoSQLOptimizerCommunityCmd.Execute(null);

            Assert.Equal((int)LabModules.Community, lApp.Tabs.SelectedTabItem.Module);
            Assert.True(lApp.MainTab.IsShowCommunity);
            Assert.True(new TParaComm().ShowHomeTab);
            Assert.Equal(new[] { "IWinProxyService.MainTabAction: GotoQSOSSLab" }, lApp.TakeOutput());

            // Moving to Statistics first makes the second command's selection of Community
            // visible.
            lApp.Tabs.PerformSelectTabModule(LabModules.Statistics);
            lApp.MainTab.GotoToadWorldCmd.Execute(null);

            Assert.Equal((int)LabModules.Community, lApp.Tabs.SelectedTabItem.Module);
            Assert.Equal(new[] { "IWinProxyService.MainTabAction: GotoToadWorld" }, lApp.TakeOutput());
        }

        [Fact]
        public void SupportBundleSelectsItsTabAndIsHandedToTheHost()
        {
            TestApp lApp = new TestApp();
            lApp.TakeOutput();

            lApp.MainTab.SupportBundleCmd.Execute(null);

            Assert.Equal((int)LabModules.SupportBundle, lApp.Tabs.SelectedTabItem.Module);
            Assert.Equal(new[] { "IWinProxyService.MainTabAction: SupportBundle" }, lApp.TakeOutput());
        }

        [Fact]
        public void TheConnectionManagerIsInitializedShownAndShutDown()
        {
            TestApp lApp = new TestApp();
            lApp.TakeOutput();

            lApp.MainTab.ShowConnManagerWindowCmd.Execute(null);

            // One command initializes the connection manager, opens it with false and shuts it
            // down, in that order.
            Assert.Equal(new[] { "ConnectionManagerController.Initialize", "ConnectionManagerController.ShowDialog: False", "ConnectionManagerController.Shutdown" }, lApp.TakeOutput());
        }

        /// <summary>
        /// The patterns are regular expressions. The second row expects form URL encoding, with
        /// &amp; as %26, space as + and # as %23. WebHelpSearch points at the help file and leaves
        /// Statistics selected, while the other engines select Community. An unknown engine prints
        /// an empty address.
        /// </summary>
        [Theory]
        [InlineData("ToadWorld", "sql", "http://.*&Query=sql", LabModules.Community)]
        [InlineData("ToadWorld", "a&b #c", "http://.*&Query=a%26b\\+%23c", LabModules.Community)]
        [InlineData("Google", "sql", "http://.*[?&]q=sql&.*", LabModules.Community)]
        [InlineData("WebHelpSearch", "sql", ".*/QSOSS_Help\\.chm", LabModules.Statistics)]
        [InlineData("Unknown", "sql", "", LabModules.Community)]
        public void SearchNowHandsTheEnginesAddressToTheHost(string aEngine, string aSearchContent, string aAddressPattern, LabModules aSelected)
        {
            TestApp lApp = new TestApp();
            lApp.TakeOutput();
            lApp.MainTab.SearchEngine = aEngine;
            lApp.MainTab.SearchContent = aSearchContent;

            lApp.MainTab.SearchNowCmd.Execute(null);

            // The ^ and $ anchors make the pattern cover the whole line, and Assert.Single fails
            // unless exactly one line was printed.
            Assert.Matches("^IWinProxyService.MainTabSearch: " + aEngine + " " + aAddressPattern + "$", Assert.Single(lApp.TakeOutput()));
            Assert.Equal((int)aSelected, lApp.Tabs.SelectedTabItem.Module);
        }
    }
}
