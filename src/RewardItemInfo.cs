/// <summary>
/// Pairs an item index with a count as a plain data holder.
/// </summary>
public class RewardItemInfo
{
    public int _index;
    public int _count;
}
