/*
 * Describes one spawn: monster index, level, skill level, hero enemy row and team colour.
 */
using Share.Standard.NGame.NLogic.NGroup;

using DataForm;

public class SpawnUnitInfo
{
    public int _mobLevel;
    public int _mobSkillLevel;
    public eUnitName _mobIndex;
    public Model.Hero_Dungeon_Enemy _heroDungeonEnemy;
    public E_Team.Enum _teamColor;
}
