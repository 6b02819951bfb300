using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class UIPopup : MonoBehaviour {

    public enum ePopLayer
    {
        // Root - Canvas_UI
        Layer_1 = 0,
        Layer_2,
        Layer_3,
        Layer_Error,
        Layer_Connecting,
        Layer_Exit,
        max,
        Layer_0 = Layer_1,
    }

    public Camera _Cam;

    public List<GameObject> PopList = new List<GameObject>();

    static Dictionary<ePopLayer, GameObject> UIPopDic = new Dictionary<ePopLayer, GameObject>();

    static UIPopup _instance = null;
    public static UIPopup Instance
    {
        get
        {
            if (null == _instance)
            {
                Create();
            }

            return _instance;
        }
    }

    static void Create()
    {
        var go = ResourceManager.CreateGameObject("UI/UIManager/UI_Manager");

        _instance = go.GetComponent<UIPopup>();

        DontDestroyOnLoad(go);

		UIManager._Instance.SetupUIMode();
    }

    void Awake()
    {
        Init();
    }

    public void Init()
    {
        UIPopDic.Clear();

        for (int i = 0; i < PopList.Count; ++i)
        {
            if (!UIPopDic.ContainsKey((ePopLayer)i))
            {
                UIPopDic.Add((ePopLayer)i, PopList[i]);
            }
        }
    }

    public GameObject GetPopLayerObject(ePopLayer popLayer)
    {
        if (UIPopDic.ContainsKey(popLayer))
            return UIPopDic[popLayer];
        else
            return null;
    }

    public void ShowConnecting(bool isActive)
    {
        GetPopLayerObject(ePopLayer.Layer_Connecting).SetActive(isActive);
    }
    public bool IsConnecting()
    {
        return GetPopLayerObject(ePopLayer.Layer_Connecting).activeInHierarchy;
    }

    /// UIRoot 레이어의 자식 중 UI_Manager는 남겨두고 모든 자식을 해제한다.
    public void DestoryPopChilds()
    {
        foreach(var item in UIPopDic)
        {
            if(item.Key == ePopLayer.Layer_1 || 
				item.Key == ePopLayer.Layer_2 || 
				item.Key == ePopLayer.Layer_3 || 
				item.Key == ePopLayer.Layer_Error)
            {
                var childUIs = item.Value.GetComponentsInChildren<Transform>(true);

                foreach(var childObj in childUIs)
                {
                    if(childObj != null && childObj.name.Equals(item.Value.name) == false)
                    {
                        UnityEngine.Object.Destroy(childObj.gameObject);
                    }
                }
            }
        }
    }
    
    public bool IsActiveTopPopUp()
    {
        foreach(var item in UIPopDic)
        {
            if(item.Key == ePopLayer.Layer_1 || 
				item.Key == ePopLayer.Layer_2 || 
				item.Key == ePopLayer.Layer_3 || 
				item.Key == ePopLayer.Layer_Error || 
				item.Key == ePopLayer.Layer_Exit)
            {
                if(item.Value.transform.childCount > 0)
                    return true;
            }
        }

        return false;
    }

    public bool IsActiveExitPopUp()
    {
        foreach(var item in UIPopDic)
        {
            if(item.Key == ePopLayer.Layer_Exit)
            {
                if(item.Value.transform.childCount > 0)
                    return true;
            }
        }

        return false;
    }

    public void ReCreate()
    {
#if UNITY_EDITOR
        DestroyImmediate(this.gameObject);
#else
        GameObject.DestroyImmediate(this.gameObject);
#endif
        Create();
    }
}
