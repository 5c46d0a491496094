/*
 * Exception for a detected power supply unit fault: the default message comes from the
 * PowerSupplyUnitFaultDetected resource, or the caller supplies one.
 */
using System;
using AldeLio;

namespace AldeLio
{
    public class PowerSupplyUnitFaultDetectedException : ApplicationException
    {
        public PowerSupplyUnitFaultDetectedException()
            : base(Properties.Resources.PowerSupplyUnitFaultDetected)
        {
        }

        public PowerSupplyUnitFaultDetectedException(string message)
            : base(message)
        {
        }

    }
}
