/*
 * Shows the result of a skin upgrade as a before/after pair. Setup puts the same skin name and
 * weapon icon on both sides, lights one grade marker on each side with the after side one grade
 * higher, and registers OnClickOk with the back-key manager. OnClickOk removes that same
 * registration and destroys the popup.
 */
using System.Collections.Generic;
using UnityEngine;
using UI;

public class Skin_UpgradeSuccessPopup : MonoBehaviour
{
    public UISprite _beforeSkinImg;
    public UILabel _beforeSkinName;
    public List<GameObject> _beforeSkinGrade;

    public UISprite _afterSkinImg;
    public UILabel _afterSkinName;
    public List<GameObject> _afterSkinGrade;

    public void Setup(DataForm.Weapon_Skin_Table skinTableData, int beforeGrade)
    {
        SetName(skinTableData.SkinName);
        SetWeaponImg(skinTableData._table.Weapon_Icon);
        SetGrade(_beforeSkinGrade, beforeGrade);
        SetGrade(_afterSkinGrade, beforeGrade + 1);

        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnClickOk);
    }

    private void SetWeaponImg(string name)
    {
        BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasItemGearAccWeapon, _beforeSkinImg, name, false);
        BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasItemGearAccWeapon, _afterSkinImg, name, false);
    }

    private void SetName(string name)
    {
        BLUtils.SetLabelText(_beforeSkinName, name);
        BLUtils.SetLabelText(_afterSkinName, name);
    }

    /// <summary>
    /// Grades are one-based. Every marker is hidden first, then only the one at index grade-1 is
    /// shown, so beforeGrade 2 lights index 1 before and index 2 after. A grade of zero or above
    /// the list count leaves all markers hidden.
    /// </summary>
    private void SetGrade(List<GameObject> list, int grade)
    {
        list.ForEach(obj => obj.SetActive(false));

        for (int i = 0; i < list.Count; i++)
        {
            if (i + 1 == grade)
            {
                list[i].SetActive(true);
            }
        }
    }

    public void OnClickOk()
    {
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(OnClickOk);
        Destroy(gameObject);
    }
}
