/*
 * Holds a resource's relative path, MD5 string and dependency list, which starts out null.
 */
using System.Collections.Generic;

namespace Engine
{
    public class ResourceMetaData
    {
        public ResourceMetaData()
        {
        }

        public string RelativePath { get; set; }
        public string MD5 { get; set; }
        public List<string> Dependencies { get; set; }
    }
}
