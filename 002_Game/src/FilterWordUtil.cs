using System.Collections.Generic;
using System.Text;
using Engine;

/// <summary>
/// 屏蔽字检查：按首字分组的屏蔽词表，在 SourctText 中找出屏蔽词（同一位置取最长的词）。
/// </summary>
public class FilterWordUtil : Singleton<FilterWordUtil>
{
    /// <summary>
    /// 屏蔽词配置表名
    /// </summary>
    public string DictionaryPath = "f_filter_word";

    /// <summary>
    /// 待检查的文本
    /// </summary>
    public string SourctText = string.Empty;

    /// <summary>
    /// 上次 CheckFilter 找到的屏蔽词，按出现顺序
    /// </summary>
    public List<string> IllegalWords = new List<string>();

    private Dictionary<char, WordGroup> m_groups;

    /// <summary>
    /// Loads only once; later calls keep the first table.
    /// </summary>
    public void LoadDictionary()
    {
        if (m_groups != null)
        {
            return;
        }
        m_groups = new Dictionary<char, WordGroup>();
        foreach (WorkData data in XMLReader.ReadBinaryConfigs<uint, WorkData>(DictionaryPath, "解析" + DictionaryPath + "出错").Values)
        {
            if (string.IsNullOrEmpty(data.name))
            {
                continue;
            }
            WordGroup group;
            if (!m_groups.TryGetValue(data.name[0], out group))
            {
                group = new WordGroup();
                m_groups[data.name[0]] = group;
            }
            group.Add(data.name);
        }
        foreach (WordGroup group in m_groups.Values)
        {
            group.Sort();
        }
    }

    /// <summary>
    /// Fills IllegalWords from SourctText; true when it holds any.
    /// </summary>
    public bool CheckFilter()
    {
        IllegalWords.Clear();
        Scan(null, ' ');
        return IllegalWords.Count > 0;
    }

    /// <summary>
    /// SourctText with each character of every illegal word replaced by replaceChar.
    /// </summary>
    public string Filter(char replaceChar)
    {
        StringBuilder result = new StringBuilder();
        Scan(result, replaceChar);
        return result.ToString();
    }

    private void Scan(StringBuilder result, char replaceChar)
    {
        LoadDictionary();
        string text = SourctText ?? string.Empty;
        int i = 0;
        while (i < text.Length)
        {
            string word = MatchAt(text, i);
            if (word == null)
            {
                if (result != null)
                {
                    result.Append(text[i]);
                }
                i++;
                continue;
            }
            if (result != null)
            {
                result.Append(replaceChar, word.Length);
            }
            else
            {
                IllegalWords.Add(word);
            }
            i += word.Length;
        }
    }

    /// <summary>
    /// The longest word starting at index, or null.
    /// </summary>
    private string MatchAt(string text, int index)
    {
        WordGroup group;
        if (!m_groups.TryGetValue(text[index], out group))
        {
            return null;
        }
        for (int j = 0; j < group.Count(); j++)
        {
            string word = group.GetWord(j);
            if (index + word.Length <= text.Length && string.CompareOrdinal(text, index, word, 0, word.Length) == 0)
            {
                return word;
            }
        }
        return null;
    }
}
