/// <summary>
/// A melee item that adds nothing to DatabaseItem's fields.
/// </summary>
public class DatabaseMelee : DatabaseItem
{
}
