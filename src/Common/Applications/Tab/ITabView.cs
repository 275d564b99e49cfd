/*
 * A view contract for the main tab control that adds nothing to IView.
 */
using System.Waf.Applications;

namespace Quest.Tuning.Common.Applications.Tab
{
    public interface ITabView : IView
    {
    }
}
