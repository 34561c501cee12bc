/*
 * Attribute that holds one string, set through its constructor into a public field.
 */
using System;
using System.Security;

namespace Engine
{
    public class XMLPropertyAttribute : Attribute
    {
        public string property;
        public XMLPropertyAttribute(string prop)
        {
            property = prop;
        }
    }
}
