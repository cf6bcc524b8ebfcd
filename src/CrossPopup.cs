/*
 * Shows a cross-promotion banner popup, walking through the banner list that CrossManager holds by
 * index. On enable, it builds a local file path from the current banner URL and skips banners
 * whose file is missing or cannot be decoded. It then scales the loaded image to fit a reference
 * resolution and advances the shared index. When no banner can be shown, the popup deactivates
 * itself. Clicking reports the shown banner's package and moves on to the next banner.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System;

public class CrossPopup : MonoBehaviour {

	[SerializeField] private Image _imgButton;

	void OnEnable() {
		if( !checkPopupProcess() )	{
			backkey ();
		}
	}

	private bool checkPopupProcess()	{
		if( CrossManager.Instance.getCrossOn() )	{
			int number = CrossManager.Instance.getCrossCnt ();
			int idx = CrossManager.Instance.getCrossIndex ();
			string url = CrossManager.Instance.getCrossUrl ( idx );
			// The file name is the URL text after the last slash, so ".../b.png" is looked up as
			// persistentDataPath/b.png.
			string file = url.Substring ( url.LastIndexOf ( "/" ) + 1 );

			bool isExist = false;
			string path = null;

			path = Application.persistentDataPath ;
			path = string.Format( "{0}/{1}", path, file );
			if ( File.Exists (path) ) {
				isExist = true;
			}
			if (isExist == true) {
				if (!CrossManager.Instance.isCrossPush) {
					if( !loadTextureFromFile(ref _imgButton, path) )	{
						// An undecodable banner is skipped, so the next call tries the next one.
						CrossManager.Instance.setCrossIndex (idx + 1);
						if (idx + 1 >= number) {
							CrossManager.Instance.setCrossOn (false);
						}
						return false;
					}

					_imgButton.SetNativeSize ();

					if (CrossManager.Instance.isCrossPush == false) {
						// just banner 
						Vector2 refResolution = getReferenceResolution();
						float scaleX = refResolution.x / _imgButton.rectTransform.sizeDelta.x;
						float scaleY = refResolution.y / _imgButton.rectTransform.sizeDelta.y;
						// Taking the smaller ratio fits the banner inside the reference size
						// without changing its aspect ratio: a 360x800 image at 720x1280 gives
						// ratios 2 and 1.6, so it becomes 576x1280.
						float scale  = (scaleX<scaleY) ? scaleX : scaleY;
						Vector2 newSize = _imgButton.rectTransform.sizeDelta * scale;
						_imgButton.rectTransform.sizeDelta = newSize;
					}										
				}


			} else {
				idx ++;
				CrossManager.Instance.setCrossIndex (idx);

				if (idx >= number ) {
					CrossManager.Instance.setCrossOn (false);
				}

				// Each retry moves the index on by one, and the chain ends once getCrossOn reports
				// off or a file is found.
				return checkPopupProcess ();
			}

			// The index moves past the banner just shown, which is why OnClick reads the index
			// minus one.
			idx ++;
			CrossManager.Instance.setCrossIndex (idx);
			if (idx >= number) {
				CrossManager.Instance.setCrossOn (false);
			}

			return true;
		}

		return false;
	}

	/// <summary>
	/// Tries the next banner and hides the popup if none can be shown.
	/// </summary>
	public bool backkey()	{
		if( !checkPopupProcess() )	{
			ClosePopup ();
		}

		return true;
	}

	public void OnClick() {
		int idx = CrossManager.Instance.getCrossIndex () - 1;
		string trackingpackage = CrossManager.Instance.getCrossPackage ( idx );

		hNetworkMessage.getInstance.JniMessageStr(  (int)MSG_KIND.MSG_MOREGAME, trackingpackage );

		if (!checkPopupProcess())	{
			backkey();
		}
	}

	private Vector2 getReferenceResolution()	{
		Vector2 scaledSize = UISafearea.scaledResolution;
		if (scaledSize.Equals (Vector2.zero)) {
			// This fallback size is used while the safe-area resolution is still zero.
			return new Vector2 (720f, 1280f);
		} else {
			return scaledSize;
		}
	}

	public bool loadTextureFromFile(ref Image image, string path) {
		Texture2D   texture = null;

		if (File.Exists (path)) {
			byte[] textureBytes = File.ReadAllBytes (path);

			if (textureBytes.Length > 0) {
				// LoadImage replaces the 2x2 placeholder size with the decoded image's dimensions.
				texture = new Texture2D (2, 2);
				if( !texture.LoadImage(textureBytes) )	{
					return false ; 
				}
				texture.filterMode = FilterMode.Bilinear;
				image.sprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
				return true;
			}
		}
		
		return false; 
	}

	public void ClosePopup() {
		gameObject.SetActive (false);
	}
}
