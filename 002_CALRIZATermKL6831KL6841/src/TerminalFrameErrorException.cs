using System;

namespace CALRIZATermKL6831KL6841
{
    /// <summary>
    /// Thrown when the status word shows a frame error of the terminal.
    /// </summary>
    public class TerminalFrameErrorException : ApplicationException
    {
        public TerminalFrameErrorException()
            : base(Properties.Resources.TerminalFrameError)
        {
        }
    }
}
