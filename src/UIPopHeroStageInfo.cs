/*
 * Stage-info popup for hero stages. Its hero-select button hides this popup and opens the
 * hero-select shortcut for the chosen stage, and the previous and next stage buttons always stay
 * hidden.
 */
using DataTable;
using DataForm;
using QueryForm;
using UnityEngine;

public class UIPopHeroStageInfo : UIPopStageInfo
{
    public void HeroSelectClick()
    {
        this.gameObject.SetActive(false);
        UIManager._Instance.CreateHeroStageShotCutHeroSelect(this._selectedStageData);
    }

    protected override void SetupPreviousNextButton()
    {
        base.SetupPreviousNextButton();
        this._prvBtn.SetActive(false);
        this._nextBtn.SetActive(false);
    }
}
