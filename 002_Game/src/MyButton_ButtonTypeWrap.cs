/// <summary>
/// Registers the MyButton.ButtonType enum for Lua, based on System.Enum, without values.
/// </summary>
public class MyButton_ButtonTypeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(MyButton.ButtonType), typeof(System.Enum));
		L.EndClass();
	}
}
