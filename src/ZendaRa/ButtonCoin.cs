/*
 * Makes a button a purchase paid in coins. Init binds a ZendaRaObject, shows its GoldNeed, and
 * binds a click that spends coins and runs successEvent, or pushes tip "14" when coins fall short.
 * It then calls goldRefresh once to color the price. While the button is enabled, the GoldRefresh
 * event recolors the price, red below the cost and green otherwise.
 */
using UnityEngine;

using UnityEngine.UI;

using System;
namespace ZendaRa
{
	/// <summary>
	/// 金币按钮
	/// </summary>
	public class ButtonCoin : MonoBehaviour
	{
		public Text coinText;
		public Text coinDescribeText;
		public Image coinImg;
		private ZendaRaObject zendaRaObject;

		/// <summary>
		/// 金币刷新
		/// </summary>
		void OnEnable ()
		{
			Singleton<XJEventManager>.Instance.AddListener ("GoldRefresh", goldRefresh);
		}

		/// <summary>
		/// 金币刷新
		/// </summary>
		void OnDisable ()
		{
			Singleton<XJEventManager>.Instance.RemoveListener ("GoldRefresh", goldRefresh);
		}

		/// <summary>
		/// 金币刷新
		/// </summary>
		private void goldRefresh (object sender, EventArgs args)
		{
            if (zendaRaObject == null)
            {
                return;
            }
            if (GameData.Instance.profileList[0].Coins < zendaRaObject.GoldNeed)
            {
                coinText.color = Color.red;
            }
            else
            {
                coinText.color = Color.green;
            }

        }

		public void Init (ZendaRaObject zendaRaObject, Action successEvent, bool isFullLevel = false)
		{
			if (zendaRaObject == null) {
				return;
			}
			this.zendaRaObject = zendaRaObject;
			Button button = GetComponent<Button> ();
			if (button == null) {
				Debugx.LogError ("CoinButton 为空");
				return;
			}

			if (coinText != null) 
			{
			}

            coinText.text = zendaRaObject.GoldNeed + string.Empty;

            // Old handlers are removed so that rebinding the same button still charges only once
            // per click.
            button.onClick.RemoveAllListeners ();
			button.onClick.AddListener (() => {
                AudioManager.Instance.PlayTone("UI_Click");
				if (GameData.Instance.profileList [0].Coins >= zendaRaObject.GoldNeed) {
					GameData.Instance.profileList [0].Coins -= zendaRaObject.GoldNeed;
                    if (successEvent != null)
                        successEvent();
				} else {
					
                    Singleton<ContextManager>.Instance.Push(new CommonTipContext("14", false, false, true));
                }
            });

            // Called directly with null arguments, which the handler does not read, so the color
            // is correct before any GoldRefresh event arrives.
            goldRefresh(null, null);
		}
	}
}
