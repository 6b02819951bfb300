/*
 * Switches a minimap marker among three mutually exclusive state icons (own unit, consecutive
 * kill, revenge) or none at all. SetMiniMapIconResources puts a sprite into each icon's
 * SpriteRenderer, and each Set method turns one icon on and the other two off. GetList builds its
 * list once and returns the same instance on later calls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

    public class UIPvpMinimapUnitStateInfo : MonoBehaviour
    {
        public GameObject MyUnit;
        public GameObject ConsecutiveKill;
        public GameObject Revenge;

        private List<GameObject> objList;
        
        public void SetMiniMapIconResources(Sprite myUnitIcon, Sprite continueKillIcon, Sprite RevengeIcon)
        {
            // Each of the three icon objects needs a SpriteRenderer component.
            MyUnit.GetComponent<SpriteRenderer>().sprite = myUnitIcon;
            ConsecutiveKill.GetComponent<SpriteRenderer>().sprite = continueKillIcon;
            Revenge.GetComponent<SpriteRenderer>().sprite = RevengeIcon;
        }

        public void SetMyUnit()
        {
            MyUnit.SetActive(true);
            ConsecutiveKill.SetActive(false);
            Revenge.SetActive(false);
        }
        public void DeactiveStateIcons()
        {
            MyUnit.SetActive(false);
            ConsecutiveKill.SetActive(false);
            Revenge.SetActive(false);
        }
        public void SetConsecutiveKill()
        {
            MyUnit.SetActive(false);
            ConsecutiveKill.SetActive(true);
            Revenge.SetActive(false);
        }
        public void SetRevenge()
        {
            MyUnit.SetActive(false);
            ConsecutiveKill.SetActive(false);
            Revenge.SetActive(true);
        }

        /// <summary>
        /// The list order is ConsecutiveKill, MyUnit, Revenge, not the field order: index 0 is
        /// ConsecutiveKill.
        /// </summary>
        public List<GameObject> GetList()
        {
            if (objList == null)
            {
                objList = new List<GameObject>();
                objList.Add(ConsecutiveKill);
                objList.Add(MyUnit);
                objList.Add(Revenge);
            }
            return objList;
        }
    }
