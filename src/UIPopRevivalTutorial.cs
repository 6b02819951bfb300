/*
 * Shows the tutorial version of the revival popup, with no gem check and no server request. Setup
 * shows the panel, gathers the home player and NPC units and labels the NPC through the
 * monster-name string table using _NpcIdx. OnRevival, which is also the back-key handler, revives
 * the units the same way as the paid popup, then restores the time scale and destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPopRevivalTutorial : UIButtonController
{
    public GameObject _spineDummy;
    public int		 _NpcIdx;
	public UILabel _lblNpcName;
    public GameObject _offset;

    List<Unit> _targets;
    System.Action<bool> _callback;

    public void Setup(System.Action<bool> onCallback)
    {
        // _offset is hidden and then shown again right away, so it always ends up active.
        _offset.SetActive(false);
        _callback = onCallback;
    
        _offset.SetActive(true);
        _targets = SingletonScene<UnitManager>.Instance.GetHomePlayerAndNPC();
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnRevival);

        LoadSpine();
        SetNpcName();
    }

    void SetNpcName()
    {
        _lblNpcName.text = DataString._BaseString.GetString(eStringTableName.String_Monster_Name, _NpcIdx);
    }

    public void LoadSpine()
    {
    }

    public void OnRevival()
    {
        if (_callback != null)
        {
            _callback(true);
        }

		_targets.ForEach(delegate (Unit obj)
		{
			if (obj.IsDead())
			{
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
		// The back-key handler is removed here because this Exit only restores the time scale and
		// destroys the object.
		SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(OnRevival);
		Exit();
	}

	private void ReplaceAiPlayers()
	{
		Unit player = _targets.Find(o => o.AmIControllablePlayer());
		_targets.ForEach(o => {

			if (!(o.AmIControllablePlayer()))
			{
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
        Destroy(gameObject);
    }
}
