using System;

namespace CALRIZATermKL6831KL6841
{
    /// <summary>
    /// Thrown when the terminal does not answer the handshake in time.
    /// </summary>
    public class TimeoutTerminalResponseException : ApplicationException
    {
        public TimeoutTerminalResponseException()
            : base(Properties.Resources.TimeoutTerminalResponse)
        {
        }
    }
}
