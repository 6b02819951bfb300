/*
 * Plays the under-dungeon door and light tweens when a battle starts. Start collects the
 * TweenPosition components on this object and on _light, so tween indexes follow component order.
 * AnimateStartGame runs a coroutine that plays light tween 1 and waits its duration. It then
 * advances the battle mode's _readyState by one, plays door tween 0 and waits its duration.
 */
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

public class UnderDugeonDoor : MonoBehaviour
{
    [HideInInspector] public TweenPosition[] _tweenDoor;
    [HideInInspector] public TweenPosition[] _tweenLight;
    public GameObject _light; 

    void Start()
    {
        Init();
    }

    private void Init()  
    {
        _tweenDoor = GetComponents<TweenPosition>();
        _tweenLight = _light.GetComponents<TweenPosition>();
    }

    private void AnimateDoor(eDoorAnimation ani)
    {
        // eDoorAnimation values index _tweenDoor directly, so the enum order has to match the
        // component order.
        _tweenDoor[(int)ani].PlayForward();
    }

    private void AnimateDoorUp()
    {
        AnimateDoor(eDoorAnimation.up);
    }
    private void AnimateDoorDown()
    {
        AnimateDoor(eDoorAnimation.down);
    }

    public void AnimateStartGame()
    {
        StartCoroutine("IEnum_AnimateStartGame");
    }

    IEnumerator IEnum_AnimateStartGame()
    {
        var tweenLight = _tweenLight[1];

        tweenLight.PlayForward();
        yield return new WaitForSeconds(tweenLight.duration);

        BattleMode battleMode = BattleManager.GetBattleMode();
        ++battleMode._readyState;

        var tweenDoor = _tweenDoor[0];

        tweenDoor.PlayForward();
        yield return new WaitForSeconds(tweenDoor.duration);
    }

    public void AnimateEndGame()
    {
    }
}
