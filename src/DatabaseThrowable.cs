/// <summary>
/// A throwable item; stackMax is the one field it adds.
/// </summary>
public class DatabaseThrowable : DatabaseItem
{
	public int stackMax;
}
