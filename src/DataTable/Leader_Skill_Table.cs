/*
 * Holds leader skill rows, each tied to a hero and star grade, and decides whether that leader's
 * passive skill applies to a target. CheckPassiveSkill chains the gates in order. CanApply checks
 * the battle-mode unlock and then counts heroes that meet the trigger condition. IsAbleTargetTypes
 * then tests the target against four target conditions, and only after that is the skill fetched
 * from the PassiveSkill table through P_Skill_Idx. Each condition index is resolved by
 * Leader_Skill_Target_Type into a type and value, which are compared with the hero's Stats row.
 * Rows are searched with List.Find, so the first matching row wins.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

using DataForm;
using Model;

namespace DataTable
{
    public class Leader_Skill_Table : IDataTable
    {
        private List<Model.Leader_Skill_Table> _data = new List<Model.Leader_Skill_Table>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            // Returns early when rows exist; Reset clears the list first so this reload runs.
            if (_data.Count > 0)
                return;
            var tableLoader = new ZeroFormatterLoader<Model.Leader_Skill_Table, Model.Leader_Skill_TableList>();
            // Replaces the list reference with the deserialized list rather than filling the
            // existing one.
            _data = tableLoader.Deserialize(eTableDataName.Leader_Skill_Table.ToString());
        }

        public string GetLeaderSkillStringForInGame(eUnitName unitName,int starGrade)
        {
            var data = GetData(unitName,starGrade);
            var pSkillTable = GetPSkill(unitName, starGrade);

            // Callers must pass a hero and grade that have a row and whose passive skill has at
            // least three entries in _EffectiveList, because neither is null-checked and indices 0
            // to 2 are read. Each placeholder token is paired with the matching P_Skill_Val text.
            return DataString.GetLeaderSkillString(data.Leader_Skill_Idx,data.IN_Game_String_Key,
                "<>P_V1<>", pSkillTable._EffectiveList[0].P_Skill_Val.ToString(),
                "<>P_V2<>", pSkillTable._EffectiveList[1].P_Skill_Val.ToString(),
                "<>P_V3<>", pSkillTable._EffectiveList[2].P_Skill_Val.ToString()
                );
        }

        public string GetPSkillTitle(eUnitName unitName, int starGrade)
        {
            var data = GetData(unitName,starGrade);
            // Expects a row for the hero and grade; data is used without a null check.
            return DataString._BaseString.GetString(eStringTableName.String_Hero_P_SkillTitle, data.P_Skill_Idx);
        }

        public string GetPSkillDesc(eUnitName unitName, int starGrade)
        {
            var data = GetData(unitName, starGrade);
            return DataString._BaseString.GetString(eStringTableName.String_Hero_P_SkillDec, data.P_Skill_Idx);
        }


        /// <summary>
        /// 배틀모드 체크 및 리더의 p스킬 발동 조건 체크하고 발동가능여부를 반환합니다.
        /// </summary>
        public bool CanApply(eUnitName leaderUnitName, int leaderGrade,eBattleModeType battleModeType, List<eUnitName> heroes)
        {
            // NONE skips both the battle-mode and trigger checks, so it passes even for a leader
            // with no row.
            if (battleModeType == eBattleModeType.NONE)
                return true;

            //리더의 해금 배틀모드 룰체크
            if (!IsAbleBattleMode(leaderUnitName, leaderGrade, battleModeType))
                return false;

            //발동조건 달성 체크
            if (!IsAbleTrigger(leaderUnitName, leaderGrade, heroes))
                return false;


            return true;
        }


        // 해당하는 Star,배틀모드에 맞는 해금 + (트리커)발동조건 을 만족했다면.. 패시브 스킬이 발동할 수 있는지.
        // 대상이 맞는지 체크하고 발동가능한 PSkill을 반환합니다. 
        public DataForm.PassiveSkill CheckPassiveSkill(
            eUnitName leaderUnitName, 
            int leaderStar,
            eBattleModeType battleModeType, 
            List<eUnitName> heroes, 
            eUnitName targetName)
        {
            if (!CanApply(leaderUnitName, leaderStar, battleModeType, heroes))
                return null;

            // 대상이 맞는지 체크
            if (!IsAbleTargetTypes(leaderUnitName, leaderStar, targetName))
                return null;

            return GetPSkill(leaderUnitName, leaderStar);
        }

        //배틀모드 해금 체크
        private bool IsAbleBattleMode(eUnitName leaderUnitName, int leaderStar, eBattleModeType battleModeType)
        {
            var data = GetData(leaderUnitName, leaderStar);
            if (data == null)
                return false;

            // A first mode index of 100000 lets every battle mode pass. Otherwise the mode must
            // equal one of the two listed modes; for example, Idx1 = 3 and Idx2 = 5 accept mode 5
            // and reject mode 4.
            if (data.Target_Battle_Mode_Type_Idx1 == 100000)
                return true;
            else
                return data.Target_Battle_Mode_Type_Idx1 == (int)battleModeType || data.Target_Battle_Mode_Type_Idx2 == (int)battleModeType;

        }

        public bool IsAbleTrigger(eUnitName leaderUnitName, int leaderStar, List<eUnitName> heroes)
        {
            // From CanApply this is reached only after IsAbleBattleMode has found a row. Called
            // directly with an unknown hero or grade, data is null and the property reads throw.
            var data = GetData(leaderUnitName, leaderStar);

            int count = 0;
            foreach (eUnitName name in heroes)
            {
                // Each list entry is counted separately, so a hero listed twice counts twice. For
                // example, if 2 of 3 heroes match and Trigger_Condition_Count is 2, then 2 >= 2
                // and the trigger passes. A count of 0 passes even for an empty list.
                count += CheckCondtion(name, data.Trigger_Condition_Idx) ? 1 : 0;
            }
            //TRIGER_COUNT보다 크거나 같으면.
            return count >= data.Trigger_Condition_Count;
        }

        public bool IsAbleTargetTypes(eUnitName leaderUnitName, int leaderStar, eUnitName targetName)
        {
            var data = GetData(leaderUnitName, leaderStar);
            if (data == null)
                return false;

            // The || short-circuits, so later conditions are not evaluated once one matches. Every
            // one of the four indices that gets evaluated must resolve in the target type table.
            return CheckCondtion(targetName, data.Target_Condition_IDX1) ||        //하나라도 조건 체크가 되면 OK
                   CheckCondtion(targetName, data.Target_Condition_IDX2) ||
                   CheckCondtion(targetName, data.Target_Condition_IDX3) ||
                   CheckCondtion(targetName, data.Target_Condition_IDX4);
        }

        private bool CheckCondtion(eUnitName targetName, int conditionIdx)
        {
            // The condition index must exist in Leader_Skill_Target_Type, because both getters
            // there dereference the row they find.
            var table = GetTargetTypeTable();
            int conditionType = table.GetConditionType(conditionIdx);
            int conditionValue = table.GetConditionValue(conditionIdx);

            // The Stats row is fetched before the switch, even for All and Hero, which do not use
            // it.
            var baseStatsTable = GameData.GetTable<Stats>().GetData(targetName);

            // Condition types with no case here fall through to false.
            switch ((eLeaderSkillCondtion)conditionType)
            {
                case eLeaderSkillCondtion.All: 
                    return true;
                case eLeaderSkillCondtion.Hero:
                    return (int)targetName == conditionValue;
                case eLeaderSkillCondtion.Element:
                    return (int)baseStatsTable.Element == conditionValue;
                case eLeaderSkillCondtion.Role:
                    return (int)baseStatsTable.Role_Idx == conditionValue;
                case eLeaderSkillCondtion.Gender: 
                    return (int)baseStatsTable.Gender_Idx == conditionValue;
            }

            return false;
        }

        private Leader_Skill_Target_Type GetTargetTypeTable()
        {
            return GameData.GetTable<Leader_Skill_Target_Type>();
        }

        //GET 구간
        private Model.Leader_Skill_Table GetData(int tableIdx)
        {
            // The first row with that Leader_Skill_Idx is returned, or null when there is none.
            return _data.Find(x => x.Leader_Skill_Idx == tableIdx);
        }
        private Model.Leader_Skill_Table GetData(eUnitName unitName, int starGrade)
        {
            // The first row matching both hero and star grade is returned, or null when there is
            // none.
            return _data.Find(obj => obj.Hero_Idx == (int)unitName && obj.Hero_Star_Grade == starGrade);
        }

        public int GetTableIndex(eUnitName unitName, int starGrade)
        {
            var data = GetData(unitName, starGrade);
            // A missing row gives -1, which GetPSkill(int) then looks up like any other index.
            return data == null ? -1 : data.Leader_Skill_Idx;
        }

        public DataForm.PassiveSkill GetPSkill(int tableIdx)
        {
            var data = GetData(tableIdx);
            // Resolved through PassiveSkill.GetData(int), which scans every hero's skill list for
            // P_Skill_Idx.
            return data == null ? 
                    null : GameData.GetTable<DataTable.PassiveSkill>().GetData(data.P_Skill_Idx);
        }

        public DataForm.PassiveSkill GetPSkill(eUnitName unitName, int starGrade)
        {      
            int tableIdx = GetTableIndex(unitName, starGrade);
            
            return GetPSkill(tableIdx);
        }

        /// <summary>
        /// 스타로 정렬해서 0번을 반환
        /// </summary>
        public int GetFirstPSkillByStar(eUnitName unitName) 
        {
            // Returns the lowest Hero_Star_Grade among this hero's rows; for example, grades 3, 1
            // and 5 give 1. A hero with no rows gives 0. FindAll returns an empty list rather than
            // null when nothing matches.
            var starList = _data.FindAll(obj => obj.Hero_Idx == (int)unitName);
            
            if (starList != null && starList.Count > 0)
                return starList.Min(x => x.Hero_Star_Grade);

            return 0;
        }
    }

}
