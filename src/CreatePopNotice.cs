/*
 * Shows short notice popups for game events, each public static method looking up one fixed key
 * with DataString.GetUIString and passing the localized text to BLUtils.CreateDialoguePopInstance.
 * Many methods first call PlayBaseSound to play the menu cancel sound. The rest, including most
 * success, friend and shop notices, show their popup silently. A few methods put a caller-supplied
 * value into a placeholder token in the text, two skip everything while a tutorial is playing, and
 * one asks a two-choice question and reports the choice through a callback. No method keeps state,
 * so they can be called in any order and from any screen.
 */
using UnityEngine;

public class CreatePopNotice : Singleton<CreatePopNotice>
{
	/// <summary>
	/// Most methods below share this shape: sound first, then one fixed string key, then the popup.
	/// Adding a new notice means adding its key to the UI string table and writing a method of the
	/// same form.
	/// </summary>
	public static void LessGold()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Dialogue_Less_Gold"));
	}

	/// <summary>
	/// Uses the same key, gear_material_error, as LessMaterial and LessGearAwakenItemes, so all
	/// three show identical text, and editing that one table entry changes all three notices.
	/// </summary>
	public static void LessPromotionItem()
    {
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("gear_material_error"));
	}

	public static void LessGem()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Dialogue_Less_Jam"));
	}

	public static void LessEquipUpgradeStone()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Dialogue_Less_Upgrde_Item"));
	}

	public static void LessHeroSoul()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Dialogue_Less_Herosoul"));
	}

	public static void NeedCombineStuff()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Dialogue_Need_Combine_Stuff"));
	}

	/// <summary>
	/// Gear counterpart of OverTeamLevelByHeroLevel; the two use different keys, so their texts can
	/// differ.
	/// </summary>
	public static void TeamLevelOver()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("gear_levelup_teammax_error_dec"));
	}

	public static void MaxEquipGradeUp()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("gear_evolution_max_error"));
	}

	public static void MaxEquipPromotion()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Dialogue_Max_Upgrade"));
	}
	public static void MaxGearSmeltLevel()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("aweken_max_level_message"));
	}

	public static void OverTeamLevelByHeroLevel()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("hero_levelup_teammax_error_dec"));
	}

	public static void MaxHeroStarGrade()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("hero_star_grade_max_error"));
	}

	public static void LessHeroDungeonPlayCount()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Dialogue_Hero_Dungeon_PlayCnt_Error"));
	}

	/// <summary>
	/// Only a notice with no callback, so the caller gets nothing back and must do any actual
	/// logout itself.
	/// </summary>
	public static void LogOut()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Dialogue_LogOut"));
	}

	public static void ErrorAccountInput()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Dialogue_Error_Account_Input"));
	}

	public static void AccountReset()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Dialogue_Account_Reset"));
	}
	public static void LessSkillPoint()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("skill_point_error"));
	}

	/// <summary>
	/// From here through InvenSellSuccess the success notices show without the cancel sound.
	/// </summary>
	public static void EquipLevelUpDone()
    {
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("gear_levelup_ok"));
	}

	public static void EquipPromotionUpDone()
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("gear_evo_ok"));
	}

	public static void RefinementSuccess()
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Dialogue_Refinement_Success"));
	}

	public static void SkillUpgradeSuccess()
    {
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Dialogue_SkillUpgrade_Success"));
	}

	public static void PieceCompoundSuccess()
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("piece_inven_compound_pop_finsh"));
	}

	/// <summary>
	/// The array passes the placeholder token and then the text to put in its place. totalGold is
	/// formatted by BLUtils.SetCommaString before insertion, so the table entry for
	/// inven_sell_pop_succ must contain the exact token &lt;&gt;value&lt;&gt;.
	/// </summary>
	public static void InvenSellSuccess(long totalGold)
    {
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("inven_sell_pop_succ", new string[] { "<>value<>", BLUtils.SetCommaString(totalGold) }));
	}

	/// <summary>
	/// The cancel sound resumes here for the notices that report a blocked action.
	/// </summary>
	public static void DontNeedSlateInit()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("ui_initialization_not_message"));
	}

	public static void LessResetCountSurvival()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Survival_Initialization_Error"));
	}

	/// <summary>
	/// Shows the same key as LessSurvivalEnterHero, so both report the same message.
	/// </summary>
	public static void SurvivalNeedUnit()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Dialogue_Survival_Need_Player"));
	}

	public static void SurvivalNeedClearStar()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Dialogue_Survival_Battle_Pass_Error"));
	}

	public static void SurvivalNeedBattlePassTicket()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Dialogue_Survival_Battle_Pass_Less"));
	}

	/// <summary>
	/// Shows no popup: it plays the sound and then calls onResult at once. The null-conditional
	/// call skips a null callback, so passing null only plays the sound.
	/// </summary>
	public static void QuestionRankingDataChange(System.Action onResult)
	{
		PlayBaseSound();
		onResult?.Invoke();
	}

	public static void LessArenaEnterHero()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("BHM_HeroSelect_Need3Heros"));
	}

	/// <summary>
	/// Opens a question popup on Layer_2 with a message and two button labels, and forwards
	/// onResult to BLUtils.CreateDialoguePopQuestion. Which label yields true in the bool result is
	/// decided there, not here.
	/// </summary>
	public static void QuestionHeroSelectOut(System.Action<bool> onResult)
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopQuestion(UIPopup.ePopLayer.Layer_2, DataString.GetUIString("BHM_HeroSelect_NoSave"), DataString.GetUIString("BHM_HeroSelect_NoSave_SavenOut"), DataString.GetUIString("BHM_HeroSelect_NoSave_Out"), onResult);
	}

	/// <summary>
	/// Same key as SurvivalNeedUnit, so the two methods are interchangeable in what the player
	/// sees.
	/// </summary>
	public static void LessSurvivalEnterHero()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Dialogue_Survival_Need_Player"));
	}

	public static void AllClearSurvival()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Survival_All_Clear_Info"));
	}

	public static void LessTowerMatchPlayToken()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Daily_Dungeon_Enter_Error"));
	}

	public static void FullTowerMatchEnterHero()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Daily_Tower_Hero_3Entry_error"));
	}

	public static void DailyTowerEnterError()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Daily_Tower_Hero_Entry_error"));
	}

	public static void SelectPvpEnterHero()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("PVP_match_hero_sellect"));
	}

	public static void FullDestoryDungenEnterHeroCount()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Daily_Dungeon_Destoyer_Not_3Entry"));
	}

	public static void LessDungeonTryCount()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("adventure_pop_elite_count_error"));
	}

	public static void SweepClearStarError()
    {
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("adventure_pop_sweep_clear_star_error"));
	}

	public static void LessMaterial()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("gear_material_error"));
	}

	/// <summary>
	/// The level is converted with int.ToString and replaces the &lt;&gt;vip_level&lt;&gt; token,
	/// so a level of 5 puts the text 5 in place of that token.
	/// </summary>
	public static void LessVipLevel(int level)
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("openlevel_error_vip_grade", new string[] { "<>vip_level<>", level.ToString() }));
	}

	public static void LessWeaponLevel()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Dialogue_Refinement_Smelt_Grade_Up"));
	}

	/// <summary>
	/// itemPart is inserted as given, with no formatting, in place of &lt;&gt;value&lt;&gt;, so the
	/// caller must pass text already fit for display.
	/// </summary>
	public static void LessGearSmeltPromotion(string itemPart)
    {
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Weapon_Smelt_Grade_Up_error", new string[] { "<>value<>", itemPart }));
	}

	/// <summary>
	/// Another caller of gear_material_error, sharing its text with LessMaterial and
	/// LessPromotionItem.
	/// </summary>
	public static void LessGearAwakenItemes()
    {
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("gear_material_error"));
	}

	/// <summary>
	/// Unlike the earlier success notices, this one plays the cancel sound before its popup.
	/// </summary>
	public static void HeroStarBuildUpFinsh()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Dialogue_build_up_finish"));
	}

	public static void HeroStarGradeBuildUpNotFinsh()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Dialogue_not_build_up_finish"));
	}

	public static void HeroAllSelected()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Dialogue_Hero_All_Selected"));
	}

	public static void NotSelectLeaderHero()
    {
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("heroset_pop_slot_leader_error"));
	}

	public static void NotSelectStoryHero()
    {
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("heroset_pop_slot_storyhero_error"));
    }

	public static void CantHeroEnterStage()
	{
		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("heroset_pop_slot_not_enterhero_error"));
	}

	/// <summary>
	/// While TutorialManager reports a tutorial playing, the method returns before both the sound
	/// and the popup, so the player gets no feedback at all in that case.
	/// </summary>
	public static void LessExpPostion()
    {
		if (SingletonMono<TutorialManager>.Instance.IsPlaying())
		{
			return;
		}

		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("hero_levelup_exp_potion_error_dec"));
	}


	/// <summary>
	/// Same tutorial guard as LessExpPostion: during a tutorial no sound plays and no popup
	/// appears.
	/// </summary>
	public static void MaxHeroLevel()
    {
		if (SingletonMono<TutorialManager>.Instance.IsPlaying())
		{
			return;
		}

		PlayBaseSound();
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("hero_levelup_maxlevel_dec"));
	}

	/// <summary>
	/// Every notice from here down shows its popup without calling PlayBaseSound.
	/// </summary>
	public static void CantPieceCompound()
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("piece_inven_no_compound"));
	}

	public static void NoHaveMail()
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Mail_No_Have_AllGet"));
	}

	/// <summary>
	/// The token here is &lt;&gt;LEVEL&lt;&gt; in upper case, unlike the other tokens, and must
	/// match the table entry for main_menu_low_level exactly, or the number is not filled in.
	/// </summary>
	public static void NotEnoughContentLv(int lv)
    {
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("main_menu_low_level", new string[] { "<>LEVEL<>", lv.ToString() }));
	}

	public static void NotOpenTimePVP()
    {
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("PVP_opentime_error_title"));
	}

	/// <summary>
	/// The amount is inserted with int.ToString in place of &lt;&gt;value&lt;&gt;; the three
	/// methods below follow the same pattern with their own keys.
	/// </summary>
	public static void SendEnergy(int energy)
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("GameFriends_EnergyGift_Give", new string[] { "<>value<>", energy.ToString() }));
	}

	public static void SendAllEnergy(int energy)
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("GameFriends_EnergyGift_GiveAll", new string[] { "<>value<>", energy.ToString() }));
	}

	/// <summary>
	/// Receive counterpart of SendEnergy, filling &lt;&gt;value&lt;&gt; in
	/// GameFriends_EnergyGift_Get with the amount.
	/// </summary>
	public static void ReceiveEnergy(int energy)
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("GameFriends_EnergyGift_Get", new string[] { "<>value<>", energy.ToString() }));
	}

	public static void ReceiveAllEnergy(int energy)
    {
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("GameFriends_EnergyGift_GetAll", new string[] { "<>value<>", energy.ToString() }));
	}

	/// <summary>
	/// Takes no amount, since its text only reports that there is nothing more to receive.
	/// </summary>
	public static void ReceiveNotEnergy()
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("GameFriends_EnergyGift_NoMore"));
	}

	public static void FriendRequestAccept()
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("GameFriends_Request_Accept"));
	}

	public static void FriendRequestAcceptAll()
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("GameFriends_Request_Accept_All"));
	}

	public static void FriendRequestDeniai()
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("GameFriends_Request_Reject"));
	}

	public static void FriendRequestDeniaiAll()
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("GameFriends_Request_Reject_All"));
	}

	/// <summary>
	/// GameFriends_Request_Accept_NoMore1 belongs to the accept path and
	/// GameFriends_Request_Accept_NoMore2 to the send path in FriendSendRequestMaxFriendCount, so
	/// the two keys must stay with their own methods.
	/// </summary>
	public static void FriendNotRequestAccept()
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("GameFriends_Request_Accept_NoMore1"));
	}

	public static void FriendSendRequest()
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("GameFriends_Request_Friendship"));
	}

	public static void FriendSendRequestAll()
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("GameFriends_Request_Friendship_All"));
	}

	public static void FriendSendRequestMaxFriendCount()
    {
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("GameFriends_Request_Accept_NoMore2"));
    }

	public static void FriendSendRequestAlreadyFriend()
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("GameFriends_Request_Friendship_Error1"));
	}

	public static void FriendSendRequestAlreadyWaitFriend()
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("GameFriends_Request_Friendship_Error2"));
	}

	/// <summary>
	/// The nickname is inserted exactly as given in place of &lt;&gt;value&lt;&gt;, with no
	/// trimming or formatting.
	/// </summary>
	public static void FriendFindNoUser(string nickname)
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("GameFriends_Search_Error1", new string[] { "<>value<>", nickname }));
	}

	public static void ShopSaleComplete()
    {
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Shop_Sales_Complete"));
	}

	public static void ShopLowVIPLevel()
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Shop_Jewel_Need_Vip_Level"));
	}

	public static void ShopVIPPackageSoldOut()
    {
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Shop_Jewel_Count_0_Explain"));
	}

	/// <summary>
	/// Unlike LessGold, this shop version uses the Shop_No_Gold key and plays no sound.
	/// NotEnoughGem differs from LessGem in the same way.
	/// </summary>
	public static void NotEnoughGold()
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Shop_No_Gold"));
	}

	public static void NotEnoughGem()
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Shop_No_Gem"));
	}

	public static void NotEnoughEtc()
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Shop_No_Etc"));
	}

	/// <summary>
	/// ShopBuyFail and ShopWanderBuyFail both show Shop_Renewal_Buy_Fail, so they look identical to
	/// the player.
	/// </summary>
	public static void ShopBuyFail()
    {
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Shop_Renewal_Buy_Fail"));
	}

	public static void ShopWanderBuyFail()
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Shop_Renewal_Buy_Fail"));
	}

	/// <summary>
	/// Shared by the notices that sound an error. It plays eSoundID.Menu_Cancel through the
	/// BLAudioPlayer singleton with 1.0f as the second argument, so changing either value here
	/// changes the sound for every such notice.
	/// </summary>
	static void PlayBaseSound()
	{
		SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Menu_Cancel, 1.0f);
	}
}
