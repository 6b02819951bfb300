/*
 * Stores a float for each eProperty in an array of 33 entries indexed by the enum's integer value,
 * supporting read, overwrite, add, replace from a copy, and reset to zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnitStatData
{
    private float[] _data = new float[33];

    public float[] _Data { get { return _data; } set { _data = value; } }

    public float GetValue(eProperty stat)
    {
        return _data[(int)stat];
    }

    public void SetValue(eProperty stat, float value)
    {
        _data[(int)stat] = value;
    }

    public void AddValue(eProperty stat, float value)
    {
        _data[(int)stat] += value;
    }

    /// <summary>
    /// Replaces the array with a copy sized to arr, so the length can differ from 33.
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
