/*
 * Sets an Image's sprite. With overlay on, both images show, main idle and overlay event, whatever
 * setIdle says. Otherwise the overlay, if assigned, is hidden and setIdle picks the main sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconSwitcher : MonoBehaviour
{
	public Image mainImage;
	public Image overlayImage;
	public Sprite idleIcon;
	public Sprite eventIcon;
	public bool overlay;

	public void SetIcon(bool setIdle)
	{
		if (overlay)
		{
			mainImage.gameObject.SetActive(true);
			overlayImage.gameObject.SetActive(true);
			mainImage.sprite = idleIcon;
			overlayImage.sprite = eventIcon;
		}
		else
		{
			mainImage.gameObject.SetActive(true);
			if (overlayImage) overlayImage.gameObject.SetActive(false);

			if (setIdle) mainImage.sprite = idleIcon;
			else mainImage.sprite = eventIcon;
		}
	}
}
