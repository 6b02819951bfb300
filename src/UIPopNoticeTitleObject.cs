/*
 * Fills one notice row with either a text body or a downloaded image, chosen by whether the notice
 * has an image URL. It can also play the row's tweens.
 */
using UnityEngine;

public class UIPopNoticeTitleObject : MonoBehaviour
{
    public UILabel _titleLabel;

    //text - none = 0
    public GameObject _textOffset;
    public UILabel _textLabel;

    //texture
    public GameObject _bannerOffset;
    public DownLoadTextureSave _downloader;
    public GameObject _bannerParent;


    public void Setup(PacketModel.NoticeList data)
    {
        bool isText = IsTextContent(data);

        _titleLabel.text = data.desc_title_name;
        _bannerOffset.SetActive(!isText);
        _textOffset.SetActive(isText);

        if (isText)
        {
            _textLabel.text = data.desc_content;
        }
        else
        {
            // After the download finishes, the image holder is moved under _bannerParent.
            _downloader.AutoDownLoadAndAttachTex(data.desc_img_url, data.version_code.ToString(), _bannerOffset, () =>
            {
                _bannerOffset.transform.parent = _bannerParent.transform;
            }, true);
        }
    }

    private bool IsTextContent(PacketModel.NoticeList data)
    {
        // A missing image URL, or the string "0", means text content.
        return string.IsNullOrEmpty(data.desc_img_url) || data.desc_img_url.Equals("0");
    }

    public void PlayTween()
    {
        UIPlayTween[] playTweens = GetComponentsInChildren<UIPlayTween>();

        foreach (UIPlayTween tween in playTweens)
        {
            tween.Play(true);
        }
    }
}
