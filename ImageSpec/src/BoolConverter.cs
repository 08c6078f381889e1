using ImageSpec.Tools;
using System;
using System.ComponentModel;
using System.Globalization;

namespace ImageSpec
{
    /// <summary>
    /// Shows a bool in the property grid as translated yes/no text ("key_yes"/"key_no") and reads
    /// either that text or True/False back.
    /// </summary>
    public class BoolConverter : BooleanConverter
    {
        protected virtual string TrueKey { get { return "key_yes"; } }
        protected virtual string FalseKey { get { return "key_no"; } }

        // As in MyEnumConverter, a failed translation leaves the key itself.
        private static string Text(string key)
        {
            try { return ExFun.ToLanguage(key); }
            catch (Exception) { return key; }
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value is bool && destinationType == typeof(string))
                return Text((bool)value ? TrueKey : FalseKey);
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string str = value as string;
            if (str == Text(TrueKey)) return true;
            if (str == Text(FalseKey)) return false;
            return base.ConvertFrom(context, culture, value);
        }
    }
}
