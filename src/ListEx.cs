using System.Collections.Generic;

public static class ListEx
{
    public static void Foreach<T>(this List<T> list, System.Action<T> action)
    {
        StaticFunction.GameUtils.Foreach(list, action);
    }

    /// <summary>
    /// Last to first, so the action may remove the item it is given.
    /// </summary>
    public static void ForeachInv<T>(this List<T> list, System.Action<T> action)
    {
        StaticFunction.GameUtils.ForeachInv(list, action);
    }
}
