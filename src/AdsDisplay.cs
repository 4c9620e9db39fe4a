/*
 * Shows the profile's ad-credit count in coinText and turns watchAdsBtn clicks into reward ads.
 * Each finished ad adds one credit and redraws the count, and while the object is enabled the text
 * also follows the profile's adsRefreshEvent.
 */
using UnityEngine;
using UnityEngine.UI;
using ZendaRa;

/// <summary>
/// 广告显示和观看广告
/// </summary>
public class AdsDisplay : MonoBehaviour {
    public Text coinText;
    public Button watchAdsBtn;
    // Use this for initialization
    void Start () {
        Refresh();
        watchAdsBtn.onClick.RemoveAllListeners();
        watchAdsBtn.onClick.AddListener(watchAds);

    }

    void watchAds()
    {
        AudioManager.Instance.PlayTone("UI_Click");
        // A reward ad is shown only when the context returned by PeekOrNull is not a
        // BuyCoinContext, so clicks made while that context is current do nothing beyond the
        // sound.
        BuyCoinContext buyCoin = Singleton<ContextManager>.Instance.PeekOrNull() as BuyCoinContext;
        if (buyCoin==null)
        {
            PluginManager.Instance.ShowRewardAds(adsFinshed);
        }
        
    }

    void adsFinshed()
    {
        GameData.Instance.profileList[0].Ads++;
        Refresh();
    }

    public void Refresh()
    {
        if (coinText != null)
        {
            coinText.text = GameData.Instance.profileList[0].Ads.ToString();

        }

    }

    private void OnEnable()
    {
        Refresh();
        GameData.Instance.profileList[0].adsRefreshEvent += Refresh;
    }
    private void OnDisable()
    {
        if (GameData.Instance != null)
        {
            GameData.Instance.profileList[0].adsRefreshEvent -= Refresh;

        }

    }
}
