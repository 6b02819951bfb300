/*
 * Holds two toggle buttons for an under-dungeon box and shows or hides its whole game object
 * through BLUtils.
 */
using UnityEngine;

namespace UIDataModel
{
    public class UIUnderDungeonBox : MonoBehaviour
    {
        public UIButtonToogle _ableDisAble;
        public UIButtonToogle _normalClear;

        public void SetActive(bool isShow)
        {
            BLUtils.SetGameObjectActive(gameObject, isShow);
        }
    }
}
