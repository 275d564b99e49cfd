// Stand-ins for the native host that carries out the ribbon's actions (IWinProxyService) and for the
// Windows help viewer (IHelpService): each call prints one line with what it received.
using System;
using System.ComponentModel.Composition;
using Quest.Tuning.Common.Applications;
using Quest.Tuning.Common.Business;

namespace Quest.Tuning.SQLSvr.Applications.Common.Services
{
    [Export(typeof(IWinProxyService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class WinProxyService : IWinProxyService
    {
        public Action<string, string, string> MainTabSearch
        {
            get { return this.Search; }
        }

        public void MainTabAction(MainTabActions aAction)
        {
            Console.WriteLine("IWinProxyService.MainTabAction: " + aAction);
        }

        private void Search(string aEngine, string aUrl, string aSearchContent)
        {
            Console.WriteLine("IWinProxyService.MainTabSearch: {0} {1}", aEngine, aUrl.Replace("{0}", aSearchContent));
        }
    }

    [Export(typeof(IHelpService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class HelpService : IHelpService
    {
        public void ShowSqlHelpTopic(int aTopicId)
        {
            Console.WriteLine("IHelpService.ShowSqlHelpTopic: {0}QSOSS_Help.chm {1}", TBaseCommon.GetHelpLocation(), aTopicId);
        }
    }
}
