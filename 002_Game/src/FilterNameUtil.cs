/*
 * Decides whether a player name contains disallowed characters, loading an allowed-symbol table on
 * first use. LoadDictionary reads the f_filter_name binary config once, maps the entry name
 * "__and__" to "&" and records each name by its id. CheckNameFilter strips ASCII letters, digits
 * and the CJK range with a regex. It then returns true, meaning rejected, as soon as a leftover
 * character is not one of the table's names. It returns false when every leftover character is
 * listed, and true for an empty name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Engine;
using Game;

//此工具只过滤文字字母和中文和"." 和"&"
public class FilterNameUtil : Singleton<FilterNameUtil>
{
    //过滤表中别名表单

    private Dictionary<uint, string> nameFilterList;
    private Dictionary<uint, NameData> wordDatas;

    private string matchstring = @"[一-龥a-zA-Z0-9]";

    private bool isCHS(char character)
    {
        int value = (int)character;
        if (value >= 19968 && value <= 40869)
            return true;
        else
            return false;
    }

    private bool isNum(char character)
    {
        int value = (int)character;
        if (value >= 48 && value <= 57)
            return true;
        else
            return false;
    }
    private bool isAlphabet(char character)
    {
        int value = (int)character;
        if ((value >= 97 && value <= 122) || (value >= 65 && value <= 90))
        {
            return true;
        }
        else
            return false;
    }

    private bool isPoint(char character)
    {
        int value = (int)character;
        if (value == 46)
        {
            return true;
        }
        else
            return false;
    }

    public void LoadDictionary()
    {
        // A non-null wordDatas marks the table as loaded, so later calls return at once.
        if (wordDatas == null)
        {
            nameFilterList = new Dictionary<uint, string>();
            wordDatas = XMLReader.ReadBinaryConfigs<uint, NameData>("f_filter_name", "解析f_filter_name出错");
            // 初始化别名字符串  
            foreach (var item in wordDatas.ToArray())
            {
                NameData nameData = item.Value;

                if (nameData.name.Equals("__and__"))
                {
                    nameData.name = "&";
                }

                nameFilterList[nameData.id] = nameData.name;

            }
        }
    }

    public bool CheckNameFilter(string name)
    {
        LoadDictionary();


        if (name != string.Empty)
        {

            // 剔除字母、数字和汉字
            string text = Regex.Replace(name, matchstring, "");
            char[] charArr = text.ToCharArray();//将字符串转化为char[]
            for (int i = 0; i < charArr.Length; i++)
            {

                // The regex already removed exactly the ranges the first three checks accept, so
                // the table lookup decides. ContainsValue compares whole names, so only
                // single-character entries can match. For example, with "." and "&" in the table,
                // "Tom.&" leaves ".&" and returns false.
                if (!isAlphabet(charArr[i]) &&
                    !isNum(charArr[i]) &&
                    !isCHS(charArr[i]) &&
                    !nameFilterList.ContainsValue(charArr[i].ToString()))
                { 
                    //如果其中一个不在列表中 就说明是名字不合规 
                    return true;
                }

            }

            return false;
        }

        return true;
    }

}
