/*
 * Names a resource table for a whole class; GlobalizedPropertyDescriptor uses it for display names
 * and descriptions when the property's own attribute gives no table.
 */
using System;

namespace ImageSpec
{
    // Global attribute class
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class GlobalizedObjectAttribute : Attribute
    {
        private string resourceTable = "";

        public GlobalizedObjectAttribute(string name)
        {
            resourceTable = name;
        }

        public string Table
        {
            get
            {
                return resourceTable;
            }
        }
    }
}
