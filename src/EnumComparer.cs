using System;
using System.Collections.Generic;

/// <summary>
/// Equality comparers for enum dictionary keys (compared as their numbers, without boxing).
/// </summary>
public static class EnumComparer
{
    public class Comparer<T> : IEqualityComparer<T> where T : struct, Enum
    {
        public bool Equals(T x, T y)
        {
            return EqualityComparer<T>.Default.Equals(x, y);
        }

        public int GetHashCode(T obj)
        {
            return EqualityComparer<T>.Default.GetHashCode(obj);
        }
    }

    public class ACTIONComparer : Comparer<InputManager.ACTION> { }
    public class ActionTypeComparer : Comparer<eActionType> { }
    public class AtkTypeComparer : Comparer<eAtkType> { }
    public class HitboxTypeComparer : Comparer<Actor.eHitboxType> { }
    public class PassiveTypeRefComparer : Comparer<ePassiveTypeRef> { }
    public class SkillSlotComparer : Comparer<eSkillSlot> { }
    public class UnitNameComparer : Comparer<eUnitName> { }
}
