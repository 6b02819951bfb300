/*
 * Holds per-area chapter data and renders it as one grid row: the area icon and title, plus a lock
 * overlay when the area is closed or the team level is too low. The grid passes data in through
 * SetBaseGridData, and the popup then registers a callback with RegisterCallBack. A click checks
 * the level first, then whether the area is open, and shows an error dialogue for the first check
 * that fails. Only when both pass does it send the area index to the callback.
 */
using System;
using UnityEngine;
using DataForm;

namespace UIDataModel
{
    /// <summary>
    /// Plain data carrier that the chapter popup builds for each area; both flags are computed
    /// there and only read here.
    /// </summary>
    public class AreaIteminfo
    {
        public AreaInfo _table;
        public bool _isLevelOk;
        public bool _isAreaOpen;
    }
    
    public class UIChaperListObject : UIGridBaseItem
    {
        public UISprite _chapterImg;
        public UILabel _chapterTitle;
        public UILabel _chapterDesc;
        
        public GameObject _disableObj;

        private AreaIteminfo _data;
        private bool _isLevelOk;
        private bool _isAreaOpen;
        
        private Action<int> _callBack;

        /// <summary>
        /// The object must be an AreaIteminfo; the returned value is that area's index.
        /// </summary>
        public override long SetBaseGridData(object data)
        {
            return SetUI(data as AreaIteminfo);
        }
        
        private long SetUI(AreaIteminfo data)
        {
            _data = data;
            _isLevelOk = data._isLevelOk;
            _isAreaOpen = data._isAreaOpen;
            
            SetAreaIcon(_data._table._tableInfo.Area_Title_Name_Idx);
            SetTitleLable(_data._table);
            
            SetLock(!_data._isLevelOk || !_data._isAreaOpen);
            
            return _data._table._tableInfo.Area_Idx;
        }

        private void SetAreaIcon(int idx)
        {
            // The sprite name is built from the title name index, e.g. index 3 gives
            // Select_Chapter_Icon_3.
            string spriteName = string.Format("Select_Chapter_Icon_{0}", idx);
            BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasSelectChapter, _chapterImg, spriteName);
        }
        
        private void SetTitleLable(DataForm.AreaInfo data)
        {
            BLUtils.SetLabelText(_chapterTitle,DataString.GetUIString("adventuer_area_Title",new string[]{"<>value<>",data._tableInfo.Area_Title_Name_Idx.ToString()}));
            BLUtils.SetLabelText(_chapterDesc,data.Area_Title_Name);
        }
    
        private void SetLock(bool isLock)
        {
            BLUtils.SetGameObjectActive(_disableObj,isLock);
        }
        
        public void RegisterCallBack(Action<int> callBack)
        {
            _callBack = callBack;
        }
        public void OnClickChapterChange()
        {
            var table = GameData.GetTable<DataTable.AreaInfo>().GetData(_data._table._tableInfo.Area_Idx);
            // The stage that opens this area supplies the chapter and stage numbers for the
            // closed-area message.
            var stageInfo = GameData.GetTable<DataTable.StageInfo>().GetData(table._tableInfo.Area_Open_Stage);
            if (!_isLevelOk)
            {
                BLUtils.CreateDialoguePopInstance(DataString.GetUIString("adventure_chapter_enter_error",new string[]{"<>Value<>", _data._table._tableInfo.Area_Open_Level.ToString()}));
                return;
            }
            
            if (!_isAreaOpen)
            {
                // A missing stage row falls back to 0 for both numbers; e.g. Area_Front_Idx 2 and
                // Area_Stage_Idx 5 fill <>Value<> with 2 and <>Value2<> with 5.
                int frontIdx = stageInfo == null ? 0 : stageInfo.Area_Front_Idx;
                int stageIdx = stageInfo == null ? 0 : stageInfo.Area_Stage_Idx;
                BLUtils.CreateDialoguePopInstance(DataString.GetUIString("adventure_normal_stage_enter_error", new string[]{"<>Value<>", frontIdx.ToString(), "<>Value2<>", stageIdx.ToString()}));
                return;
            }
            
            if(_callBack != null)
                _callBack(_data._table._tableInfo.Area_Idx);
        }
    }
}
