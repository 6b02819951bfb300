/*
 * At Start, assigns an atlas to this object's UISprite when both names are set and the sprite has
 * no atlas yet; a sprite that already has an atlas is left unchanged.
 */
using UnityEngine;

public class DownLoadAssetBundleSpriteLoader : MonoBehaviour
{
    [SerializeField]
    public string _spriteName = null;
    [SerializeField]
    public string _atlasName = null;

    UISprite _sprite = null;

    void Start()
    {
        if (string.IsNullOrEmpty(_atlasName) || string.IsNullOrEmpty(_spriteName))
        {
            return;
        }

        _sprite = gameObject.GetComponent<UISprite>();
        if (_sprite == null || _sprite.atlas != null)
        {
            return;
        }

        BLUtils.NGUISpriteChangeWithAtlas(_atlasName, _sprite, _spriteName, false);
    }
}
