using System.Reflection;

namespace Quest.Tuning.SQLSvr.Business.Common
{
    public static class TSQLSvrComm
    {
        /// <summary>
        /// The program's name from its own assembly, followed by its version when aWithVersion is
        /// set.
        /// </summary>
        public static string GetApplicationNameForDisplay(bool aWithVersion)
        {
            AssemblyName lName = typeof(TSQLSvrComm).Assembly.GetName();
            return aWithVersion ? lName.Name + " " + lName.Version : lName.Name;
        }
    }
}
