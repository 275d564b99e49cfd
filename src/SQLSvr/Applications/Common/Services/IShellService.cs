/*
 * The contract for the shell window and the content view it hosts.
 */
namespace Quest.Tuning.SQLSvr.Applications.Common.Services
{
    public interface IShellService
    {
        object ShellView { get; }

        object ContentView { get; set; }
    }
}
