/*
 * Checks the shell's start, shutdown, closing and window message handling through TestApp and
 * TestModule. At start the shell is shown before the engine is initialized. Every module is closed
 * before any is shut down, a close is cancelled at the first module that refuses, and WndProcCmd
 * passes WParam on as the message id.
 */
using System;
using System.Collections.Generic;
using System.Waf.Applications;
using Quest.Tuning.Common.Applications.Tab;
using Quest.Tuning.Common.Business.DebugLog;
using Quest.Tuning.Common.Business.Integration;
using Quest.Tuning.SQLSvr.Applications.Common.Services;
using Quest.Tuning.SQLSvr.Applications.Main.Views;
using Quest.Tuning.SQLSvr.Business.Common;
using Xunit;

namespace Quest.Tuning.SQLSvr.Tests
{
    public class ShellTests
    {
        [Fact]
        public void StartShowsTheShellWithTheModulesViewThenInitializesTheEngine()
        {
            TestApp lApp = new TestApp();

            IShellView lShellView = (IShellView)lApp.Shell.View;
            string lShown = "IShellView.Show: " + TSQLSvrComm.GetApplicationNameForDisplay(true);
            // The expected InitDirect line has flags 0, the log settings from TBaseLogMessage and
            // the shell view as the main window, in the format the stub prints.
            string lInit = string.Format("TWpfQSOI.InitDirect: 0 {0} {1} {2} {3} {4}", TBaseLogMessage.LogFilePath, TBaseLogMessage.LogFileName, TBaseLogMessage.LogFileMaxSize, TBaseLogMessage.LogFileTotal, lShellView);
            List<string> lOutput = new List<string>(lApp.TakeOutput());
            // The upper bound IndexOf(lInit) - 1 requires Show to come strictly before InitDirect.
            // A missing Show gives -1, which fails the lower bound, and a missing InitDirect makes
            // the upper bound -2.
            Assert.InRange(lOutput.IndexOf(lShown), 0, lOutput.IndexOf(lInit) - 1);
            Assert.IsAssignableFrom<IModulesView>(lApp.Shell.MainContentView);
            Assert.Same(lApp.Container.GetExportedValue<IShellService>(), lApp.Modules.ShellService);
            Assert.IsAssignableFrom<ITabView>(lApp.Modules.MainTabView);
            Assert.NotNull(lApp.MainTab.ShowOptionCmd);
            Assert.NotNull(lApp.MainTab.SearchNowCmd);
        }

        [Fact]
        public void ShutdownClosesEveryModuleBeforeAnyIsShutDown()
        {
            List<string> lLog = new List<string>();
            // The modules join the container as IModuleController exports, so the controller
            // drives them along with its own modules.
            TestApp lApp = new TestApp(new TestModule("A", true, lLog), new TestModule("B", true, lLog));
            lApp.TakeOutput();

            lApp.Controller.Shutdown();

            // Engine cleanup is the only line printed after the modules' Closing and Shutdown
            // calls.
            Assert.Equal(new[] { "A.Closing", "B.Closing", "A.Shutdown", "B.Shutdown" }, lLog);
            Assert.Equal(new[] { "TWpfQSOI.Cleanup" }, lApp.TakeOutput());
        }

        [Fact]
        public void ClosingTheShellStopsAtTheFirstModuleThatRefuses()
        {
            List<string> lLog = new List<string>();
            TestApp lApp = new TestApp(new TestModule("A", false, lLog), new TestModule("B", true, lLog));
            lApp.TakeOutput();

            ((IShellView)lApp.Shell.View).Close();

            // Once A refuses, B is never asked.
            Assert.Equal(new[] { "A.CanClosing" }, lLog);
            Assert.Equal(new[] { "IShellView.Close: cancelled, stays open" }, lApp.TakeOutput());

            lLog.Clear();
            lApp = new TestApp(new TestModule("A", true, lLog), new TestModule("B", true, lLog));
            lApp.TakeOutput();

            ((IShellView)lApp.Shell.View).Close();

            // When both modules agree, each one is asked once, in the order they were added.
            Assert.Equal(new[] { "A.CanClosing", "B.CanClosing" }, lLog);
            Assert.Equal(new[] { "IShellView.Close: closed" }, lApp.TakeOutput());
        }

        [Fact]
        public void AWindowMessageHandsItsWParamToTheCommandLineProcessor()
        {
            TestApp lApp = new TestApp();
            lApp.TakeOutput();

            ((IShellView)lApp.Shell.View).WndProcCmd.Execute(new WndProcMessage { WParam = (IntPtr)1234 });

            // The IntPtr 1234 arrives as the int 1234.
            Assert.Equal(new[] { "TCmdLineProcessor.ParseQAITXml: 1234" }, lApp.TakeOutput());
        }
    }
}
