/*
 * Loads a per-language XML file into a LanguageLibrary and supplies extension methods that
 * translate strings, ints, enum values and enum lists by key lookup in
 * GlobalLanguage.LanguageLibrary. That property must be assigned, for example from
 * ReadLanguageXml, before translations take effect; until then the glossary, string, int and list
 * lookups return their input unchanged. Fixed switch tables map display names to culture codes and
 * back.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace LorvaTix.Globalization
{
    public static class MultiLanguage
    {
        /// <summary>
        /// Returns an empty library when the file is missing or when loading or deserializing
        /// throws.
        /// </summary>
        public static LanguageLibrary ReadLanguageXml(string lang)
        {
            // Files sit under Assets\language in the application base directory and are named by
            // culture code, so "en-US" gives a path ending in Assets\language\en-US.xml; the parts
            // are joined by plain concatenation.
            string path = AppDomain.CurrentDomain.BaseDirectory + "Assets\\language\\" + lang + ".xml";

            if (!File.Exists(path))
            {
                return new LanguageLibrary();
            }

            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                // With no resolver, DTDs and external entities are not fetched while the file
                // loads.
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(path);
                // The loaded document's text is fed to XmlSerializer, which maps its elements onto
                // the LanguageLibrary lists.
                using (StringReader sr = new StringReader(xmlDocument.InnerXml))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(LanguageLibrary));
                    return serializer.Deserialize(sr) as LanguageLibrary;
                }
            }
            catch (Exception)
            {
                return new LanguageLibrary();
            }
        }

        /// <summary>
        /// Maps a trimmed display name to its culture code; unknown names give null.
        /// </summary>
        public static string GetLanguageValueByText(string text)
        {
            string lang = null;
            switch (text.Trim())
            {
                case "中文简体":
                    lang = "zh-CN";
                    break;
                case "English":
                    lang = "en-US";
                    break;
                case "Polski":
                    lang = "pl-PL";
                    break;
                case "한국어":
                    lang = "ko";
                    break;
                default:
                    break;
            }
            return lang;
        }

        /// <summary>
        /// Reverse of GetLanguageValueByText for the same four languages, so "pl-PL" gives
        /// "Polski"; other codes give null.
        /// </summary>
        public static string GetLanguageTextByValue(string value)
        {
            string text = null;
            switch (value)
            {
                case "zh-CN":
                    text = "中文简体";
                    break;
                case "en-US":
                    text = "English";
                    break;
                case "pl-PL":
                    text = "Polski";
                    break;
                case "ko":
                    text = "한국어";
                    break;
            }
            return text;
        }

        /// <summary>
        /// Yields the same mapping as GetLanguageTextByValue: a culture code becomes a display
        /// name, and an unknown code gives null.
        /// </summary>
        public static string GetApiValueByLanguageValue(string value)
        {
            string text = null;
            switch (value)
            {
                case "zh-CN":
                    text = "中文简体";
                    break;
                case "en-US":
                    text = "English";
                    break;
                case "pl-PL":
                    text = "Polski";
                    break;
                case "ko":
                    text = "한국어";
                    break;
            }
            return text;
        }

        /// <summary>
        /// Translates a term through Glossarys; if there is no library, no glossary list or no
        /// matching key, the key comes back as given.
        /// </summary>
        public static string ToGlossarys(this string key)
        {
            if (GlobalLanguage.LanguageLibrary != null && GlobalLanguage.LanguageLibrary.Glossarys != null)
            {
                // The trimmed input is matched, but a miss returns the untrimmed original; Find
                // returns the first entry when keys repeat.
                Item entent = GlobalLanguage.LanguageLibrary.Glossarys.Find(i => i.Key == key.Trim());
                return entent == null ? key : entent.Value;
            }
            return key;
        }

        /// <summary>
        /// Same lookup as ToGlossarys, but against Prompts.
        /// </summary>
        public static string ToMultiLanguage(this string key)
        {
            if (GlobalLanguage.LanguageLibrary != null && GlobalLanguage.LanguageLibrary.Prompts != null)
            {
                Item entent = GlobalLanguage.LanguageLibrary.Prompts.Find(i => i.Key == key.Trim());
                return entent == null ? key : entent.Value;
            }

            return key;
        }

        public static string ToMultiLanguage(this int key)
        {
            if (GlobalLanguage.LanguageLibrary != null && GlobalLanguage.LanguageLibrary.Prompts != null)
            {
                // Integer keys are matched in Interfaces by their decimal text, so 404 matches Key
                // "404"; a miss returns that text.
                Item entent = GlobalLanguage.LanguageLibrary.Interfaces.Find(i => i.Key == key.ToString());
                return entent == null ? key.ToString() : entent.Value;
            }
            return key.ToString();
        }

        /// <summary>
        /// Translates the values of DictionaryEntry items using the Enumerate entry whose Key is
        /// the name of T, matching each entry's Value text against Content keys.
        /// </summary>
        public static ArrayList ToMultiLanguage<T>(this ArrayList key)
        {
            ArrayList arrayList = new ArrayList();
            if (GlobalLanguage.LanguageLibrary != null && GlobalLanguage.LanguageLibrary.Prompts != null)
            {
                foreach (var item in key)
                {
                    // Only DictionaryEntry items go into the result; other items are left out.
                    if (item is DictionaryEntry)
                    {
                        // DictionaryEntry is a struct, so de is a copy: the input list keeps its
                        // original value, and the translated copy is what gets added.
                        DictionaryEntry de = (DictionaryEntry)item;
                        EnumItem enumItem = GlobalLanguage.LanguageLibrary.Enumerate.Find(i => i.Key == typeof(T).Name);
                        if (enumItem != null)
                        {
                            Item enent = enumItem.Content.Find(i => i.Key == de.Value.ToString());
                            if (enent != null)
                            {
                                de.Value = enent.Value;
                            }
                        }
                        arrayList.Add(de);
                    }
                }
            }
            else
            {
                // Without a library the input list itself is returned, not a new list.
                arrayList = key;
            }
            return arrayList;
        }

        /// <summary>
        /// Converts the value to int, finds the member name, swaps in its Description text if it
        /// has one, then looks that text up in Enumerate under the enum's type name. Example: with
        /// member High = 2 carrying Description "Top", value 2 returns the Content value keyed
        /// "Top", or "Top" if there is none.
        /// </summary>
        public static string ToMultiLanguage<T>(this object value) where T : Enum
        {
            Type type = typeof(T);
            if (!type.IsEnum)
                return value.ToString();
            if (value == null)
                return value.ToString();
            // A number with no matching member returns its own text.
            string name = Enum.GetName(type, Convert.ToInt32(value));
            if (name == null)
                return value.ToString();
            var field = type.GetField(name);
            var attributes = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length > 0)
                value = ((DescriptionAttribute)attributes[0]).Description;

            // The lookup key is the Description text when the member has one, otherwise the member
            // name.
            EnumItem enumItem = GlobalLanguage.LanguageLibrary.Enumerate.Find(i => i.Key == typeof(T).Name);
            if (enumItem != null)
            {
                var content = enumItem.Content.Find(i => i.Key == value.ToString());
                if (content != null)
                {
                    value = content.Value;
                }
            }
            return value.ToString();
        }
    }
}
