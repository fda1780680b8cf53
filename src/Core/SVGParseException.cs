/*
 * Exception type for SVG parse failures, which can wrap an underlying cause.
 */
using System;

namespace Core
{
    public class SVGParseException : Exception
    {
        public SVGParseException(string s) : base(s) { }
        public SVGParseException(string s, Exception throwable) : base(s, throwable) { }
        /// <summary>
        /// Takes its message from the wrapped exception, so callers see the original error text.
        /// </summary>
        public SVGParseException(Exception throwable) : base(throwable.Message, throwable) { }
    }
}
