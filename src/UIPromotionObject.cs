/*
 * Tags an object with an ePromotion kind and exposes its GameObject. The first read of _Obj caches
 * gameObject.
 */
using UnityEngine;

public class UIPromotionObject : MonoBehaviour
{
    public ePromotion _type;

    private GameObject _obj;

    public GameObject _Obj
    {
        get
        {
            if (_obj == null)
            {
                _obj = gameObject;
            }
            return _obj;
        }
    }
}
