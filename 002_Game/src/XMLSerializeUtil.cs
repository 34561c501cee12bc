using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Security;
using Engine;

/// <summary>
/// Fills a config row from one XML element: each attribute sets the public field of the same
/// name, or the field that XMLPropertyAttribute gives that name.
/// </summary>
public class XMLSerializeUtil
{
    public static Dictionary<string, FieldInfo> GetAttributes(Type type)
    {
        Dictionary<string, FieldInfo> fields = new Dictionary<string, FieldInfo>();
        foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            XMLPropertyAttribute attr = Attribute.GetCustomAttribute(field, typeof(XMLPropertyAttribute)) as XMLPropertyAttribute;
            fields[attr != null ? attr.property : field.Name] = field;
        }
        return fields;
    }

    /// <summary>
    /// attrs null looks the fields up here. Attributes naming no field are skipped; a value that
    /// does not parse as its field's type throws. A bool is true for "1" or "true".
    /// </summary>
    public static void WriteToObject(object obj, SecurityElement element, Dictionary<string, FieldInfo> attrs)
    {
        if (element.Attributes == null)
        {
            return;
        }
        if (attrs == null)
        {
            attrs = GetAttributes(obj.GetType());
        }
        foreach (DictionaryEntry entry in element.Attributes)
        {
            FieldInfo field;
            if (!attrs.TryGetValue((string)entry.Key, out field))
            {
                continue;
            }
            string value = element.Attribute((string)entry.Key);
            Type type = field.FieldType;
            if (type.IsEnum)
            {
                field.SetValue(obj, Enum.Parse(type, value));
            }
            else if (type == typeof(bool))
            {
                field.SetValue(obj, value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase));
            }
            else
            {
                field.SetValue(obj, Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
            }
        }
    }
}
