/*
 * Exception for a response timeout: the parameterless constructor uses the TimeoutSlaveResponse
 * resource, and the other uses the caller's message.
 */
using System;
using AldeLio;

namespace AldeLio
{
    public class TimeoutSlaveResponseException : ApplicationException
    {
        public TimeoutSlaveResponseException()
            : base(Properties.Resources.TimeoutSlaveResponse)
        {
        }

        public TimeoutSlaveResponseException(string message)
            : base(message)
        {
        }
    }
}
