/*
 * Displays a result box item and plays its open animation, handing a finish callback to the
 * animation event helper. It can also destroy its own object at the end of the frame.
 */
using UnityEngine;
using System.Collections;
using DataTable;


public class PvpResultBoxObject : MonoBehaviour
{
    public AnimationEventFunction _aniEvtFun;
    public Animator _animator;

    public UIDataModel.UIItemObject _item;

    public void Setup(int itemIdx, int count)
    {
        _item.SetPvPResultBox(itemIdx, count);
    }

    public void Open(System.Action onFinsh)
    {
        _animator.Play("play");
        _aniEvtFun._OnFinsh = onFinsh;
    }

    public IEnumerator DestroyAfterFrame(GameObject go)
    {
        yield return new WaitForEndOfFrame();
        Destroy(gameObject);
    }

    public void Destory()
    {
        StartCoroutine(DestroyAfterFrame(gameObject));
    }
}
