/*
 * Exception whose default message comes from the TheProcessImageWasDisabledByDI1OrDI2 resource.
 * The second constructor takes the caller's own text.
 */
using System;
using AldeLio;

namespace AldeLio
{
    public class ProcessImageDisabledException : ApplicationException
    {
        public ProcessImageDisabledException()
            : base(Properties.Resources.TheProcessImageWasDisabledByDI1OrDI2)
        {
        }

        public ProcessImageDisabledException(string message)
            : base(message)
        {
        }
    }
}
