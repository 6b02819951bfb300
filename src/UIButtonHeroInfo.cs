/*
 * Tags a button with an eHeroInfoContentPage value and shows or hides its notice object.
 */
using UnityEngine;

public class UIButtonHeroInfo : MonoBehaviour
{
    public eHeroInfoContentPage _btnContentPage;
    public GameObject _notice;

    public void SetNotice(bool isShow)
    {
        BLUtils.SetGameObjectActive(_notice, isShow);
    }
}
