/*
 * A popup listing a package of reward items in a grid. Setup creates an item object for each
 * entry, plays a sound and registers the back key. BtnClick_Cancel, reached from the button or the
 * back key, removes the key registration and destroys the popup.
 */
using System.Collections.Generic;
using UnityEngine;
using UIDataModel;

public class UI_Pop_RewardGet_Package : UIButtonController
{
    public UIBaseGrid _packageGrid;
    public UIGrid _grid; 
    public UILabel _desc;

    private List<PacketModel.ItemInfo> _infos;

    public void Setup(List<PacketModel.ItemInfo> infos)
    {
        _infos = infos;

        SetGridItem();

        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.DropBoxOpen, 1.0f);
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(BtnClick_Cancel);
    }

    /// <summary>
    /// When a LocalizeUILabel is attached, it is switched off before the given text is written.
    /// Nothing happens when _desc is unset.
    /// </summary>
    public void SetDescLabel(string text)
    {
        if (_desc != null)
        {
            var label = _desc.GetComponent<LocalizeUILabel>();
            if (label != null)
                label.enabled = false;

            _desc.text = text;
        }
    }

    private void SetGridItem()
    {
        for (int i = 0; i < _infos.Count; i++)
        { 
            GameObject obj = BLUtils.CreateGameObjectWithParent(_grid.gameObject, ConstValues.ResName._resItem_object);

            UIItemObject item = obj.GetComponent<UIItemObject>();
            item.SetCommonStyle(_infos[i].item_index, _infos[i].item_count, eBattleModeType.Non);
            item.SetUseToolTip();

            // NGUI's drag component lets drags that start on an item scroll the surrounding view.
            obj.AddComponent<UIDragScrollView>();
        }
    }

    public void BtnClick_Cancel()
    {
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Btn_Ok, 1.0f);
        // Unregisters the back key before destroying the popup, matching the registration in
        // Setup.
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(BtnClick_Cancel);

        GameObject.Destroy(gameObject);
    }
}
