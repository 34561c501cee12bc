/*
 * Heartbeat request, method 10 in module 1, whose body is one id sent as an int and read back as
 * uint; the reply type also has an id field.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 心跳请求
	/// </summary>
	public class m_system_heartbeat_tos : m_system_tos
	{
		public uint id;						// 心跳ID

		public m_system_heartbeat_tos()
			: base()
		{

		method = 10;

		}

		public override string getName()
		{
			return "m_system_heartbeat_tos";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			id = (uint)_k_ss.ReadInt();

		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			_k_ss.WriteInt ((int)id);

		}

		public override void Reset()
		{
			base.Reset ();
			id = 0;

		}

	} // class m_system_heartbeat_tos

} // namespace Game
