/*
 * Keeps each category of query data in a public static field so it can be read from anywhere.
 * ResetAllQueryData swaps most of these fields for fresh instances. Each field starts as a new
 * object through its initializer.
 */
using UnityEngine;

public static class QueryData
{
	/// <summary>
	/// Assigns new objects rather than clearing the old ones, so code that kept a reference to an
	/// old instance still sees its data. _Pvp is the one field not replaced here, so its contents
	/// outlive a reset. A field added below needs its own line here to be reset.
	/// </summary>
	public static void ResetAllQueryData()
	{
		_HeroInfo			 	= new QueryForm.HeroInfo();
		_StageInfo		       	= new QueryForm.StageInfoList();
		_DailyDungeon 		    = new QueryForm.DailyDungeon();
		_HeroDungeonInfo 		= new QueryForm.HeroDungeonStageInfo();
		_CrestInfo 			    = new QueryForm.Crest();
		_SurvivalInfo           = new QueryForm.SurvivalInfo();
		_QuestInfo              = new QueryForm.QuestInfo();
		_MailInfo               = new QueryForm.MailInfo();
		_BestHeroInfo           = new QueryForm.BestHero();
		_ScenarioInfo           = new QueryForm.ScenarioInfo();
		_ChatInfo               = new QueryForm.ChatInfo();
		_TutorialInfo           = new QueryForm.TutorialInfo();
		_StoreInfo              = new QueryForm.Store();
		_HeroBookBuffInfo       = new QueryForm.HeroBookBuff();
		_Vip                    = new QueryForm.VIP();
		_Attendance             = new QueryForm.Attendance();
		_Gacha                  = new QueryForm.Gacha();
		_EventInfo              = new QueryForm.EventInfo();
		_UnderDungeonInfo       = new QueryForm.UnderDungeon();
		_Guild                  = new QueryForm.GuildSystem();
		_NoticeInfo             = new QueryForm.NoticeInfo();
	}

	public static QueryForm.HeroInfo 				_HeroInfo 				= new QueryForm.HeroInfo();           
	public static QueryForm.StageInfoList           _StageInfo              = new QueryForm.StageInfoList();
	public static QueryForm.Pvp                     _Pvp                    = new QueryForm.Pvp();
	public static QueryForm.DailyDungeon 			_DailyDungeon 			= new QueryForm.DailyDungeon();
	public static QueryForm.HeroDungeonStageInfo	_HeroDungeonInfo		= new QueryForm.HeroDungeonStageInfo();
	public static QueryForm.Crest 					_CrestInfo				= new QueryForm.Crest();
	public static QueryForm.SurvivalInfo            _SurvivalInfo           = new QueryForm.SurvivalInfo();
	public static QueryForm.QuestInfo               _QuestInfo              = new QueryForm.QuestInfo();
	public static QueryForm.MailInfo                _MailInfo               = new QueryForm.MailInfo();
	public static QueryForm.BestHero                _BestHeroInfo           = new QueryForm.BestHero();
	public static QueryForm.ScenarioInfo            _ScenarioInfo           = new QueryForm.ScenarioInfo();
	public static QueryForm.ChatInfo                _ChatInfo               = new QueryForm.ChatInfo();
	public static QueryForm.TutorialInfo            _TutorialInfo           = new QueryForm.TutorialInfo();
	public static QueryForm.Store                   _StoreInfo              = new QueryForm.Store();
	public static QueryForm.HeroBookBuff            _HeroBookBuffInfo       = new QueryForm.HeroBookBuff();
	public static QueryForm.VIP                     _Vip                    = new QueryForm.VIP();
	public static QueryForm.Attendance              _Attendance             = new QueryForm.Attendance();
	public static QueryForm.Gacha                   _Gacha                  = new QueryForm.Gacha();
	public static QueryForm.EventInfo               _EventInfo              = new QueryForm.EventInfo();
	public static QueryForm.NoticeInfo              _NoticeInfo             = new QueryForm.NoticeInfo();
	public static QueryForm.UnderDungeon            _UnderDungeonInfo       = new QueryForm.UnderDungeon();
    public static QueryForm.GuildSystem             _Guild                  = new QueryForm.GuildSystem();
}
