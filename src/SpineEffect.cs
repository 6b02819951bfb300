/*
 * Plays a named Spine animation once on the effect's child skeleton and applies it right away.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

[RequireComponent(typeof(EffectBase))]
public class SpineEffect : MonoObject
{
    #region FIELDS

    private SkeletonAnimation _skeletonAni;

    #endregion FIELDS

    #region METHODS

    private void Awake()
    {
        _skeletonAni = GetComponentInChildren<SkeletonAnimation>(true);
    }


    private void OnSpinePlay(string name)
    {
        var targetAnimation = _skeletonAni.state.Data.SkeletonData.FindAnimation(name);
        // Names not found in the skeleton data are ignored.
        if (targetAnimation == null)
            return;

        _skeletonAni.state.SetAnimation(0, targetAnimation, false);
        // Updating now applies the new animation without waiting for the skeleton's own update.
        _skeletonAni.Update();        
    }
    #endregion METHODS
}
