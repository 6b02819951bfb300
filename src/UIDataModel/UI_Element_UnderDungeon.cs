/*
 * Renders one under-dungeon floor as a grid item: its floor number, a box chosen by the floor's
 * special item value, first and last floor markers, and a selection highlight. The floor's state
 * (locked, current or cleared) is worked out on each call by comparing its stage index with the
 * player's cleared stage index. SetBaseGridData is the grid's entry point. It casts the data and
 * passes it to SetData, which stores it before SetUpUI reads it.
 */
using UI;
using UnityEngine;
using UIDataModel;

namespace UIDataModel
{
    public class UI_Element_UnderDungeon : UIGridBaseItem
    {
        public UILabel _lblFloor;
        public GameObject _selected;

		public UIUnderDungeonBox[] _boxs;

        public GameObject _firstFloor;
        public GameObject _lastFloor;

        Model.Underdungeon_Base _data = null;
        public Model.Underdungeon_Base _Data { get { return _data; } }

		public void OnDestroy()
		{
		}
		
		override public long SetBaseGridData( object data )
		{
		    base.SetBaseGridData(data);

            // The data must be an Underdungeon_Base; any other object casts to null here.
            return SetData(data as Model.Underdungeon_Base);
		}

        public long SetData(Model.Underdungeon_Base data)
        {
            // Stored before SetUpUI runs, because the floor markers, the highlight and
            // GetDungeonState read _data rather than the parameter.
            _data = data;
            SetUpUI(data);

            return 0;
        }

        void SetUpUI(Model.Underdungeon_Base data)
        {
            BLUtils.SetGameObjectActive(_lblFloor.gameObject, true);
            _lblFloor.text = data.Stage_Floor.ToString();
            SetRareLevel((eRareLevel)data.Special_Item_Deploy, true);
            ShowFirstFloor(_data.Stage_Floor == 1);
            ShowLastFloor(_data.Stage_Floor == 100);
            ShowHightLight(QueryData._UnderDungeonInfo.selectedFloor == _data.Stage_Floor);
        }

        private void SetRareLevel(eRareLevel rareLV, bool isSearched)
        {
            // Both boxes are hidden first, then only the one indexed by rareLV is shown, so the
            // value must be a valid index into _boxs.
            _boxs[0].SetActive(false);
            _boxs[1].SetActive(false);

            _boxs[(int)rareLV].SetActive(true);
            // The box looks enabled for current and cleared floors, and the normal-clear marker
            // shows only on the current floor.
            _boxs[(int)rareLV]._ableDisAble.Setup(GetDungeonState() != eDungeonState.unable);
            _boxs[(int)rareLV]._normalClear.Setup(GetDungeonState() == eDungeonState.current);
        }

        public void ShowHightLight(bool isShow)
        {
            BLUtils.SetGameObjectActive(_selected, isShow);
        }

        public void ShowFirstFloor(bool isShow)
        {
            BLUtils.SetGameObjectActive(_firstFloor, isShow);
        }

        public void ShowLastFloor(bool isShow)
        {
            BLUtils.SetGameObjectActive(_lastFloor, isShow);
        }

        eDungeonState GetDungeonState()
        {
            // With nothing cleared yet, only floor 1 is playable and every other floor is locked.
            if (QueryData._UnderDungeonInfo._UnderDungeonInfo.clear_stage_idx == 0)
            {
                if (_data.Stage_Floor == 1)                
                    return eDungeonState.current;

                return eDungeonState.unable;
            }

            // Example: with clear_stage_idx 5, stage 6 is current, stage 7 and above are locked,
            // and stage 5 and below are cleared.
            if (_data.Stage_Idx > QueryData._UnderDungeonInfo._UnderDungeonInfo.clear_stage_idx + 1)
                return eDungeonState.unable;
            if (_data.Stage_Idx == QueryData._UnderDungeonInfo._UnderDungeonInfo.clear_stage_idx + 1)
                return eDungeonState.current;

            return eDungeonState.clear;
        }

        public bool IsClearedDungeon()
        {
            return (eDungeonState.clear == GetDungeonState());
        }
    }
}
