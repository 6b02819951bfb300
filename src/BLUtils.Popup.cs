using System;
using UnityEngine;

/// <summary>
/// Dialogue popups. Each is a Dialogue prefab placed on a UIPopup layer; its labels come from
/// UIDialogueData, and the Yes/No/Confirm buttons are the parents of those labels. A button press
/// calls the callback (true for Yes/Confirm, false for No) and closes the popup.
/// </summary>
public static partial class BLUtils
{
	private static GameObject CreateDialogue(UIPopup.ePopLayer layer, string resName, string title, string message, string yes, string no, string confirm, Action<bool> callback, bool destroyOnClick = true)
	{
		GameObject pop = CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(layer), resName);
		UIDialogueData data = pop.GetComponent<UIDialogueData>();
		if (null == data)
			return pop;

		SetLabelText(data._Label_Title, title);
		SetLabelText(data._Label_Context, message);
		SetDialogueButton(pop, data._Label_Yes, yes, true, callback, destroyOnClick);
		SetDialogueButton(pop, data._Label_No, no, false, callback, destroyOnClick);
		SetDialogueButton(pop, data._Label_Confirm, confirm, true, callback, destroyOnClick);
		return pop;
	}

	private static void SetDialogueButton(GameObject pop, UILabel label, string text, bool result, Action<bool> callback, bool destroyOnClick)
	{
		if (null == label) return;

		SetGameObjectActive(label.transform.parent.gameObject, null != text);
		if (null == text) return;

		label.text = text;
		UIEventListener.Get(label.transform.parent.gameObject).onClick = (go) =>
		{
			if (destroyOnClick)
				UnityEngine.Object.Destroy(pop);
			if (null != callback)
				callback(result);
		};
	}

	public static GameObject CreateDialoguePop(string message)
	{
		return CreateDialoguePopConfirm(UIPopup.ePopLayer.Layer_Error, message, DataString.GetUIString("common_pop_button_ok_button"), null);
	}

	/// 메세지만 보여주는 팝업 (버튼 없이 누르면 닫힘)
	public static GameObject CreateDialoguePopInstance(string message)
	{
		return CreateDialoguePopInstance(UIPopup.ePopLayer.Layer_3, message);
	}

	public static GameObject CreateDialoguePopInstance(UIPopup.ePopLayer layer, string message)
	{
		GameObject pop = CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(layer), ConstValues.ResName._resUI_PopDialogue_Instance);
		UIDialogueData data = pop.GetComponent<UIDialogueData>();
		if (null != data)
			SetLabelText(data._Label_Context, message);

		UIEventListener.Get(pop).onClick = (go) => UnityEngine.Object.Destroy(pop);
		return pop;
	}

	public static GameObject CreateDialoguePopConfirm(string message)
	{
		return CreateDialoguePopConfirm(message, null);
	}

	public static GameObject CreateDialoguePopConfirm(string message, Action<bool> onConfirm)
	{
		return CreateDialoguePopConfirm(UIPopup.ePopLayer.Layer_2, message, DataString.GetUIString("common_pop_button_ok_button"), onConfirm);
	}

	public static GameObject CreateDialoguePopConfirm(UIPopup.ePopLayer layer, string message, string confirm, Action<bool> onConfirm)
	{
		return CreateDialogue(layer, ConstValues.ResName._resPopDialogue, null, message, null, null, confirm, onConfirm);
	}

	/// 제목이 있는 확인 팝업. isTop 이면 에러 레이어에 띄운다.
	public static GameObject CreateDialoguePopConfirm(string title, string message, string confirm, Action<bool> onConfirm, bool isTop)
	{
		return CreateDialogue(isTop ? UIPopup.ePopLayer.Layer_Error : UIPopup.ePopLayer.Layer_2, ConstValues.ResName._resPopDialogue, title, message, null, null, confirm, onConfirm);
	}

	/// 버튼을 눌러도 닫히지 않는 확인 팝업 (점검 안내 등)
	public static GameObject CreateDialoguePopConfirmNotDestory(UIPopup.ePopLayer layer, string message, string confirm, Action<bool> onConfirm)
	{
		return CreateDialogue(layer, ConstValues.ResName._resPopDialogue, null, message, null, null, confirm, onConfirm, false);
	}

	public static GameObject CreateDialoguePopErrorConfirm(string message)
	{
		return CreateDialoguePopErrorConfirm(message, null);
	}

	public static GameObject CreateDialoguePopErrorConfirm(string message, Action<bool> onConfirm)
	{
		return CreateDialoguePopConfirm(UIPopup.ePopLayer.Layer_Error, message, DataString.GetUIString("common_pop_button_ok_button"), onConfirm);
	}

	public static GameObject CreateDialoguePopQuestion(string message, Action<bool> onYes)
	{
		return CreateDialoguePopQuestion(UIPopup.ePopLayer.Layer_2, message, DataString.GetUIString("Dialogue_Yes"), DataString.GetUIString("Dialogue_No"), onYes);
	}

	public static GameObject CreateDialoguePopQuestion(UIPopup.ePopLayer layer, string message, string yes, string no, Action<bool> onYes)
	{
		return CreateDialogue(layer, ConstValues.ResName._resPopDialogue, null, message, yes, no, null, onYes);
	}

	/// 재화(costType) cost 를 쓰는 구매 확인 팝업
	public static GameObject CreateDialoguePopStoreItem(UIPopup.ePopLayer layer, string title, string message, string itemName, int costType, int cost, string yes, string no, Action<bool> onYes)
	{
		GameObject pop = CreateDialogue(layer, ConstValues.ResName._resPopDialogueStoreItem, title, string.Format("{0}\n{1}", itemName, message), yes, no, null, onYes);
		SetDialogueCost(pop, null, SetCommaString(cost));
		return pop;
	}

	/// 아이템(etcItem) 아이콘과 수량을 보여주는 확인 팝업
	public static GameObject CreateDialoguePopEtcItem(UIPopup.ePopLayer layer, string title, string message, string yes, string no, DataForm.ItemHeader etcItem, string count, Action<bool> onYes)
	{
		GameObject pop = CreateDialogue(layer, ConstValues.ResName._resPopDialogueItem, title, message, yes, no, null, onYes);
		SetDialogueCost(pop, null != etcItem ? etcItem._item_Icon_Name : null, count);
		return pop;
	}

	public static GameObject CreateDialoguePopHeroCollection(UIPopup.ePopLayer layer, string title, string message, string subMessage, int prefabIdx, int coin, string yes, string no, Action<bool> onYes)
	{
		GameObject pop = CreateDialogue(layer, ConstValues.ResName._resPopHeroCollectionConfirm, title, string.Format("{0}\n{1}", subMessage, message), yes, no, null, onYes);
		SetDialogueCost(pop, null, SetCommaString(coin));
		return pop;
	}

	/// 팝업 안의 재화 아이콘(UISprite)과 수량(UILabel 중 Dialogue 라벨이 아닌 것)
	private static void SetDialogueCost(GameObject pop, string spriteName, string count)
	{
		UIDialogueData data = pop.GetComponent<UIDialogueData>();
		if (null == data) return;

		UISprite sprite = pop.GetComponentInChildren<UISprite>(true);
		if (null != sprite && !string.IsNullOrEmpty(spriteName))
			sprite.spriteName = spriteName;

		foreach (UILabel label in pop.GetComponentsInChildren<UILabel>(true))
		{
			if (label != data._Label_Title && label != data._Label_Context && label != data._Label_Yes && label != data._Label_No && label != data._Label_Confirm)
			{
				label.text = count;
				break;
			}
		}
	}

	/// 다운로드 용량 안내. 취소하면 종료한다 (호출하는 쪽에서).
	public static GameObject CreateDownLoadNoticePop(long size, Action<bool> onYes)
	{
		return CreateDialoguePopQuestion(UIPopup.ePopLayer.Layer_Error, DataString.GetUIString("Patch_Download_Notice", "<>Value<>", ToFileSize(size)), DataString.GetUIString("Dialogue_Yes"), DataString.GetUIString("Dialogue_No"), onYes);
	}

	/// 팀 레벨이 모자라 열리지 않은 컨텐츠 안내
	public static GameObject CreateCloseContentPop(eBattleModeType modeType, Action onClose = null)
	{
		return CreateDialoguePopConfirm(DataString.GetUIString("main_menu_low_level", "<>LEVEL<>", GetContentOpenLevel(modeType).ToString()), (ok) =>
		{
			if (null != onClose) onClose();
		});
	}

	public static void CreateContentTeamLevelLowWarning(eBattleModeType modeType)
	{
		CreateDialoguePopInstance(DataString.GetUIString("main_menu_low_level", "<>LEVEL<>", GetContentOpenLevel(modeType).ToString()));
	}

	/// 길드 레벨이 모자라 열리지 않은 길드 컨텐츠 안내
	public static GameObject CreateCloseGuildPop(eBattleModeType modeType, Action onClose)
	{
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
			if (!onYes) return;

			Singleton<SDKManager>._Instance.Logout((object result) =>
			{
				UIManager._Instance.GameLogout();
			});
		});
	}
}
