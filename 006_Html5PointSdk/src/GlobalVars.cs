/*
 * Declares an attribute whose constructor takes one string and stores none of it.
 */
using System;

namespace Activation
{
    class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(string str) { }
    }
}
