/*
 * Backs the main window: the constructor caches the display title and subscribes to the view's
 * Closing event. That event is re-raised to this model's own Closing subscribers with the same
 * CancelEventArgs. MainContentView, F1HelpCmd and WndProcCmd raise change notification only when
 * given a different reference, and WndProcCmd is also assigned straight into the view. Show
 * forwards to the view.
 */
namespace Quest.Tuning.SQLSvr.Applications.Main.ViewModels
{
	using System.ComponentModel;
	using System.ComponentModel.Composition;
	using System.Windows.Input;
	using Quest.Tuning.SQLSvr.Applications.Main.Views;
	using Quest.Tuning.SQLSvr.Business.Common;
	using System.Waf.Applications;

	/// <summary>
	/// NonShared gives each importer its own instance rather than one shared model.
	/// </summary>
	[Export]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	internal class ShellViewModel : ViewModel<IShellView>
	{
		#region Constants
		private const string C_MainContentView = "MainContentView";
		private const string C_Prop_F1HelpCmd = "F1HelpCmd";
		private const string C_Prop_WndProcCmd = "WndProcCmd";
		#endregion
		
		#region Variables
		private object FMainContentView;
		private string FSQLOptimizerTitle;
		private ICommand FF1HelpCmd;
		private ICommand FWndProcCmd;
		#endregion

		//----------------------------------------------------------------------
		[ImportingConstructor]
		public ShellViewModel(IShellView aView)
			: base(aView)
		{
			// Computed once here; SQLOptimizerTitle has no setter and never raises a change
			// notification.
			FSQLOptimizerTitle = TSQLSvrComm.GetApplicationNameForDisplay(true);
			aView.Closing += aView_Closing;
		}
		//----------------------------------------------------------------------
		public event CancelEventHandler Closing;

		//----------------------------------------------------------------------
		public object MainContentView
		{
			get { return FMainContentView; }
			set
			{
				if (FMainContentView != value)
				{
					FMainContentView = value;
					RaisePropertyChanged(C_MainContentView);
				}
			}
		}
		//----------------------------------------------------------------------
		public string SQLOptimizerTitle { get { return FSQLOptimizerTitle; } }

		//----------------------------------------------------------------------
		public ICommand F1HelpCmd
		{
			get { return FF1HelpCmd; }
			set
			{ if (FF1HelpCmd != value) { FF1HelpCmd = value; RaisePropertyChanged(C_Prop_F1HelpCmd); } }
		}
		//----------------------------------------------------------------------
		public ICommand WndProcCmd
		{
			get { return FWndProcCmd; }
			set 
			{
				if (FWndProcCmd != value)
				{
					FWndProcCmd = value;
					// The view gets the command by direct assignment as well as through the change
					// notification.
					ViewCore.WndProcCmd = FWndProcCmd;
					RaisePropertyChanged(C_Prop_WndProcCmd);
				}
			}
		}
		//----------------------------------------------------------------------
		private void aView_Closing(object sender, CancelEventArgs e)
		{
			if (Closing != null)
			{
				// Forwarding the same e means a subscriber setting Cancel is seen by the view that
				// raised the event.
				Closing(this, e);
			}
		}
		//----------------------------------------------------------------------
		public void Show()
		{
			ViewCore.Show();
		}
	}
}
