/*
 * Runs tutorial step handlers. The base SetUp calls SetVisibleCollAll(false) on the tutorial
 * dialog, and each subclass calls it first, then does its step's work and sets IsClickNextStep on
 * the TutorialManager singleton.
 */
using UnityEngine;

public class Tutorial_Interface : MonoBehaviour 
{
    virtual public void SetUp(DataForm.Tutorial_Base tutorialBase, DataForm.Tutorial_Event tEvent)
    {
        SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleCollAll(false);
        
    }

    
}

public class Tutorial_AniControll : Tutorial_Interface
{
    override public void SetUp(DataForm.Tutorial_Base tutorialBase, DataForm.Tutorial_Event tEvent)
    {
        base.SetUp(tutorialBase, tEvent);
        // The event's StringIdx is the key for the animation control, and IsClickNextStep is set
        // right after the animation starts.
        BLUtils.PlayAnimationControl(tEvent.StringIdx);
        SingletonMono<TutorialManager>.Instance.IsClickNextStep = true;
    }
}

public class Tutorial_AutoBuildGear : Tutorial_Interface
{
    override public void SetUp(DataForm.Tutorial_Base tutorialBase, DataForm.Tutorial_Event tEvent)
    {
        base.SetUp(tutorialBase, tEvent);
        SingletonMono<TutorialManager>.Instance.IsClickNextStep = true;
        // The hand pointer and fade are hidden before the upgrade runs through the hero info
        // screen's current instance.
        SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleHandPoint(false);
        SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleFade(false);
        UpgradeItem(tEvent);
    }

    public void UpgradeItem(DataForm.Tutorial_Event tEvent) 
    {
        UI.UIHeroInfoController._current.TutorialUpgrade(tEvent.StringIdx);
    }
}
