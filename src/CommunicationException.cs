/*
 * Exception carrying a Reason code that tells callers why a communication step failed; each
 * constructor mirrors one of Exception's and stores the code, which GetReason returns.
 */
using System;

namespace hi
{
    class CommunicationException : Exception
    {
        public enum Reason
        {
            CLOSED,
            UNABLE_TO_OPEN,
            OTHER
        }

        /// <summary>
        /// Set once by a constructor and only read back through GetReason.
        /// </summary>
        private Reason reason;

        public CommunicationException(Reason reason)
        {
            this.reason = reason;
        }

        public CommunicationException(Reason reason, string message)
            : base(message)
        {
            this.reason = reason;
        }

        public CommunicationException(Reason reason, string message, Exception innerException)
            : base(message, innerException)
        {
            this.reason = reason;
        }

        public Reason GetReason()
        {
            return reason;
        }
    }
}
