using Model;
using System.Collections.Generic;
using UnityEngine;
using ZeroFormatter;
namespace DataTable
{
    /// <summary>
    /// Wraps the team-level open-contents table; each row ties a battle mode (and optionally an
    /// area) to the team level that unlocks it.
    /// </summary>
    public class TeamLevelOpenContents : IDataTable
    {
        List<TeamLevel_Open_Contents> _datas = new List<TeamLevel_Open_Contents>();
       
        public void Reset()
        {
            // Clearing first is required, because Set skips loading whenever the list already has
            // rows.
            _datas.Clear();
            Set();
        }
        
        public void Set()
        {
            // Guards against reloading; only Reset forces a fresh load.
            if( _datas.Count > 0) return;

            var loader = new ZeroFormatterLoader<TeamLevel_Open_Contents, TeamLevel_Open_ContentsList>();
            _datas = loader.Deserialize(eTableDataName.TeamLevel_Open_Contents.ToString());
        }

        /// <summary>
        /// 해당 팀레벨에서 일일던전 or 난이도 입장 가능여부 리턴
        /// </summary>
        /// <param name="teamLevel"></param>
        /// <param name="stageType"></param>
        /// <returns></returns>
        public bool IsEnterAbleStage(int teamLevel, eBattleModeType stageType, int AreaIndex)
        {
            // Matches the first row for this mode and area that the team level already reaches, so
            // any qualifying row is enough to allow entry.
            TeamLevel_Open_Contents data = _datas.Find(obj => (obj.Battle_Mode_Type_Idx == (int)stageType) && AreaIndex == obj.Area_Idx && teamLevel >= obj.Open_Team_Level);
            return data != null;
        }
        /// <summary>
        /// 해당하는 팀레벨에서 입장 가능한 컨탠츠 인지 확인
        /// </summary>
        /// <param name="teamLevel"></param>
        /// <param name="modeType"></param>
        /// <returns></returns>
        public bool IsEnterAbleContent(int teamLevel, eBattleModeType modeType)
        {
            // Rows whose open level is 0 or lower never count as open here, even though teamLevel
            // >= 0 would otherwise match them.
            TeamLevel_Open_Contents data = _datas.Find(obj => (obj.Battle_Mode_Type_Idx == (int)modeType) &&  obj.Open_Team_Level > 0 &&  teamLevel >= obj.Open_Team_Level);
            return data != null;
        }
        /// <summary>
        /// 로비 화면에 버튼을 패널 컨텐츠 인지 확인 
        /// </summary>
        /// <param name="modeType"></param>
        /// <returns></returns>
        public bool IsShowMainLobbyButton(eBattleModeType modeType)
        {
            // Only the first row for the mode is checked; later rows with a different Lobby_Show
            // value are ignored.
            TeamLevel_Open_Contents data = _datas.Find(obj => (obj.Battle_Mode_Type_Idx == (int)modeType));
            return (data != null) && (data.Lobby_Show == 1);
        }
        /// <summary>
        /// 혀당 컨텐츠의 오픈레벨 리턴
        /// </summary>
        /// <param name="modeType"></param>
        /// <returns></returns>
        public int GetContentOpenLevel(eBattleModeType modeType)
        {
            var data = _datas.Find(o => o.Battle_Mode_Type_Idx == ((int)modeType));

            int DEFAULT_RETURN_VALUE = 0;
            int ERROR_RETURN_VALUE = 99;

            // A missing row and an open level of 0 both return 99, so callers cannot tell the two
            // apart.
            if (data == null)
                return ERROR_RETURN_VALUE;

            if (data.Open_Team_Level == DEFAULT_RETURN_VALUE)
                return ERROR_RETURN_VALUE;

            return data.Open_Team_Level;
        }
        /// <summary>
        /// 해당 컨텐츠 데이터 찾기
        /// </summary>
        /// <param name="modeType"></param>
        /// <returns></returns>
        public TeamLevel_Open_Contents GetData(eBattleModeType modeType)
        {
            // Returns the first matching row, or null when the mode is absent.
            return _datas.Find(obj => obj.Battle_Mode_Type_Idx == (int)modeType);
        }
        /// <summary>
        /// 지역에 따른 모듈형 상호작용 컨텐츠가 있는지 확인(드워프는 있음)
        /// </summary>
        /// <param name="AreaIndex"></param>
        /// <returns></returns>
        public TeamLevel_Open_Contents GetDataToAreaIdx(int AreaIndex )
        {
            // Returns the first row for the area, or null.
            return _datas.Find(obj => obj.Area_Idx == AreaIndex);
        }
        /// <summary>
        /// 팀레벨업 UI에 나오는 컨텐츠 이름 찾기
        /// </summary>
        /// <param name="maxLevel"></param>
        /// <param name="getCount"></param>
        /// <returns></returns>
        public string GetOpenContentsName(int maxLevel, int getCount)
        {
            int count = 0;
            string contentName = string.Empty;
            string contentStr = string.Empty;
            string multiLineCharger = string.Empty;
            // Walks rows in table order, so names appear in the order the table lists them.
            for (int i = 0; i < _datas.Count; i++)
            {
                bool isOpenContent = (_datas[i].Open_Team_Level == maxLevel);
                bool isNameIdx = (_datas[i].String_Idx != 0);
                
                if (isOpenContent && isNameIdx)
                {
                    count++;
                    // The newline goes before every name after the first. For example, with
                    // getCount 3 the result is "A\nB\nC".
                    multiLineCharger = (count > 1 && count <= getCount) ? "\n" : string.Empty;
                    contentName = DataString._BaseString.GetString(eStringTableName.String_TeamLevelup, _datas[i].String_Idx);
                    contentStr = string.Format("{0}{1}{2}", contentStr, multiLineCharger, contentName);
                    // Stops after getCount names, so getCount 0 or less still returns the first
                    // matching name.
                    if(count >= getCount)
                    {
                        break;
                    }    
                }
            }
            return contentStr;
        }
    }
}
