/*
 * Keeps the hero-book buff indices the player owns and derives buff states and skill values from
 * them. HeroBookBuffInfo replaces the list from a parsed payload and marks initialization done,
 * and HeroBookBuffSave merges a payload into the list without adding duplicates. Both then
 * recompute the index of the owned buff with the highest star requirement. GetBuffState rates each
 * table entry as complete if owned, otherwise as on or act by comparing the all-hero star count
 * with its requirement, and IsNoti checks whether any entry is act. GetSortedBuffs turns the owned
 * buffs into skill-index-to-value totals.
 */
using DataForm;
using Model;
using PacketModel;
using Share.Standard.NGame.NLogic.NGroup;
using System.Collections.Generic;

namespace QueryForm
{
    public class HeroBookBuff
    {
        /// <summary>
        /// Becomes true only through InitList, so a save that arrives before the first info payload
        /// leaves it false.
        /// </summary>
        private bool _initComplete = false;
        public bool _InitComplete { get { return _initComplete; } }

        private List<int> _heroBookBuffList = new List<int>();
        /// <summary>
        /// Assigning forwards the new list to QueryData._HeroInfo.SetupHeroBookBuff; InitList and
        /// AddList change the list in place and do not make that call, and assignment does not
        /// recompute the last index.
        /// </summary>
        public List<int> _HeroBookBuffList { get { return _heroBookBuffList; } set { _heroBookBuffList = value; QueryData._HeroInfo.SetupHeroBookBuff(_heroBookBuffList); } }

        /// <summary>
        /// HeroBook_Idx of the owned entry with the largest StarGrade_Cnt; it is never reset, so an
        /// empty list keeps the previous value.
        /// </summary>
        private int _lastBookBufffIndex;
        public int _LastBookBuffIndex { get { return _lastBookBufffIndex; } }

        public void HeroBookBuffInfo(string data)
        {
            // SetupData has to run first because the parser getters read whichever payload was set
            // up last.
            Parser.SetupData(data);
            InitList();
        }

        public void HeroBookBuffSave(string data)
        {
            Parser.SetupData(data);
            AddList();
        }

        void InitList()
        {
            // Clear first, so the list mirrors exactly this payload; there is no Contains check
            // here, unlike AddList.
            _heroBookBuffList.Clear();

            Parser.GetHeroBookBuffList().ForEach(obj => {
                _heroBookBuffList.Add(obj.buff_idx);
            });

            SetLastBookBuffIndex(_heroBookBuffList);

            _initComplete = true;
        }

        void AddList()
        {
            Parser.GetHeroBookBuffList().ForEach(obj => {
                // Contains keeps each buff index once across repeated saves.
                if (!_heroBookBuffList.Contains(obj.buff_idx))
                {
                    _heroBookBuffList.Add(obj.buff_idx);
                }
            });

            SetLastBookBuffIndex(_heroBookBuffList);
        }

        /// <summary>
        /// Strict &gt; keeps the first of equal maxima: star counts 10, 30, 30 leave the second
        /// entry's HeroBook_Idx, and entries with a count of 0 or less are never picked.
        /// </summary>
        void SetLastBookBuffIndex(List<int> bookBuffList)
        {
            DataTable.HeroBookBuff buffTable = GameData.GetTable<DataTable.HeroBookBuff>();

            int starCount = 0;

            for (int i = 0; i < bookBuffList.Count; i++)
            {
                Model.HeroBookBuff data = buffTable.GetData(bookBuffList[i]);

                if (data.StarGrade_Cnt > starCount)
                {
                    starCount = data.StarGrade_Cnt;
                    _lastBookBufffIndex = data.HeroBook_Idx;
                }
            }
        }

        public bool IsComplete(int Idx)
        {
            return _heroBookBuffList.Contains(Idx);
        }

        public eHeroBookBuffState GetBuffState(Model.HeroBookBuff data)
        {
            // An owned index is complete regardless of stars; only unowned entries reach the star
            // comparison.
            return IsComplete(data.HeroBook_Idx) ? eHeroBookBuffState.complete : CheckAllHeroStarBaseBuffState(data);
        }

        eHeroBookBuffState CheckAllHeroStarBaseBuffState(Model.HeroBookBuff data)
        {
            int allHeroStarGrade = BLUtils.GetAllHeroStarGradeCount();

            // Strictly less means not reached yet: with a count of 25 and a requirement of 30 the
            // state is on, and at exactly 30 it becomes act.
            return allHeroStarGrade < data.StarGrade_Cnt ? eHeroBookBuffState.on : eHeroBookBuffState.act;
        }

        /// <summary>
        /// 활성화 noti
        /// </summary>
        public bool IsNoti()
        {
            DataTable.HeroBookBuff table = GameData.GetTable<DataTable.HeroBookBuff>();

            var buffs = table.GetDic();

            // A missing or empty table means nothing to notify.
            if (buffs == null || buffs.Count == 0) return false;

            foreach (var buff in buffs)
            {
                // Returns on the first act entry; owned entries are complete and never count.
                if (GetBuffState(buff.Value) == eHeroBookBuffState.act) return true;
            }

            return false;
        }

        /// <summary>
        /// Walks owned indices, skips any not in the table, and for each non-None effect type the
        /// first buff to use it claims the type under its skill index. Later buffs with that type
        /// add their value to the claimer's entry: buff A (skill 100, value 5) and buff B (skill
        /// 200, value 3), both one attack type, give {100: 8}.
        /// </summary>
        public Dictionary<int, float> GetSortedBuffs()
        {
            var buffDic = GameData.GetTable<DataTable.HeroBookBuff>().GetDic();

            var passiveTable = GameData.GetTable<DataTable.PassiveSkill>();

            Dictionary<int, float> applyAbility = new Dictionary<int, float>();

            Dictionary<eActionType, int> checkType = new Dictionary<eActionType, int>();

            // Declared outside the lambda, but TryGetValue resets it to null on a miss, so a value
            // from an earlier item never carries over.
            Model.HeroBookBuff data = null;

            _heroBookBuffList.ForEach(obj => {
                buffDic.TryGetValue(obj, out data);
                if (data == null) {
                    return;
                }

                DataForm.PassiveSkill skillData = passiveTable.GetData(data.Skill_Idx);
                for (int i = 0;i < skillData._EffectiveList.Count;i++) {
                    eActionType actionType = skillData._EffectiveList[i].P_Skill_Type_Idx;
                    // Read before the None check, which is harmless because None effects are
                    // skipped before it is used.
                    bool checker = !checkType.ContainsKey(actionType);

                    // 적용 퍼센트 수치
                    float applyAbilityValue = BLUtils.GetPassiveSkillAbility(data.Skill_Idx, data.Skill_Val);

                    if (actionType == eActionType.None)
                    {
                        continue;
                    }

                    // In the else branch the value is added under the skill that first claimed
                    // this type, not under this buff's own skill index.
                    if (checker)
                    {
                        // 처음 넣어줄때
                        checkType.Add(actionType, data.Skill_Idx);
                        // A skill index already entered under another action type keeps its
                        // entry; the value is the skill's, not the effect's, so it is not added twice.
                        if (!applyAbility.ContainsKey(data.Skill_Idx))
                            applyAbility.Add(data.Skill_Idx, applyAbilityValue);
                    }
                    else
                    {
                        // 타입과 스킬 인덱스 체크
                        applyAbility[checkType[actionType]] += applyAbilityValue;
                    }
                }
            });

            // Keys are the skill indices of the buffs that first claimed each action type.
            return applyAbility;
        }
    }
}
