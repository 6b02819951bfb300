/*
 * Pairs a unit name and hero data with a sort score.
 */
using UnityEngine;
using QueryForm;
public class AutoSetting
{
    public eUnitName _name;
    public HeroInfoData _data;
    public float _sortScore;
}
