using System;

namespace CALRIZATermKL6831KL6841
{
    /// <summary>
    /// Thrown when no SMI slave answers the telegram in time.
    /// </summary>
    public class TimeoutSlaveResponseException : ApplicationException
    {
        public TimeoutSlaveResponseException()
            : base(Properties.Resources.TimeoutSlaveResponse)
        {
        }
    }
}
