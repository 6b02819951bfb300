#if UNITY_IOS
#elif UNITY_ANDROID
using Ionic.Zip;
using ZenneTor;//파일 압축 해제에 필요합니다.
#endif

using UnityEngine;
using DataTable;

using PacketModel;

using DataMaster;
/// <summary>
/// @file GameDataManager.cs
/// \~korean @brief 모든 기획 테이블 데이터을  관리합니다.
/// \~chinese @brief 모든 기획 테이블 데이터을  관리합니다.
/// \~japanese @brief 모든 기획 테이블 데이터을  관리합니다.
/// \~english @brief 모든 기획 테이블 데이터을  관리합니다.
///
/// \~korean  @n@n
/// Header:DataMaster/GameDataManager.cs@n
/// Name Space:DataMaster@n
/// \~chinese
/// Header:DataMaster/GameDataManager.cs@n
/// Name Space:DataMaster@n
/// \~japanese
/// Header:DataMaster/GameDataManager.cs@n
/// Name Space:DataMaster@n
/// \~english
/// Header:DataMaster/GameDataManager.cs@n
/// Name Space:DataMaster@n
/// @n
/// @n
/// \~korean 
/// 본 스크립트에서는 모든 스크립트가 참조하는  기획 테이블을 
/// 메인 메모리 상에 올려두고 참조가 필요시 GameData.GetTable<Table>(); 로 접근하여 데이터 생성을 요청합니다.
/// 등록된 테이블 중에서 빈번하게 접근하는 테이블은 프로퍼티를 사용해서 테이블을 참조하게 하여서 응답속도를 높따.
/// 모든 기획 테이블은 일관된 매커니즘으로 보장됩니다.
/// \~chinese
/// 本剧本中，所有剧本参照基础数据以及表格，储存在记忆系统中。所以如果需要参照的时候，可以直接使用function GameData.GetTable<Table>();
/// 并发送请求要创建数据。并登录到这个表格当中常常用到的表格，应往使用表格当中设为使用优先次序，这样提高了应答速度。
/// 基础数据表中的所有信息都可以人工创建的机制来保证安全性。
/// \~japanese
/// 関連情報を使用したすべての脚本を表示して 基本表です。
/// メインメモリは特定の脚本に引用する必要がある場合は直接アクセスしてデータを作成 GameData.GetTable<Table>();
/// そして、特定の機能に優先順位を与える当社をご利用いただくことがテーブルを引用テーブルをアクティブに使用的登録
/// 速い応答速度の基本テーブルは、データの生成に必要なメカニズムを与える人間の相互作用によって保証されています。
/// \~english 
/// In this script all scripts references the schedule table Put in the main memory and you need to access if the reference to GameData.GetTable<Table>(); 
/// Requests to create the data. Some of the registered table has a table that are accessed frequently properties of Use pointing to the table Priority of use 
/// Hgi the response speed. Schedule for all the tables are, are guaranteed to mechanism the interaction and person in charge of the data generation.
/// </summary>
public partial class GameDataManager : SingletonMono<GameDataManager>
{	
	/// <summary>
	/// <para> 프로퍼티를 사용해서 테이블을 참조하게 하여서 응답속도를 높인다. </para>
	/// <para> 빈번하게 접근하는 테이블을 쉽고빠르게 접근 가능한 프로퍼티로 만든는 작업입니다</para>
	/// \~korean 
	/// Add - 기획팀에게 요청 한 테이블 중 클라이언트에서 빈번하게 변경이 필요한 항목과 기존의 둘의 테이블로 존재하여 하나의 테이블로 읽도록 필요가 있는 항목은
	/// Dev 영역에 개발팀에게 요청하고 클라에서 공유하여  Table_Dev_LoadFinish에 작성하면 된다.
	/// </summary>
	public Common_Table _commonTable		    { get { return GetTable<Common_Table>(); } }	

    /// 격전지에 대한 5종류의 테이블로 되어 있는 테이블.
    public BattlePath _BattlePath   { get { return GetTable<BattlePath>(); } }

	/// 10회 공격 보상.			
	public Chapter_AttackCos _Chapter_AttackCos	{ get { return GetTable<Chapter_AttackCos>(); } }	

    /// 자동 전투. 챕터
	public Chapter_AutoPlaySpeed _Chapter_AutoPlaySpeed { get { return GetTable<Chapter_AutoPlaySpeed>(); } }
	
    //챕터 구입
	public Chapter_Sell _Chapter_Sell   { get { return GetTable<Chapter_Sell>(); } }
	public ColorDifficulty _ColorDifficulty	{ get { return GetTable<ColorDifficulty>(); } }
	
	public DestroyHero _DestroyHero		    { get { return GetTable<DestroyHero>(); } }
	public Dialog _Dialog			        { get { return GetTable<Dialog>(); } }
	
	public DropInfo _DropInfo			    { get { return GetTable<DropInfo>(); } }

	/// 3말 보스 보상. 
	public First_BossReward _First_BossReward { get { return GetTable<First_BossReward>(); } }

	public First_DropInfo _First_DropInfo   { get { return GetTable<First_DropInfo>(); } }
	
	/// ClientType 3 Use client.
	public FormulaDevelopmentGuild _FormulaDevelopmentGuild { get { return GetTable<FormulaDevelopmentGuild>(); } }

	public FormulaItem _FormulaItem		    { get { return GetTable<FormulaItem>(); } }
	public FormulaRune _FormulaRune		    { get { return GetTable<FormulaRune>(); } }

	public FormulaTowerGuild _FormulaTowerGuild	{ get { return GetTable<FormulaTowerGuild>(); } }
	public FormulaTrainingGuild _FormulaTrainingGuild { get { return GetTable<FormulaTrainingGuild>(); } }
	
	public FormulaUnit _FormulaUnit		    { get { return GetTable<FormulaUnit>(); } }
	
	public FormulaValue _FormulaValue		{ get { return GetTable<FormulaValue>(); } }
	
	public FormulaWeapon _FormulaWeapon	    { get { return GetTable<FormulaWeapon>(); } }
	
	public Gesture _Gesture		            { get { return GetTable<Gesture>(); } }
	
	//기본 영웅들
	public HeroInfo _HeroInfo		        { get { return GetTable<HeroInfo>(); } }
	
    /// BreakThrough hero information
	public Hero_Assassin _Hero_Assassin     { get { return GetTable<Hero_Assassin>(); } }

    /// 홈페이지 보유의 영웅 도감.
	public HomePageHeroInfo _HomePageHeroInfo { get { return GetTable<HomePageHeroInfo>(); } }
	
	public InGame _InGame			{ get { return GetTable<InGame>(); } }
	
	//상단에 레벨, 경험치 돈 등 표시하는 UI
	public InGameUI _UpperUI		{ get { return GetTable<InGameUI>(); } }
	
	// Buff, Debuff - 각종 버프의 공격력 방어력 상승하는 상태/제어 하는 상태 걸리게 되는 내용의 모음.
	public InGame_Value _InGame_Value	    { get { return GetTable<InGame_Value>(); } }

    /// Status value when the user becomes Bane
	public InGame_Value_WeHave _InGame_Value_WeHave { get { return GetTable<InGame_Value_WeHave>(); } }
	
	/// - 아이템 
	public Item _Item			            { get { return GetTable<Item>(); } }	

	public P2P _P2P	                	    { get { return GetTable<P2P>(); } }
	public Pool_Reward _Pool_Reward		    { get { return GetTable<Pool_Reward>(); } }
	public Pool _Pool				        { get { return GetTable<Pool>(); } }
	public PvP                  _PvP    { get { return GetTable<PvP>(); } }

    /// 소환 승급 풀
	public Rise _Rise				        { get { return GetTable<Rise>(); } }
	public Rune             	_Rune		{ get { return GetTable<Rune>(); } }
	public Rune_Skill       	_Rune_Skill		{ get { return GetTable<Rune_Skill>(); } }

	/// 스테이지 정보
	public StageInfo        	_StageInfo		{ get { return GetTable<StageInfo>(); } }

	/// 스킬
	public Skill_Base       	_Skill_Base		{ get { return GetTable<Skill_Base>(); } }
	
	public Skill_roll       	_Skill_roll		{ get { return GetTable<Skill_roll>(); } }
	
	//상태정보
	public Status           _Status		{ get { return GetTable<Status>(); } }
	public Status_Viceroy   _Status_Viceroy		{ get { return GetTable<Status_Viceroy>(); } }
	
	public TeamLevelData    _TeamLevelData		    { get { return GetTable<TeamLevelData>(); } }
	
	public Costume          _Costume		        { get { return GetTable<Costume>(); } }
	
	//퀘스트
	public Quest_Unit       _Quest_Unit		    { get { return GetTable<Quest_Unit>(); } }
	
	//퀘스트 - 업적
	public Quest_Achievment _Quest_Achievment	    { get { return GetTable<Quest_Achievment>(); } }
	
	//퀘스트 - 일일 임무
	public Quest_Daily      _Quest_Daily		    { get { return GetTable<Quest_Daily>(); } }
	
	//퀘스트 - 도전과제
	public Quest_Week       _Quest_Week		        { get { return GetTable<Quest_Week>(); } }
	
	public Reward           _Reward		            { get { return GetTable<Reward>(); } }
	public Passive_Item     _Passive_Item	            { get { return GetTable<Passive_Item>(); } }
	public Passive_Item_Class     _Passive_Item_Class	{ get { return GetTable<Passive_Item_Class>(); } }
	public Passive_Item_Step      _Passive_Item_Step	{ get { return GetTable<Passive_Item_Step>(); } }
	public Passive_Item_Stage     _Passive_Item_Stage	{ get { return GetTable<Passive_Item_Stage>(); } }

	public queryHeroItem   _HeroData	        { get { return GetTable<queryHeroItem>(); } }
	public TableProto.Unit_Transform         _Unit_Transform	    { get { return GetTable<TableProto.Unit_Transform>(); } }


	public Summon	        _Sumone		            { get { return GetTable<Summon>(); } }

	public MonsterAppearance	_MonsterAppearances     { get { return GetTable<MonsterAppearance>(); } }	
	public Grow			    _Grow			        { get { return GetTable<Grow>(); } }
	public Stamina		    _Stamina		        { get { return GetTable<Stamina>(); } }
	public Stamina_EnergyCycle		_Stamina_EnergyCycle { get { return GetTable<Stamina_EnergyCycle>(); } }
	
	public Village		    _Village		        { get { return GetTable<Village>(); } }
	
	
	public World		    _World			        { get { return GetTable<World>(); } }
	public World_Rally      _World_Rally		    { get { return GetTable<World_Rally>(); } }
	
	public uint _PvpRandomId		{get; set;}
	public bool _isRobotPvp			{get; set;}
	
	public Mail _MailData			{get; set;}
	
	public Income _Income			{get; set;}
	
    /// enterprise 
	public Enterprise _enterprise	{ get { return GetTable<Enterprise>();}}
	
    /// 용사의 힘.
	public Hero_Strength _Hero_Strength { get { return GetTable<Hero_Strength>();}}

    /// 기획에서 언어 방송으로 메모리 레벨에 유지 시키고 사용하는 방식.
	public LangCommonTable _LangCommonTable { get { return GetTable<LangCommonTable>();}}

	/// 웹상의 언어.
	public LangWeb          _LangWeb        { get { return GetTable<LangWeb>(); }}

	public TalentSchool     _TalentSchool   { get { return GetTable<TalentSchool>(); } }

	public TalentDream      _TalentDream    { get { return GetTable<TalentDream>(); } }

	public ServerOption		_ServerOption	{ get { return GetTable<ServerOption>();}}
	
	/// 운영자 공지 Notice - 용사의 정보.
	public QuestNotice      _QuestNotice	{ get { return GetTable<QuestNotice>();}}
	public QuestNoticeClient _QuestNoticeClient	    { get { return GetTable<QuestNoticeClient>();}}
	public DestroyerSetting _DestroyerSetting	    { get { return GetTable<DestroyerSetting>();}}

	public Unknown_Book _Unknown_Book { get { return GetTable<Unknown_Book>();}}

	public GuildTowerBattlePool _GuildTowerBattlePool { get { return GetTable<GuildTowerBattlePool>();}}
	public GuildItemPool _GuildItemPool { get { return GetTable<GuildItemPool>();}}

	public GuildBoss _GuildBossTable { get{ return GetTable<GuildBoss>();}}
	public GuildBossStage _GuildBossStageTable { get{ return GetTable<GuildBossStage>();}}

	public ServerList _ServerList { get{ return GetTable<ServerList>();}}

	/// 배틀 모드는 중복되지만 통합 테이블을 사용하여 제어하는 방식.
	public BattleMode		_BattleMode { get { return GetTable<BattleMode>();}}
	
    /// 시작 시에 강제로 해주기 Compulsorily.
	public QuestFixed       _QuestFixed { get { return GetTable<QuestFixed>();}}
	
		
    /// 돌발 변수는 보상 랜덤으로 돌리는 역할.
	public InGame_Value_Random      _Random_Value	{ get { return GetTable<InGame_Value_Random>();}}

	public Journey_Stage		    _JourneyStage { get { return GetTable<Journey_Stage>(); } }
	public PassiveSet_PasGroup      _PassiveSet_PasGroup { get { return GetTable<PassiveSet_PasGroup>();}}
	
	public Daily_Dungeon_Level _Daily_Dungeon_Level { get { return GetTable<Daily_Dungeon_Level>(); } }
	public QuestRepeat _QuestRepeat { get { return GetTable<QuestRepeat>(); } }

	public Option_Global            _optionGlobal { get { return GetTable<Option_Global>(); } }

	// zoom level 정보
	public ZoomLevel _ZoomLevel { get { return GetTable<ZoomLevel>(); } }
	
	///DataTableLoad 리커시브 접근은 이 변수를 사용한다.
	public string _MetaDataLegacyPath {
		get{
			return PATH_REMOTE_META_DATA_LEGACY;
		}
	}
	public string _MetaDataTablePath {
		get{
			return PATH_REMOTE_META_DATA_TABLE;
		}
	}
}
