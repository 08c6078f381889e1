using System;
using System.ComponentModel;
using System.Resources;


namespace ImageSpec
{
    /// <summary>
    /// Wraps a property descriptor. Value access is forwarded unchanged, while display name,
    /// description and category text are looked up in resource tables.
    /// </summary>
    public class GlobalizedPropertyDescriptor : PropertyDescriptor
    {
        private PropertyDescriptor basePropertyDescriptor;

        /// <summary>
        /// These fields are overwritten on every read. Each read also builds a new ResourceManager.
        /// </summary>
        private string localizedName = "";                          // The localized display name
        private string localizedDescription = "";                   // The localized description property

        public GlobalizedPropertyDescriptor(PropertyDescriptor basePropertyDescriptor) : base(basePropertyDescriptor)
        {
            this.basePropertyDescriptor = basePropertyDescriptor;
        }

        //
        // Override basic PropertyDescriptor functions
        //

        public override AttributeCollection Attributes
        {
            get
            {
                // This changes the attribute instances of the wrapped descriptor so that they
                // carry the table "Namespace.ClassName", for example "ImageSpec.CameraProperty".
                // CategoryAttribute resolves its text once, on the first read of Category, so the
                // table must be set before that read.
                AttributeCollection oAttributeCollection = basePropertyDescriptor.Attributes;
                foreach (Attribute oAttribute in oAttributeCollection)
                {
                    if (oAttribute is GlobalizedCategoryAttribute)
                    {
                        ((GlobalizedCategoryAttribute)oAttribute).TableName = basePropertyDescriptor.ComponentType.Namespace + "." + basePropertyDescriptor.ComponentType.Name;
                    }
                }
                return oAttributeCollection;
            }
        }


        public override Type ComponentType
        {
            get
            {
                return basePropertyDescriptor.ComponentType;
            }
        }

        public override bool IsReadOnly
        {
            get
            {
                return basePropertyDescriptor.IsReadOnly;
            }
        }


        public override Type PropertyType
        {
            get
            {
                return basePropertyDescriptor.PropertyType;
            }
        }


        /// <summary>
        /// Gets the localized DisplayName for this property.
        /// If one cannot be found, gets the default value.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                string sTable = "";
                string sName = "";

                // See if the property has our attribute.
                foreach (Attribute oAttribute in basePropertyDescriptor.Attributes)
                {
                    // Only an exact type match counts, so a subclass of
                    // GlobalizedPropertyAttribute is ignored here.
                    if (oAttribute.GetType().Equals(typeof(GlobalizedPropertyAttribute)))
                    {
                        sName = ((GlobalizedPropertyAttribute)oAttribute).Name;
                        sTable = ((GlobalizedPropertyAttribute)oAttribute).Table;
                    }
                }

                // If the table name is empty see its enclosing class has our attribute.
                if (sTable.Length == 0)
                {
                    // Passing inherit false means a GlobalizedObjectAttribute declared only on a
                    // base class is not found.
                    GlobalizedObjectAttribute[] objAttributeArr = (GlobalizedObjectAttribute[])basePropertyDescriptor.ComponentType.GetCustomAttributes(typeof(GlobalizedObjectAttribute), false);
                    if (objAttributeArr.Length != 0) { sTable = objAttributeArr[0].Table; }
                }

                // If the table name and property name empty see the defaults.
                if (sTable.Length == 0) sTable = basePropertyDescriptor.ComponentType.Namespace + "." + basePropertyDescriptor.ComponentType.Name;
                // The resource key defaults to the display name. For example, ExposureTime looks
                // up the key "ExposureTime".
                if (sName.Length == 0) sName = basePropertyDescriptor.DisplayName;

                // Get value from specified table.
                ResourceManager resMgr = new ResourceManager(sTable, basePropertyDescriptor.ComponentType.Assembly);
                string sValue;
                try { sValue = resMgr.GetString(sName); }
                catch (MissingManifestResourceException) { sValue = null; }

                // Set the property value and return the value
                localizedName = (sValue != null ? sValue : basePropertyDescriptor.DisplayName);
                return localizedName;
            }
        }

        /// <summary>
        /// Gets the localized Description for this property.
        /// If one cannot be found, gets an empty string.
        /// </summary>
        public override string Description
        {
            get
            {
                string sTable = "";
                string sName = "";
                string sValue;

                // See if the property has our attribute.
                foreach (Attribute oAttribute in basePropertyDescriptor.Attributes)
                {
                    if (oAttribute.GetType().Equals(typeof(GlobalizedPropertyAttribute)))
                    {
                        sName = ((GlobalizedPropertyAttribute)oAttribute).Description;
                        sTable = ((GlobalizedPropertyAttribute)oAttribute).Table;
                    }
                }

                // If the table name is empty see its enclosing class has our attribute.
                if (sTable.Length == 0)
                {
                    GlobalizedObjectAttribute[] objAttributeArr = (GlobalizedObjectAttribute[])basePropertyDescriptor.ComponentType.GetCustomAttributes(typeof(GlobalizedObjectAttribute), false);
                    if (objAttributeArr.Length != 0) { sTable = objAttributeArr[0].Table; }
                }

                // If the table name and property name empty see the defaults.
                if (sTable.Length == 0) sTable = basePropertyDescriptor.ComponentType.Namespace + "." + basePropertyDescriptor.ComponentType.Name;
                // The default key is the display name plus "Description", for example
                // "ExposureTimeDescription". A missing key yields an empty description.
                if (sName.Length == 0) sName = basePropertyDescriptor.DisplayName + "Description";

                // Get value from specified table.
                ResourceManager resMgr = new ResourceManager(sTable, basePropertyDescriptor.ComponentType.Assembly);
                try { sValue = resMgr.GetString(sName); }
                catch (MissingManifestResourceException) { sValue = null; }

                // Set the property value and return the value
                localizedDescription = (sValue != null ? sValue : "");
                return localizedDescription;
            }
        }

        /// <summary>
        /// Value members delegate directly, so grid edits read and write the real property on the
        /// component.
        /// </summary>
        public override bool CanResetValue(object component)
        {
            return basePropertyDescriptor.CanResetValue(component);
        }

        public override object GetValue(object component)
        {
            return basePropertyDescriptor.GetValue(component);
        }

        public override void ResetValue(object component)
        {
            basePropertyDescriptor.ResetValue(component);
        }

        public override void SetValue(object component, object value)
        {
            basePropertyDescriptor.SetValue(component, value);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return basePropertyDescriptor.ShouldSerializeValue(component);
        }


    }
}
