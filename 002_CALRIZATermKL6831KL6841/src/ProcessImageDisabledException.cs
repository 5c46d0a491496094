using System;

namespace CALRIZATermKL6831KL6841
{
    /// <summary>
    /// Thrown when the status word shows the process image of the terminal disabled.
    /// </summary>
    public class ProcessImageDisabledException : ApplicationException
    {
        public ProcessImageDisabledException()
            : base(Properties.Resources.ProcessImageOfTheTerminalIsDisabled)
        {
        }
    }
}
