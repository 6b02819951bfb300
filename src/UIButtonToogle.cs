/*
 * Switches between two groups of objects that are always shown in opposite states. It can also
 * attach a click action to a separate disable button.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class UIButtonToogle : MonoBehaviour
{
    public List<GameObject> _enableButtonList;
    public List<GameObject> _disableButtonList;
    public UIButton _disableButton;

    public bool _isON { get; set; }

    public void Setup(bool isOn = true, Action onClickDisableButton = null)
    {
        // The stored flag follows the last Setup call; the objects themselves are not read back.
        _isON = isOn;

        // Objects in the enable list are active when on, while those in the disable list take the
        // opposite state.
        _enableButtonList.ForEach(obj => BLUtils.SetGameObjectActive(obj, isOn));
        _disableButtonList.ForEach(obj => BLUtils.SetGameObjectActive(obj, !isOn));

        SetDisableButtonCallback(onClickDisableButton);
    }
    
    private void SetDisableButtonCallback(Action onClickDisableButton)
    {
        if (_disableButton != null)
        {
            // Assigns onClick rather than adding to it, so each Setup replaces the previous
            // handler. With a null action, the click does nothing.
            UIEventListener.Get(_disableButton.gameObject).onClick = delegate (GameObject go)
            {
                if(onClickDisableButton != null)
                    onClickDisableButton();
            };
        }
    }

    public void SetActive(bool isShow)
    {
        BLUtils.SetGameObjectActive(gameObject, isShow);
    }
}
