/*
 * Exposes the inherited id as the key that IConfig<uint> requires.
 */
using Game;

class WorkData : f_filter_word, IConfig<uint>
{
	public WorkData()
	{
	}

	public uint GetKey()
	{
		return this.id;
	}
}
