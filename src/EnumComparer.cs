using System.Collections.Generic;

/// <summary>
/// Equality comparers for enum dictionary keys (compared as their numbers, without boxing).
/// </summary>
public static class EnumComparer
{
    public class ACTIONComparer : IEqualityComparer<InputManager.ACTION>
    {
        public bool Equals(InputManager.ACTION x, InputManager.ACTION y)
        {
            return x == y;
        }

        public int GetHashCode(InputManager.ACTION obj)
        {
            return (int)obj;
        }
    }

    public class ActionTypeComparer : IEqualityComparer<eActionType>
    {
        public bool Equals(eActionType x, eActionType y)
        {
            return x == y;
        }

        public int GetHashCode(eActionType obj)
        {
            return (int)obj;
        }
    }

    public class AtkTypeComparer : IEqualityComparer<eAtkType>
    {
        public bool Equals(eAtkType x, eAtkType y)
        {
            return x == y;
        }

        public int GetHashCode(eAtkType obj)
        {
            return (int)obj;
        }
    }

    public class HitboxTypeComparer : IEqualityComparer<Actor.eHitboxType>
    {
        public bool Equals(Actor.eHitboxType x, Actor.eHitboxType y)
        {
            return x == y;
        }

        public int GetHashCode(Actor.eHitboxType obj)
        {
            return (int)obj;
        }
    }

    public class PassiveTypeRefComparer : IEqualityComparer<ePassiveTypeRef>
    {
        public bool Equals(ePassiveTypeRef x, ePassiveTypeRef y)
        {
            return x == y;
        }

        public int GetHashCode(ePassiveTypeRef obj)
        {
            return (int)obj;
        }
    }

    public class SkillSlotComparer : IEqualityComparer<eSkillSlot>
    {
        public bool Equals(eSkillSlot x, eSkillSlot y)
        {
            return x == y;
        }

        public int GetHashCode(eSkillSlot obj)
        {
            return (int)obj;
        }
    }

    public class UnitNameComparer : IEqualityComparer<eUnitName>
    {
        public bool Equals(eUnitName x, eUnitName y)
        {
            return x == y;
        }

        public int GetHashCode(eUnitName obj)
        {
            return (int)obj;
        }
    }
}
