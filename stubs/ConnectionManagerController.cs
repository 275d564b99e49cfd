// Stand-in for the connection manager module, which is not part of this program: each call prints
// one line.
using System;
using System.ComponentModel.Composition;
using System.Waf.Applications;

namespace Quest.Tuning.SQLSvr.Applications.Common.Controllers
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class ConnectionManagerController : Controller
    {
        public void Initialize()
        {
            Console.WriteLine("ConnectionManagerController.Initialize");
        }

        public void ShowDialog(bool aValue)
        {
            Console.WriteLine("ConnectionManagerController.ShowDialog: " + aValue);
        }

        public void Shutdown()
        {
            Console.WriteLine("ConnectionManagerController.Shutdown");
        }
    }
}
