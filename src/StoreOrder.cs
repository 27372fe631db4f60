/// <summary>
/// Value type pairing a store item with its position, so each copy is independent.
/// </summary>
public struct StoreOrder
{
    public StoreItem item;
    public int position;
}
