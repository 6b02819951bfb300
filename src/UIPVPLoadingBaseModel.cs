/*
 * Scene references for the PvP loading screen: the card prefab, the VS mark, the slot anchors and
 * the root object.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPVPLoadingBaseModel : MonoBehaviour
{
    public GameObject _loadingPrefabs;
    public GameObject _vsMark;
    public List<GameObject> _attachList;
    public GameObject _loadingOffset;
}
