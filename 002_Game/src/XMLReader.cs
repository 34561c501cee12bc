/*
 * Loads config tables into dictionaries or lists, from XML text or a binary buffer fetched through
 * DataManager. The XML readers parse the file with SecurityParser, build one T per child of the
 * root, fill it with XMLSerializeUtil.WriteToObject and, in the keyed forms, store it under
 * GetKey. The binary readers read a 16-bit row count, then let each T read its own fields in turn
 * from one ByteArray. Failures are logged with the given tip.
 */
using Engine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;
using Mono.Xml;


public class XMLReader
{
    public XMLReader()
    {

    }

    /// <summary>
    /// Reads an XML config file into a dictionary keyed by each row's GetKey; attribute metadata
    /// for T is fetched once and reused for every row.
    /// </summary>
    public static Dictionary<K, T> ReadConfigs<K, T>(string fileName, string errorTip) where T : IConfig<K>, new()
    {
        Dictionary<K, T> configs = new Dictionary<K, T>();
        try
        {
            var parser = new SecurityParser();
            parser.LoadXml(DataManager.Instance.GetText(fileName, true));
            SecurityElement doc = parser.ToXml();
            T cfg = default(T);
            if (doc != null)
            {
                ArrayList elements = doc.Children;
                if (elements == null)
                {
                    return configs;
                }
                int count = elements.Count;
                var attrs = XMLSerializeUtil.GetAttributes(typeof(T));
                for (int i = 0; i < count; ++i)
                {
                    cfg = new T();
                    XMLSerializeUtil.WriteToObject(cfg, elements[i] as SecurityElement, attrs);
                    // Indexer assignment, not Add, so duplicate keys overwrite instead of
                    // throwing: rows keyed 3, 5, 3 leave two entries, the last 3 winning.
                    configs[cfg.GetKey()] = cfg;
                }
            }
        }
        catch (Exception e)
        {
            // Rows added before the exception stay in the returned dictionary.
            Extensions.LogError(errorTip, e);
        }
        return configs;
    }

    /// <summary>
    /// Reads a binary table, or hands off to the XML reader when the bytes turn out to be XML text.
    /// </summary>
    public static Dictionary<K, T> ReadBinaryConfigs<K, T>(string fileName, string errorTip) where T : Game.m_base ,IConfig<K>, new()
    {
        Dictionary<K, T> configs = new Dictionary<K, T>();
        try
        {
            byte[] buffer = DataManager.Instance.GetBytes(fileName, true);
            // A table shipped as XML text is read as XML rows.
            string xml = System.Text.Encoding.UTF8.GetString(buffer).TrimStart('\uFEFF');
            // Treated as XML only when, after any byte-order mark, the text starts with '<'
            // followed by '?' or a letter, as in "<?xml" or "<root"; anything else is parsed as
            // binary.
            if (xml.Length > 1 && xml[0] == '<' && (xml[1] == '?' || char.IsLetter(xml[1])))
            {
                return ReadTexts<K, T>(xml, errorTip);
            }
            ByteArray mem = new ByteArray(buffer.Length);
            mem.InitBytesArray(buffer, buffer.Length);
            // The first two bytes give the row count, so one table holds at most 65535 rows; each
            // T then reads its fields in sequence, so a layout mismatch shifts every later row.
            UInt16 count = mem.ReadUShort();
            for(ushort i = 0;i != count; i ++)
            {
                T cfg = new T();
                cfg.read(mem);
                configs[cfg.GetKey()] = cfg;
            }
        }
        catch (Exception e)
        {
            Extensions.LogError(errorTip, e);
        }
        return configs;
    }

    /// <summary>
    /// Returns the raw file wrapped in a ByteArray for the caller to read, or null after logging if
    /// loading fails.
    /// </summary>
    public static ByteArray GetBinaryConfigs(string fileName, string errorTip)
    {
        try
        {
            byte[] buffer = DataManager.Instance.GetBytes(fileName, true);
            ByteArray mem = new ByteArray(buffer.Length);
            mem.InitBytesArray(buffer, buffer.Length);
            return mem;
        }
        catch (Exception e)
        {
            Extensions.LogError(errorTip, e);
        }
        return null;
    }

    /// <summary>
    /// Same binary layout as the keyed form, but keeps every row in file order, duplicates
    /// included, and has no XML fallback.
    /// </summary>
    public static List<T> ReadBinaryConfigs<T>(string fileName, string errorTip) where T : Game.m_base, new()
    {
        List<T> configs = new List<T>();
        try
        {
            byte[] buffer = DataManager.Instance.GetBytes(fileName, true);
            ByteArray mem = new ByteArray(buffer.Length);
            mem.InitBytesArray(buffer, buffer.Length);
            UInt16 count = mem.ReadUShort();
            for (ushort i = 0; i != count; i++)
            {
                T cfg = new T();
                cfg.read(mem);
                configs.Add(cfg);
            }
        }
        catch (Exception e)
        {
            Extensions.LogError(errorTip, e);
        }
        return configs;
    }

    /// <summary>
    /// Same XML parsing as ReadConfigs but from text already in memory; ReadBinaryConfigs routes
    /// XML content here.
    /// </summary>
    public static Dictionary<K, T> ReadTexts<K, T>(string contentText, string errorTip) where T : IConfig<K>, new()
    {
        Dictionary<K, T> configs = new Dictionary<K, T>();
        try
        {
            var parser = new SecurityParser();
            parser.LoadXml(contentText);
            SecurityElement doc = parser.ToXml();
            T cfg = default(T);
            if (doc != null)
            {
                ArrayList elements = doc.Children;
                if (elements == null)
                {
                    return configs;
                }
                int count = elements.Count;
                var attrs = XMLSerializeUtil.GetAttributes(typeof(T));
                for (int i = 0; i < count; ++i)
                {
                    cfg = new T();
                    XMLSerializeUtil.WriteToObject(cfg, elements[i] as SecurityElement, attrs);
                    configs[cfg.GetKey()] = cfg;
                }
            }
        }
        catch (Exception e)
        {
            Extensions.LogError(errorTip, e);
        }
        return configs;
    }
    /// <summary>
    /// Coroutine form of ReadConfigs that fills the caller's dictionary and yields after every
    /// splitLevel rows to spread the work over frames; exceptions are not caught here and end the
    /// coroutine.
    /// </summary>
    public static IEnumerator CoroutineReadConfigs<K, T>(Dictionary<K, T> configs, string fileName, string errorTip, UInt32 splitLevel, LoadAssetItem percent = null) where T : IConfig<K>, new()
    {
        var parser = new SecurityParser();
        parser.LoadXml(DataManager.Instance.GetText(fileName, true));
        SecurityElement doc = parser.ToXml();
        if (doc != null)
        {
            T cfg = default(T);
            ArrayList elements = doc.Children;
            if (elements == null)
            {
                yield break;
            }
			int count = elements.Count;
            UInt32 splitCount = 0;
            var attrs = XMLSerializeUtil.GetAttributes(typeof(T));

            for (int i = 0; i < count; ++i)
            {
                cfg = new T();
                XMLSerializeUtil.WriteToObject(cfg, elements[i] as SecurityElement, attrs);
                configs[cfg.GetKey()] = cfg;
                ++splitCount;
                if (percent != null)
                {
                    // Progress counts finished rows: with 200 rows, index 49 sets 0.25.
                    percent.percent = (float)(i + 1) / (float)count;
                }
                // With 250 rows and splitLevel 100 it yields after rows 100 and 200, and the last
                // 50 finish without a pause; a splitLevel of 0 yields after every row.
                if (splitCount >= splitLevel)
                {
                    splitCount = 0;
                    yield return 1;
                }
            }
        }
        yield break;
    }

    /// <summary>
    /// Builds a list in document order with no keys; WriteToObject gets null attributes here rather
    /// than cached ones.
    /// </summary>
    public static List<T> ReadConfigs<T>(string fileName, string errorTip) where T : new ()
    {
        try
        {
            List<T> cfgs = new List<T>();
            var parser = new SecurityParser();
            parser.LoadXml(DataManager.Instance.GetText(fileName, true));
            SecurityElement doc = parser.ToXml();
            T cfg = default(T);
            if (doc != null)
            {
                ArrayList elements = doc.Children;
                if (elements == null)
                {
                    return cfgs;
                }
				int count =  elements.Count;
                for (int i = 0; i < count; ++i)
                {
                    cfg = new T();
                    XMLSerializeUtil.WriteToObject(cfg, elements[i] as SecurityElement, null);
                    cfgs.Add(cfg);
                }
            }
            return cfgs;
        }
        catch (Exception e)
        {
            Extensions.LogError(errorTip, e);
        }
        // Reached only on failure, so callers get null rather than a partial list.
        return null;
    }
}
