using System;
using System.Runtime.CompilerServices;

namespace Crypto
{
  class AssemblyInfoAttribute : Attribute
  {
    public AssemblyInfoAttribute(string str)
    {
    }
  }
}
