/*
 * Shows the revive-or-give-up popup during a battle. Setup clears the server error handler, reads
 * the gem cost from the balance table, stops the battle and tweens Time.timeScale down to 0 over 2
 * seconds. When the tween ends, it shows the panel and freezes time. OnRevival checks the player's
 * gems, sends a revive request and, in the server callback, brings back the home player and NPC
 * units and replays the battle. OnCancle reports false instead. Exit restores
 * GameData._CurrentTimeScale, removes the back-key handler and destroys the popup.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class UIPopRevival : UIButtonController
{
    public GameObject _offset;
    public UILabel _labelRevivalCost;
    public GameObject _deathIcon;

    List<Unit> _targets;
    System.Action<bool> _callback;
    int _revivalCost;
    System.Action _cancelCallBack;

    public void Setup(System.Action<bool> onCallback, System.Action onCancelCallBack)
    {
		Network.ServerControl._RealServer._OnError = null;
		_revivalCost = (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.Battle_Resurrection_Cost);
        _offset.SetActive(false);
        _callback = onCallback;
        _cancelCallBack = onCancelCallBack;
        // Time.timeScale - > 패킷때문에 코루틴이 깨진다.
        DOTween.To(() => Time.timeScale, x => Time.timeScale = x, 0f, 2f).SetEase(Ease.OutQuint).SetUpdate(true).OnComplete(() =>
        {
            if (_offset == null)
            {
                RunTimeScale();
                return;
            }
            _offset.SetActive(true);
            _targets = SingletonScene<UnitManager>.Instance.GetHomePlayerAndNPC();
            SetRevivalCost(_revivalCost);
            StopTimeScale();
        });

        // The Android back key does the same as the cancel button.
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnCancle);

        //타임 스케일 관련 버그 막기.
        StopBattle();
    }

    void SetRevivalCost(int cost)
    {
        _labelRevivalCost.text = string.Format("{0}", cost);
    }

    public void OnCancle()
    {
        if (_callback != null)
        {
            _callback(false);
        }

        if (_cancelCallBack != null)
        {
            _cancelCallBack();
        }

        // Both callbacks run before Exit restores the time scale and destroys the popup.
        Exit();
        StopBattle();
    }

    public void OnRevival()
    {
        // When gems are short, the death icon is hidden while the confirm dialog is open and shown
        // again once it closes; no server request is made.
        if(!UIContentChecker.EnoughtGem(_revivalCost))
        {
            _deathIcon.SetActive(false);
            BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("now_revive_Gem_Need"), delegate (bool result)
            {
                _deathIcon.SetActive(true);
            });

            return;
        }

        // PlayBattle runs as soon as the request is sent, before the callback; the unit revival
        // happens only inside the callback.
        Network.ServerControl._RealServer.Revive(delegate (string result)
        {
            if (_callback != null)
            {
                _callback(true);
            }

            _targets.ForEach(delegate (Unit obj)
                {
                    if (obj.IsDead())
                    {
                        // Dead units are moved to the controllable player's position and revived,
                        // living ones get OnRegen, and every target receives the revival buff.
                        obj._Position = SingletonScene<UnitManager>.Instance._ControllablePlayer._Position;
                        obj.ReviveByCash();
                    }
                    else
                    {
                        obj.OnRegen(0, false, true);
                    }

                    obj.AddRevivalBuff();
                });

            ReplaceAiPlayers();

            BattleManager.GetUIBattleInfo().ReplayByRevival();
            Exit();
        });

        PlayBattle();
    }

    private void ReplaceAiPlayers()
    {
        Unit player = _targets.Find(o => o.AmIControllablePlayer());
        _targets.ForEach(o => {

            if(!(o.AmIControllablePlayer()))
            {
                // Each non-controllable target is placed 0.9 above the player on y; this relies on
                // Find returning a controllable player from _targets.
                o._Position = player._Position + new Vector3(0f, 0.9f);
            }
        });
    }

    void StopTimeScale()
    {
        Time.timeScale = 0f;
    }

    void RunTimeScale()
    {
        Time.timeScale = GameData._CurrentTimeScale;
    }

    public void Exit()
    {
        RunTimeScale();

        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(OnCancle);
        Destroy(gameObject);
    }

	void StopBattle()
	{
		SingletonScene<UnitManager>.Instance.StopBattle();
	}

	void PlayBattle()
	{
		SingletonScene<UnitManager>.Instance.PlayBattle();
	}
}
