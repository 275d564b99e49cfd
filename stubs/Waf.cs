// Stand-in for the WPF Application Framework (System.Waf.Applications), which NuGet does not serve:
// the members that this program calls, as small working code.
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace System.Waf.Applications
{
    public interface IView
    {
        object DataContext { get; set; }
    }

    public abstract class DataModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string aPropertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(aPropertyName));
        }
    }

    /// <summary>
    /// Binds itself to its view as the view's DataContext.
    /// </summary>
    public abstract class ViewModel<TView> : DataModel where TView : IView
    {
        private readonly TView FView;

        protected ViewModel(TView aView)
        {
            FView = aView;
            FView.DataContext = this;
        }

        public object View { get { return FView; } }

        protected TView ViewCore { get { return FView; } }
    }

    public abstract class Controller
    {
    }

    public class DelegateCommand : ICommand
    {
        private readonly Action<object> FExecute;
        private readonly Func<bool> FCanExecute;

        public DelegateCommand(Action aExecute) : this(aExecute, null)
        { }

        public DelegateCommand(Action aExecute, Func<bool> aCanExecute)
        {
            FExecute = aParameter => aExecute();
            FCanExecute = aCanExecute;
        }

        public DelegateCommand(Action<object> aExecute)
        {
            FExecute = aExecute;
        }

        /// <summary>
        /// Handlers are dropped here, so CanExecuteChanged never fires, unlike the framework's
        /// DelegateCommand, which raises it through RaiseCanExecuteChanged.
        /// </summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object aParameter)
        {
            return FCanExecute == null || FCanExecute();
        }

        public void Execute(object aParameter)
        {
            FExecute(aParameter);
        }
    }
}
