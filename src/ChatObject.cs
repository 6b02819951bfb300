/*
 * Renders one ChatData copy into a UILabel for the full, small or PvP chat views. SetupChatData
 * sizes a clickable collider over the author's name, then writes the final text. The other setup
 * methods only write text, adding a "[type]" prefix for compact views. OnClick hands the author's
 * auth id to the callback given to SetupChatData.
 */
using System;
using UnityEngine;

public class ChatObject : MonoBehaviour
{
    public UILabel _textMsgLabel;
    public UILabel _textVipLabel;
    public UISprite _spriteVipBack;

    public Vector3 _startLocation;
    public GameObject _vipGameObject;
    public ChatData _chatData;

    private Action<long> _onClick;

    /// <summary>
    /// Whispers join name and message with a space, and other types with " : "; when _showNick is
    /// false the message stands alone.
    /// </summary>
    private void SetTextLabel(string nickName)
	{
        BLUtils.SetLabelColor(_textMsgLabel, _chatData._color);

        if (_chatData._showNick)
        {
            if(_chatData._msgType == eChatMessageType.Wisper)
				BLUtils.SetLabelText(_textMsgLabel, string.Format("{0} {1}", nickName, _chatData._msg));
			else
			{
				BLUtils.SetLabelText(_textMsgLabel, string.Format("{0} : {1}", nickName, _chatData._msg));
			}
        }
		else
		{
			BLUtils.SetLabelText(_textMsgLabel, string.Format("{0}", _chatData._msg));
		}
    }

	private void SetVipTextLabel()
	{
		BLUtils.SetGameObjectActive(_vipGameObject, false);
	}

	/// <summary>
	/// text must be a numeric item id, since Convert.ToInt32 throws otherwise. An unknown id or
	/// empty text leaves the label untouched. Otherwise the template's value1 and value2 markers
	/// are replaced by the styled name and the item name.
	/// </summary>
	private void SetItemGetMessage(string text, string nickName)
	{
		if (string.IsNullOrEmpty(text))
			return;
		DataForm.ItemHeader data = DataForm.ItemHeader.GetItemHeader(System.Convert.ToInt32(text));
		if (data == null)
			return;
		_textMsgLabel.text = DataString.GetUIString("Chat_Get_Item_Info", new string[] {
			"<>value1<>", TransNameString(),
			"<>value2<>", data._Item_Name});
	}

	public void Clear()
	{
		_textMsgLabel.text = string.Empty;
		// Resetting the tab to non marks this object as holding no line.
		_chatData._tabType = eChatTabType.non;
	}

    public void SetupChatData(Action<long> onClick = null)
    {
		// System-tab lines never get a name area, even when _showNick is set.
		bool bIsNickName = _chatData._showNick && (_chatData._tabType != eChatTabType.System);

		BLUtils.SetGameObjectActive(_vipGameObject, bIsNickName);
		if (bIsNickName)
		{
			SetVipTextLabel();
		}

		// The collider is sized before SetTextLabel runs because sizing measures the label while
		// it holds only the name; reversing the calls would measure the whole message.
		CalcBoxColliderSize(bIsNickName);
		SetBBCode();
        SetTextLabel(TransNameString());
        _onClick = onClick;
    }

	private void SetBBCode()
	{
		_textMsgLabel.supportEncoding = true;
	}

	private void CalcBoxColliderSize(bool bShowVip)
	{
		//Collider의 크기 조절.
		BoxCollider2D collider = gameObject.GetComponent<BoxCollider2D>();
		if (collider == null)
			return;

		// The collider starts disabled, so lines without a name, and the player's own lines, do
		// not take clicks.
		collider.enabled = false;
		if (bShowVip == false)
		{
			_textMsgLabel.transform.localPosition = _startLocation;
		}
		else
		{
			if (_chatData.IsMine())
				return;

			// Sets just the name for now so that width reflects it; SetupChatData overwrites the
			// text afterwards.
			_textMsgLabel.text = TransNameString();

			float width = _textMsgLabel.width;
			float height = 0;

			width += _spriteVipBack.width;
			height = (_textMsgLabel.height > collider.size.y) ? _textMsgLabel.height : collider.size.y;

			collider.enabled = true;
			collider.size = new Vector2(width, height);
			// Width adds the VIP backing sprite, height takes the larger of label and current
			// collider, and the offset centers the box from the label's position. Example: label
			// width 100, sprite 30, label height 20, collider height 24 and label at (5, -10) give
			// size (130, 24) and offset (70, 2).
			collider.offset = new Vector2(_textMsgLabel.transform.localPosition.x + (width / 2), _textMsgLabel.transform.localPosition.y + (height / 2));
		}
	}

    public void SetupSmallChatData()
    {
		BLUtils.SetGameObjectActive(_vipGameObject, false);

        SetTextLabel(GetBaseNameStyle(_chatData._nickName, GetChatMessageTypeName(_chatData._msgType)));
    }

    public void SetupPVPChatData(bool smallChat = false)
    {       
        if(_chatData._showNick)
        {
            SetVipTextLabel();
        }

        if (!smallChat) 
        {
            SetTextLabel(GetBaseNameStyle(_chatData._nickName));
        } 
        else
        {
            SetTextLabel(GetBaseNameStyle(_chatData._nickName, GetChatMessageTypeName(_chatData._msgType)));
        }
    }

	private string TransNameString()
	{
		// Own lines and system-type lines get the plain name; everyone else's name is wrapped in
		// underline tags.
		if (!_chatData.IsMine() && IsSystem(_chatData._msgType) == false)
			return GetUnderLineNameStyle(_chatData._nickName);
		
		return GetBaseNameStyle(_chatData._nickName);
	}

	private string GetUnderLineNameStyle(string nickName)
	{
		return string.Format("[u]{0}[/u]", nickName);
	}

	private string GetBaseNameStyle(string nickName, string typeName = null)
	{
		// A type name "World" with nickname "abc" yields "[World]abc"; a null or empty type gives
		// just "abc".
		string styleName = string.IsNullOrEmpty(typeName) ? string.Empty : string.Format("[{0}]", typeName);        

		return string.Format("{0}{1}", styleName, nickName);
	}

    private static string GetChatMessageTypeName(eChatMessageType chatType)
    {
        // The checks run in this order and the first match wins. A type matching none gives an
        // empty name, so GetBaseNameStyle adds no prefix.
        if (IsSystem(chatType) || IsUserNotice(chatType))
        {
            return DataString.GetUIString("Mail_SendName_System");            
        }
		if (IsPVP(chatType))
        {
            return DataString.GetUIString("Chat_Warrior_Hall");
        }
        if (IsWorld(chatType))
        {
            return DataString.GetUIString("Chat_world");
        }
        if (IsGuild(chatType))
        {
            return DataString.GetUIString("Chat_Guild");
        }
        if (IsWhisper(chatType))
        {
            return DataString.GetUIString("Chat_Whisper");
        }

        return string.Empty;
    }

	private static void SetPVPMessageType(eChatMessageType chatType, string team)
	{
		if (team == DataString.GetUIString("Chat_Warrior_Hall_Team"))
		{
			chatType = eChatMessageType.PVP_Team_Chat;
		}
		else if (team == DataString.GetUIString("Chat_Warrior_Hall_All"))
		{
			chatType = eChatMessageType.PVP_ALL_Chat;
		}
	}

    private static bool IsSystem(eChatMessageType chatType)
    {
		return chatType == eChatMessageType.System || chatType == eChatMessageType.GMTool_Notice ||
			chatType == eChatMessageType.Notice || chatType == eChatMessageType.EventNotice;
    }

    private static bool IsUserNotice(eChatMessageType chatType)
    {
        return chatType == eChatMessageType.Hero_Notice;
    }

	private static bool IsPVP(eChatMessageType chatType)
	{
		return chatType == eChatMessageType.PVP_Team_Chat || chatType == eChatMessageType.PVP_ALL_Chat;
	}

	private static bool IsWorld(eChatMessageType chatType)
	{
		return chatType == eChatMessageType.Normal;
	}


	private static bool IsGuild(eChatMessageType chatType)
	{
		return chatType == eChatMessageType.Guild;
	}

	private static bool IsWhisper(eChatMessageType chatType)
	{
		return chatType == eChatMessageType.Wisper;
	}

    public void OnClick()
    {
        // _onClick is set only by SetupChatData, so objects set up through the small or PvP
        // methods keep whatever callback they had before.
        if (_onClick != null)
        {
            _onClick(_chatData._userAuthId);
        }
    }
}
