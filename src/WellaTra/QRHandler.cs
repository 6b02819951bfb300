/*
 * Drives a QR panel found under the scene object QRCanvas. Start caches the panel's children,
 * wires the close button to call QRCancel and hide the panel, and sets the static instance, so
 * ShowQR must not run before Start. ShowQR reads a JSON status and, by state_code, shows a decoded
 * base64 image, a message, a timed close or a fixed error text.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace WellaTra
{
	class QRHandler : MonoBehaviour
	{
		public static QRHandler instance;
		GameObject go;
		GameObject QRPanel;
		GameObject QRCloseButton;
		GameObject QRImage;
		GameObject QRText;

        /// <summary>
        /// Convert.FromBase64String throws FormatException on bad input; LoadImage resizes the
        /// 200x200 texture to the decoded image's size, and the sprite covers the whole texture
        /// with a bottom-left pivot.
        /// </summary>
        private Sprite Base64ToTexter2d(string Base64STR)
        {
            var texture = new Texture2D(200, 200);
            var bytes = System.Convert.FromBase64String(Base64STR);
            texture.LoadImage(bytes);
            var mySprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
            return mySprite;
        }
		void Start()
		{
			instance = this;
			go = GameObject.Find("QRCanvas");
			QRPanel = go.transform.Find("QRPanel").gameObject;
			QRCloseButton = QRPanel.transform.Find("QRCloseButton").gameObject;
			QRImage = QRPanel.transform.Find("QRImage").gameObject;
			QRText = QRPanel.transform.Find("QRText").gameObject;

			QRCloseButton.GetComponent<Button>().onClick.AddListener(delegate () {
				WellaTra.PlatformGame.game().QRCancel();
				QRPanel.SetActive(false);
			});
			// Positions are in screen pixels: the button sits 15 px in from the top-right corner,
			// and the image and text are centred, e.g. at (960, 540) on a 1920x1080 screen.
			QRCloseButton.GetComponent<Transform>().position = new Vector3(Screen.width - 15, Screen.height - 15);
			QRImage.GetComponent<Transform>().position = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f);
			QRText.GetComponent<Transform>().position = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f);
		}
		public void ShowQR(string json)
		{
			JsonData parsedataObject = JsonMapper.ToObject(json);
			// All three fields must be present with matching JSON types for these casts to
			// succeed.
			int state_code = (int)parsedataObject["state_code"];
			string data = (string)parsedataObject["data"];
			string message = (string)parsedataObject["message"];
			switch (state_code)
			{
				// Each pair of codes is handled alike; these two show the image and hide any
				// earlier text.
				case 103:
				case 303:
					QRPanel.SetActive(true);
					QRText.SetActive(false);
                    QRImage.GetComponent<Image>().sprite = Base64ToTexter2d(data);
					break;
				case 104:
				case 304:
					QRText.GetComponent<Text>().text = message;
					QRText.SetActive(true);
					break;
				case 105:
				case 305:
					// The message stays visible for two seconds before the panel is hidden.
					StartCoroutine(CloseQR(message));
					break;
				case 106:
				case 306:
					QRText.GetComponent<Text>().text = "二维码已过期，请关闭后重新打开";
					QRText.SetActive(true);
					break;
				default:
					QRText.GetComponent<Text>().text = "二维码错误，请关闭后重新打开";
					QRText.SetActive(true);
					break;
			}
		}

		private IEnumerator CloseQR(string message)
		{
			QRText.GetComponent<Text>().text = message;
			QRText.SetActive(true);
			yield return new WaitForSeconds(2.0f);
			QRPanel.SetActive(false);
		}


		public void TestQR()
		{
			// Shows this fixed image the same way as codes 103 and 303.
			string data = "iVBORw0KGgoAAAANSUhEUgAAAMgAAADIAQAAAACFI5MzAAABXklEQVR42u2YQW7EIAxFzYpj5KZAbsoxsorr/00m06jdVJXsxUQjlPCycMD/24zob5d8yB/JIXYV1f3YRlW1ERNbDrIpp3edRWfHDXgSMsSfpDPw/ZCSivBp1MmlTUZsLZl/Z81FuNvSLP/qT3kQSagSm7h+D/1EknVNDxkifvhOIEHUiLSJu4u0OlvNQWAq6gZzMiVt27MQm7iFi22HUDQHsX22vDNZ0PnwFm9SkCWOFa+9eOdBOHF9mOfJKhfCrMxBlg2j0mItkYbDow4nFIcvpMXugV+7HU1YwVhjbWmp5ePSdjhhNXPVeib6zichb40JHJoizkJ2Bu51zN2lSRZyijcCr3G7VRJLdGVf8cBhz7TADOTuntDZiXfHmoSw66Q3F3caH3OQ95NE50dILoLxZIvX+R2piJdceDOOFFnIajnZraOHep63A8kylc5qZnVjyHf9BJLP/1X/S74AhiAMAcypenwAAAAASUVORK5CYII=";
			QRPanel.SetActive(true);
			QRText.SetActive(false);
			QRImage.GetComponent<Image>().sprite = Base64ToTexter2d(data);
		}
	}
}
