/*
 * Two enums: ItemUpdateType, with None as its zero default, and an internal search-state enum
 * holding a single member.
 */
namespace QueryForm
{
    public enum ItemUpdateType
    {
        None,
        Reward,
        Sell,
        Use,
    }

    enum eUnderdungeonSearchState
    {
        finding,
    }
}
