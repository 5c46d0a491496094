using System;

namespace CALRIZATermKL6831KL6841
{
    /// <summary>
    /// Thrown when the status word shows no 24 V supply of the terminal.
    /// </summary>
    public class MissingInputVoltageException : ApplicationException
    {
        public MissingInputVoltageException()
            : base(Properties.Resources.Missing24VOfTheTerminal)
        {
        }
    }
}
