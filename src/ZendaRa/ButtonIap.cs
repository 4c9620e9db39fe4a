/*
 * Binds a button to an in-app product: Init shows the product's PriceTag and, on each click, plays
 * the click sound and asks PluginManager to buy the product by its Id.
 */
using UnityEngine;

using UnityEngine.UI;


namespace ZendaRa
{
	/// <summary>
	/// 购买IAP点击
	/// </summary>
	public class ButtonIap : MonoBehaviour
	{
		public Text priceText;

		public void Init (IapProduct product)
		{
			priceText.text = product.PriceTag;
			Button button = GetComponent<Button> ();
			if (button == null) {
				Debugx.LogError ("CoinButton 为空");
				return;
			}
				
			button.onClick.RemoveAllListeners ();
			button.onClick.AddListener (() => {
                AudioManager.Instance.PlayTone("UI_Click");
                PluginManager.Instance.BuyProduct (product.Id);
			});
           


        }
	}
}
