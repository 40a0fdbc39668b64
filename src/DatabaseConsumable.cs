/// <summary>
/// A consumable item that adds nothing to DatabaseItem's fields.
/// </summary>
public class DatabaseConsumable : DatabaseItem
{
}
