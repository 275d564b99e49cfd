namespace Quest.Tuning.Common.Applications
{
    /// <summary>
    /// The modules that have a tab on the main tab control.
    /// </summary>
    public enum LabModules
    {
        Community,
        Statistics,
        SqlScanner,
        SqlOptimizer,
        IndexOptimizer,
        PlanControl,
        Laboratory,
        SupportBundle,
        Options
    }

    /// <summary>
    /// The ribbon's actions that the host carries out.
    /// </summary>
    public enum MainTabActions
    {
        Option,
        Help,
        ReleaseNote,
        Licensing,
        About,
        StartHomePage,
        Close_Web_Browser,
        ExperienceFeedback,
        SupportBundle,
        GotoToadWorld,
        GotoQSOSSLab
    }

    public enum SearchEngine
    {
        Google,
        ToadWorld,
        QuestLocalSearch,
        WebHelpSearch
    }
}
