/*
 * Turns numeric error codes into display messages using the f_errno table. ParseErrors loads the
 * table once into a static dictionary keyed by ConfigError.GetKey. ErrorAlert, ErrorTips and
 * GetError all read that dictionary, so ParseErrors must run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game;
using Engine;

namespace Engine
{
	public class Errors
	{
		private static Dictionary<int, ConfigError> code_errors;

		/// <summary>
		/// 解析f_errno表
		/// </summary>
		public static void ParseErrors()
		{
			// Repeated calls keep the first loaded table.
			if (code_errors != null)
                return;
            code_errors = XMLReader.ReadBinaryConfigs<int, ConfigError>("f_errno", "f_errno解析报错");
		}

		public static bool ErrorAlert(uint errorCode, List<string> args)
		{
			// Code 0 means no error and returns false without a lookup.
			if (errorCode != 0)
			{

				string error = GetError(errorCode, args);
                return true;
			}
            return false;
		}

		/// <summary>
		/// 输出提示日志
		/// </summary>
		public static bool ErrorTips(uint errorCode, List<string> args)
		{
			if (errorCode != 0)
			{
				string error = GetError(errorCode, args);
				
				if (error != null)
				{
					UnityEngine.Debug.Log(error);
					return true;
				}
			}
            return false;
		}

        public static string GetError(uint errorCode, List<string> args)
		{

			ConfigError error = null;
			code_errors.TryGetValue((Int32)errorCode, out error);
			
			if (error == null)
			{
				return String.Format(Language.Get("unknow"), errorCode);
			}
			else
			{
				// string.Format throws when desc uses more placeholders than args supplies, for
				// example desc "{0}{1}" with one argument, or when args is null; the catch turns
				// either case into a message carrying the argument count.
				try
				{
					string[] arrArgs = args.ToArray();
					
					//没有 debugMode 标记，界面上不予显示 "[${errorCode}]${errorMsg}" 的技术信息
					if (GameDefine.is_debug)
					{
						return string.Format("[ff0000][后端][-]" + error.desc, arrArgs);
					}
					else
					{
						return string.Format(error.desc, arrArgs);
					}
				}
				catch
				{
					return error + "[" + errorCode + "]的不匹配参数" + args.Count;
				}
			}
		}
	}
}
