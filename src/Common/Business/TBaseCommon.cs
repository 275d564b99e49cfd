using System;

namespace Quest.Tuning.Common.Business
{
    public enum ApplicationType
    {
        SQLSvr,
        QDCOS
    }

    public static class TBaseCommon
    {
        /// <summary>
        /// The runtime configuration's key (runtimeconfig.json) that names the application type.
        /// </summary>
        private const string C_ApplicationType = "ApplicationType";

        /// <summary>
        /// The program's own folder, ending in a separator.
        /// </summary>
        public static string GetHelpLocation()
        {
            return AppContext.BaseDirectory;
        }

        /// <summary>
        /// QDCOS when the program's configuration names it, else SQLSvr.
        /// </summary>
        public static ApplicationType GetApplicationType()
        {
            if (AppContext.GetData(C_ApplicationType) as string == ApplicationType.QDCOS.ToString())
                return ApplicationType.QDCOS;
            return ApplicationType.SQLSvr;
        }
    }
}
