/*
 * Exception for a detected short circuit: the default message comes from the
 * ShortCircuitDetectedOnTheDALIBus resource, or the caller passes one.
 */
using System;
using AldeLio;

namespace AldeLio
{
    public class ShortCircuitDetectedException : ApplicationException
    {
        public ShortCircuitDetectedException()
            : base(Properties.Resources.ShortCircuitDetectedOnTheDALIBus)
        {
        }

        public ShortCircuitDetectedException(string message)
            : base(message)
        {
        }
    }
}
