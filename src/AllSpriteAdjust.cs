/*
 * Pushes ColorValue onto the _target sprite in any frame where it differs from the last applied
 * color.
 */
using UnityEngine;

public class AllSpriteAdjust : MonoBehaviour
{
    public UISprite _target;
    public Color ColorValue = new Color(1, 1, 1, 1);
    Color OldColorValue = new Color(1, 1, 1, 1);

    private void Update()
    {
        if (ColorValue != OldColorValue)
        {
            OldColorValue = ColorValue;

            _target.color = ColorValue;
        }
    }
}
