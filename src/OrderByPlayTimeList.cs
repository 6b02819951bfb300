/*
 * Shows the listed objects one at a time, each for its own duration, then runs an exit callback.
 * Init hides every entry, shows the first and schedules NextProc, which moves on by rescheduling
 * itself through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class OrderByPlayTimeList : MonoBehaviour {
    public List<orderObject> _playListObjectList = new List<orderObject>();
    private Action _onExitCallBack;

    private int counter = 0;

    [Serializable]
    public struct orderObject {
        public GameObject _go;
        public float _duration;
    }

    public void Init(Action ExitCallBack) {
        _onExitCallBack = ExitCallBack;
        counter = 0;

        if (_playListObjectList.Count > 0) {
            _playListObjectList.ForEach((obj) => {
                obj._go.SetActive(false);
            });
            
            var currOrder = GetCurrentOrder(counter);
            currOrder._go.SetActive(true);
            Invoke("NextProc", currOrder._duration);
            
        }
        else {
            // An empty list finishes at once.
            onFinsh();
        }
    }

    orderObject GetCurrentOrder(int counter) {
        return _playListObjectList[counter];
    }

    void onFinsh() {
        if (_onExitCallBack != null) {
            _onExitCallBack();
        }
    }

    void NextProc() {
        // On the last entry only the callback runs, and that entry stays active. Example:
        // durations 1, 2 and 3 show the entries for 1 s, 2 s and 3 s, and the callback fires about
        // 6 s after Init.
        if (counter + 1 >= _playListObjectList.Count) {
            onFinsh();
        }
        else {
            var currOrder = GetCurrentOrder(counter);
            currOrder._go.SetActive(false);

            counter++;
            var nextOrder = GetCurrentOrder(counter);
            nextOrder._go.SetActive(true);

            Invoke("NextProc", GetCurrentOrder(counter)._duration);
        }
    }
}
