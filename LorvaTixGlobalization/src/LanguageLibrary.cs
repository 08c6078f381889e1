/*
 * Plain data model that XmlSerializer fills from a language XML file: lists of forms, prompts,
 * glossary terms, interface texts and enums, where each entry maps a key to a translated value
 * with an optional remark, and forms and enums nest further item lists.
 */
using System.Collections.Generic;

namespace LorvaTix.Globalization
{
    public class LanguageLibrary
    {
        public LanguageLibrary()
        {
            Forms = new List<FormItem>();
            Prompts = new List<Item>();
            Interfaces = new List<Item>();
            Enumerate = new List<EnumItem>();
        }

        public List<FormItem> Forms { get; set; }

        public List<Item> Prompts { get; set; }

        /// <summary>
        /// The constructor does not create this list, so it stays null unless it is assigned or
        /// deserialized; ToGlossarys checks for that.
        /// </summary>
        public List<Item> Glossarys { get; set; }

        public List<Item> Interfaces { get; set; }

        public List<EnumItem> Enumerate { get; set; }
    }

    public class EnumItem
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public string Remark { get; set; }

        public List<Item> Content { get; set; }
    }

    public class FormItem
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public string Remark { get; set; }

        public List<Item> Controls { get; set; }
    }

    public class Item
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public string Remark { get; set; }
    }
}
