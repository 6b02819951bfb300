/*
 * Keeps stage area rows in a dictionary keyed by Area_Idx, with each row wrapped in a
 * DataForm.AreaInfo whose localized strings are set at load time. The lookups scan every entry and
 * relate areas through their battle mode and Area_Title_Name_Idx. They find the lowest-indexed
 * area of a mode, the elite area that shares a normal area's title, the area with the next title
 * number, and the highest title number overall.
 */
using DataForm;
using System.Collections.Generic;
using UnityEngine;

namespace DataTable
{
    public class AreaInfo : IDataTable
    {
        private Dictionary<int, DataForm.AreaInfo> _datas = new Dictionary<int, DataForm.AreaInfo>();

        public AreaInfo() { }

        public void Reset()
        {
            _datas.Clear();
            Set();
        }

        public void Set()
        {
            if (_datas.Count > 0)
                return;

            var loader = new ZeroFormatterLoader<Model.Stage_Area_Base, Model.Stage_Area_BaseList>();
            var table = loader.Deserialize(eTableDataName.Stage_Area_Base.ToString());
            // Iterates loader._Tables, which is read after Deserialize has run.
            for (int i = 0; i < loader._Tables.Count; ++i)
            {
                var info = loader._Tables[i];
                DataForm.AreaInfo tData = new DataForm.AreaInfo();
                tData._tableInfo = loader._Tables[i];
                tData.SetLocalizeString();
                // Dictionary.Add throws ArgumentException when two rows share an Area_Idx.
                _datas.Add(tData._tableInfo.Area_Idx, tData);
            }
        }

        public DataForm.AreaInfo GetData(int idx)
        {
            DataForm.AreaInfo data = null;
            // Returns null for an unknown area index instead of throwing.
            if (!_datas.TryGetValue(idx, out data))
                return null;
            return data;
        }

        public DataForm.AreaInfo GetFirstModeArea(eBattleModeType mode)
        {
            DataForm.AreaInfo res = null;
            // Dictionary enumeration is not sorted, so the smallest Area_Idx is tracked
            // explicitly. For example, areas 12 and 10 in the same mode yield area 10; the result
            // is null when the mode has no area.
            foreach(var idType in _datas)
            {
                if (idType.Value._tableInfo.Battle_Mode_Type_Idx == (int)mode)
                {
                    if(res == null || (res != null && res._tableInfo.Area_Idx > idType.Value._tableInfo.Area_Idx))
                    {
                        res = idType.Value;
                    }
                }
            }

            return res;
        }

        public int GetElitAreaIndex(int normalAreaIdx)
        {
            // normalAreaIdx must exist in the table. The elite area is the Story_Elite area with
            // the same title name index, and the method returns 0 when there is none.
            DataForm.AreaInfo areaInfo = GetData(normalAreaIdx);

            foreach(var idType in _datas)
            {
                if(areaInfo._tableInfo.Area_Title_Name_Idx == idType.Value._tableInfo.Area_Title_Name_Idx &&
                   idType.Value._tableInfo.Battle_Mode_Type_Idx == (int)eBattleModeType.Story_Elite)
                {
                    return idType.Value._tableInfo.Area_Idx;
                }
            }

            return 0;
        }

        /// <summary>
        /// 모드가 노말인 지역 리스트를 반환한다.
        /// </summary>
        public List<DataForm.AreaInfo> GetNormalAreaList()
        {
            // Builds a new list on each call; the areas appear in dictionary enumeration order.
            List<DataForm.AreaInfo> areaList = new List<DataForm.AreaInfo>();
            foreach( var idType in _datas )
            {
                if( idType.Value._tableInfo.Battle_Mode_Type_Idx == (int)eBattleModeType.Normal )
                {
                    areaList.Add( idType.Value );
                }
            }

            return areaList;
        }

        /// <summary>
        /// 입력한 지역의 다음 지역을 찾는다.
        /// </summary>
        public DataForm.AreaInfo GetNextArea( int areaIndex )
        {
            // areaIndex must exist in the table.
            DataForm.AreaInfo areaInfo = GetData( areaIndex );

            // 다음 지역은 이름번호가 먼저다. 
            int nextTitleNameIndex = areaInfo._tableInfo.Area_Title_Name_Idx + 1;
            // Looks for the same mode and the next title number. For example, a Normal area with
            // title 3 leads to the first Normal area found with title 4; if none exists, the same
            // area is returned.
            foreach( var idType in _datas )
            {
                if( idType.Value._tableInfo.Area_Title_Name_Idx == nextTitleNameIndex &&
                    idType.Value._tableInfo.Battle_Mode_Type_Idx == areaInfo._tableInfo.Battle_Mode_Type_Idx )
                {
                    return idType.Value;
                }
            }

            // 리턴을 못했다면 지역정보 테이블 맨 뒤쪽에 있는 정보가 마지막 지역임을 뜻한다.
            return GetData( areaIndex );
        }

        /// <summary>
        /// 가장 높은 스테이지 번호를 구한다.
        /// </summary>
        public int GetLastAreaNumber()
        {
            // Starts at 0, so an empty table returns 0. The scan covers areas of every battle
            // mode.
            int maxTitleNum = 0;
            foreach( var idType in _datas )
            {
                int tempMaxNum = idType.Value._tableInfo.Area_Title_Name_Idx;
                if( tempMaxNum >= maxTitleNum )
                {
                    maxTitleNum = tempMaxNum;
                }
            }

            return maxTitleNum;
        }
    }
}
