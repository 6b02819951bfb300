/*
 * Static helpers that null-check an Animator before playing, stopping, speeding up or querying it.
 * Play is the hub: it re-enables the animator, checks the state through HasState, then starts the
 * state and sets its speed. PlayBack, ResetAnimaion and PlayWithFinshCallback all go through Play.
 * PlayWithFinshCallback measures the longest weighted clip now playing, then runs a coroutine on
 * the given MonoBehaviour that fires the callback after that many seconds.
 */
using System.Collections;
using UnityEngine;

public class AnimatorWrapper
{
    public static bool CheckCanPlay(Animator animator)
    {
        return (null != animator && animator.isActiveAndEnabled);
    }

    /// <summary>
    /// Returns false for an empty name, a missing animator, or one that is inactive or disabled. A
    /// layer of -1 is treated as layer 0. The name is hashed with Animator.StringToHash because
    /// Animator.HasState takes a state id, not a string.
    /// </summary>
    static bool HasState(Animator animator, string stateName, int layer = 0)
    {
        if (string.IsNullOrEmpty(stateName))
        {
            return false;
        }

        if (null == animator)
        {
            return false;
        }

        if (!animator.isActiveAndEnabled)
        {
            return false;
        }

        if (-1 == layer)
        {
            layer = 0;
        }

        int id = Animator.StringToHash(stateName);
        return animator.HasState(layer, id);
    }

    public static bool IsPlaying(Animator animator, string stateName)
    {
        if (null == animator)
        {
            return false;
        }

        if (false == animator.isActiveAndEnabled)
        {
            return false;
        }

        // Only layer 0 is checked, so a state playing on any other layer reports false.
        return animator.GetCurrentAnimatorStateInfo(0).IsName(stateName);
    }

    public static bool Play(Animator animator, string stateName, int layer = 0, float startNormalizedTime = 0f, float speed = 1.0f)
    {
        if (null == animator)
        {
            return false;
        }

        // Enabling has to come before HasState, because HasState returns false for a disabled
        // animator; without this, an animator turned off by Stop could never play again. The
        // animator stays enabled even when the state is missing.
        animator.enabled = true;

        if (HasState(animator, stateName, layer))
        {
            animator.Play(stateName, layer, startNormalizedTime);
            SetupSpeed(animator, speed);
            return true;
        }

        return false;
    }

    public static void PlayBack(Animator animator, string stateName, int layer = 0, float startNormalizedTime = -1.0f)
    {
        if (null == animator)
        {
            return;
        }

        animator.playbackTime = -1f;
        // A speed of -1 runs the state in reverse.
        Play(animator, stateName, layer, startNormalizedTime, -1.0f);
    }

    public static void Stop(Animator animator)
    {
        if (null == animator)
        {
            return;
        }

        animator.enabled = false;
    }

    public static void ResetAnimaion(Animator animator, string stateName)
    {
        if (null == animator)
        {
            return;
        }

        // Plays from normalized time 0 on layer 0 with speed 0, so the animator holds the first
        // frame of the state.
        Play(animator, stateName, 0, 0, 0);
    }
    
    public static void SetupSpeed(Animator animator, float speed)
    {
        if (null == animator)
        {
            return;
        }

        animator.speed = speed;
    }

    /// <summary> 콜백이 필요한 애니메이션을 재생시킬 때 사용 합니다. </summary>
    /// <param name="animator"> 재생시킬 대상 </param>
    /// <param name="stateName"> 상태 이름 </param>
    /// <param name="mono"> 코루틴을 실행할 수 있는 모노 비헤이비어 </param>
    /// <param name="onFinshAni"> 애니메이션이 끝나고 호출될 Action </param>
    public static void PlayWithFinshCallback(Animator animator, string stateName, MonoBehaviour mono, System.Action onFinshAni)
    {
        if (null == animator)
        {
            return;
        }

        // The callback is scheduled only when Play found the state; otherwise it is never called.
        // mono must not be null on this path.
        if (Play(animator, stateName))
        {
            // The wait is the clip length in seconds, read right after Play, and it is not divided
            // by the animator speed.
            float playTime = GetCurrentAnimationPlayTime(animator);
            mono.StartCoroutine(OnFinshAni(onFinshAni, playTime));
        }
    }

    static IEnumerator OnFinshAni(System.Action onFinshAni, float playTime)
    {
        // WaitForSeconds counts scaled game time. The coroutine dies with mono if its GameObject
        // is deactivated or mono is destroyed, and then the callback is not called.
        yield return new WaitForSeconds(playTime);

        if (null != onFinshAni)
        {
            onFinshAni();
        }
    }

    public static float GetCurrentAnimationPlayTime(Animator animator)
    {
        if (null == animator)
        {
            return 0;
        }
        
        int layerCount = animator.layerCount;
        float clipMaxPlayTime = 0;

        for (int layer = 0; layer < layerCount; layer++)
        {
            float layerWeight = animator.GetLayerWeight(layer);
            // The weight of layer 0 is forced to 1, so base-layer clips always count whatever
            // GetLayerWeight reports for that layer.
            if (0 == layer)
            {
                layerWeight = 1;
            }

            AnimatorClipInfo[] infos = animator.GetCurrentAnimatorClipInfo(layer);
            foreach (AnimatorClipInfo info in infos)
            {
                // Clips with zero combined clip and layer weight are skipped, and the longest
                // remaining clip wins. Example: a 2 s base clip at weight 1 plus a 5 s clip on
                // layer 1 with layer weight 0 gives 2; with layer weight 0.5 it gives 5.
                float weight = info.weight * layerWeight;
                if (weight == 0)
                {
                    continue;
                }

                clipMaxPlayTime = Mathf.Max(clipMaxPlayTime, info.clip.length);
            }
        }

        return clipMaxPlayTime;
    }
}
