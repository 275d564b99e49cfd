using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Runtime.CompilerServices;
using System.Waf.Applications;
using Quest.Tuning.Common.Applications.Tab;
using Quest.Tuning.Common.Applications.ViewModels;
using Quest.Tuning.SQLSvr.Applications.Common.Interfaces;
using Quest.Tuning.SQLSvr.Applications.Main;
using Quest.Tuning.SQLSvr.Applications.Main.Controllers;
using Quest.Tuning.SQLSvr.Applications.Main.Services;
using Quest.Tuning.SQLSvr.Applications.Main.ViewModels;
using Xunit;

// The tests share the console, which the stand-ins print to, and the settings file.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quest.Tuning.SQLSvr.Tests
{
    /// <summary>
    /// Starts the program as Program.Main does, with the given modules added to its container and
    /// what the stand-ins print captured.
    /// </summary>
    internal class TestApp
    {
        /// <summary>
        /// The application data folder of the tests, so that no test touches the user's settings.
        /// </summary>
        private static readonly string ConfigHome = Path.Combine(Path.GetTempPath(), "SQLSvr.Tests");

        private readonly StringWriter FOutput = new StringWriter();

        [ModuleInitializer]
        internal static void UseTestConfigHome()
        {
            ClearSettings();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigHome);
        }

        /// <summary>
        /// Empties the tests' application data folder, as on a first run.
        /// </summary>
        public static void ClearSettings()
        {
            if (Directory.Exists(ConfigHome))
                Directory.Delete(ConfigHome, true);
            Directory.CreateDirectory(ConfigHome);
        }

        public TestApp(params IModuleController[] aModules)
        {
            Console.SetOut(FOutput);
            CompositionContainer lContainer = Program.CreateContainer();
            CompositionBatch lBatch = new CompositionBatch();
            foreach (IModuleController lModule in aModules)
                lBatch.AddExportedValue(lModule);
            lContainer.Compose(lBatch);
            Container = lContainer;
            Controller = lContainer.GetExportedValue<ApplicationController>();
            Controller.Initialize();
            Controller.Run();
        }

        public CompositionContainer Container { get; private set; }

        public ApplicationController Controller { get; private set; }

        public ShellViewModel Shell
        {
            get { return (ShellViewModel)((IView)Container.GetExportedValue<ShellService>().ShellView).DataContext; }
        }

        public ModulesViewModel Modules
        {
            get { return (ModulesViewModel)((IView)Shell.MainContentView).DataContext; }
        }

        public MainTabViewModel MainTab
        {
            get { return (MainTabViewModel)((IView)Modules.MainTabView).DataContext; }
        }

        public TabService Tabs
        {
            get { return (TabService)MainTab.TabService; }
        }

        /// <summary>
        /// The lines printed since the last call.
        /// </summary>
        public string[] TakeOutput()
        {
            string lText = FOutput.ToString();
            FOutput.GetStringBuilder().Clear();
            return lText.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }
    }

    /// <summary>
    /// A module that logs the calls of the module rules and answers CanClosing as it is told.
    /// </summary>
    internal class TestModule : IModuleController
    {
        private readonly string FName;
        private readonly bool FCanClose;
        private readonly List<string> FLog;

        public TestModule(string aName, bool aCanClose, List<string> aLog)
        {
            FName = aName;
            FCanClose = aCanClose;
            FLog = aLog;
        }

        public void Initialize() { }

        public void Run() { }

        public void Closing() { FLog.Add(FName + ".Closing"); }

        public bool CanClosing() { FLog.Add(FName + ".CanClosing"); return FCanClose; }

        public void Shutdown() { FLog.Add(FName + ".Shutdown"); }
    }
}
