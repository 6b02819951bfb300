/*
 * Holds a width and a height as serialized values, with no behavior.
 */
using UnityEngine;

namespace UIDataModel
{
    public class UIGridSector : MonoBehaviour
    {
        public float Width;
        public float Height;
    }
}
