/*
 * Exception for a response timeout: the parameterless constructor uses the TimeoutTerminalResponse
 * resource, and the other uses the caller's message.
 */
using System;
using AldeLio;

namespace AldeLio
{
    public class TimeoutTerminalResponseException : ApplicationException
    {
        public TimeoutTerminalResponseException()
            : base(Properties.Resources.TimeoutTerminalResponse)
        {
        }

        public TimeoutTerminalResponseException(string message)
            : base(message)
        {
        }

    }
}
