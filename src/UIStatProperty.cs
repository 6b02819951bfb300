using UnityEngine;

public class UIStatProperty : MonoBehaviour
{
    public eProperty statProperty;
    public UILabel _after;
    public UILabel _before;
    public UILabel _stateTextLabel;
    public UILabel _addVallue;

    /// <summary>
    /// Set up ui
    /// </summary>
    /// <param name="afterValue"></param>
    /// <param name="beforeValue"></param>
    /// <param name="property"></param>
    public void Setup(float afterValue, float beforeValue, eProperty property)
    {
        // Every Setup overload activates the item and its name label first, which undoes a
        // previous SetHide.
        SetActive();

        if (_after != null)
            _after.text = string.Format(BLUtils.GetFloatStringFormat(), afterValue);

        if (_before != null)
            _before.text = string.Format(BLUtils.GetFloatStringFormat(), beforeValue);

        // Shows the difference, e.g. after 12.5 and before 10 display 2.5 in the add-type format.
        if (_addVallue != null)
            _addVallue.text = string.Format(BLUtils.GetFloatStringFormatAddTypeSample(), afterValue - beforeValue);

        SetupPropertyName(property);
    }

    /// <summary>
    /// Set up add value
    /// </summary>
    /// <param name="addValue"></param>
    /// <param name="property"></param>
    public void SetupAddValue(float addValue, eProperty property)
    {
        SetActive();

        if (_addVallue != null)
            _addVallue.text = string.Format(BLUtils.GetFloatStringFormatAddTypeSample(), addValue);

        SetupPropertyName(property);
    }
    
    /// <summary>
    /// Set up ui
    /// </summary>
    /// <param name="currentValue"></param>
    public void Setup(float currentValue)
    {
        SetActive();

        if (_after != null)
            _after.text = string.Format(BLUtils.GetFloatStringFormat(), currentValue);
        
        // Uses the inspector-assigned property, because this overload takes none.
        SetupPropertyName(statProperty);
    }

    /// <summary>
    /// Set up ui
    /// </summary>
    /// <param name="afterValue"></param>
    /// <param name="beforeValue"></param>
    /// <param name="property"></param>
    public void Setup(float afterValue, string beforeValue, eProperty property)
    {
        SetActive();

        if (_after != null)
            _after.text = string.Format(BLUtils.GetFloatStringFormat(), afterValue);

        if (_before != null)
            _before.text = beforeValue;

        SetupPropertyName(property);
    }

    /// <summary>
    /// Set up only after value
    /// </summary>
    /// <param name="afterValue"></param>
    /// <param name="property"></param>
    public void Setup(float afterValue, eProperty property)
    {
        SetActive();

        if (null != _after)
            _after.text = string.Format(BLUtils.GetFloatStringFormat(), afterValue);

        SetupPropertyName(property);
    }
    
    /// <summary>
    /// Setup property name
    /// </summary>
    /// <param name="property"></param>
    private void SetupPropertyName(eProperty property)
    {
        // The property is stored, so the overload that takes only a current value reuses the last
        // one shown.
        statProperty = property;
        if (null != _stateTextLabel)
            _stateTextLabel.text = BLUtils.GetPropertyName(property);
    }

    /// <summary>
    /// Set active ui item
    /// </summary>
    private void SetActive()
    {
        this.gameObject.SetActive(true);

        if (null != _stateTextLabel)
            _stateTextLabel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Set hide
    /// </summary>
    /// <param name="isShowTextLabel"></param>
    public void SetHide(bool isShowTextLabel = true)
    {
        this.gameObject.SetActive(false);

        // Despite the parameter name, true hides the name label as well.
        if (isShowTextLabel && null != _stateTextLabel)
            _stateTextLabel.gameObject.SetActive(false);
    }

}
