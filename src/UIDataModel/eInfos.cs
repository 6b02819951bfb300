/*
 * Internal selector among three info categories.
 */
namespace UIDataModel
{
    internal enum eInfos
    {
        tier,
        role,
        element,
    }
}
