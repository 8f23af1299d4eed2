using System;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace A
{
    class AssemblyInfoAttribute:Attribute
    {
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}
