/*
 * Converts the tutorial base table into DataForm.Tutorial_Base objects, grouped in a dictionary by
 * the battle mode each tutorial starts in, and answers lookups over them. Set loads only while the
 * dictionary is empty, so Reset must clear it first to force a reload. Every query except the
 * per-mode lookup rebuilds a flat list of all tutorials, sorted by Idx, on each call and scans it.
 * Those lists hold the same objects as the dictionary, so a _tutorial_State change made on a
 * returned entry is what the clear checks read later.
 */
using System.Collections.Generic;
using Model;
using System;
using ZeroFormatter;


namespace DataTable
{
    public class Tutorial_Base : IDataTable
    {
        /// <summary>
        /// The key is StartBattleMode, and each list keeps table row order for that mode.
        /// </summary>
        Dictionary<eBattleModeType, List<DataForm.Tutorial_Base>> _data = new Dictionary<eBattleModeType, List<DataForm.Tutorial_Base>>();

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if(_data.Count > 0)
            {
                return;
            }

            // Set reads the rows from loader._Tables after Deserialize, not from the value
            // Deserialize returns.
            var loader = new ZeroFormatterLoader<Model.Tutorial_Base, Model.Tutorial_BaseList>();
            loader.Deserialize(eTableDataName.Tutorial_Base.ToString());

            List<DataForm.Tutorial_Base> value = null;
            for (int i = 0; i < loader._Tables.Count; i++)
            {
                var model = loader._Tables[i];
                // Every row becomes a new object that starts in state NoUse. The three hero and
                // reward slots below assume that Hero_Idxs and rewardItem already have room for
                // indexes 0 to 2.
                DataForm.Tutorial_Base tutorial = new DataForm.Tutorial_Base();

                #region 튜토리얼 베이스
                // 튜토리얼 인덱스
                tutorial.Idx = model.Idx;
                          
                // 튜토리얼 스템  번호
                tutorial.stepnumid = model.stepnumid;
                // 튜토리얼 시작 포인트
                tutorial.BeginTutorial = model.Begin_Tutorial;
                // 튜토리얼 종료 포인트
                tutorial.EndTutorial = model.End_Tutorial;
                // 튜토리얼이 진행될 컨텐츠 
                tutorial.StartBattleMode = (eBattleModeType)model.Start_Battle_Mode_Type_Idx;
                // 튜토리얼 시작을 위한 팀레벨
                tutorial.RequireLv = model.Require_TeamLv;
                // 튜토리얼을 시작하기 위한 컨테츠 서브타입 조건
                tutorial.RequireSubType = (DataForm.Tutorial_Base.eTutorial_SubRequireType)model.Require_SubType_Idx;
                // 튜토리얼 서브타입 세부 조건
                tutorial.SubTypeVal = model.SubType_Value;
                // 튜토리얼의 진행을 체크하는 컨텐츠
                tutorial.Battle_Mode_Type_Value = model.Battle_Mode_Type_Value;
                // 튜토리얼이 처음 시작될 컨텐츠
                tutorial.Progress_Battle_Mode_Type_Idx = (eBattleModeType)model.Progress_Battle_Mode_Type_Idx;
                // 튜토리얼을 진행할지 말지
                tutorial._tutorial_State = DataForm.Tutorial_Base.eTutorial_State.NoUse;
                
                tutorial.stepnumid = model.stepnumid;
                tutorial.Contents_Number_Idx = (eBattleModeType)model.Contents_Number_Idx;


                // 스톰인가 엘슨인가
                tutorial.Forceset_Hero = model.Forceset_Hero;

                // 여름의 의미하는것은 강제지정
                tutorial.Hero_Idxs[0] = model.Hero_Idx_1;
                tutorial.Hero_Idxs[1] = model.Hero_Idx_2;
                tutorial.Hero_Idxs[2] = model.Hero_Idx_3;
                // 튜토리얼을 통과시에 줄 수 있는 아이템 인덱스
                tutorial.rewardItem[0] = new DataForm.Reward_Item();
                tutorial.rewardItem[0].Reward_Item_Type_Idx = model.Reward_Item_Type_Idx_1;
                tutorial.rewardItem[0].Reward_Item_Idx = model.Reward_Item_Idx_1;
                tutorial.rewardItem[0].Reward_Item_Cnt = model.Reward_Item_Cnt_1;
                tutorial.rewardItem[1] = new DataForm.Reward_Item();
                tutorial.rewardItem[1].Reward_Item_Type_Idx = model.Reward_Item_Type_Idx_2;
                tutorial.rewardItem[1].Reward_Item_Idx = model.Reward_Item_Idx_2;
                tutorial.rewardItem[1].Reward_Item_Cnt = model.Reward_Item_Cnt_2;
                tutorial.rewardItem[2] = new DataForm.Reward_Item();
                tutorial.rewardItem[2].Reward_Item_Type_Idx = model.Reward_Item_Type_Idx_3;
                tutorial.rewardItem[2].Reward_Item_Idx = model.Reward_Item_Idx_3;
                tutorial.rewardItem[2].Reward_Item_Cnt = model.Reward_Item_Cnt_3;
                #endregion


                // TryGetValue sets value to null when the mode is missing, so this variable,
                // reused across rows, never carries the previous row's list into the check below.
                _data.TryGetValue(tutorial.StartBattleMode, out value);
                // 만약 키값이 없다면 새로 생성
                if (value is null)
                {
                    value = new List<DataForm.Tutorial_Base>();
                    _data.Add(tutorial.StartBattleMode, value);
                }
                value.Add(tutorial);
            }
        }

        void InsertDictionary(List<DataForm.Tutorial_Base> dataList, eBattleModeType battleMode)
        {
            if (_data.ContainsKey(battleMode) == false)
            {
                _data.Add(battleMode, dataList);
            }
        }

        /// <summary>
        /// Returns null, not an empty list, for a mode with no tutorials. When the mode exists, the
        /// stored list itself is returned.
        /// </summary>
        public List<DataForm.Tutorial_Base> GetTutorial_Base_List(eBattleModeType type)
        {
            List<DataForm.Tutorial_Base> data = null;
            _data.TryGetValue(type, out data);
            return data;
        }
        /// <summary>
        /// Example: modes holding Idx 3, 1 and 2 give a new list ordered 1, 2, 3. An empty table
        /// gives an empty list.
        /// </summary>
        public List<DataForm.Tutorial_Base> GetTutorial_Base_List()
        {
            List<DataForm.Tutorial_Base> data = new List<DataForm.Tutorial_Base>();
            
            foreach(var values in _data)
            {
                data.AddRange(values.Value);
            }
            // 보낸값들을 순서대로 확인해서 뱉어준다.
            data.Sort((data1, data2) => {
                // Comparing Idx gives ascending order. Equal Idx values have no guaranteed order,
                // because List.Sort is not stable.
                return data1.Idx.CompareTo(data2.Idx);
            });

            return data;
        }

        /// <summary>
        /// 인덱스를 가지고 값 리턴
        /// </summary>
        /// <param name="tutoIdx"></param>
        /// <returns></returns>
        public DataForm.Tutorial_Base GetTutorial_Base_List_Idx (int tutoIdx)
        {
            
            // Returns the first tutorial with the given Idx, or null when no row has it.
            var temp = GetTutorial_Base_List();
            DataForm.Tutorial_Base get = null;
            for (int i=0; i<temp.Count; i++)
            {
                if (tutoIdx == temp[i].Idx)
                {
                    get = temp[i];
                    break;                   
                }
            }

            return get;
        }

        /// <summary>
        /// 마지막으로 클리어한 튜토리얼 인덱스 리턴
        /// </summary>
        /// <returns></returns>
        public int GetLastClearTutorial ()
        {
            // Walks from the highest Idx down and returns the highest Idx in state Complete. With
            // Idx 1, 2 and 3, where only 1 and 2 are Complete, it returns 2. It returns 0 when
            // none are Complete.
            List<DataForm.Tutorial_Base> data = GetTutorial_Base_List();
            for (int i=data.Count - 1; i >= 0; i--)
            {
                if (data[i]._tutorial_State == DataForm.Tutorial_Base.eTutorial_State.Complete)
                {
                    return data[i].Idx;
                }
            }
            return 0;
        }

        /// <summary>
        /// 파라미터로 받은 튜토리얼을 클리어했는지 확인
        /// </summary>
        /// <param name="tutoIdx"></param>
        /// <returns></returns>
        public bool IsClearTutorial(int tutoIdx)
        {
            List<DataForm.Tutorial_Base> data = GetTutorial_Base_List();
            DataForm.Tutorial_Base tuto = null;
            for (int i = 0; i < data.Count; i++)
            {
                if (tutoIdx == data[i].Idx)
                {
                    tuto = data[i];                
                    break;
                }
            }

            // An Idx that is not in the table counts as not cleared.
            if (tuto == null)
                return false;

            if (tuto._tutorial_State == DataForm.Tutorial_Base.eTutorial_State.Complete)
                return true;
            else
                return false;
        }
    }

}
