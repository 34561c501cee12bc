/*
 * Wraps an f_errno table row so config readers can key it by its id.
 */
using Engine;
using Game;

namespace Engine
{
	/// <summary>
	/// 错误码
	/// </summary>
	public class ConfigError : f_errno, IConfig<int>
	{
		public ConfigError ()
		{}
	
		public int GetKey ()
		{
			return id;
		}
	}
}
