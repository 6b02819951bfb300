/*
 * Contract exposing a Spine Skeleton, its three bone-update events and a LateUpdate call.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

public interface ISkeletonAnimation
{
    event UpdateBonesDelegate UpdateLocal;
    event UpdateBonesDelegate UpdateWorld;
    event UpdateBonesDelegate UpdateComplete;
    void LateUpdate();
    Skeleton Skeleton { get; }
}
