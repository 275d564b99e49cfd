/*
 * A view contract for the modules content view that adds nothing to IView.
 */
namespace Quest.Tuning.SQLSvr.Applications.Main.Views
{
	using System.Waf.Applications;
	public interface IModulesView : IView
	{
	}
}
