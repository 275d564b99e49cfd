// Stand-ins for the WPF windows, which are not rebuilt here: each holds the DataContext that its view
// model binds; the shell prints what it shows and whether a close goes ahead.
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows.Input;
using Quest.Tuning.Common.Applications.Tab;
using Quest.Tuning.SQLSvr.Applications.Main.ViewModels;

namespace Quest.Tuning.SQLSvr.Applications.Main.Views
{
    [Export(typeof(IShellView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class ShellView : IShellView
    {
        public event CancelEventHandler Closing;

        public object DataContext { get; set; }

        public ICommand WndProcCmd { get; set; }

        public void Show()
        {
            Console.WriteLine("IShellView.Show: " + ((ShellViewModel)DataContext).SQLOptimizerTitle);
        }

        public void Close()
        {
            CancelEventArgs lArgs = new CancelEventArgs();
            if (Closing != null)
                Closing(this, lArgs);
            Console.WriteLine(lArgs.Cancel ? "IShellView.Close: cancelled, stays open" : "IShellView.Close: closed");
        }
    }

    [Export(typeof(IModulesView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class ModulesView : IModulesView
    {
        public object DataContext { get; set; }
    }

    [Export(typeof(ITabView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class TabView : ITabView
    {
        public object DataContext { get; set; }
    }
}
