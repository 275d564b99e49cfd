namespace Quest.Tuning.SQLSvr.Applications.Common.Interfaces
{
    /// <summary>
    /// The contract of the program's modules, driven by ModulesController.
    /// </summary>
    public interface IModuleController
    {
        void Initialize();

        void Run();

        void Closing();

        bool CanClosing();

        void Shutdown();
    }
}
