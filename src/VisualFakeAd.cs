/*
 * Drives one placeholder ad on screen: it counts up to rewardTime before showing the claim button,
 * and sends close or reward clicks back to the native fake that FakeAdsManager.ShowAd gave it.
 */
using Galdara.Ads;
using UnityEngine;
using UnityEngine.UI;

public class VisualFakeAd : MonoBehaviour
{
    private IAdNativeFake _nativeRef;
    public IAdNativeFake nativeRef { get => _nativeRef; 
        set { 
            _nativeRef = value;          
        }
    }

    public float rewardTime;

    public GameObject claimRewardButton;
    public Text countdownTimer;

    private float rewardShowInstant;

    private float elapsedTime;
    

    // Update is called once per frame
    void Update()
    {
        // Counting runs only while the claim button is hidden; with rewardTime 5 the text reads
        // like 2.5/5 until elapsedTime reaches 5, then the button shows and the countdown hides,
        // which stops counting.
        if (!claimRewardButton.activeInHierarchy)
        {
            elapsedTime += Time.deltaTime;
            if (elapsedTime >= rewardTime)
            {
                claimRewardButton.SetActive(true);
                countdownTimer.gameObject.SetActive(false);
                return;
            }
            countdownTimer.text = elapsedTime.ToString() + "/" + rewardTime;
        }
    }

    public void CloseAd()
    {
        ProcessClosedCall();
    }

    public void GotReward()
    {
        // Calls the reward callback, if one is set, before closing.
        if (_nativeRef.rewardedRef.rewardUser != null) _nativeRef.rewardedRef.rewardUser();
        ProcessClosedCall();
    }

    private void ProcessClosedCall()
    {
        // Closing a banner spawns a new banner visual through the manager instead of notifying the
        // native fake; other ad types report the close.
        if (_nativeRef.banner == true)
            FakeAdsManager.CreateVisualBanner(_nativeRef.bannerRef);
        else
            _nativeRef.NotifyClosed();
    }

    public void Show(bool background = false)
    {
        // Background mode swaps this object for a newly created banner visual; otherwise the
        // Animation is stopped and replayed from the start.
        if (background)
        {
            FakeAdsManager.CreateVisualBanner(_nativeRef.bannerRef);
            Destroy(gameObject);
        }
        else
        {
            GetComponent<Animation>().Stop();
            GetComponent<Animation>().Play();
        }
    }
}
