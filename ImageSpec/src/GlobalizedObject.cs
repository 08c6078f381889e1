using System;
using System.ComponentModel;

namespace ImageSpec
{
    /// <summary>
    /// Base of the property-grid objects (CameraProperty, MotorProperty, MotorProperty2). The grid
    /// asks this descriptor for the properties, and each one is wrapped in a
    /// GlobalizedPropertyDescriptor so that its name, description and category are localized.
    /// </summary>
    public class GlobalizedObject : ICustomTypeDescriptor
    {
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The descriptors look up their text on every read, so a language switch shows at the
            // next refresh of the grid.
            PropertyDescriptorCollection globalizedProps = new PropertyDescriptorCollection(null);
            foreach (PropertyDescriptor oProp in TypeDescriptor.GetProperties(this, attributes, true))
            {
                globalizedProps.Add(new GlobalizedPropertyDescriptor(oProp));
            }
            return globalizedProps;
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }

        public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
        public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
        public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
        public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
        public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
        public PropertyDescriptor GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(this, true); }
        public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
        public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
        public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
        public object GetPropertyOwner(PropertyDescriptor pd) { return this; }
    }
}
