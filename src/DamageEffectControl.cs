/*
 * Chooses randomised hit-effect placement from a serialized list of settings. GetHitPosition
 * returns a random point in a box around a collider's bounds centre, and GetAngle returns a random
 * rotation. Each uses the first enabled entry of its type.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DamageEffectControl : MonoObject
{
    [Serializable]
    public struct DamageEffectInfo
    {
        public bool _isOn;
        public eDamageEffectType _type;
        public Vector2 _rate;
    }
    
    public List<DamageEffectInfo> _damageEffectInfos = new List<DamageEffectInfo>();
    
    public enum eDamageEffectType
    {
        None,
        RandomBox,
        Rotation,
    }

    public Vector2 GetHitPosition(BoxCollider2D collider)
    {
        DamageEffectInfo info = Find(eDamageEffectType.RandomBox);
        // Find yields a default entry, whose type is None, when no enabled RandomBox entry exists.
        if (info._type == eDamageEffectType.None || collider == null)
            return Vector2.zero;
        
        // The box size is the collider's size scaled by _rate through BLUtils.GetPercentValue, and
        // the point lies within half of it on either side; e.g. centre 2 and size 1 give x between
        // 1.5 and 2.5.
        var x = GetRandomRange( collider.bounds.center.x, CalcBoxSizeX(collider, info) );
        var y = GetRandomRange( collider.bounds.center.y, CalcBoxSizeY(collider, info) );

        return new Vector2(x, y);
    }

    public float GetAngle()
    {
        var info = Find(eDamageEffectType.Rotation);
        if (false == (info._type != eDamageEffectType.None))
            return 0f;

        // Here _rate holds a minimum and maximum angle; the result is then wrapped by
        // NGUIMath.WrapAngle.
        float angle = UnityEngine.Random.Range(info._rate.x, info._rate.y);

        return NGUIMath.WrapAngle (angle);
    }

    float GetRandomRange(float center, float boxSize)
    {
        float halfSize = boxSize * 0.5f;
        return center + UnityEngine.Random.Range(-halfSize, halfSize);
    }

    float CalcBoxSizeX(BoxCollider2D collider, DamageEffectInfo info)
    {
        return BLUtils.GetPercentValue(collider.bounds.size.x, info._rate.x);
    }

    float CalcBoxSizeY(BoxCollider2D collider, DamageEffectInfo info)
    {
        return BLUtils.GetPercentValue(collider.bounds.size.y, info._rate.y);
    }

    DamageEffectInfo Find( eDamageEffectType type )
    {
        return null == _damageEffectInfos ? default(DamageEffectInfo) : _damageEffectInfos.Find( (obj) => obj._type == type && obj._isOn );
    }
}
