/*
 * Declares a void callback type that takes a SkeletonRenderer, used for bone-update hooks.
 */
using UnityEngine;
public delegate void UpdateBonesDelegate(SkeletonRenderer skeletonRenderer);
