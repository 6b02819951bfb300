/*
 * Internal value type that groups eight float camera settings, including lerp and size bounds,
 * with no logic.
 */
using DataForm;
using UnityEngine;

internal struct CameraProperty
{
    public float cameraWallGap;
    public float defaultCamFarsee;
    public float camFarseeBattle;
    public float maxLerp;
    public float minLerp;
    public float LerpSpeed;
    public float maxSize;
    public float minSize;
}
