using StaticFunction;
using UnityEngine;

namespace DataForm
{
    /// <summary>
    /// Per-stage settings loaded from the stage table.
    /// </summary>
    public class StageInfo
    {
        public string StageDec;
        public string StageTitle;
        public int TableIdx;
        public int Stage_Idx;           //스테이지 일련번호
        public int Next_Stage;          //다음 스테이지 일련번호
        public int Before_Stage;        //전 스테이지 일련번호
        public int Area_Idx;            //지역 일련번호
        public eStage_Type Stage_Type_Idx; //스테이지 타입 일련번호
        public eBattleModeType Battle_Mode_Type_Idx;	//게임 모드 타입 일련번호
        /// <summary>
        /// Time limit for the stage.
        /// </summary>
        public float Stage_Time;        //제한 시간
        public int Play_Token_Cost;     //Play token cost
        public int Play_Fail_Token_Cost;     //Play token cost
        public int Area_Stage_Monser_Idx; //지역 스테이지 몬스터 아이디

        public string Stage_Frame_Resource; //Frame file이름
        /// <summary>
        /// Star times decide whether a clear earns 3 or 2 stars.
        /// </summary>
        public float Play_Time_Star3; //3star 주기 위한 조건
        public float Play_Time_Star2; //2star 주기 위한 조건

        public string Stage_Map_Resource_Num; //Map number
        public int Stage_Title_Name_Idx; //Map 이름 idx
        public int Stage_Description_Idx; //Map 설명 idx
        public int Area_Front_Idx; //Map scene view file idx
        public int Area_Stage_Idx; 
        public int Stage_Bgm_Idx;

        public int Escort_Npc;  //호위미션 npc인덱스

        #region 스테이지 적 버프
        public int StageEnemyBuffIdx;   //스테이지 적 버프
        public int StageEnemyBuffLevel; //스테이지 적 버프 레벨
        public int StageEnemyBuffIdx2;  //2번째 Enemy 스테이지 적 버프
        public int StageEnemyBuffLevel2;//2번째 Enemy 스테이지 적 버프 레벨
        #endregion

        #region 별 조건
        /// <summary>
        /// The three star hint conditions pair each type with the value at the same number.
        /// </summary>
        public eClearType Clear_Type_Idx1; //별 힌트 조건 일련번호1
        public int Clear_Type_StarVal1; //별 힌트 조건 값1
        public eClearType Clear_Type_Idx2; //별 힌트 조건 일련번호2
        public int Clear_Type_StarVal2; //별 힌트 조건 값2
        public eClearType Clear_Type_Idx3; //별 힌트 조건 일련번호3
        public int Clear_Type_StarVal3; //별 힌트 조건 값3
        #endregion

        #region 전투력, 속성, 인원
        public int Recommend_Combatpw; //추천전투력
        public int Element;
        public int Hero_Entry_Num;
        public int Story_Hero_Idx;
        /// <summary>
        /// HeroBase index that may not enter this stage.
        /// </summary>
        public int Not_Entry_Hero_Idx; //스테이지에 입장시킬수 없는 HerBase Idx
        #endregion

        #region 맵 날씨(파티클)
        public int Screen_Weather_Idx;
        public string Screen_Weather_eff;
        /// <summary>
        /// Wave from which the weather effect starts.
        /// </summary>
        public int Screen_Weather_Eff_Start_Wave;
        #endregion

        #region 본편 부가 스토리
        public int MainScenario_Idx;
        public int SubScenario_Idx;
        #endregion

        #region DataTableAdd
        public string MapBundleName;    //맵 번들 이름
        public string BGBundleName;     //배경 번들 이름
        public string BGResource;       //배경 리소스 이름
        #endregion

        public int Recommend_Level;
        
        /// <summary>
        /// Both strings are looked up by Stage_Idx, so Stage_Idx must be set before this call.
        /// </summary>
        public void SetLocalizeString()
        {
            StageDec = DataString._BaseString.GetString(eStringTableName.String_Adventure_StageDec, Stage_Idx);
            StageTitle = DataString._BaseString.GetString(eStringTableName.String_Adventure_StageTitle, Stage_Idx);
        }
    }
}
