/*
 * Reflection helpers for entity classes. They list the public property names of a type and
 * deep-compare two objects, or two lists of objects, property by property. The comparison
 * recurses: value types and strings are compared with Equals, a property of any generic type is
 * treated as a list with Count and an Item indexer, and any other reference type is compared by
 * recursing into its own properties. The Compare methods are instance methods, while the name
 * helpers are static.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace LorvaTix.Tools
{
    /// <summary>
    ///  1.作用：类Entity对象通用操作  
    ///  
    /// </summary>
    public class ClassHelper
    {
        /// <summary>
        /// 获取类对象的属性名称
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data"></param>
        /// <returns></returns>
        public static List<string> GetFields_List<T>(T data) where T : class
        {
            // Names come from the static type T, not the runtime type of data. GetProperties
            // returns public instance and static properties in whatever order reflection reports.
            PropertyInfo[] properties = typeof(T).GetProperties();
            List<string> Fields = new List<string>();
            foreach (var property in properties)
            {
                var pName = property.Name;
                Fields.Add(pName);
            }

            return Fields;
        }

        /// <summary>
        /// 获取类对象的属性名称
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string GetFields_String<T>(T data) where T : class
        {
            // For a class with properties Id and Name, the result is "Id,Name".
            return string.Join(",", GetFields_List<T>(data));
        }


        /// <summary>
        /// 比较类对象列表是否相同
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public bool Compare<T>(List<T> obj1, List<T> obj2) where T : class, new()
        {
            // Two null lists give null on both sides, pass this check, and the loop runs zero
            // times, so they compare equal. A null list and an empty list give null against 0, so
            // they compare unequal.
            if (obj1?.Count != obj2?.Count)
            {
                return false;
            }

            for (int i = 0; i < (obj1?.Count ?? 0); i++)
            {
                // The single-object overload is chosen, so each pair of elements is compared
                // property by property using T's properties.
                if (!Compare<T>(obj1[i], obj2[i]))
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// 比较类对象是否相同
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <param name="new_type"></param>
        /// <returns></returns>
        public bool Compare<T>(T obj1, T obj2, Type new_type = null) where T : class, new()
        {
            if (obj1 == null && obj2 == null)
            {
                return true;
            }

            if (obj1 == null || obj2 == null)
            {
                return false;
            }

            PropertyInfo[] properties = (new_type ?? typeof(T)).GetProperties();
            foreach (PropertyInfo info in properties)
            {

                // Value types include enums and Nullable<T>, so these are compared with Equals on
                // their boxed values.
                if (info.PropertyType.IsValueType || info.PropertyType.FullName == typeof(string).FullName)
                {
                    object v1 = info.GetValue(obj1), v2 = info.GetValue(obj2);
                    if (v1 == null || v2 == null)
                    {
                        // This branch is reached only when at least one side is null, so it
                        // returns false only when exactly one side is null.
                        if (v1 != v2)
                            return false;
                    }
                    else if (!info.GetValue(obj1).Equals(info.GetValue(obj2)))
                    {
                        return false;
                    }

                }
                else
                {
                    // Any generic type, not only lists, takes the list path. Its type must expose
                    // Count and an int-indexed Item, and its first generic argument is used as the
                    // element type.
                    Type[] ts = info.PropertyType.GetGenericArguments();
                    if (ts.Length == 0)
                    {
                        // A non-generic reference property is compared by recursing into that
                        // property's declared type.
                        if (!Compare(info.GetValue(obj1), info.GetValue(obj2), info.PropertyType))
                        {
                            return false;
                        }

                    }
                    else
                    {
                        object l1 = info.GetValue(obj1), l2 = info.GetValue(obj2);
                        int c1 = 0;
                        int c2 = 0;
                        if (l1 != null)
                        {
                            // A null list counts as 0, so a null list and an empty list compare
                            // equal here, unlike the list overload above.
                            c1 = Convert.ToInt32(l1.GetType().GetProperty("Count").GetValue(l1, null));
                        }

                        if (l2 != null)
                        {
                            c2 = Convert.ToInt32(l2.GetType().GetProperty("Count").GetValue(l2, null));
                        }

                        if (c1 != c2)
                        {
                            return false;
                        }
                        else
                            for (int i = 0; i < c2; i++)
                            {
                                // Elements are read through the Item indexer at position i, so
                                // order matters: the same elements in a different order do not
                                // match.
                                object o1 = l1.GetType().GetProperty("Item").GetValue(l1, new object[] { i }), o2 = l2.GetType().GetProperty("Item").GetValue(l2, new object[] { i });
                                if (!Compare(o1, o2, ts[0]))
                                {
                                    return false;
                                }
                            }
                    }
                }
            }

            return true;
        }
    }
}
