/*
 * Scene holder for the slot parents that rows are placed under and for the row prefab copied into
 * them.
 */
using System.Collections.Generic;

using UnityEngine;

public class UIStaticsticsBaseModel : MonoBehaviour
{
    public List<GameObject> _userInfoListOffset;

    public GameObject _prefabsModel;
}
