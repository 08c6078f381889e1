/*
 * Converts enum values to and from display text, using each member's DescriptionAttribute as the
 * shown text. ConvertTo passes the description through ExFun.ToLanguage, and ConvertFrom accepts
 * either the raw or the translated description, so a shown value maps back to its member. Members
 * without a description fall back to their plain names.
 */
using ImageSpec.Tools;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace ImageSpec
{

    class MyEnumConverter : EnumConverter
    {
        private Type enumType;
        public MyEnumConverter(Type type)
                : base(type)
        {
            this.enumType = type;
        }


        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            return destType == typeof(string);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {

            // Enum.GetName returns null for a value that matches no single member, such as an
            // undefined number; that case falls through to ToString.
            string name = Enum.GetName(this.enumType, value);
            if (name != null)
            {
                DescriptionAttribute descriptionAttribute1 = (DescriptionAttribute)Attribute.GetCustomAttribute(this.enumType.GetField(name), typeof(DescriptionAttribute));
                if (descriptionAttribute1 != null)
                {
                    string str = string.Empty;
                    try
                    {
                        str = ImageSpec.Tools.ExFun.ToLanguage(descriptionAttribute1.Description);
                    }
                    catch (Exception)
                    {
                    }
                    // An empty translation and a thrown error both fall back to the untranslated
                    // description.
                    if (!string.IsNullOrEmpty(str))
                        return (object)str;
                    return (object)descriptionAttribute1.Description;
                }
                return (object)value.ToString();
            }
            return (object)value.ToString();
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
	{
		return srcType == typeof (string);
	}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
	{
		foreach (FieldInfo field in this.enumType.GetFields())
	{
		DescriptionAttribute descriptionAttribute1 = (DescriptionAttribute) Attribute.GetCustomAttribute((MemberInfo) field, typeof (DescriptionAttribute));
		if (descriptionAttribute1 != null)
	{
		string str = string.Empty;
		try
	{
			str = ImageSpec.Tools.ExFun.ToLanguage(descriptionAttribute1.Description);
	}
		catch (Exception)
	{
			str = descriptionAttribute1.Description;
	}
		// The first field whose raw or translated description equals the text wins; if translation
		// fails, str is set to the raw text, so the test still works.
		if ((string) value == descriptionAttribute1.Description || (string) value == str)
			return Enum.Parse(this.enumType, field.Name);
	}
	}
		// When no description matches, Enum.Parse accepts a member name or a numeric string and
		// throws for anything else.
		return Enum.Parse(this.enumType, (string) value);
	}
    }
}
