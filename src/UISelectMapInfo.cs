/*
 * Holds inspector references for a map selection panel's sprite and its normal and elite map
 * objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISelectMapInfo : MonoBehaviour
{
	public UISprite _mapSprite;
	public GameObject _nomalObj;
	public GameObject _eliteObj;
	public List<GameObject> normalMapList = new List<GameObject>();
	public List<GameObject> eliteMapList = new List<GameObject>();
}
