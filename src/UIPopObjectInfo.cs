/*
 * Shows a description and a numeric text on two labels, and destroys its own object on Exit.
 */
using UnityEngine;

using ConstValues;

public class UIPopObjectInfo : MonoBehaviour 
{
	public UILabel  _labelDec;
	public UILabel  _labelNumerical;

    public void SetData(string dec, string numerical)
    {
        _labelDec.text = dec;
        _labelNumerical.text = numerical;
	}

	public void Exit()
	{
		Destroy( gameObject );
	}
}
