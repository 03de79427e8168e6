/*
 * An exception type that carries only a message, passed to the base Exception.
 */
using System;

namespace VelriRex.WirelessLocks.Core
{
    public class CardException :Exception
    {
        public CardException(string message) : base (message)
	    {
	    }
    }
}
