using System;

namespace Quest.Tuning.Common.Business.Integration
{
    /// <summary>
    /// A window message handed to the shell; WParam carries the message id.
    /// </summary>
    public class WndProcMessage
    {
        public IntPtr WParam { get; set; }
    }
}
