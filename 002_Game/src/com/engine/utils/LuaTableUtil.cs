using LuaInterface;

namespace com.engine.utils
{
    /// <summary>
    /// 用于解析 LuaTable 对象的工具类
    /// </summary>
    public class LuaTableUtil
    {
        public LuaTableUtil()
        {
        }
        /// <summary>
        /// 将 LuaTable 对象转换为 object 数组
        /// </summary>
        /// <param name="ltbl"> LuaTable 对象 </param>
        /// <returns> object 数组对象 </returns>
        public static object[] LuaTableToArray(LuaTable ltbl)
        {
            object[] result = ltbl.ToArray();
            return result;
        }
        /// <summary>
        /// 将 LuaTable 对象转换为 string 数组
        /// </summary>
        /// <param name="ltbl"> LuaTable 对象 </param>
        /// <returns> string 数组对象 </returns>
		public static string[] LuaTableToStringArray(LuaTable ltbl)
		{
			object[] objectArray = ltbl.ToArray();
			int arraySize = objectArray.Length;
			// The result has the same length and order as the array from ToArray.
			string[] result = new string[arraySize];
			for (int index = 0; index < arraySize; ++index)
			{
				// Throws InvalidCastException when any table value is not a string, such as a Lua
				// number.
				result[index] = (string)objectArray[index];
			}
			return result;
		}

    }
}
