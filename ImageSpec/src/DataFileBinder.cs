using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ImageSpec
{
    /// <summary>
    /// Lets BinaryFormatter build only the program's own data types and the plain values, arrays
    /// and generic collections they hold, so a data or settings file cannot name any other type.
    /// </summary>
    public sealed class DataFileBinder : SerializationBinder
    {
        private static readonly Type[] collections = { typeof(List<>), typeof(Dictionary<,>), typeof(KeyValuePair<,>) };

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowed(type))
            {
                throw new SerializationException("Type not allowed in a data file: " + typeName);
            }
            return type;
        }

        private static bool IsAllowed(Type type)
        {
            if (type.IsArray)
            {
                return IsAllowed(type.GetElementType());
            }
            if (type.IsGenericType)
            {
                Type definition = type.GetGenericTypeDefinition();
                bool known = Array.IndexOf(collections, definition) >= 0 || definition.FullName == "System.Collections.Generic.GenericEqualityComparer`1";
                return known && Array.TrueForAll(type.GetGenericArguments(), IsAllowed);
            }
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(Guid))
            {
                return true;
            }
            if (typeof(Delegate).IsAssignableFrom(type))
            {
                return false;
            }
            string assembly = type.Assembly.GetName().Name;
            return assembly == "ImageSpec" || assembly.StartsWith("LorvaTix.") || (type.IsValueType && type.Namespace == "System.Drawing");
        }
    }
}
