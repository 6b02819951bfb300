/*
 * Selects one of three item detail variants.
 */
namespace UIDataModel
{
    public enum eItemDetailType
    {
        normal,
        package,
        useItem
    }
}
