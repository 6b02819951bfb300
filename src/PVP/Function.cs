using UnityEngine;

namespace PVP
{
    public static class Function
    {
        /// <summary>
        /// Takes any value and does nothing.
        /// </summary>
        public static void Empty(object o)
        {
        }
    }
}
