/*
 * Turns a property's category name into localized text by using that name as a resource key.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Resources;

namespace ImageSpec
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class GlobalizedCategoryAttribute : CategoryAttribute
    {
        private string table = "";


        public GlobalizedCategoryAttribute() : base()
        {
        }

        public GlobalizedCategoryAttribute(string name) : base(name)
        {
        }

        public string TableName
        {
            set
            {
                table = value;
            }
            get
            {
                return table;
            }
        }

        /// <summary>
        /// Base Category calls this on its first read and keeps any non-null result, so TableName
        /// must be set before then; a missing key returns null and the plain name stays. Resources
        /// come from this attribute's own assembly.
        /// </summary>
        protected override string GetLocalizedString(string value)
        {
            base.GetLocalizedString(value);
            ResourceManager resManager = new ResourceManager(table, Assembly.GetExecutingAssembly());
            try { return resManager.GetString(value); }
            catch (Exception) { return value; }
        }
    }
}
