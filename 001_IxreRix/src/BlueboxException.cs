/*
 * Exception that carries only a message supplied by the caller.
 */
using System;

namespace IxreRix
{
    public class BlueboxException : Exception
    {
        public BlueboxException(string message)
            : base(message)
        {
        }
    }
}
