/*
 * Defines an exception type derived from ApplicationException whose three constructors pass their
 * message and inner exception unchanged to the base class.
 */
using System;

namespace VelneLin
{
    public class BOException : ApplicationException
    {
        //Void New()
        public BOException() : base() {}

        //Void New(String)
        public BOException(string Message) : base(Message){}

        //Void New(String, Exception)
        public BOException(string message, Exception inner) 
            : base(message, inner) { }
    }
}
