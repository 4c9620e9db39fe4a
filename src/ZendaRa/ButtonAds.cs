/*
 * Turns a button into a purchase paid with ad credits. Init binds a ZendaRaObject, shows its
 * AdsNeed cost in red or green against the profile's Ads count, and replaces the click handlers. A
 * click deducts the cost and runs successEvent when the credits suffice, and otherwise pushes a
 * tip context. While the button is enabled, the RefreshAds event recolors the cost.
 */
using UnityEngine;

using UnityEngine.UI;
using System;
namespace ZendaRa
{
    /// <summary>
    /// Ads按钮
    /// </summary>
    public class ButtonAds : MonoBehaviour
    {
        public Text adsCoinText;
        public Text adsText;
        public Image coinImg;
        private ZendaRaObject zendaRaObject;

        void OnEnable()
        {
            Singleton<XJEventManager>.Instance.AddListener("RefreshAds", AdsRefresh);
        }

        void OnDisable()
        {
            Singleton<XJEventManager>.Instance.RemoveListener("RefreshAds", AdsRefresh);
        }

        private void AdsRefresh(object sender, EventArgs args)
        {
            // Shown in red while the ad credits cannot pay the cost, green otherwise; a button that
            // Init has not bound has no cost to show.
            if (zendaRaObject == null)
            {
                return;
            }
            if (GameData.Instance.profileList[0].Ads < zendaRaObject.AdsNeed)
            {
                adsCoinText.color = Color.red;
            }
            else
            {
                adsCoinText.color = Color.green;
            }
        }

        /// <summary>
        /// Returns before touching anything when zendaRaObject is null; when there is no Button
        /// component it returns with the object stored but no handler bound.
        /// </summary>
        public void Init(ZendaRaObject zendaRaObject, Action successEvent, bool isFullLevel = false)
        {
            if (zendaRaObject == null)
            {
                return;
            }
            this.zendaRaObject = zendaRaObject;
            Button button = GetComponent<Button>();
            if (button == null)
            {
                Debugx.LogError("CoinButton 为空");
                return;
            }

            if (GameData.Instance.profileList[0].Ads < zendaRaObject.AdsNeed)
            {
                adsCoinText.color = Color.red;
            }
            else
            {
                adsCoinText.color = Color.green;
            }
            adsCoinText.text = zendaRaObject.AdsNeed + string.Empty;

            // Clearing first keeps repeated Init calls from stacking handlers, so one click pays
            // only once.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() =>
            {
                AudioManager.Instance.PlayTone("UI_Click");
                // With 5 credits and a cost of 3, a click leaves 2 credits and runs successEvent;
                // with 2 credits nothing is spent and the tip with key "20" is shown.
                if (GameData.Instance.profileList[0].Ads >= zendaRaObject.AdsNeed)
                {
                    GameData.Instance.profileList[0].Ads -= zendaRaObject.AdsNeed;
                    adsCoinText.text = zendaRaObject.AdsNeed + string.Empty;
                    if (successEvent != null)
                        successEvent();
                }
                else
                {

                    Singleton<ContextManager>.Instance.Push(new CommonTipContext("20", true, false, false));
                }
            });


        }
    }
}
