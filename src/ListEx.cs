using System.Collections.Generic;

public static class ListEx
{
    public static void Foreach<T>(this List<T> list, System.Action<T> action)
    {
        for (int i = 0; i < list.Count; i++)
        {
            action(list[i]);
        }
    }

    /// <summary>
    /// Last to first, so the action may remove the item it is given.
    /// </summary>
    public static void ForeachInv<T>(this List<T> list, System.Action<T> action)
    {
        for (int i = list.Count - 1; i >= 0; i--)
        {
            action(list[i]);
        }
    }
}
