/*
 * Creates dialogue popups on UIPopup layers and returns their GameObjects. CreateDialogue
 * instantiates the prefab under the layer's object and fetches the control component that receives
 * text and callbacks. Most overloads only supply a default layer and localized button texts, and
 * they end in one of a few setup calls: instant message, confirm, yes/no, store item or etc item.
 * The content and logout helpers build the message from string keys and open levels, then route
 * through the same confirm and question overloads.
 */
using System;
using UnityEngine;

/// <summary>
/// Dialogue popups. Each places its Dialogue prefab on a UIPopup layer and sets it up through the
/// prefab's own UIPopupControl (UIPopupControlItem for the item and store popups), which calls
/// back (true for Yes/Confirm, false for No) and closes the popup.
/// </summary>
public static partial class BLUtils
{
	private static T CreateDialogue<T>(UIPopup.ePopLayer layer, string resName) where T : UIPopupControl
	{
		// The requested control type must be on the prefab's root, because GetComponent is called
		// on the new object.
		return CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(layer), resName).GetComponent<T>();
	}

	public static GameObject CreateDialoguePop(string message)
	{
		// Uses the error layer with the OK text and no callback.
		return CreateDialoguePopConfirm(UIPopup.ePopLayer.Layer_Error, message, DataString.GetUIString("common_pop_button_ok_button"), null);
	}

	/// 메세지만 보여주는 팝업 (버튼 없이 누르면 닫힘)
	public static GameObject CreateDialoguePopInstance(string message)
	{
		// Defaults to Layer_3.
		return CreateDialoguePopInstance(UIPopup.ePopLayer.Layer_3, message);
	}

	public static GameObject CreateDialoguePopInstance(UIPopup.ePopLayer layer, string message)
	{
		UIPopupControl pop = CreateDialogue<UIPopupControl>(layer, ConstValues.ResName._resUI_PopDialogue_Instance);
		pop.SetInstantMsgPop(message);
		return pop.gameObject;
	}

	public static GameObject CreateDialoguePopConfirm(string message)
	{
		return CreateDialoguePopConfirm(message, null);
	}

	public static GameObject CreateDialoguePopConfirm(string message, Action<bool> onConfirm)
	{
		// Defaults to Layer_2 with the OK text.
		return CreateDialoguePopConfirm(UIPopup.ePopLayer.Layer_2, message, DataString.GetUIString("common_pop_button_ok_button"), onConfirm);
	}

	public static GameObject CreateDialoguePopConfirm(UIPopup.ePopLayer layer, string message, string confirm, Action<bool> onConfirm)
	{
		UIPopupControl pop = CreateDialogue<UIPopupControl>(layer, ConstValues.ResName._resPopDialogue);
		// The final true is the only difference from CreateDialoguePopConfirmNotDestory, which
		// passes false.
		pop.SetComfirmMsgPop(message, confirm, onConfirm, true);
		return pop.gameObject;
	}

	/// 제목이 있는 확인 팝업
	public static GameObject CreateDialoguePopConfirm(string title, string message, string confirm, Action<bool> onConfirm, bool useXButtonConfirm)
	{
		UIPopupControl pop = CreateDialogue<UIPopupControl>(UIPopup.ePopLayer.Layer_2, ConstValues.ResName._resPopDialogue);
		// Always on Layer_2. useXButtonConfirm is passed through to the control.
		pop.SetComfirmMsgPop(title, message, confirm, onConfirm, true, useXButtonConfirm);
		return pop.gameObject;
	}

	/// 버튼을 눌러도 닫히지 않는 확인 팝업 (점검 안내 등)
	public static GameObject CreateDialoguePopConfirmNotDestory(UIPopup.ePopLayer layer, string message, string confirm, Action<bool> onConfirm)
	{
		UIPopupControl pop = CreateDialogue<UIPopupControl>(layer, ConstValues.ResName._resPopDialogue);
		pop.SetComfirmMsgPop(message, confirm, onConfirm, false);
		return pop.gameObject;
	}

	public static GameObject CreateDialoguePopErrorConfirm(string message)
	{
		return CreateDialoguePopErrorConfirm(message, null);
	}

	public static GameObject CreateDialoguePopErrorConfirm(string message, Action<bool> onConfirm)
	{
		// The same as the plain confirm, but on the error layer.
		return CreateDialoguePopConfirm(UIPopup.ePopLayer.Layer_Error, message, DataString.GetUIString("common_pop_button_ok_button"), onConfirm);
	}

	public static GameObject CreateDialoguePopQuestion(string message, Action<bool> onYes)
	{
		// Layer_2 with the localized Yes and No texts. onYes receives true for Yes and false for
		// No.
		return CreateDialoguePopQuestion(UIPopup.ePopLayer.Layer_2, message, DataString.GetUIString("Dialogue_Yes"), DataString.GetUIString("Dialogue_No"), onYes);
	}

	public static GameObject CreateDialoguePopQuestion(UIPopup.ePopLayer layer, string message, string yes, string no, Action<bool> onYes)
	{
		UIPopupControl pop = CreateDialogue<UIPopupControl>(layer, ConstValues.ResName._resPopDialogue);
		pop.SetMsgPopYesNo(message, yes, no, onYes, true);
		return pop.gameObject;
	}

	/// 재화(costType) cost 를 쓰는 구매 확인 팝업
	public static GameObject CreateDialoguePopStoreItem(UIPopup.ePopLayer layer, string title, string message, string itemName, int costType, int cost, string yes, string no, Action<bool> onYes)
	{
		// Uses the item control, so the store prefab must carry UIPopupControlItem rather than the
		// plain control.
		UIPopupControlItem pop = CreateDialogue<UIPopupControlItem>(layer, ConstValues.ResName._resPopDialogueStoreItem);
		pop.SetStoreItemPopYesNo(title, message, itemName, costType, cost, yes, no, onYes, true);
		return pop.gameObject;
	}

	/// 아이템(etcItem) 아이콘과 설명(수량)을 보여주는 확인 팝업
	public static GameObject CreateDialoguePopEtcItem(UIPopup.ePopLayer layer, string title, string message, string yes, string no, DataForm.ItemHeader etcItem, string count, Action<bool> onYes)
	{
		UIPopupControlItem pop = CreateDialogue<UIPopupControlItem>(layer, ConstValues.ResName._resPopDialogueItem);
		pop.SetEtcItemPopYesNo(title, message, yes, no, etcItem, count, onYes, true);
		return pop.gameObject;
	}

	/// 영웅 회수 확인: subMessage 가 상품 이름 자리, costType(9010 보석/9020 골드) coin 이 비용
	public static GameObject CreateDialoguePopHeroCollection(UIPopup.ePopLayer layer, string title, string message, string subMessage, int costType, int coin, string yes, string no, Action<bool> onYes)
	{
		// Uses the same store-item setup as the purchase popup, only with a different prefab.
		UIPopupControlItem pop = CreateDialogue<UIPopupControlItem>(layer, ConstValues.ResName._resPopHeroCollectionConfirm);
		pop.SetStoreItemPopYesNo(title, message, subMessage, costType, coin, yes, no, onYes, true);
		return pop.gameObject;
	}

	/// 다운로드 용량 안내. 취소하면 종료한다 (호출하는 쪽에서).
	public static GameObject CreateDownLoadNoticePop(long size, Action<bool> onYes)
	{
		// The byte size is turned into readable text by ToFileSize and put in the <>Value<> slot,
		// on the error layer.
		return CreateDialoguePopQuestion(UIPopup.ePopLayer.Layer_Error, DataString.GetUIString("Patch_Download_Notice", "<>Value<>", ToFileSize(size)), DataString.GetUIString("Dialogue_Yes"), DataString.GetUIString("Dialogue_No"), onYes);
	}

	/// 팀 레벨이 모자라 열리지 않은 컨텐츠 안내
	public static GameObject CreateCloseContentPop(eBattleModeType modeType, Action onClose = null)
	{
		// The Action is wrapped in an Action<bool> that ignores the button result, so onClose runs
		// on any close that calls back.
		return CreateDialoguePopConfirm(DataString.GetUIString("main_menu_low_level", "<>LEVEL<>", GetContentOpenLevel(modeType).ToString()), (ok) =>
		{
			if (null != onClose) onClose();
		});
	}

	public static void CreateContentTeamLevelLowWarning(eBattleModeType modeType)
	{
		// Shows a notice instead of a dialogue and returns nothing.
		CreatePopNotice.NotEnoughContentLv(GetContentOpenLevel(modeType));
	}

	/// 길드 레벨이 모자라 열리지 않은 길드 컨텐츠 안내
	public static GameObject CreateCloseGuildPop(eBattleModeType modeType, Action onClose)
	{
		// Reads the open level from the guild level table, not from the team-level lookup used
		// above.
		int openLevel = GameData.GetTable<DataTable.GuildLevel_Open_Contents>().GetContentOpenLevel(modeType);
		return CreateDialoguePopConfirm(DataString.GetUIString("main_menu_low_level", "<>LEVEL<>", openLevel.ToString()), (ok) =>
		{
			if (null != onClose) onClose();
		});
	}

	/// 준비 중인 컨텐츠
	public static GameObject DevPop(Action onClose)
	{
		return CreateDialoguePopConfirm(DataString.GetUIString("common_ready_content"), (ok) =>
		{
			if (null != onClose) onClose();
		});
	}

	public static GameObject CreatePVPConnectFailPopup()
	{
		return CreateDialoguePopErrorConfirm(DataString.GetUIString("Dialogue_Error_NetWork_Confirm"));
	}

	/// 로그아웃 확인 (LoginPanel.BtnLogout 과 같은 흐름)
	public static GameObject CreateLogoutPop()
	{
		return CreateDialoguePopQuestion(UIPopup.ePopLayer.Layer_1, DataString.GetUIString("Dialogue_LogOut"), DataString.GetUIString("Dialogue_Yes"), DataString.GetUIString("Dialogue_No"), (onYes) =>
		{
			// No does nothing. Yes starts the SDK logout.
			if (!onYes) return;

			Singleton<SDKManager>._Instance.Logout((object result) =>
			{
				// The game logout runs only inside the SDK callback, after the SDK reports back,
				// and the result value is ignored.
				UIManager._Instance.GameLogout();
			});
		});
	}
}
