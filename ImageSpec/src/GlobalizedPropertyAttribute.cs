/*
 * Lets one property override the resource keys and table used by GlobalizedPropertyDescriptor.
 */
using System;

namespace ImageSpec
{
    // Global attribute class
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class GlobalizedPropertyAttribute : Attribute
    {
        private string resourceName = "";
        private string resourceDescription = "";
        private string resourceTable = "";

        public GlobalizedPropertyAttribute(string name)
        {
            this.resourceName = name;
        }

        /// <summary>
        /// Resource key for the display name; when empty, the descriptor uses the property's plain
        /// display name as the key.
        /// </summary>
        public string Name
        {
            set
            {
                resourceName = value;
            }

            get
            {
                return resourceName;
            }
        }

        /// <summary>
        /// Resource key for the description; when empty, the descriptor uses the display name plus
        /// "Description".
        /// </summary>
        public string Description
        {
            set
            {
                resourceDescription = value;
            }

            get
            {
                return resourceDescription;
            }
        }

        /// <summary>
        /// Checked before any class-level GlobalizedObjectAttribute table.
        /// </summary>
        public string Table
        {
            set
            {
                resourceTable = value;
            }

            get
            {
                return resourceTable;
            }
        }
    }
}
