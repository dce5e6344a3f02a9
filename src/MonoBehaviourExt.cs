/// <summary>
/// Bit flags that combine: NoPosition | NoScale is 5, and Standard sets none.
/// </summary>
public static class MonoBehaviourExt
{
	[System.Flags]
	public enum ParentType
	{
		Standard = 0,
		NoPosition = 1,
		NoRotation = 2,
		NoScale = 4
	}
}
