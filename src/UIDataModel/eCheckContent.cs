/*
 * Result codes for whether a content entry can be used and, if it can't, why not.
 */
namespace UIDataModel
{
    public enum eCheckContent
    {
        None,
        Enable,
        isCoolTime,
        Not_Enough_TeamLevel,
        Not_Enough_Count,
        Not_Possible_Time,
    }
}
