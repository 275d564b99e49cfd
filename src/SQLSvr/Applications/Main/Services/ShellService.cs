/*
 * Holds the shell window's view and its current content view. It is exported both as itself and as
 * IShellService with a Shared policy, so ModulesController, which imports the class, and code
 * asking for IShellService get the same instance. Each setter raises PropertyChanged only when the
 * reference changes, and ShellView can be set only from inside the assembly, which
 * ModulesController does in its constructor.
 */
using System.ComponentModel.Composition;
using System.Waf.Applications;
using Quest.Tuning.SQLSvr.Applications.Common.Interfaces;
using Quest.Tuning.SQLSvr.Applications.Common.Services;

namespace Quest.Tuning.SQLSvr.Applications.Main.Services
{
    [Export(typeof(IShellService))]
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ShellService : DataModel, IShellService
    {
        private const string C_ShellView = "ShellView";
        private const string C_ContentView = "ContentView";

        private object FShellView;
        private object FContentView;

        public object ShellView
        {
            get { return FShellView; }
            internal set
            {
                if (FShellView != value)
                {
                    FShellView = value;
                    RaisePropertyChanged(C_ShellView);
                }
            }
        }

        public object ContentView
        {
            get { return FContentView; }
            set
            {
                if (FContentView != value)
                {
                    FContentView = value;
                    RaisePropertyChanged(C_ContentView);
                }
            }
        }

        [ImportingConstructor]
        public ShellService()
        {}
    }
}
