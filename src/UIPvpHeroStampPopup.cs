/*
 * Shows the hero stamp board, with one StampModel per hero list entry placed into the matching
 * offset slot, plus a gauge of filled stamps. Positive entries count as stamped. In info view the
 * gauge jumps straight to its final value. Otherwise the newest stamp animates, and its finish
 * callback tweens the gauge from the previous fill to the current one.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UIPvpHeroStampPopup : MonoBehaviour
{
    public List<GameObject> _rewardOffsetList;
    public UISlider _gague;
    public UITweenSliderGague _tweenSlider;

    private System.Action _onExit;
    private List<int> _heroSeqList;
    private bool _canBackKeyManager = false;
    
    public void Creat(List<int> heroSeq, bool isInfoView, bool canBackKeyManager, System.Action onExit = null)
    {
        _onExit = onExit;
        _canBackKeyManager = canBackKeyManager;

        if (_canBackKeyManager)
        {
            SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnClickExit);
        }        

        _heroSeqList = heroSeq;
        Setup(isInfoView);
    }

    private void Update()
    {
        // When the back key manager handles this popup, polling is skipped; otherwise a back press
        // is checked here every frame.
        if (_canBackKeyManager)
        {
            return;
        }

        if (SingletonMono<AndroidBackKeyManager>.Instance.IsPressBackKey())
        {
            OnClickExit();
        }
    }

    private void Setup(bool isInfoView)
    {
        SetRewardList(isInfoView);

        if (isInfoView == false)
        {
            return;
        }
        SetGagueBar(GetGagueValue());
    }

    private void SetGagueBar(float slideValue)
    {
        _tweenSlider.SetSliderValue(slideValue);
        _tweenSlider.enabled = false;
    }

    private float GetGagueValue()
    {
        int max = _heroSeqList.Count;
        int current = _heroSeqList.Where(o => o > 0).Count();

        // For example, 3 positive entries out of 10 give 0.3.
        float value = current / (float)max;

        return value;
    }

    private float GetFromGagueValue()
    {
        int max = _heroSeqList.Count;
        // Counts one stamp fewer than GetGagueValue, clamped at zero: 3 of 10 gives 0.2, and 0 of
        // 10 gives 0.
        int current = _heroSeqList.Where(o => o > 0).Count() - 1;
        float value = (float)(current < 0 ? 0 : current) / max;

        return value;
    }

    private void SetRewardList(bool isInfoView)
    {
        var stampData = GameData.GetTable<DataTable.PVPHeroStamp>().GetData();

        // Index of the stamp that animates, the filled count minus one; it is -1 when nothing is
        // stamped, so no stamp animates.
        int lastIndex = _heroSeqList.Where(o => o > 0).Count() - 1;

        for(int i = 0; i < _heroSeqList.Count; i++)
        {
            var stampModelObj = BLUtils.CreateGameObjectWithParent(_rewardOffsetList[i], ConstValues.ResName._resStampModel);
            var stampModel = stampModelObj.GetComponent<StampModel>();
            stampModel.Setup(stampData[i], _heroSeqList[i], !isInfoView && lastIndex == i, StartTweenGague);
        }

        // Starts the gauge at the previous fill; in info view, Setup then replaces it with the
        // final value.
        SetGagueBar(GetFromGagueValue());
    }

    private void StartTweenGague()
    {
        _tweenSlider.enabled = true;
        _tweenSlider.Set(GetFromGagueValue(), GetGagueValue());
    }

    public void OnClickExit()
    {
        Exit();
        if (_onExit != null)
        {
            _onExit();
        }
    }

    private void Exit()
    {
        if (_canBackKeyManager)
        {
            SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(OnClickExit);
        }
        Destroy(gameObject);
    }
}
