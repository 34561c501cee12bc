/*
 * Root of the message and record types here; read, write and Reset do nothing, and every subclass
 * shown chains onto them.
 */
using Engine;

namespace Game
{
	public class m_base : IPoolObject
	{
		public m_base()
		{

		}

		public virtual string getName()
		{
			return "m_base";
		}

		public virtual void read(ByteArray _k_ss)
		{

		}

		public virtual void write(ByteArray _k_ss)
		{

		}

		public virtual void Reset()
		{

		}

	} // class m_base

} // namespace Game
