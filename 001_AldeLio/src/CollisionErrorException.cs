/*
 * Exception for a bus collision error: the parameterless constructor takes its message from the
 * CollisionErrorOnTheDALIBus resource, and the other constructor uses the caller's text.
 */
using System;
using AldeLio;

namespace AldeLio
{
    public class CollisionErrorException : ApplicationException
    {
        public CollisionErrorException()
            : base(Properties.Resources.CollisionErrorOnTheDALIBus)
        {
        }

        public CollisionErrorException(string message)
            : base(message)
        {
        }
    }
}
