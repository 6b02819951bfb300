/*
 * Base for one player's row in a PVP result screen, filled from a ScoreData. Setup stores the
 * data, then writes kill and death counts, match point, the own-player marker, the left-user mark,
 * MVP, team flag, user-info button visibility and guild name. Subclasses override Setup and add
 * name, face, level and background through the protected helpers. OnClickUserInfo passes the
 * stored ScoreData's auth and server index to the callback from RegistUserInfoCallback, so Setup
 * must run before a click.
 */
using System;
using System.Collections.Generic;
using Share.Standard.NGame.NLogic.NGroup;
using PVP;
using UI;
using UnityEngine;

public class PVPResultModeBase : MonoBehaviour
{
    public UILabel _kill;
    public UILabel _death;
    public UILabel _nowPoint;

    public List<UILabel> _nickName;
    public UILabel _guildName;
    public GameObject _face_offset;
    public GameObject _isMine;
    public GameObject _winBg;
    public GameObject _loseBg;
    public GameObject _leaveUserMark;
    public GameObject _MVP;
    public UIButtonToogle _MVPFlagColor;
    public GameObject _userInfo;
    public UIButtonToogle _nameInfo;
    /// <summary>
    /// Receives the clicked row's auth index and server index.
    /// </summary>
    private Action<long, int> _onUserInfoCallback;
    private ScoreData _scoreData;

    /// <summary>
    /// ranking, IsWin and level are not read here; subclasses use them.
    /// </summary>
    public virtual void Setup(ScoreData data, eBattleModeType mod, bool isMine, int ranking = 0, bool IsWin = false, int level = 0)
    {
        // Kept for OnClickUserInfo.
        _scoreData = data;
        SetKillDeath(data, mod);

        SetMatchPoint(data);
        SetMine(isMine);
        SetLeaveUser(data._IsLeaveUser);
        SetMVP(data);
        SetTeamColorFlag(data);
        // The user-info button appears only for other human players, never for the viewer or AI
        // players.
        _userInfo.SetActive(!isMine && !data._isAiPlayer);
        SetGuildName(data);
    }

    protected void SetGuildName(ScoreData data)
    {
        // A guild name that is null, empty or "0" counts as no guild.
        var isGuild = !string.IsNullOrEmpty(data._guildName) && data._guildName.Equals("0") == false;
        _nameInfo.Setup(isGuild);
        _guildName.text = GuildHelper.GetDisplayGuildName(data._guildName, _guildName);
    }

    protected virtual void SetTeamColorFlag(ScoreData data)
    {
        // The flag is on for the Red team only; every other team gets it off.
        _MVPFlagColor.Setup(data.team == E_Team.Enum.Red);
    }

    protected void SetMVP(ScoreData data)
    {
        _MVP.SetActive(data._IsMVP);
    }

    protected void SetKillDeath(ScoreData data, eBattleModeType mode)
    {
        // In these four modes the counts are shown even for a player who left. In other modes a
        // leaver shows "-".
        if (mode == eBattleModeType.Warrior_Hall_FreeMatch_AttDef ||
            mode == eBattleModeType.Warrior_Hall_FreeMatch_Domin ||
            mode == eBattleModeType.Warrior_Hall_League_AttDef ||
            mode == eBattleModeType.Warrior_Hall_League_Domin)
        {
            BLUtils.SetLabelText(_kill, string.Format("{0}", data.killCount));
            BLUtils.SetLabelText(_death, string.Format("{0}", data.deathCount));
        }
        else
        {
            BLUtils.SetLabelText(_kill, !data._IsLeaveUser ? string.Format("{0}", data.killCount) : "-");
            BLUtils.SetLabelText(_death, !data._IsLeaveUser ? string.Format("{0}", data.deathCount) : "-");
        }
    }

    protected void SetMine(bool isMine)
    {
        BLUtils.SetGameObjectActive(_isMine, isMine);
    }

    protected void SetWinBackground(bool IsWin)
    {
        BLUtils.SetGameObjectActive(_winBg, IsWin);
        BLUtils.SetGameObjectActive(_loseBg, !IsWin);
    }

    protected void SetLeaveUser(bool isLeaveUser)
    {
        _leaveUserMark.SetActive(isLeaveUser);
    }

    protected void SetLevel(List<UILabel> labelLevel, int level)
    {
        for (int i = 0; i < labelLevel.Count; i++)
        {
            BLUtils.SetLabelText(labelLevel[i], BLUtils.GetLevelString(level));
        }
    }

    protected void SetNickName(List<UILabel> nickName, string name)
    {
        for (int i = 0; i < nickName.Count; i++)
        {
            BLUtils.SetLabelText(nickName[i], string.Format("{0}", name));
        }
    }

    protected void SetFace(eUnitName unitName, GameObject face_offset)
    {
        // Builds the hero face animation under the given offset and enables it.
        var face = BLUtils.SetHeroFaceAni(unitName, face_offset);
        face.SetEnable();
    }

    public void RegistUserInfoCallback(Action<long, int> callback)
    {
        _onUserInfoCallback = callback;
    }

    public void OnClickUserInfo()
    {
        // With no callback registered, a click does nothing.
        if (_onUserInfoCallback != null)
        {
            _onUserInfoCallback.Invoke(_scoreData._authIndex, _scoreData._serverIndex);
        }
    }

    private void SetMatchPoint(ScoreData data)
    {
        BLUtils.SetLabelText(_nowPoint, data.disPlayMatchPoint);
    }
}
