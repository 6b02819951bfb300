/*
 * Displays six stats, each through an array of labels. Label 0 holds the base value and an
 * optional label 1 holds the bonus. All six setters share LabelSet.
 */
using UnityEngine;

public class UIHeroStatInfo : MonoBehaviour
{
    public UILabel[] _labelPhysical_Att;
    public UILabel[] _labelMagic_Att;
    public UILabel[] _labelPhysical_Def;
    public UILabel[] _labelMagic_Def;
    public UILabel[] _labelHp;
    public UILabel[] _labelMp;

    public void SetPhysicalAtt(float baseValue, float AddValue)
    {
        LabelSet(_labelPhysical_Att, baseValue, AddValue);
    }

    public void SetPhysicalDef(float baseValue, float AddValue)
    {
        LabelSet(_labelPhysical_Def, baseValue, AddValue);
    }

    public void SetMagicAtt(float baseValue, float AddValue)
    {
        LabelSet(_labelMagic_Att, baseValue, AddValue);
    }

    public void SetMagicDef(float baseValue, float AddValue)
    {
        LabelSet(_labelMagic_Def, baseValue, AddValue);
    }

    public void SetHp(float baseValue, float AddValue)
    {
        LabelSet(_labelHp, baseValue, AddValue);
    }

    public void SetMp(float baseValue, float AddValue)
    {
        LabelSet(_labelMp, baseValue, AddValue);
    }
    
    /// <summary>
    /// An empty array is skipped. Values use two decimals, so a base of 12.5 shows "12.50" and a
    /// bonus of 3 shows "(+3.00)".
    /// </summary>
    private void LabelSet(UILabel[] label, float baseValue, float AddValue)
    {
        if (label.Length <= 0)
            return;

        label[0].text = string.Format("{0:N2}", baseValue);

        if(label.Length > 1)
        {
            // A bonus of exactly zero hides the second label instead of printing "(+0.00)".
            if(AddValue == 0)
            {
                label[1].gameObject.SetActive(false);
            }
            else
            {
                label[1].gameObject.SetActive(true);
                label[1].text = string.Format("(+{0:N2})", AddValue);
            }
            
        }
    }
}
