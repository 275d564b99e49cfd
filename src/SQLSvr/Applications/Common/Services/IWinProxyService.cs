using System;
using Quest.Tuning.Common.Applications;

namespace Quest.Tuning.SQLSvr.Applications.Common.Services
{
    /// <summary>
    /// The host that carries out the ribbon's actions.
    /// </summary>
    public interface IWinProxyService
    {
        /// <summary>
        /// Called with the search engine's name, its address and the search text.
        /// </summary>
        Action<string, string, string> MainTabSearch { get; }

        void MainTabAction(MainTabActions aAction);
    }
}
