/*
 * Stores a float for each eMainStat in an array indexed by the enum's integer value, with methods
 * to read, overwrite, add to, replace from a copy, and reset every entry to zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnitMainStatData
{
    private float[] _data = new float[4];

    public float[] _Data { get { return _data; } set { _data = value; } }

    public float GetValue(eMainStat stat)
    {
        return _data[(int)stat];
    }

    public void SetValue(eMainStat stat, float value)
    {
        _data[(int)stat] = value;
    }

    public void AddValue(eMainStat stat, float value)
    {
        _data[(int)stat] += value;
    }

    /// <summary>
    /// Allocates a new array sized to arr and copies its values, so later changes to arr do not
    /// affect this object and the length may no longer be four.
    /// </summary>
    public void Clone(float[] arr)
    {
        _data = new float[arr.Length];
        arr.CopyTo(_data, 0);
    }

    public void Clear()
    {
        System.Array.Clear(_data, 0, _data.Length);
    }
}
