/*
 * Declares an attribute that takes one string and keeps nothing.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace AssemblyMetadata {
    class AssemblyInfoAttribute : Attribute { public AssemblyInfoAttribute(string str) { } }
}
