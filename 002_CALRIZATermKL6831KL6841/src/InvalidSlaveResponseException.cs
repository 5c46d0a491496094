using System;

namespace CALRIZATermKL6831KL6841
{
    /// <summary>
    /// Thrown when the reply of the SMI slave has an unknown form.
    /// </summary>
    public class InvalidSlaveResponseException : ApplicationException
    {
        public InvalidSlaveResponseException()
            : base(Properties.Resources.InvalidSMIDeviceResponse)
        {
        }
    }
}
