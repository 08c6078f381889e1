/*
 * Reflection helpers for property-grid editing. They read a non-public instance property by name.
 * They switch a property's Browsable or ReadOnly flag at runtime by writing the private field
 * inside the attribute object that TypeDescriptor returns. They also map enum members to and from
 * their Description text.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;

namespace ImageSpec
{
    public class PropertyHelper
    {
        #region 公用方法

        /// <summary>
        /// 类实例实体，访问内部类不可访问的属性或字段
        /// </summary>
        /// <typeparam name="T">属性类型</typeparam>
        /// <param name="instance">实例对象</param>
        /// <param name="propertyname">属性名称</param>
        /// <returns></returns>
        public static T GetPrivateProperty<T>(object instance, string propertyname)
        {
            // Only non-public instance properties are searched. A public or unknown name makes
            // GetProperty return null, so the call throws NullReferenceException, and a value of
            // another type throws InvalidCastException.
            BindingFlags findFlags = BindingFlags.NonPublic | BindingFlags.Instance;
            return (T)instance.GetType().GetProperty(propertyname, findFlags).GetValue(instance, null);
        }


        /// <summary>
        /// 设置属性的可见性
        /// </summary>
        /// <param name="obj">所在對象的實例</param>
        /// <param name="propertyName">屬性名</param>
        /// <param name="visible">是否可見</param>
        public static void SetPropertyVisibility(object obj, string propertyName, bool visible)
        {
            Type type = typeof(BrowsableAttribute);
            // An unknown property name yields null through the null-conditional, and the method
            // then does nothing.
            System.ComponentModel.AttributeCollection attris = TypeDescriptor.GetProperties(obj)[propertyName]?.Attributes;
            if (attris != null)
            {
                FieldInfo field = (type.GetField("browsable", BindingFlags.Instance | BindingFlags.NonPublic) ?? type.GetField("<Browsable>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic)); //Visible Browsable (the second name is Mono's)
                // The indexer returns the property's BrowsableAttribute, or the default instance
                // when none is declared. The visible flag is written into that object in place.
                field.SetValue(attris[type], visible);
            }
        }

        /// <summary>
        /// 获取一个属性的可见性
        /// </summary>
        /// <param name="obj">所在對象的實例</param>
        /// <param name="propertyName">屬性名</param>
        /// <returns>属性可见或不可见</returns>
        public static bool GetPropertyVisibility(object obj, string propertyName)
        {
            Type type = typeof(BrowsableAttribute);
            System.ComponentModel.AttributeCollection attris = TypeDescriptor.GetProperties(obj)[propertyName]?.Attributes;
            // An unknown property name reads as not visible rather than throwing.
            if (attris == null)
            {
                return false;
            }

            FieldInfo field = (type.GetField("browsable", BindingFlags.Instance | BindingFlags.NonPublic) ?? type.GetField("<Browsable>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic)); //Visible Browsable (the second name is Mono's)
            return (bool)field.GetValue(attris[type]);
        }

        /// <summary>
        /// 设置属性的 ReadOnly 状态
        /// </summary>
        /// <param name="obj">屬性所在的對象實例</param>
        /// <param name="propertyName">屬性名</param>
        /// <param name="readOnly">只讀屬性</param>
        public static void SetPropertyReadOnly(object obj, string propertyName, bool readOnly)
        {
            Type type = typeof(ReadOnlyAttribute);
            System.ComponentModel.AttributeCollection attris = TypeDescriptor.GetProperties(obj)[propertyName]?.Attributes;
            if (attris != null)
            {
                FieldInfo field = (type.GetField("isReadOnly", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.CreateInstance) ?? type.GetField("<IsReadOnly>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic)); // the second name is Mono's
                // The flag is written into the ReadOnlyAttribute instance the indexer returns,
                // which is the default instance when the property declares none.
                field.SetValue(attris[type], readOnly);
            }
        }

        /// <summary>
        /// 获得一个枚举类型的描述信息
        /// </summary>
        /// <param name="en">枚举类型</param>
        /// <returns>枚举描述</returns>
        public static string GetEnumDescription(Enum en)
        {
            Type type = en.GetType();
            // Finds the enum member from its ToString name and returns the first Description text,
            // or the member name when there is none. A value that names no single member, such as
            // 5 on a non-flags enum, gives no field, and GetCustomAttributes then throws.
            object[] memInfo = type.GetField(en.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            
            if (memInfo != null && memInfo.Length > 0)
            {
                return ((DescriptionAttribute)memInfo[0]).Description;
            }
            return en.ToString();
        }

        /// <summary>
        /// 从描述信息中反向查找对应的枚举值
        /// </summary>
        /// <typeparam name="T">枚举类型</typeparam>
        /// <param name="description">枚举描述</param>
        /// <returns>描述对应的枚举值</returns>
        /// <exception cref="ArgumentException">描述如果没有找到，则抛出相应的异常</exception>
        public static T GetEnumByDescription<T>(string description) where T : Enum
        {
            // Scans the enum's public fields, which are its members, and returns the first whose
            // Description equals the text exactly, including case. Members without a Description
            // are skipped, so their plain names never match.
            Type type = typeof(T);
            FieldInfo[] ms = type.GetFields();
            foreach (var field in ms)
            {
                object[] objs = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (objs.Length > 0)
                {
                    var d = (DescriptionAttribute)objs[0];
                    if (d.Description == description)
                        return (T)field.GetValue(null);
                }
            }
            // The exception's parameter name is "Description", not the name of the method's own
            // argument.
            throw new ArgumentException(string.Format("{0} Could not find corresponding enumeration.", description), "Description");
        }
        #endregion
    }
}
