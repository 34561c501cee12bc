/// <summary>
/// Contract for a renderer holding an untyped data object and a selected state set through
/// SetSelected.
/// </summary>
public interface IDataRenderer
{
	object data
	{
		get;
		set;
	}

	void SetSelected(bool value);
}
