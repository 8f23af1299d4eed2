/*
 * Declares an attribute whose constructor takes one string and keeps nothing.
 */
using System;

namespace AssemblyMetadata
{ 
	internal class AssemblyInfoAttribute : System.Attribute {
        public AssemblyInfoAttribute(String str) {

        }
	}
}
