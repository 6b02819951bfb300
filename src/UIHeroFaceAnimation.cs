/*
 * Shows a single hero face animation under _heroFaceAniPos. SetHero destroys the previous face
 * before creating the new one. SetEnable and SetDisable need SetHero to have run first, because
 * _heroObject starts null.
 */
using UnityEngine;

public class UIHeroFaceAnimation : MonoBehaviour
{
    public GameObject _heroFaceAniPos;

    private UIHero_Face_Ani _heroObject;

    public void SetHero(eUnitName name, bool isEnable = true)
    {
        if(_heroObject != null)
        {
            // Destroys the old face object so that only one face exists under the anchor.
            GameObject.Destroy(_heroObject.gameObject);
            _heroObject = null;
        }

        _heroObject = BLUtils.SetHeroFaceAni(name, _heroFaceAniPos);

        if (isEnable)
            _heroObject.SetEnable();
        else
            _heroObject.SetDisable();
    }

    public void SetEnable()
    {
        _heroObject.SetEnable();
    }

    public void SetDisable()
    {
        _heroObject.SetDisable();
    }
}
