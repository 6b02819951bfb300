/*
 * Sets a label up to scroll sideways through its panel, using the position tween it inherits.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class UILabelScrollTweener : TweenPosition
{
    public UIPanel _panel;

    public void StartScroll()
    {
        var label = gameObject.GetComponent<UILabel>();

        // A left pivot with free resizing makes the label's width match its text, and that width
        // is used for the distance.
        label.pivot = UIWidget.Pivot.Left;
        label.alignment = NGUIText.Alignment.Left;
        label.overflowMethod = UILabel.Overflow.ResizeFreely;

        // Moves left by the label width plus the panel width. For example, from.x 0 with a label
        // of 300 and a panel of 200 gives to.x -500. The z coordinate becomes 0.
        to = new Vector3(from.x - (label.width + _panel.width), from.y);

        enabled = true;
    }
}
