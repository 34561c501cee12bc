/*
 * Loads a table of RandomNameData rows keyed by uint from the binary config "f_role_name" on first
 * use. RandomName then joins a random non-empty family_name with a random non-empty name from it.
 * ClearNames drops the table, so the next RandomName call reloads it.
 */
using Engine;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Engine {
	/// <summary>
	/// 名字生成器
	/// </summary>
    public class NameCreator
    {
		private static Dictionary<uint,RandomNameData> nameDatas = null;

        public NameCreator()
        {

        }
        
        /// <summary>
		/// 初始化名字配置
		/// </summary>
		public static void InitNames()
		{
			nameDatas = XMLReader.ReadBinaryConfigs<uint,RandomNameData>("f_role_name", "解析f_role_name配置出错");
        }

		/// <summary>
		/// 清理名字配置
		/// </summary>
		public static void ClearNames()
		{
			nameDatas = null;
		}
        
        /// <summary>
		/// 随机生成名字
		/// </summary>
        public static string RandomName()
        {
			// InitNames runs lazily here, so the first call after ClearNames pays for reloading
			// the config.
			if(null == nameDatas)
			{
				InitNames();
			}

            //随机取一个姓
            string familyName = nameDatas[((uint)RandomRangle(1,nameDatas.Keys.Count + 1))].family_name;
			// Keys are drawn from 1 to Count, because Random.Range's int max is exclusive. The
			// table's keys must therefore run 1..Count without gaps, or the lookup throws. Rows
			// with an empty family_name are skipped by drawing again.
			while(string.IsNullOrEmpty(familyName))
			{
				familyName = nameDatas[((uint)RandomRangle(1,nameDatas.Keys.Count + 1))].family_name;
			}

            //随机取一个名
            string name = nameDatas[((uint)RandomRangle(1,nameDatas.Keys.Count + 1))].name;
			// The given name is drawn from its own row, independent of the row that supplied the
			// family name.
			while(string.IsNullOrEmpty(name))
			{
				name = nameDatas[((uint)RandomRangle(1,nameDatas.Keys.Count + 1))].name;
			}

			return familyName + name;
        }

        private static int RandomRangle(int min, int max)
        {
			return UnityEngine.Random.Range(min,max);
        }
    }
}
