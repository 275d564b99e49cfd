// Stand-ins for the native engine (TWpfQSOI) and for the integration with other programs
// (TQPIProcessor, TCmdLineProcessor), which are not part of this program: each call prints one line.
using System;
using System.ComponentModel.Composition;

namespace Quest.Tuning.SQLSvr.Business.Common.Integration
{
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class TWpfQSOI
    {
        public void InitDirect(uint aFlags, string aLogFilePath, string aLogFileName, int aLogFileMaxSize, int aLogFileTotal, object aMainWindow)
        {
            Console.WriteLine("TWpfQSOI.InitDirect: {0} {1} {2} {3} {4} {5}", aFlags, aLogFilePath, aLogFileName, aLogFileMaxSize, aLogFileTotal, aMainWindow);
        }

        public void Cleanup()
        {
            Console.WriteLine("TWpfQSOI.Cleanup");
        }
    }

    public static class TQPIProcessor
    {
        public static void Init()
        {
            Console.WriteLine("TQPIProcessor.Init");
        }
    }

    public static class TCmdLineProcessor
    {
        public static void ParseQAITXml(int aMessageId)
        {
            Console.WriteLine("TCmdLineProcessor.ParseQAITXml: " + aMessageId);
        }
    }
}
