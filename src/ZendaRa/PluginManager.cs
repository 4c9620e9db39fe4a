using UnityEngine;
using System;

namespace ZendaRa
{
    /// <summary>
    /// Bridge to the outside plug-ins on the framework object: rewarded ads and in-app purchases.
    /// </summary>
    public class PluginManager : MonoBehaviour
    {
        public static PluginManager Instance;
        private StorePlugin.Store store;

        void Awake()
        {
            Instance = this;
            store = new StorePlugin.Store();
        }

        /// <summary>
        /// Plays a rewarded ad and calls onWatched once it was watched to the end; a skipped ad
        /// gives nothing.
        /// </summary>
        public void ShowRewardAds(Action onWatched)
        {
            AdPlugin.RewardedAd.Show(watched =>
            {
                if (!watched)
                {
                    Debugx.Log("Rewarded ad skipped, no reward");
                    return;
                }
                if (onWatched != null)
                    onWatched();
            });
        }

        /// <summary>
        /// Buys the IapProduct with this id through the store by its IapKey. A paid purchase adds
        /// the diamondCount of the RechargeData row named by the product's ObjectId to the
        /// profile's Coins; an unpaid one grants nothing.
        /// </summary>
        public void BuyProduct(string productId)
        {
            IapProduct product = GameData.Instance.iapProductDictionary[productId];
            store.Purchase(product.IapKey, (productKey, paid) =>
            {
                if (!paid)
                {
                    Debugx.Log("Purchase not paid, nothing granted: " + productKey);
                    return;
                }
                GameData.Instance.profileList[0].Coins += GameData.Instance.rechargeDataDictionary[product.ObjectId].diamondCount;
            });
        }
    }
}
