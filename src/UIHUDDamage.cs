using UnityEngine;

public class UIHUDDamage : MonoBehaviour {

    public UILabel _label;
	public UISprite _sprite;
    public Animator _animator;
    
	public void RunDisplayString(string Data)
	{
		if (_label != null)
			_label.text = Data;
	}

	public void AddLabelDetph(int sprite, int label)
	{
		// Adds to the current depths, so repeated calls on a pooled item accumulate.
		if (_sprite != null)
			_sprite.depth += sprite;

		if (_label != null)
			_label.depth += label;
	}
}
