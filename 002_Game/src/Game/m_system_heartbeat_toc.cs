/*
 * Heartbeat reply, method 10 in module 1, carrying the heartbeat id as an int read back as uint
 * and then a p_ms time record, after the error fields.
 */
using Engine;

namespace Game
{
	/// <summary>
	/// 心跳返回
	/// </summary>
	public class m_system_heartbeat_toc : m_system_toc
	{
		public uint id;						// 心跳ID
		public p_ms time;					// 当前时间

		public m_system_heartbeat_toc()
			: base()
		{
			// time is created once and reused by read and Reset.
			time = new p_ms();

		method = 10;

		}

		public override string getName()
		{
			return "m_system_heartbeat_toc";
		}

		public override void read(ByteArray _k_ss)
		{
			base.read (_k_ss);
			id = (uint)_k_ss.ReadInt();
			time.read (_k_ss);

		}

		public override void write(ByteArray _k_ss)
		{
			base.write (_k_ss);
			_k_ss.WriteInt ((int)id);
			time.write (_k_ss);

		}

		public override void Reset()
		{
			base.Reset ();
			id = 0;
			time.Reset ();

		}

	} // class m_system_heartbeat_toc

} // namespace Game
