/*
 * Window contract the shell view model uses: it hooks Closing, assigns WndProcCmd, and calls Show.
 */
namespace Quest.Tuning.SQLSvr.Applications.Main.Views
{
	using System.ComponentModel;
	using System.Windows.Input;
	using System.Waf.Applications;
	public interface IShellView : IView
	{
		event CancelEventHandler Closing;

		ICommand WndProcCmd { get; set; }

		void Show();
		void Close();
	}
}
