/*
 * Slate popup that switches between the arrangement panel and the combine panel, which share one
 * crest inventory. Leaving, or going to the rune store, first checks the arrangement for unsaved
 * slot changes.
 */
using UnityEngine;

public class UIPopSlate : UIBaseModel
{  
    public enum eSlatePage
    {
        arrangeMent,
        combine,
    }
    public SlateArrangeMent _arrangMent;
    public CrestInven _inven;
    public SlateCombine _combine;

    public override void Exit()
    {
        // The base exit runs first; then the arrangement returns its inventory and removes its
        // info popup.
        base.Exit();

        _arrangMent.RestoreInvenForExit();
        _arrangMent.DestorySlateInfoPop();

    }

    public override void WorkBeforeExit()
    {        
        // With unsaved changes the save path takes over the exit, and the base exit is skipped.
        if(_arrangMent.IsSlateChanged())
        {
            _arrangMent.WorkBeforeExitSaveSlate();
        }
        else
        {
            base.WorkBeforeExit();
        }
    }

    public override void RefreshUI()
    {  
        _inven.SetupInven(false);
        _arrangMent.Setup(QueryData._CrestInfo.GetActiveTabIndex());
    }
    
    public override void Create()
    {
        base.Create();
        Setup();

    }

    void Setup()
    {   
        _arrangMent.SetActive(true, true);
        _arrangMent.Setup(QueryData._CrestInfo.GetActiveTabIndex());
        _inven.SetupInven(false);
    }

    public void onClickCrestCombine()
    {
        // Turning combine on through SetAcitve enables its inserts before InitCombine resets its
        // slates.
        _arrangMent.SetActive(false, true);
        _combine.SetAcitve(true);
        _combine.InitCombine();
    }

    public void OnClickSlateArrangeMent()
    {
        _arrangMent.SetActive(true, true);
        _combine.SetAcitve(false);
        // Any crests still in the combine slots go back to the shared inventory.
        _combine.Restore();
    }

    public void OnClickRuneStore()
    {
        if (_arrangMent.IsSlateChanged())
        {
            // MoveRuneStore is passed as what to run after the save warning.
            _arrangMent.CreateSaveSlateWarning(_arrangMent._currentSlateTab, MoveRuneStore);
        }
        else
        {
            MoveRuneStore();
        }
    }

    void MoveRuneStore()
    {
        Exit();
        UIManager._Instance.CreateSlateShop(null);
    }
}
