/*
 * Drives the app's mobile ads for a Unity scene: one component owns two banners, three
 * interstitials and the shared rewarded-video object, and other managers call it to preload, show
 * and hide them. Init must run first, because it initializes the SDK, creates and wires every ad
 * object, and requests the first ads. Banner and interstitial calls return early until then, but
 * the rewarded-video calls expect Init to have run. isRemovedAds gates every banner and
 * interstitial call, and the banner load callbacks re-hide banners the current UI should not show.
 * For rewarded videos, the caller sets adRequestType and calls LoadRewardAD, which shows the ad at
 * once or polls through coroutines behind MenuManager's black wait frame; the Rewarded handler
 * then grants gold or continues the game, and isLoadingAd locks out repeated requests in between.
 */
using GoogleMobileAds.Api;
using System.Collections;
using UnityEngine;

/*
 * 정형화된 인터페이스 형식으로 광고 지급
 * 
 */
public class AdManager : MonoBehaviour
{
    // static instance 
    private static AdManager instance;

    private InterstitialAd interstitial; //아이템 구매 화면 진입, 게임 종료 페이지 진입, 다시 시작 버튼 등 시 띄우는 광고
    private InterstitialAd interstitialRank; //지역 팀이나 전체 유저 랭킹 구매 시 띄우는 광고
    private InterstitialAd interstitialTitle; //메인화면에서 스크린 터치 시 띄우는 광고
    private BannerView banner; //상단 배너 광고
    private BannerView quitBanner; //게임 일시 정지 후 종료하기 버튼 터치시 띄우는 광고
    private RewardBasedVideoAd rewardBasedVideo; //보상형 비디오 광고
    /// <summary>
    /// Set by SetAdRequestType before a rewarded video is shown, and read in
    /// HandleRewardBasedVideoRewarded to choose the reward.
    /// </summary>
    private DataMaster.AdRequestType adRequestType; //광고 요청 타입
    private bool isRemovedAds = false; //광고 보보기 여부
    /// <summary>
    /// While true, LoadRewardAD ignores calls. The retry coroutine, ADOpenDelay and the closed and
    /// left-application handlers set it; the loaded, opened, started and rewarded handlers and the
    /// delay coroutines clear it.
    /// </summary>
    private bool isLoadingAd = false; //광고 로딩중인지 여부(로딩 부하를 줄이고자 할 때 사용)

    /// <summary>
    /// Passed to MobileAds.Initialize in Init; the unit IDs below are each handed to the ad object
    /// or load call of the same kind.
    /// </summary>
    private string adAppId = "YOUR_ADMOB_APP_ID";
    private string bannerAdUnitId = "YOUR_BANNER_AD_UNIT_ID";
    private string quitBannerAdUnitId = "YOUR_QUIT_BANNER_AD_UNIT_ID";
    private string interstitialAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    private string interstitialRankAdUnitId = "YOUR_INTERSTITIAL_RANK_AD_UNIT_ID";
    private string interstitialTitleAdUnitId = "YOUR_INTERSTITIAL_TITLE_AD_UNIT_ID";

    // ADMOB - Ad Unit code Reward Video
    private string rewardVideoAdUnitId = "YOUR_REWARD_VIDEO_AD_UNIT_ID";

    // In Unity Editor - Ad App code
    private string adAppIdEditor = "unexpected_platform";

    /// <summary>
    /// Cycles through 0 to 4 via AddAdCount and is exposed read-only through AdCount.
    /// </summary>
    private int adCount = 0;

    public static AdManager getInstance
    {
        get
        {
            if (instance == null)
            {
                // The first access searches the scene and caches the result in the static field;
                // it stays null if the scene holds no AdManager.
                instance = FindObjectOfType(typeof(AdManager)) as AdManager;
            }

            return instance;
        }
    }

    public int AdCount
    {
        get { return adCount; }
    }

    #region Mono_Function
    // Use this for initialization
    void Start()
    {
    }
    #endregion  // Mono_Function

    #region AD
    // 초기화
    public void Init()
    {
        // Clears the reward lock so a fresh Init never starts blocked.
        isLoadingAd = false;

        // AdMob AD APP ID
        MobileAds.Initialize(adAppId);

        banner = new BannerView(bannerAdUnitId, AdSize.Banner, AdPosition.Top);
        banner.OnAdLoaded += OnLoadedBannerAD;

        // Medium-rectangle banner at the bottom, shown only while the exit popup is open (see
        // OnLoadedQuitBannerAD).
        quitBanner = new BannerView(quitBannerAdUnitId, AdSize.MediumRectangle, AdPosition.Bottom);
        quitBanner.OnAdLoaded += OnLoadedQuitBannerAD;

        interstitial = new InterstitialAd(interstitialAdUnitId);
        // Closing the ad and leaving the app both reload it, so the next LoadInterstitialAD
        // usually finds an ad ready.
        interstitial.OnAdClosed += OnCloseInterstitialAD;
        interstitial.OnAdLeavingApplication += OnCloseInterstitialAD;
        
        interstitialRank = new InterstitialAd(interstitialRankAdUnitId);
        interstitialRank.OnAdClosed += OnCloseInterstitialRankAD;
        interstitialRank.OnAdLeavingApplication += OnCloseInterstitialRankAD;
        
        interstitialTitle = new InterstitialAd(interstitialTitleAdUnitId);
        interstitialTitle.OnAdClosed += OnCloseInterstitialTitleAD;
        interstitialTitle.OnAdLeavingApplication += OnCloseInterstitialTitleAD;

        // The SDK's rewarded-video object is a shared instance, so the unit ID goes with each
        // LoadAd call instead. Handlers added here stack up if Init runs twice without
        // DestroyManager in between.
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

        // 광고 미리 요청 (배너, 전면 광고는 광고 제거 시 요청하지 않음).
        PreLoadBannerAD();
        // The quit banner is not requested here; PreLoadQuitBannerAD has to be called separately.
        PreLoadInterstitialAD();
        PreLoadInterstitialRankAD();
        PreLoadInterstitialTitleAD();
        // Not gated by isRemovedAds, so rewarded videos stay available after ads are removed.
        PreLoadRewardAD();
    }

    /// <summary>
    /// Affects only later calls. A banner already on screen stays visible until it is hidden or its
    /// load callback runs.
    /// </summary>
    public void SetRemoveAds(bool isOn)
    {
        isRemovedAds = isOn;
    }

    // Returns an ad request with custom ad targeting.
    private AdRequest CreateAdRequest()
    {
        // Each load call gets a new request with no extra parameters.
        return new AdRequest.Builder().Build();
    }

    /// <summary>
    /// 클리어나 실패 시, UI로 나갔을 때 일단 광고 창을 모두 숨길 목적으로 사용중. 개별 AD 창이 문제가 있다면 이 부분을 확인하도록 할 것.
    /// </summary>
    public void HideAllAds()
    {
        if( banner != null)
        {
            banner.Hide();
        }
        
        if (quitBanner != null)
        {
            quitBanner.Hide();
        }
    }

    /// <summary>
    /// Only requests an ad; OnLoadedBannerAD then decides whether the loaded banner may stay
    /// visible.
    /// </summary>
    public void PreLoadBannerAD()
    {
        if (isRemovedAds)
            return;

        if (banner == null)
            return;

        banner.LoadAd(CreateAdRequest());
    }

    /// <summary>
    /// Shows the existing banner and does not request a new ad.
    /// </summary>
    public void LoadBannerAD()
    {
        if (isRemovedAds)
            return;

        if (banner == null)
            return;

        banner.Show();
    }

    public void HideBannerAD()
    {
        if (banner == null)
            return;

        banner.Hide();
    }

    /// <summary>
    /// Called when a banner load completes. It hides the banner if ads are removed, the title UI is
    /// active, or the game is in game mode, and otherwise leaves it as it is.
    /// </summary>
    public void OnLoadedBannerAD(object sender, System.EventArgs args)
    {
        if (banner == null)
            return;

        if (isRemovedAds)
        {
            banner.Hide();
            return;
        }

        if ((MenuManager.getInstance.IsActiveTitleUI()))
        {
            banner.Hide();
            return;
        }

        //배너광고 Remove
        if (GameMaster.getInstance && GameMaster.getInstance.IsGameMode)
        {
            banner.Hide();
            return;
        }
    }

    //Quit BannerAD 
    public void PreLoadQuitBannerAD()
    {
        if (isRemovedAds)
            return;

        if (quitBanner == null)
            return;

        quitBanner.LoadAd(CreateAdRequest());
    }

    public void LoadQuitBannerAD()
    {
        if (isRemovedAds)
            return;

        if (quitBanner == null)
            return;

        quitBanner.Show();
    }

    public void HideQuitBannerAD()
    {
        if (quitBanner == null)
            return;

        quitBanner.Hide();
    }

    public void OnLoadedQuitBannerAD(object sender, System.EventArgs args)
    {
        if (quitBanner == null)
            return;

        if (isRemovedAds)
        {
            quitBanner.Hide();
            return;
        }

        //게임중이거나 타이틀 화면에서는 광고 제외함.
        if ((PlayerInfoManager.getInstance.IsGaming) || (MenuManager.getInstance.IsActiveTitleUI()) || (!MenuManager.getInstance.IsActivedExitPopup()))
        {
            quitBanner.Hide();
            return;
        }
    }

    /// <summary>
    /// Unsubscribes each handler before destroying its ad so no callback reaches this component
    /// afterward. The shared rewarded-video object is only unsubscribed, not destroyed.
    /// </summary>
    public void DestroyManager()
    {
        StopAllCoroutines();

        if (banner != null)
        {
            banner.OnAdLoaded -= OnLoadedBannerAD;
            banner.Destroy();
        }

        if (quitBanner != null)
        {
            quitBanner.OnAdLoaded -= OnLoadedQuitBannerAD;
            quitBanner.Destroy();
        }
        
        if (interstitial != null)
        {
            interstitial.OnAdClosed -= OnCloseInterstitialAD;
            interstitial.OnAdLeavingApplication -= OnCloseInterstitialAD;
            interstitial.Destroy();
        }

        if (interstitialRank != null)
        {
            interstitialRank.OnAdClosed -= OnCloseInterstitialRankAD;
            interstitialRank.OnAdLeavingApplication -= OnCloseInterstitialRankAD;
            interstitialRank.Destroy();
        }

        if (interstitialTitle != null)
        {
            interstitialTitle.OnAdClosed -= OnCloseInterstitialTitleAD;
            interstitialTitle.OnAdLeavingApplication -= OnCloseInterstitialTitleAD;
            interstitialTitle.Destroy();
        }

        if (rewardBasedVideo != null)
        {
            rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
            rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
            rewardBasedVideo.OnAdOpening -= HandleRewardBasedVideoOpened;
            rewardBasedVideo.OnAdStarted -= HandleRewardBasedVideoStarted;
            rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
            rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
            rewardBasedVideo.OnAdLeavingApplication -= HandleRewardBasedVideoLeftApplication;
        }
    }
    #endregion  // AD

    #region InterstitialAD
    public void PreLoadInterstitialAD()
    {
        if (interstitial == null)
            return;

        if (isRemovedAds)
            return;

        interstitial.LoadAd(CreateAdRequest());
    }

    public void LoadInterstitialAD()
    {
        if (isRemovedAds)
            return;

        if (interstitial == null)
            return;

        // If no ad is ready, this call shows nothing and only requests one for the next call.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            PreLoadInterstitialAD();
        }
    }

    public void OnCloseInterstitialAD(object sender, System.EventArgs args)
    {
        //일단 이어 하기
        PreLoadInterstitialAD();
    }
    #endregion  //InterstitialAD

    #region InterstitialRankAD
    public void PreLoadInterstitialRankAD()
    {
        if (isRemovedAds)
            return;

        if (interstitialRank == null)
            return;

        interstitialRank.LoadAd(CreateAdRequest());
    }

    public void LoadInterstitialRankAD()
    {
        if (isRemovedAds)
            return;

        if (interstitialRank == null)
            return;

        if (interstitialRank.IsLoaded())
        {
            interstitialRank.Show();
        }
        else
        {
            PreLoadInterstitialRankAD();
        }
    }

    public void OnCloseInterstitialRankAD(object sender, System.EventArgs args)
    {
        //일단 이어 하기
        PreLoadInterstitialRankAD();
    }
    #endregion  //InterstitialRankAD

    #region InterstitialTitleAD
    public void PreLoadInterstitialTitleAD()
    {
        if (isRemovedAds)
            return;

        if (interstitialTitle == null)
            return;

        interstitialTitle.LoadAd(CreateAdRequest());
    }

    /// <summary>
    /// Returns false when ads are removed or Init has not run; otherwise it reports the SDK's
    /// loaded state.
    /// </summary>
    public bool IsLoadedInterstitialTitleAD()
    {
        if (isRemovedAds)
            return false;

        if (interstitialTitle == null)
            return false;

        return interstitialTitle.IsLoaded();
    }

    public void LoadInterstitialTitleAD()
    {
        if (isRemovedAds)
            return;

        if (interstitialTitle == null)
            return;

        if (interstitialTitle.IsLoaded())
        {
            interstitialTitle.Show();
        }
        else
        {
            PreLoadInterstitialTitleAD();
        }
    }

    public void OnCloseInterstitialTitleAD(object sender, System.EventArgs args)
    {
        //일단 이어 하기
        PreLoadInterstitialTitleAD();
    }
    #endregion  //InterstitialTitleAD

    #region RewardAD
    public void SetAdRequestType(DataMaster.AdRequestType type)
    {
        adRequestType = type;
    }

    public void PreLoadRewardAD()
    {
        rewardBasedVideo.LoadAd(CreateAdRequest(), rewardVideoAdUnitId);
    }

    /// <summary>
    /// When a video is ready, ADOpenDelay runs alongside Show. Otherwise the retry coroutine polls
    /// for it.
    /// </summary>
    public void LoadRewardAD()
    {
        if (isLoadingAd == true)
            return;

        if (rewardBasedVideo.IsLoaded())
        {
            StartCoroutine(ADOpenDelay());
            rewardBasedVideo.Show();
        }
        else
        {
            StartCoroutine(RetryLoadRewardAds());
        }
    }

    /// <summary>
    /// Timeline: load request and lock at 0 s, black frame at 0.2 s, then ready checks at about
    /// 2.2, 3.2 and 4.2 s. If all three fail, ADFailDelay clears the frame and lock about 2 s
    /// later, roughly 6.2 s after the call.
    /// </summary>
    private IEnumerator RetryLoadRewardAds()
    {
        PreLoadRewardAD();
        isLoadingAd = true;

        yield return new WaitForSeconds(0.2f);
        MenuManager.getInstance.SetWaitFrameBlack(true);

        yield return new WaitForSeconds(2.0f);

        if (rewardBasedVideo.IsLoaded())
        {
            StartCoroutine(ADOpenDelay());
            rewardBasedVideo.Show();
            yield break;
        }

        yield return new WaitForSeconds(1.0f);

        if (rewardBasedVideo.IsLoaded())
        {
            StartCoroutine(ADOpenDelay());
            rewardBasedVideo.Show();
            yield break;
        }

        yield return new WaitForSeconds(1.0f);

        if (rewardBasedVideo.IsLoaded())
        {
            StartCoroutine(ADOpenDelay());
            rewardBasedVideo.Show();
        }
        else
        {
            StartCoroutine(ADFailDelay());
        }
    }

    /// <summary>
    /// Starting about 0.2 s after Show, it sets the lock and black frame for 0.5 s, then clears
    /// both.
    /// </summary>
    private IEnumerator ADOpenDelay()
    {
        yield return new WaitForSeconds(0.2f);

        isLoadingAd = true;
        MenuManager.getInstance.SetWaitFrameBlack(true);

        yield return new WaitForSeconds(0.5f);
        MenuManager.getInstance.SetWaitFrameBlack(false);
        isLoadingAd = false;
    }

    /// <summary>
    /// Releases the black frame and lock 2 s after a failed load or failed retry.
    /// </summary>
    private IEnumerator ADFailDelay()
    {
        yield return new WaitForSeconds(2.0f);
        MenuManager.getInstance.SetWaitFrameBlack(false);
        isLoadingAd = false;
    }

    private IEnumerator PlayRewardAD()
    {
        yield return null;
    }

    /// <summary>
    /// Can fire while RetryLoadRewardAds is still polling, which removes the black frame before the
    /// coroutine shows the ad.
    /// </summary>
    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        MenuManager.getInstance.SetWaitFrameBlack(false);
        isLoadingAd = false;
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // Can run at the same time as the retry coroutine; whichever finishes first clears the
        // frame and lock.
        StartCoroutine(ADFailDelay());
    }

    public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
    {
        MenuManager.getInstance.SetWaitFrameBlack(false);
        isLoadingAd = false;
    }

    public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
    {
        MenuManager.getInstance.SetWaitFrameBlack(false);
        isLoadingAd = false;
    }

    /// <summary>
    /// Requests the next video and keeps the lock set. The lock is released by
    /// HandleRewardBasedVideoLoaded or by ADFailDelay after a failed load.
    /// </summary>
    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        // 동영상 봄의 실패임. 다시 동영상 보게 해줘야 됨.
        PreLoadRewardAD();
        isLoadingAd = true;
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
    {
        // 동영상 봄의 실패임. 다시 동영상 보게 해줘야 됨.
        PreLoadRewardAD();
        isLoadingAd = true;
    }

    /// <summary>
    /// HeartCharge adds 300 gold while gaming and 200 otherwise, then runs the effect coroutine.
    /// ContinueGame calls Continue(true) if a GameMaster exists. Any other type only clears the
    /// frame and lock.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        MenuManager.getInstance.SetWaitFrameBlack(false);
        isLoadingAd = false;

        if (adRequestType == DataMaster.AdRequestType.HeartCharge)
        {
            PlayerInfoManager.getInstance.HideChargePopup();
            PlayerInfoManager.getInstance.AddGold((PlayerInfoManager.getInstance.IsGaming) ? 300 : 200);
            // Started by method name, so renaming PlayGoldRewardEffect breaks this call without a
            // compile error.
            StartCoroutine("PlayGoldRewardEffect");
        }
        else if (adRequestType == DataMaster.AdRequestType.ContinueGame)
        {
            if(GameMaster.getInstance)
            {
                GameMaster.getInstance.Continue(true);
            }
        }
    }

    /// <summary>
    /// Resets the ad buttons on the menu and store screens and closes the reward-step popup. While
    /// gaming, it also triggers the clear-screen gold button handler if a UIManager exists.
    /// </summary>
    public void OnFinishedRewardAd()
    {
        MenuManager.getInstance.SetWaitFrameBlack(false);
        isLoadingAd = false;

        // 광고 버튼 눌림 상태 복원. 
        MenuManager.getInstance.OnClickedAdButton();
        PlayerInfoManager.getInstance.OnClickedStoreAdButton();
        PlayerInfoManager.getInstance.HideRewardStepPopup();

        if (PlayerInfoManager.getInstance.IsGaming)
        {
            if (UIManager.getInstance)
            {
                UIManager.getInstance.OnClickedClearGoldButton();
            }
        }
    }

    /// <summary>
    /// Timeline: the popup shows at 0 s, the gold sound plays at 0.3 s, the frame and lock are
    /// cleared again at 0.6 s, and the popup hides at 2.0 s.
    /// </summary>
    private IEnumerator PlayGoldRewardEffect()
    {
        OnFinishedRewardAd();
        PlayerInfoManager.getInstance.ShowGoldRewardPopup();
        MenuManager.getInstance.SetWaitFrameBlack(false);
        isLoadingAd = false;

        yield return new WaitForSeconds(0.3f);

        AudioManager.getInstance.PlayGetGoldSE();
        MenuManager.getInstance.SetWaitFrameBlack(false);
        isLoadingAd = false;

        yield return new WaitForSeconds(0.3f);

        MenuManager.getInstance.SetWaitFrameBlack(false);
        isLoadingAd = false;

        yield return new WaitForSeconds(1.4f);

        PlayerInfoManager.getInstance.HideGoldRewardPopup();
    }
    #endregion  //RewardAD

    #region Counter
    public void ResetAdCount()
    {
        adCount = 0;
    }

    /// <summary>
    /// On the fifth call the count would reach 5, so it resets to 0; AdCount therefore never reads
    /// above 4.
    /// </summary>
    public void AddAdCount()
    {
        adCount++;

        if (adCount > 4)
        {
            ResetAdCount();
        }
    }
    #endregion
}
