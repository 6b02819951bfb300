/*
 * Exposes one inspector-assigned reference to the normal minimap camera object and has no
 * behaviour.
 */
using UnityEngine;

public class PvpMapInfo : MonoBehaviour
{
    public GameObject _normalMiniMapCam;
}
