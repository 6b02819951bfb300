namespace DataForm
{
    /// <summary>
    /// When a passive skill runs (P_Skill_Active_Type_Idx). skill_01..skill_03 follow each other:
    /// Unit adds the active skill's slot to skill_01.
    /// </summary>
    public enum ePassiveSkillRunTerm
    {
        non,
        Non = non,
        spawn,
        damaged,
        kill_event,
        critical,
        normal_hit,
        skill_01,
        skill_02,
        skill_03,
        hit,
        attacked,
        always,
        hp_low,
        tower_kill,
        minion_kill,
        hero_kill,
    }
}
