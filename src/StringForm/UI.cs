/*
 * A plain holder for a UI string's type, key, current text and per-language array, with no logic
 * of its own.
 */
using UnityEngine;

namespace StringForm
{
    public class UI
    {
        public UI()
        {
        }

        public string Type { get; set; }
        public string Key_Value { get; set; }
        public string CurText { get; set; }
        public string[] Data;
    }
}
