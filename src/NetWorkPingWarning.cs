/*
 * Polls the network ping at an interval set in the balance table. It shows a warning animation
 * when ping goes over the threshold, and lights wifi icons by ping level. The warning is raised
 * once and not again until AnimWarningFinsh sets the state back to checking.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NetWorkPingWarning : MonoBehaviour {
    public enum pingCheckState {
        checking,
        warning
    }

    public Animator _anim;
    public GameObject _offset;
    public GameObject[] _wifiLevel;

    Dictionary<int, List<bool>> _pingTable = new Dictionary<int, List<bool>>() {
	{ 220 , new List<bool> () { true,true,true,true }},
	{ 300 , new List<bool> () { false,true,true,true }},
	{ 380 , new List<bool> () { false,false,true,true }},
	{ 10000 , new List<bool> () { false,false,false,true }},
};

    pingCheckState _checkState = pingCheckState.checking;
    const string _aniState = "play";

    float _warningPing = 0;
    float _checkRating = 0;
    WaitForSeconds _delay = null;

    void Start() {
        Init();
        DisActiveWarning();
        StartCoroutine(checkPing());
    }

    void Init() {
        _checkState = pingCheckState.checking;
        _warningPing = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Check_Ping_Value);
        _checkRating = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Check_Ping_InterTime);
        _delay = new WaitForSeconds(_checkRating);
    }

    IEnumerator checkPing() {
        while (true) {
            // The state check keeps the warning from restarting while it is already showing.
            if (SingletonMono<PVP.NetWorker>.Instance.Ping() > _warningPing && _checkState == pingCheckState.checking) {
                ActiveWarning();
            }

            SetPingLevel((int)(SingletonMono<PVP.NetWorker>.Instance.Ping()));
            yield return _delay;
        }
    }

    void ActiveWarning() {
        _checkState = pingCheckState.warning;
        _offset.SetActive(true);

        AnimatorWrapper.Play(_anim, _aniState, 0, 0, 1);
    }

    void DisActiveWarning() {
        _checkState = pingCheckState.checking;
        _offset.SetActive(false);

        AnimatorWrapper.Stop(_anim);
    }

    public void AnimWarningFinsh() {
        DisActiveWarning();
    }

    void SetPingLevel(int ping) {
        foreach (KeyValuePair<int, List<bool>> item in _pingTable) {
            // The first key above the ping picks the icon pattern, and the keys are listed in
            // rising order. A ping of 250 skips 220 and matches 300, which turns off only the
            // first icon. A ping of 10000 or more matches nothing and leaves the icons as they
            // were.
            if (ping < item.Key) {
                // Each pattern has four entries, so _wifiLevel needs at least four objects.
                for (int i = 0; i < item.Value.Count; i++) {		//	요소 갯수 만큼 실행
                    _wifiLevel[i].SetActive(item.Value[i]);
                }
                break;
            }
        }
    }
}
