/*
 * Resolves each serialized type name against the currently executing assembly, ignoring the
 * assembly name stored in the stream.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace AppShell
{
    internal class TypeNameBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            var currentAssemblyName = Assembly.GetExecutingAssembly().FullName;
            return Type.GetType(String.Format("{0}, {1}", typeName, currentAssemblyName));
        }
    }
}
