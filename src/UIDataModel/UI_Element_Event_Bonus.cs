/*
 * Shows one event-bonus row: a content title and a line of bonus texts built from
 * UIEventBonusData. Its Go action runs the data's close callback and jumps to the related battle
 * mode via ShortCutManager. SetData keeps the data in _data so OnClickGo can read it later.
 * GetParent looks up an open event popup to pass to the shortcut.
 */
using UnityEngine;
using Network;

namespace UIDataModel
{ 
    public class UI_Element_Event_Bonus : UIGridBaseItem
    {
        public UILabel _lblTitle;
        public UILabel _lblInfo;
        private UIEventBonusData _data;
        private GameObject _popEvent;

        public void OnDestroy()
        {
        }

        public override long SetBaseGridData(object data)
        {
            base.SetBaseGridData (data);
            return SetData (data as UIEventBonusData);
        }

        public long SetData(UIEventBonusData data)
        {
            this._data = data;
            SetUpUI (data);

            return 0;
        }

        private void SetUpUI(UIEventBonusData data)
        {
            // The title key is the battle mode's integer value, except for Hero_Dungeon_Book,
            // which reads key 4100.
            eBattleModeType stringType = (eBattleModeType)(data._battleModeType == eBattleModeType.Hero_Dungeon_Book ? 4100 : (int)data._battleModeType);

            var titleString = DataString._BaseString.GetString(eStringTableName.String_Content_Title, (int)stringType);
            var IncText = string.Empty;

            // Each increase entry appends its text plus a space, so two entries give "A B ". The
            // value part is the number followed by the math string for _val_Type_Idx.
            data._lstEventDoubleIncType.ForEach(obj => IncText += string.Format("{0} ", EventSystem.IncType.GetIncString(obj._reward_Inc_Type, (obj._val_Type_Value + StaticFunction.StatMath.GetMathString(obj._val_Type_Idx)))));  

            this._lblTitle.text = titleString;
            this._lblInfo.text = IncText;
        }

        public void OnClickGo()
        {
            // The close callback is optional and runs before the shortcut is taken.
            if (null != _data._OnClose)
                _data._OnClose();

            eBattleModeType battleType = eBattleModeType.Non;

            switch (this._data._battleModeType)
            {
                case eBattleModeType.Hero_Dungeon_Book:
                    battleType = eBattleModeType.Hero_Dungeon;
                    break;

                case eBattleModeType.Story_Elite:
                    battleType = eBattleModeType.Story_Normal;
                    break;

                default:
                    // Every mode from Time_Dungeon_DarkElf_1 through Time_Dungeon_DarkElf_Thema_5
                    // is sent as Time_Dungeon_DarkElf_1. This range test depends on the numeric
                    // order of those enum members.
                    battleType = ((eBattleModeType.Time_Dungeon_DarkElf_1 <= this._data._battleModeType && eBattleModeType.Time_Dungeon_DarkElf_Thema_5 >= this._data._battleModeType) //던전들어갈때 예외처리
                                ? eBattleModeType.Time_Dungeon_DarkElf_1 : this._data._battleModeType);
                    break;
            }

            ShortCutManager.Instance.ShortCut(battleType, GetParent());
        }

        public void CompleteQuest_Element()
        {
            // The result is not read; the callback only refreshes the top menu.
            ServerControl._RealServer.QuestReward(result => UIManager._Instance.UpdateTopMenu(), string.Empty);
        }

        private GameObject GetParent()
        {
            // Searches for UI_Pop_Event first and caches its object. If none is found, it tries
            // UI_Pop_EventSmall, whose object is returned without caching.
            if (null == _popEvent)
            {
                UI_Pop_Event findType = GameObject.FindObjectOfType<UI_Pop_Event>();
                if (findType)
                {
                    _popEvent = findType.gameObject;
                    return _popEvent;
                }

                UI_Pop_EventSmall findType2 = GameObject.FindObjectOfType<UI_Pop_EventSmall>();
                if (findType2)
                    return findType2.gameObject;

                return null;
            }

            return null;
        }
    }
}
