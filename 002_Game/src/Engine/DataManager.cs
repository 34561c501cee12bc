/*
 * Supplies raw config file contents by name, either from a bundled resource loaded by Init or,
 * when fileLoadMode is set, by reading the project's config folders on disk. Init fills
 * configTexts from every TextAsset in the DATA_CONFIG resource, keyed by asset name; GetBytes and
 * GetText then hand entries out and, by default, drop each entry after its first read. In file
 * mode each getter builds its own cache on its first call and never removes entries. When
 * fileLoadMode is false, Init must run before either getter, because configTexts stays null until
 * then.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LuaInterface;
using Engine.Utility;
using UnityEngine;

namespace Engine
{
    public class DataManager
    {
        /// <summary>
        /// When true, both getters read loose files under Application.dataPath and ignore
        /// configTexts entirely.
        /// </summary>
        public bool fileLoadMode = false;

        /// <summary>
        /// Maps asset name to raw bytes; it is filled once by Init and shrinks as entries are
        /// consumed.
        /// </summary>
        private Dictionary<string, byte[]> configTexts;

        private Engine.Resource dataResource = null;

        private static DataManager _instance = null;
        public static DataManager Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new DataManager();
                return _instance;
            }
        }

        public void Init()
        {
            // The null guard makes a second Init a no-op, so entries already consumed stay removed
            // rather than being reloaded.
            if (configTexts == null)
            {
                configTexts = new Dictionary<string, byte[]>();

                if (dataResource == null)
                    dataResource = ResourceManager.Instance.GetResource(URLConst.DATA_CONFIG);

                configs = dataResource.LoadAll();

                foreach (TextAsset t in configs)
                {
                    // If two assets share a name, the later one overwrites the earlier.
                    configTexts[t.name] = t.bytes;
                }

            }
        }

        private Dictionary<string, string> configsForEditor;
        private Dictionary<string, byte[]> configsBytesForEditor;
        private UnityEngine.Object[] configs;

        Dictionary<string, string> configSyncTexts = new Dictionary<string, string>();

        /// <summary>
        /// 获取对应配置文件的二进制数据
        /// </summary>
        public byte[] GetBytes(string fileName, bool usedRemoved=true)
        {
            if (fileLoadMode)
            {
                if (configsBytesForEditor == null)
                {

                    // Cache keys are file names without extension, so two files with the same name
                    // in different folders share one key and the last one read wins.
                    string[] a = FileTools.GetFileNames(Application.dataPath + "/GameAssets/Configs/configbinary/", "*.bytes", true);

                    configsBytesForEditor = new Dictionary<string, byte[]>();

                    for (int i = 0; i < a.Length; i++)
                    {
                        byte[] b = FileTools.FileToBytes(a[i]);

                        string name = FileTools.GetFileNameNoExtension(a[i]);

                        configsBytesForEditor[name] = b;
                    }
                }

                // The requested name is reduced the same way as the cache keys, so both sides
                // compare in the same form.
                string file = FileTools.GetFileNameNoExtension(fileName);

                if (configsBytesForEditor.ContainsKey(file))
                {
                    return configsBytesForEditor[file];
                }
                return null;
            }

            byte[] bytes = null;

            if (configTexts.ContainsKey(fileName))
            {
                bytes = configTexts[fileName];
                // With the default usedRemoved, the entry is dropped after this read, so a second
                // request for the same name returns null; pass false to keep the entry.
                if (usedRemoved)
                {
                    configTexts.Remove(fileName);
                }
            }

            return bytes;
        }

        /// <summary>
        /// 获取对应配置文件的文本数据
        /// </summary>
        public string GetText(string fileName, bool usedRemoved = true)
        {
            if (fileLoadMode)
            {
                if (configsForEditor == null)
                {

                    string[] a = FileTools.GetFileNames(Application.dataPath + "/GameAssets/Configs", "*.xml", true);

                    configsForEditor = new Dictionary<string, string>();

                    for (int i = 0; i < a.Length; i++)
                    {
                        string b = FileTools.FileToString(a[i], Encoding.UTF8);

                        string name = FileTools.GetFileNameNoExtension(a[i]);

                        configsForEditor[name] = b;
                    }
                }

                string file = FileTools.GetFileNameNoExtension(fileName);

                if (configsForEditor.ContainsKey(file))
                {
                    return configsForEditor[file];
                }
                // In file mode a missing name yields null, whereas the resource branch below
                // yields an empty string.
                return null;
            }

            string text = string.Empty;

            if (configTexts.ContainsKey(fileName))
            {
                byte[] bytes = configTexts[fileName];
                // The bytes are decoded as UTF-8, and the entry is consumed under the same
                // usedRemoved rule as GetBytes.
                text = Encoding.UTF8.GetString(bytes);

                if (usedRemoved)
                {
                    configTexts.Remove(fileName);
                }
            }
        
            return text;
        }
    }
}
