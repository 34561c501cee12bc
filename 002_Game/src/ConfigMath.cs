using System;

/// <summary>
/// The IConfig key type must match the first type argument passed to ReadBinaryConfigs for this
/// table.
/// </summary>
public class EtcData : Game.f_etc, IConfig<string>
{
	public EtcData ()
	{}
	
	public string GetKey ()
	{
		return key;
	}
	
	/// <summary>
	/// Tries to convert the value of this instance to a int value, returning 0 when failed
	/// </summary>
	public int TryGetIntValue ()
	{
		int result = 0;
		Int32.TryParse(this.value, out result);
		return result;
	}
}

public class LvData : Game.f_lv, IConfig<int> {
	
	public LvData ()
	{}
	
	public int GetKey ()
	{
		return lv;
	}
}

public class RandomNameData : Game.f_role_name, IConfig<uint> {

    public RandomNameData()
	{}
	
	public uint GetKey ()
	{
        return id;
	}
}

public class SoundData : Game.f_sound, IConfig<string> {
	public SoundData () {}

	public string GetKey () {
		return id;
	}
}
