/*
 * Exception type that carries an optional message and no extra data.
 */
using System;

namespace TorleRen.Utils
{
    public class RegexException : Exception
    {
        public RegexException() : base()
        {
        }
        public RegexException(string message) : base(message)
        {
        }
    }

}
