/*
 * Loads translation tables from Assets\output.json under the application folder and looks up
 * strings by locale name and key. The ToLanguage extension on string goes through the shared
 * GlobalData.TranslateTool and its current locale. Loading happens once, in the constructor, and
 * throws if the file is missing or holds no entries.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ImageSpec.Tools
{
    public class TranslateTool
    {
        public Local currentLocal;
        List<Translate> translates = new List<Translate>();
        private static readonly string resPath = Application.StartupPath + "\\Assets";
        private static readonly string resFileName = "output.json";
        public TranslateTool(Local local)
        {
            // Init runs before currentLocal is set, so a failed load throws out of the
            // constructor.
            Init();
            this.currentLocal = local;
        }
        private void Init()
        {
            // The folder is created when absent, but a missing file still throws below.
            if (!Directory.Exists(resPath))
            {
                Directory.CreateDirectory(resPath);
            }
            if (!File.Exists(resPath + "\\" + resFileName))
            {
                throw new Exception("Not found translate res");
            }
            FileStream stream = new FileStream(resPath + "/" + resFileName, FileMode.Open, FileAccess.Read);
            var reader = new StreamReader(stream);
            string str = reader.ReadToEnd();
            this.translates = JsonConvert.DeserializeObject<List<Translate>>(str);
            if (translates == null || translates.Count == 0)
            {
                throw new Exception("Load translate res fail");
            }
        }
        public string GetValue(string local, string key)
        {
            Translate translateA = null;
            // There is no break: if several tables share a locale name, the last one is used.
            for (int i = 0; i < this.translates.Count; i++)
            {
                if (this.translates[i].Local == local)
                {
                    translateA = this.translates[i];
                }
            }
            if (translateA != null)
            {
                // Within the table, the first item with a matching key wins; an unknown locale or
                // key throws instead of falling back.
                foreach (var item in translateA.Items)
                {
                    if (item.Key == key)
                    {
                        return item.Value;
                    }
                }
            }
            throw new Exception("[" + local + "][key:" + key + "] not find translate value");
        }
    }
    public static class ExFun
    {
        public static string ToLanguage(this string key)
        {
            TranslateTool translateTool = GlobalData.TranslateTool;
            // The locale name is currentLocal.ToString(), which must equal a table's "local" field
            // exactly, since string == compares ordinally.
            return translateTool.GetValue(translateTool.currentLocal.ToString(), key);
        }
    }
    public class Translate
    {
        /// <summary>
        /// Each JSON entry has the shape {"local": name, "items": [{"key": k, "value": v}, ...]}.
        /// </summary>
        [JsonProperty("local")]
        public string Local;
        [JsonProperty("items")]
        public List<TranslateItem> Items;

        public Translate(string local, List<TranslateItem> items)
        {
            this.Local = local;
            this.Items = items;
        }
    }
    public class TranslateItem
    {
        [JsonProperty("key")]
        public string Key;
        [JsonProperty("value")]
        public string Value;
        public TranslateItem(string key, string value)
        {
            this.Key = key;
            this.Value = value;
        }
    }
}
