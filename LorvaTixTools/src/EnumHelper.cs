/*
 * Reads enum members and their DescriptionAttribute text, either for binding lists or for display.
 * GetItems and GetItems_List walk every member of an enum type. The other three methods look up a
 * single description by numeric value, by enum value or by member name. Their fallbacks differ
 * when a member has no description: GetItems, GetItems_List and ToDescription use the member name,
 * while both GetEnumDescription overloads return an empty string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace LorvaTix.Tools
{
    public static class EnumHelper
    {
        /// <summary>
        /// 获取枚举的每项信息，给绑定框使用
        /// </summary>
        /// <param name="enumType"></param>
        /// <returns></returns>
        public static ArrayList GetItems(this Type enumType)
        {
            if (!enumType.IsEnum)
                throw new InvalidOperationException();

            ArrayList list = new ArrayList();
            Type _type = typeof(DescriptionAttribute);
            FieldInfo[] fields = enumType.GetFields();
            foreach (FieldInfo field in fields)
            {
                // Besides the members, GetFields also returns the public instance field holding
                // the underlying value, whose type is not an enum. This check skips it.
                if (field.FieldType.IsEnum)
                {
                    // 获得数值
                    int value = (int)enumType.InvokeMember(field.Name, System.Reflection.BindingFlags.GetField, null, null, null);
                    // 友好名称
                    string name = enumType.InvokeMember(field.Name, System.Reflection.BindingFlags.GetField, null, null, null).ToString();
                    string desc = string.Empty;
                    object[] arr = field.GetCustomAttributes(_type, false);
                    if (arr.Length > 0)
                    {
                        desc = ((DescriptionAttribute)arr[0]).Description;
                    }
                    else
                    {
                        desc = field.Name;
                    }
                    DictionaryEntry item = new DictionaryEntry(value, desc);

                    list.Add(item);
                }
            }

            return list;
        }

        /// <summary>
        /// 获取枚举的每项信息，给绑定框使用
        /// </summary>
        /// <param name="enumType"></param>
        /// <returns></returns>
        public static IList<object> GetItems_List(this Type enumType)
        {
            if (!enumType.IsEnum)
                throw new InvalidOperationException();

            IList<object> list = new List<object>();
            Type _type = typeof(DescriptionAttribute);
            FieldInfo[] fields = enumType.GetFields();
            foreach (FieldInfo field in fields)
            {
                if (field.FieldType.IsEnum)
                {
                    // 获得数值
                    int value = (int)enumType.InvokeMember(field.Name, System.Reflection.BindingFlags.GetField, null, null, null);
                    // 友好名称
                    string name = enumType.InvokeMember(field.Name, System.Reflection.BindingFlags.GetField, null, null, null).ToString();
                    string desc = string.Empty;
                    object[] arr = field.GetCustomAttributes(_type, false);
                    if (arr.Length > 0)
                    {
                        desc = ((DescriptionAttribute)arr[0]).Description;
                    }
                    else
                    {
                        desc = field.Name;
                    }

                    // Each item is an anonymous object with Key (the int value), Desc (the
                    // description or member name) and Name (the member name). Binding code must
                    // read these through reflection or dynamic access.
                    var item = new { Key = value, Desc = desc, Name = name };

                    list.Add(item);
                }
            }

            return list;
        }

        /// <summary>
        /// 枚举扩展：获取枚举的描述(枚举交换成ID返回)
        /// </summary>
        /// <param name="value">枚举ID</param>
        /// <returns></returns>
        public static string GetEnumDescription<T>(object value)
        {
            Type type = typeof(T);
            if (!type.IsEnum)
            {
                throw new ArgumentException("enumItem requires a Enum ");
            }

            // Convert.ToInt32 accepts numbers and numeric strings such as "2". A null value
            // converts to 0 and so looks up the member with value 0; a non-numeric string throws.
            int? val = Convert.ToInt32(value);

            string name = Enum.GetName(type, val);
            if (name == null)
                return string.Empty;

            object[] attributes = type.GetField(name).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes == null || attributes.Length == 0)
                return string.Empty;
            else
                return (attributes[0] as DescriptionAttribute).Description;
        }

        /// <summary>
        /// 枚举扩展：获取枚举的描述(枚举交换成Enum返回)
        /// </summary>
        /// <param name="value">枚举</param>
        /// <returns></returns>
        public static string ToDescription(this Enum value)
        {
            // The stored value uses the same DescriptionAttribute lookup, starting from the enum
            // value itself.
            if (value == null) return "";

            // For a combination of flags or an undefined number, ToString gives text such as "A,
            // B" or "5". No field has that name, so an empty string is returned.
            FieldInfo fi = value.GetType().GetField(value.ToString());
            if (fi == null)
            {
                return string.Empty;
            }

            // The first DescriptionAttribute on the member is used. With no DescriptionAttribute,
            // the member name is returned.
            object[] attributes = fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length == 0)
                return value.ToString();
            else
                return (attributes[0] as DescriptionAttribute).Description;
        }

        /// <summary>
        /// 枚举扩展：获取枚举的描述 如：["合法"]
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetEnumDescription<T>(string value)
        {
            Type type = typeof(T);
            if (!type.IsEnum)
            {
                throw new ArgumentException("enumItem requires a Enum ");
            }

            if (string.IsNullOrEmpty(value))
                return string.Empty;

            // value must be an exact, case-sensitive member name; any other gives an empty string.
            object[] attributes = type.GetField(value)?.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes == null || attributes.Length == 0)
                return string.Empty;
            else
                return (attributes[0] as DescriptionAttribute).Description;
        }
    }
}
