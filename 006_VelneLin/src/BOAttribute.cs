/*
 * Declares an attribute type that carries no data and has no members of its own.
 */
using System;

namespace VelneLin
{
    public class BOAttribute: Attribute
    {
        public BOAttribute()
        {
        }
    }
}
