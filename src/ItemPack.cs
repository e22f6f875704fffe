/// <summary>
/// 道具栏
/// </summary>
public class ItemPack : Singleton<ItemPack>
{
    public ItemGrid[] itemGrids;

    /// <summary>
    /// 把道具放进第一个空格子，栏满时返回false
    /// </summary>
    public bool PutIn(Prop prop)
    {
        // Slots are checked in array order, so the item goes into the lowest-index empty slot; a
        // full pack is left unchanged.
        foreach (var grid in itemGrids)
        {
            if (!grid.HaveItem())
            {
                grid.PutIn(prop.itemSprite);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True as soon as any slot holds an item; false for a pack with no slots.
    /// </summary>
    public bool HaveItem()
    {
        foreach (var grid in itemGrids)
        {
            if (grid.HaveItem())
            {
                return true;
            }
        }
        return false;
    }
}
