using System;
using System.IO;
using Quest.Tuning.SQLSvr.Business.Common;

namespace Quest.Tuning.Common.Business
{
    /// <summary>
    /// Settings kept across runs in a plain file in the user's application data folder, read on
    /// first use and written when set.
    /// </summary>
    public class TParaComm
    {
        private static TParaComm FInstance;

        private readonly string FFileName;
        private bool FShowHomeTab;

        internal TParaComm()
        {
            FFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), TSQLSvrComm.GetApplicationNameForDisplay(false), "ShowHomeTab.txt");
            FShowHomeTab = !File.Exists(FFileName) || bool.Parse(File.ReadAllText(FFileName));
        }

        public static TParaComm Instance
        {
            get
            {
                if (FInstance == null)
                    FInstance = new TParaComm();
                return FInstance;
            }
        }

        public bool ShowHomeTab
        {
            get { return FShowHomeTab; }
            set
            {
                FShowHomeTab = value;
                Directory.CreateDirectory(Path.GetDirectoryName(FFileName));
                File.WriteAllText(FFileName, value.ToString());
            }
        }
    }
}
