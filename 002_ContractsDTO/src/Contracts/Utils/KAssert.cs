/*
 * Assertion helpers that throw IxmenexAssertionException when a check fails and return normally
 * when it passes. Each overload without a message passes a fixed Russian text to the overload that
 * takes one.
 */
using System;
using Contracts.Exceptions;

namespace Contracts.Utils
{
    /// <summary>
    /// Assertions that throw IxmenexAssertionException instead of returning a result.
    /// </summary>
    public static class KAssert
    {
        public static void IsNull(object obj)
        {
            // The object's string form is placed in the message, and the message is built before
            // the check runs, even when the check passes.
            IsNull(obj, String.Format("Должен быть null, но есть '{0}'", obj));
        }

        public static void IsNull(object obj, string msg)
        {
            if (obj != null)
                throw new IxmenexAssertionException(msg);
        }

        public static void IsNotNull(object o)
        {
            IsNotNull(o, "Должен быть не null, но есть null");
        }

        public static void IsNotNull(object o, string message)
        {
            if (o == null) throw new IxmenexAssertionException(message);
        }

        public static void IsTrue(bool condition)
        {
            IsTrue(condition, "Должен быть true!");
        }

        public static void IsFalse(bool condition)
        {
            // Passes the negated condition to IsTrue, so the failure message is the "false" one.
            IsTrue(!condition, "Должен быть false!");
        }

        public static void IsTrue(bool condition, string msg)
        {
            if (!condition) throw new IxmenexAssertionException(msg);
        }
    }
}
