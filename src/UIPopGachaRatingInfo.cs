/*
 * Shows the summon rate popup; the Android back key or exit click destroys it and unregisters
 * itself.
 */
using UnityEngine;

public class UIPopGachaRatingInfo : MonoBehaviour
{
    public void Setup()
    {
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnClickExit);
    }

    public void OnClickExit()
    {
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(OnClickExit);
        Destroy(this.gameObject);
    }
}
