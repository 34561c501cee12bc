using System.Collections.Generic;

/// <summary>
/// Client texts by key, read once from the "language" config (rows with key and value).
/// </summary>
public class Language
{
    private static Dictionary<string, string> m_texts;

    /// <summary>
    /// A key that the table lacks comes back as itself.
    /// </summary>
    public static string Get(string key)
    {
        if (m_texts == null)
        {
            List<LanguageItem> items = XMLReader.ReadConfigs<LanguageItem>("language", "解析language配置出错");
            if (items == null)
            {
                return key;
            }
            m_texts = new Dictionary<string, string>();
            for (int i = 0; i < items.Count; i++)
            {
                m_texts[items[i].key] = items[i].value;
            }
        }
        string text;
        return m_texts.TryGetValue(key, out text) ? text : key;
    }

    private class LanguageItem
    {
        public string key = string.Empty;
        public string value = string.Empty;
    }
}
