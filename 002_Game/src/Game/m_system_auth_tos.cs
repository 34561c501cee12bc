/*
 * Authentication request, method 1 in module 1: a time int read back as uint, then four strings in
 * the order account, user name, platform, ticket, then a p_device_info record.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 认证请求
	/// </summary>
	public class m_system_auth_tos : m_system_tos
	{
		public uint time;					// 当前时间
		public string account;				// 账号
		public string user_name;			// 用户昵称
		public string platform;				// 用户平台
		public string ticket;				// 票据
		public p_device_info device;		// 设备信息

		public m_system_auth_tos()
			: base()
		{
			account = string.Empty;
			user_name = string.Empty;
			// platform starts as the string "0" rather than empty, and Reset restores the same
			// value, so the constructor and Reset must change together.
			platform = "0";
			ticket = string.Empty;
			device = new p_device_info();

		method = 1;

		}

		public override string getName()
		{
			return "m_system_auth_tos";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			time = (uint)_k_ss.ReadInt();
			account = _k_ss.ReadString();
			user_name = _k_ss.ReadString();
			platform = _k_ss.ReadString();
			ticket = _k_ss.ReadString();
			device.read (_k_ss);

		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			// write mirrors read field for field; any reordering here must be matched in read.
			_k_ss.WriteInt ((int)time);
			_k_ss.WriteString (account);
			_k_ss.WriteString (user_name);
			_k_ss.WriteString (platform);
			_k_ss.WriteString (ticket);
			device.write (_k_ss);

		}

		public override void Reset()
		{
			base.Reset ();
			time = 0;
			account = string.Empty;
			user_name = string.Empty;
			platform = "0";
			ticket = string.Empty;
			device.Reset ();

		}

	} // class m_system_auth_tos

} // namespace Game
