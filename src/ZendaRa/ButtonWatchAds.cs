/*
 * Binds a button to a reward ad. Each click plays the click sound and shows an ad, and when the ad
 * completes, the profile's Ads credits rise by one before successEvent runs.
 */
using UnityEngine;

using UnityEngine.UI;
using System;

namespace ZendaRa
{
	public class ButtonWatchAds : MonoBehaviour
	{
		const string adsUnAvailableKey = "19";
		private string adsAvailableKey = string.Empty;
		public Button button;
		public Text buttonText;

		public void Init (string ltlocalizationKey, Action successEvent)
		{
            adsAvailableKey = ltlocalizationKey;
			// Handlers are attached to the Button component looked up here on this object, not to
			// the serialized button field.
			Button button = GetComponent<Button> ();
			if (button == null) {
				Debugx.LogError ("Ads Button 为空");
				return;
			}
				
			button.onClick.RemoveAllListeners ();
			button.onClick.AddListener (() => {
                //激励广告
                 AudioManager.Instance.PlayTone ("UI_Click");
				PluginManager.Instance.ShowRewardAds(() =>
                {
                    GameData.Instance.profileList[0].Ads++;
                    if (successEvent != null)
                        successEvent();
                });
			});

		}
	}
}
