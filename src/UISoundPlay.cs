using UnityEngine;

public class UISoundPlay : MonoBehaviour
{
    //UI에서 간단히 넣기 위한 함수, UnityEvent에서 Inspector에서는 int형이 클릭 안됨.
    public void PlaySound(int soundidx)
    {
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(soundidx, 1.0f, false);
    }
}
