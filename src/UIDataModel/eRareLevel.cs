/*
 * Internal three-level rarity scale.
 */
namespace UIDataModel
{
    internal enum eRareLevel
    {
        normal,
        rare,
        max
    }
}
