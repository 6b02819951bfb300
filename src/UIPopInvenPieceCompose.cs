/*
 * Popup that combines pieces of the selected item into its compose target. Setup reads the
 * material header from the selected list item, gets the target from it, and fills both item
 * widgets and the gold, owned and needed labels. BtnCompose asks the server to combine; on
 * response it lowers the local owned count, reports the item back through the exit callback and
 * closes the popup.
 */
using DataForm;
using UnityEngine;

public class UIPopInvenPieceCompose : UIBaseModel 
{
    public UILabel _labelMixGold;
    public UILabel _labelNeedCount;
    public UILabel _labelHaveCount;

    public UIDataModel.UIItemObject _material;
    public UIDataModel.UIItemObject _target;
    public ParticleSystem _composeEffect;

    private ItemHeader _targetItem;
    private ItemHeader _materialItem;
    private System.Action<UIDataModel.UIItemListObject> _onExit;

    private UIDataModel.UIItemListObject _selectedItem;

    public void Setup(UIDataModel.UIItemListObject selectedItem, GameObject attachAnchor, System.Action<UIDataModel.UIItemListObject> onExit)
    {
        _selectedItem = selectedItem;
        _onExit = onExit;

        _materialItem = selectedItem._itemHeader;
        // The target header supplies the needed count that is shown in the label and subtracted
        // after composing.
        _targetItem = _materialItem.GetComposeTargetHeader();

        CreateMaterialItem();
        CreateTargetItem();
    }

    private void CreateMaterialItem()
    {
        _material.SetPeiceInven(_materialItem);
        SetLabelHaveCount();
        SetLabelMixGold();
    }

    private void CreateTargetItem()
    {
        _target.SetPeiceInven(_targetItem);
        SetLabelNeedCount();
    }

    private void SetLabelMixGold()
    {
        _labelMixGold.text = BLUtils.SetCommaString(_materialItem._MaterialMix_Gold);
    }

    private void SetLabelHaveCount()
    {
        _labelHaveCount.text = DataString.GetUIString("piece_inven_havecount_dec",
               new string[] { "<>EA<>", _materialItem._HaveCount.ToString() });
    }

    private void SetLabelNeedCount()
    {
        _labelNeedCount.text = DataString.GetUIString("piece_inven_compound_pop_need_count_dec",
              new string[] { "<>HAVE<>", _materialItem._HaveCount.ToString(), "<>NEED<>", _targetItem.GetComposeNeedCount().ToString() });
    }

    public void BtnExit()
    {
        Destroy(gameObject);
    }

    public void BtnCompose()
    {
        Network.ServerControl._RealServer.GatheringItem(_materialItem._item_Idx, result =>
        {
            // Subtracts the target's need count from the material's local count before the
            // callback, so the caller sees the updated value; for example, 25 owned with 10 needed
            // leaves 15.
            _selectedItem._itemHeader._HaveCount -= _targetItem.GetComposeNeedCount();
            _composeEffect.Play();

            if (_onExit != null)
            {
                _onExit.Invoke(_selectedItem);
            }

            Destroy(gameObject);
            CreatePopNotice.PieceCompoundSuccess();
        });
    }
}
