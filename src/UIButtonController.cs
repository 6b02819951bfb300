/*
 * Indexes the button list by object name for lookup.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIButtonController : MonoBehaviour {
    [HideInInspector]
    public List<GameObject> _btnObjectList = new List<GameObject>();
    public Dictionary<string, GameObject> _btnDic = new Dictionary<string, GameObject>();

    public void InitButtonController() {
        _btnObjectList.ForEach((obj) => {
            // Dictionary.Add throws on a repeated key, so names must be unique and this must run
            // only once per instance.
            _btnDic.Add(obj.name, obj);
        });
    }
}
