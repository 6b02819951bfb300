/*
 * Pairs an eWarGapType with a Color; the Serializable attribute lets Unity store it in serialized
 * fields.
 */
using UnityEngine;

[System.Serializable]
public struct WarGapColor
{
    public eWarGapType _type;
    public Color _color;
}
