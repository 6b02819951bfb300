/*
 * Popup that offers to finish a timed task at once for gems. Setup stores the type and completion
 * callback, fills the labels and starts a coroutine that rechecks the gem cost every second and
 * closes the popup once the cost reaches zero. For guild quests, OK runs the callback and closes
 * the popup; other types do nothing on OK.
 */
using System;
using System.Collections;
using UI;
using UnityEngine;

/// <summary>
/// 지금 완료
/// </summary>
public class UI_Pop_BuyImmediate : UIBaseModel
{
    public GameObject _normal;
    public GameObject _vip;

    public UILabel _jamCount;

    public UILabel _completeCountNor;
    public UILabel _completeCountVip;

    public Action _immediateComplete;

    private int _needJamCount;
    private eImmediateType _immediateType;

    public IEnumerator UpdateJamcount()
    {
        // One WaitForSeconds instance is reused for every tick instead of allocating a new one
        // each loop.
        var itor = new WaitForSeconds(1);
        while (true)
        {
            _needJamCount = GetJamCount();
            _jamCount.text = _needJamCount.ToString();

            if (_needJamCount == 0)
            {
                Exit();
                yield break;
            }
            yield return itor;
        }
    }

    private int GetJamCount()
    {
        switch (_immediateType)
        {
            case eImmediateType.guildQuest:
                return QueryData._BestHeroInfo.GetNeedJamCount();
        }
        // Any type other than guildQuest gives 0, so the coroutine closes the popup on its first
        // pass.
        return 0;
    }

    public override void Exit()
    {
        base.Exit();
        // Removes the back-key handler registered in Setup before the object is destroyed.
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(Exit);

        if (gameObject == null)
            return;

        Destroy(gameObject);
    }

    public void Setup(int jamCount, System.Action immediateComplete, string title, string memo, eImmediateType type)
    {
        _immediateType = type;

		_immediateComplete = immediateComplete;

		_vip.SetActive(false);
        _normal.SetActive(true);

        _needJamCount = jamCount;
        _jamCount.text = jamCount.ToString();

        _completeCountNor.text = title;
        _completeCountVip.text = memo;

        // Stopping by name first keeps a repeated Setup from running two update loops; a
        // string-based stop affects only coroutines started by name.
        StopCoroutine("UpdateJamcount");
        StartCoroutine("UpdateJamcount");

        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(Exit);
    }

    public void OnClickOk()
    {
        switch (_immediateType)
        {
            case eImmediateType.guildQuest:
                Finish();
                break;

        }
    }

    private void Finish()
    {
        if (_immediateComplete != null)
            _immediateComplete();

        Exit();
    }

    public void OnClickCancel()
    {
        Exit();
    }

    public void OnClickVip()
    {
        Exit();
    }
}
