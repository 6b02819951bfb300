/*
 * Abstract base for shortcut handlers: subclasses implement ShortCut for a game object, battle
 * mode and level, and can use helpers that reactivate an object or destroy it and close all
 * pop-ups.
 */
using Network;
using UIDataModel;
using UnityEngine;

public abstract class IShortCut
{
    public abstract void ShortCut(GameObject objHid, eBattleModeType ebattleMode, int level);

    protected IShortCut()
    {
    }

    protected void DefaultException(GameObject objHid)
    {
        objHid.SetActive(true);
    }

    public void HideObject(GameObject objHid)
    {
    }

    public void Destroy(GameObject objDestroy)
    {
        // Destroy returns early on null, so pop-ups are closed only when an object was actually
        // destroyed.
        if (null == objDestroy) return;

        MonoBehaviour.Destroy(objDestroy);
        UIPopUpStack.CloseAllPopUps();
        objDestroy = null;
    }

    public void OnPopExit()
    {

    }
}
