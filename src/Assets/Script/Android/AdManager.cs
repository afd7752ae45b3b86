/*
 * Routes the game's ad, reward and share requests to Android ad SDKs from one singleton object
 * that persists across scene loads. Awake registers and starts the i-Mobile spots, creates hidden
 * AdMob banners, hooks the Tapjoy events and initializes Unity Ads. Start configures AdColony and
 * attaches its availability and reward callbacks. ShowiMobileSpotIn and ShowiMobileBanner pick
 * AdMob when Define.IsEnglishLanguage() is true and i-Mobile otherwise. Rewarded video tries
 * AdColony, then Unity Ads, then a fallback dialog. Rewards from video and Tapjoy are added to the
 * "GAME_PLAY_POINT" preference, and video rewards also store a flag and timestamp that
 * IsVideoAdsEffectively reads to space out videos.
 */
using UnityEngine;
using System.Collections;
using System;

using UADE = UnityEngine.Advertisements;

public class AdManager : MonoBehaviour
{
    public enum BANNER_POS
    {
        LEFT,
        CENTER,
        RIGHT,
        MAX
    }

    public enum INTERSTITIAL_TYPE
    {
        RESULT,
        TITLE,

    };

    enum MOVIE_AD_TYPE
    {
        UNITY_ADS,
        APPLIPROMOTION,
        MAX
    }

    private bool mMovieAdShowFlg;
    private MOVIE_AD_TYPE mMovieAdShowNo;
    private int mNowMovieCheckNo;
    private readonly string PREF_NOW_MOVIE_AD_NO = "PREF_NOW_MOVIE_AD_NO";

    //i-Mobile用
    public string I_MOBILE_PUBLISHER_ID;
    public string I_MOBILE_MEDIA_ID;
    public string I_MOBILE_SPOT_IN_ID_0; //スポットインID リザルト用
    public string I_MOBILE_SPOT_IN_ID_1; //スポットインID タイトル用
    public string I_MOBILE_SPOT_BANNER_LEFT_ID;
    public string I_MOBILE_SPOT_BANNER_CENTER_ID;
    public string I_MOBILE_SPOT_BANNER_RIGHT_ID;
    public string I_MOBILE_SPOT_WALL_ID;
    public int I_MOBILE_PERCENTAGE; //インタースティシャル表示割合 0～100
    int miMobileBannerViewIdLeft;
    int miMobileBannerViewIdCenter;
    int miMobileBannerViewIdRight;

    //i-Mobile用
    public string I_MOBILE_SPOT_ICON_ID_0;
    public string I_MOBILE_SPOT_ICON_ID_1;
    public string I_MOBILE_SPOT_ICON_ID_2;
    public string I_MOBILE_SPOT_ICON_ID_3;
    int[] miMobileIconViewId = new int[4];
    int mIMobileIconSize;
    float mIMobileIconScale;
    bool[] mIsiMobileIcon = new bool[4]; //広告成功したかどうか
    bool[] mIsImIcon = new bool[4];

    //i-Mobileテキストポップアップ用
    public string I_MOBILE_TEXTPOPUP_ID;

    //AdMob用
    public AndroidAdMobBanner adMobBannerLeft;
    public AndroidAdMobBanner adMobBannerCenter;
    public AndroidAdMobBanner adMobBannerRight;
    public AdMobManager adMobManagerBannerLeft;
    public AdMobManager adMobManagerBannerCenter;
    public AdMobManager adMobManagerBannerRight;
    public AndroidAdMobBannerInterstitial adMobInterstitialTitle;
    public AndroidAdMobBannerInterstitial adMobInterstitialResult;
    /// <summary>
    /// Chance, out of 100, that a title or result AdMob interstitial is attempted. Random.Range(0,
    /// 100) returns 0 to 99, and the ad is skipped when the roll is at or above this value, so 50
    /// means rolls 0 to 49 show the ad, a 50% chance.
    /// </summary>
    int ADMOB_AD_INTERSTITIAL_TITLE_PERCENT = 50;
    int ADMOB_AD_INTERSTITIAL_RESULT_PERCENT = 50;
    public string ADMOB_AD_BOTTOM_ID;
    public string ADMOB_AD_LEFT_ID;
    public string ADMOB_AD_RIGHT_ID;
    public string ADMOB_AD_INTERSTITIAL_TITLE_ID;
    public string ADMOB_AD_INTERSTITIAL_RESULT_ID;
    GoogleMobileAdBanner mAdMovBannerBottom;
    GoogleMobileAdBanner mAdMovBannerLeft;
    GoogleMobileAdBanner mAdMovBannerRight;
    /// <summary>
    /// Set on the first AdMob interstitial request. The unit ID is passed to the controller only
    /// while this is false, so every later request reuses the unit ID chosen by the first call,
    /// whatever its type.
    /// </summary>
    bool mAdMovInterstitialInit;


    //Fello用
    FelloAd mFelloAd;

    //UnityAds用
    public string UNITY_ADS_ID;
    public bool UNITY_ADS_TEST;
    bool mUnityAdsRedyFlg;

    // Bead用
    public string BEAD_ID;

    //ADG用
    public string ADG_LEFT_BANNER_ID;
    public string ADG_CENTER_BANNER_ID;
    public string ADG_RIGHT_BANNER_ID;
    public string ADG_INTER_RESULT_ID;
    public string ADG_INTER_TITLE_ID;

    //AdColony用
    public string APP_VERSION = "1.0.0";
    public string ADCOLONY_APP_ID = string.Empty;
    public string ADCOLONY_ZONE_ID = string.Empty;
    /// <summary>
    /// True only while AdColony reports an available video for ADCOLONY_ZONE_ID; it is written by
    /// OnAdAvailabilityChange and checked in PlayVideoAd before AdColony is used.
    /// </summary>
    bool mAdColonyReadyFlg;
    /// <summary>
    /// Fallback dialog shown when no video network is ready. It is scaled open by ShowDialog and
    /// scaled shut by ClickDialog, and mDialogBack is toggled together with it.
    /// </summary>
    public GameObject mDialogObj;
    public GameObject mDialogBack;

    IMobileIconParams mIconParams = new IMobileIconParams();

    bool mTopBannerInitFlg;
    bool mBottomBannerInitFlg;

    /// <summary>
    /// Game screen size, held in statics so it can be set and read without an instance and is kept
    /// across scene loads.
    /// </summary>
    static float mGameScreenWidth;
    static float mGameScreenHeight;

    //Tapjoy用
    bool mTaojoyConnectSuccess;
    /// <summary>
    /// mTaojoyConnectSuccess gates every Tapjoy call and is set only by the connect-success event.
    /// mTaojoyRewardPointRequestWait stays true from a balance request until the balance is zero,
    /// spending finishes or a request fails, so GetRewardPoint sends one request at a time.
    /// </summary>
    bool mTaojoyRewardPointRequestWait;

    /// <summary>
    /// Set by the first AdManager to run Init. Any later copy destroys its own game object, so this
    /// reference stays the only live manager.
    /// </summary>
    private static AdManager instance = null;

    public static AdManager Instance
    {
        get
        {
            return instance;
        }
    }

    public static void SetGameScreenWidth(float _width)
    {
        mGameScreenWidth = _width;
    }

    public static float GetGameScreenWidth()
    {
        return mGameScreenWidth;
    }

    public static void SetGameScreenHeight(float _height)
    {
        mGameScreenHeight = _height;
    }

    public static float GetGameScreenHeight()
    {
        return mGameScreenHeight;
    }

    // Use this for initialization
    void Start()
    {
        // Repeats the AdColony setup on every Start. The two callbacks below are assigned after
        // Configure, so availability and reward events from then on reach this object.
        AdColony.Configure(
            APP_VERSION,
            ADCOLONY_APP_ID,
            ADCOLONY_ZONE_ID
            );

        AdColony.OnAdAvailabilityChange = OnAdAvailabilityChange;
        AdColony.OnV4VCResult = UpdateCurrencyText;

    }

    // Awake is called when the script instance is being loaded.
    void Awake()
    {
        Init();
    }


    //取得したポイントを表示するクラス
    public delegate void TapjoyCallMethod(int _point);


    /// <summary>
    /// Sets up all SDKs once, on the first instance only. DontDestroyOnLoad keeps the object alive
    /// across scenes, so the SDK setup is not repeated when scenes change.
    /// </summary>
    void Init()
    {
        if (null == instance)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            mTopBannerInitFlg = false;
            mBottomBannerInitFlg = false;


            //i-Mobile初期化
            IMobileSdkAdsUnityPlugin.register(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_SPOT_IN_ID_0);
            // Every i-Mobile spot here uses the same pair of calls, a register call that matches
            // the ad kind (plain, inline or full-screen) followed by start with the same spot ID.
            IMobileSdkAdsUnityPlugin.start(I_MOBILE_SPOT_IN_ID_0);
            IMobileSdkAdsUnityPlugin.register(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_SPOT_IN_ID_1);
            IMobileSdkAdsUnityPlugin.start(I_MOBILE_SPOT_IN_ID_1);

            IMobileSdkAdsUnityPlugin.registerInline(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_SPOT_BANNER_LEFT_ID);
            IMobileSdkAdsUnityPlugin.start(I_MOBILE_SPOT_BANNER_LEFT_ID);
            IMobileSdkAdsUnityPlugin.registerInline(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_SPOT_BANNER_CENTER_ID);
            IMobileSdkAdsUnityPlugin.start(I_MOBILE_SPOT_BANNER_CENTER_ID);
            IMobileSdkAdsUnityPlugin.registerInline(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_SPOT_BANNER_RIGHT_ID);
            IMobileSdkAdsUnityPlugin.start(I_MOBILE_SPOT_BANNER_RIGHT_ID);

            IMobileSdkAdsUnityPlugin.register(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_SPOT_WALL_ID);
            IMobileSdkAdsUnityPlugin.start(I_MOBILE_SPOT_WALL_ID);

            //i-mobileインパクトアプリ
            IMobileSdkAdsUnityPlugin.registerFullScreen(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_TEXTPOPUP_ID);
            IMobileSdkAdsUnityPlugin.start(I_MOBILE_TEXTPOPUP_ID);

            // Registers this game object's name as the receiver of i-Mobile callbacks, so renaming
            // the object changes where those messages are sent.
            IMobileSdkAdsUnityPlugin.addObserver(gameObject.name);

            // show returns a view ID for each banner, and the banner is hidden at once.
            // ShowiMobileBanner later toggles these stored IDs with setVisibility and never calls
            // show again.
            miMobileBannerViewIdLeft = IMobileSdkAdsUnityPlugin.show(I_MOBILE_SPOT_BANNER_LEFT_ID, IMobileSdkAdsUnityPlugin.AdType.Banner, IMobileSdkAdsUnityPlugin.AdAlignPosition.Left, IMobileSdkAdsUnityPlugin.AdValignPosition.Top, true);
            IMobileSdkAdsUnityPlugin.setVisibility(miMobileBannerViewIdLeft, false);
            miMobileBannerViewIdCenter = IMobileSdkAdsUnityPlugin.show(I_MOBILE_SPOT_BANNER_CENTER_ID, IMobileSdkAdsUnityPlugin.AdType.Banner, IMobileSdkAdsUnityPlugin.AdAlignPosition.Center, IMobileSdkAdsUnityPlugin.AdValignPosition.Top, true);
            IMobileSdkAdsUnityPlugin.setVisibility(miMobileBannerViewIdCenter, false);
            miMobileBannerViewIdRight = IMobileSdkAdsUnityPlugin.show(I_MOBILE_SPOT_BANNER_RIGHT_ID, IMobileSdkAdsUnityPlugin.AdType.Banner, IMobileSdkAdsUnityPlugin.AdAlignPosition.Right, IMobileSdkAdsUnityPlugin.AdValignPosition.Top, true);
            IMobileSdkAdsUnityPlugin.setVisibility(miMobileBannerViewIdRight, false);


            //i-Mobile ICONを初期化
            IMobileSdkAdsUnityPlugin.registerInline(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_SPOT_ICON_ID_0);
            // The four icon spots are only registered and started here. Their view IDs and success
            // arrays are not filled in this code.
            IMobileSdkAdsUnityPlugin.start(I_MOBILE_SPOT_ICON_ID_0);
            IMobileSdkAdsUnityPlugin.registerInline(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_SPOT_ICON_ID_1);
            IMobileSdkAdsUnityPlugin.start(I_MOBILE_SPOT_ICON_ID_1);
            IMobileSdkAdsUnityPlugin.registerInline(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_SPOT_ICON_ID_2);
            IMobileSdkAdsUnityPlugin.start(I_MOBILE_SPOT_ICON_ID_2);
            IMobileSdkAdsUnityPlugin.registerInline(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_SPOT_ICON_ID_3);
            IMobileSdkAdsUnityPlugin.start(I_MOBILE_SPOT_ICON_ID_3);

            //AdMob初期化
            AndroidAdMobController.instance.Init(ADMOB_AD_BOTTOM_ID);
            // Init, the child-directed flag and banner creation repeat for each position with that
            // position's unit ID: bottom center, then left, then right.
            AndroidAdMobController.instance.TagForChildDirectedTreatment(true);
            AdmobCreateBanner(BANNER_POS.CENTER, TextAnchor.LowerCenter);
            // Hiding right after creation also clears ShowOnLoad, so the banner stays invisible
            // when its load completes until a show call.
            ShowAdmobBanner(BANNER_POS.CENTER, false);

            AndroidAdMobController.instance.Init(ADMOB_AD_LEFT_ID);
            AndroidAdMobController.instance.TagForChildDirectedTreatment(true);
            AdmobCreateBanner(BANNER_POS.LEFT, TextAnchor.LowerLeft);
            ShowAdmobBanner(BANNER_POS.LEFT, false);

            AndroidAdMobController.instance.Init(ADMOB_AD_RIGHT_ID);
            AndroidAdMobController.instance.TagForChildDirectedTreatment(true);
            AdmobCreateBanner(BANNER_POS.RIGHT, TextAnchor.LowerRight);
            ShowAdmobBanner(BANNER_POS.RIGHT, false);

            //Fello初期化
            mFelloAd = transform.GetComponentInChildren<FelloAd>();
            // GetComponentInChildren searches this object and its children. The FelloAd is kept in
            // mFelloAd so FelloActive can toggle ads later.
            mFelloAd.SetAdEnabled(true);
            mFelloAd.SetNotificationsEnabled(true);

            //benu480初期化
            UnityBeadSDK bead = new UnityBeadSDK();
            bead.initializeBead480AD(BEAD_ID);

            // These are static events, and only the first instance reaches this code, so each
            // handler is subscribed once.
            TapjoyUnity.Tapjoy.OnConnectSuccess += HandleOnConnectSuccess;
            TapjoyUnity.Tapjoy.OnConnectFailure += HandleOnConnectFailure;
            TapjoyUnity.Tapjoy.OnSpendCurrencyResponse += HandleSpendCurrencyResponse;
            TapjoyUnity.Tapjoy.OnSpendCurrencyResponseFailure += HandleSpendCurrencyResponseFailure;
            TapjoyUnity.Tapjoy.OnGetCurrencyBalanceResponse += HandleGetCurrencyBalanceResponse;
            TapjoyUnity.Tapjoy.OnGetCurrencyBalanceResponseFailure += HandleGetCurrencyBalanceResponseFailure;

            //UnityAds初期化
            if (UnityEngine.Advertisements.Advertisement.isSupported)
            {
                // Unity Ads is initialized only on supported platforms. PlayUnityAds and
                // PlayVideoAd check isInitialized before showing, so on other platforms they skip
                // it.
                UADE.Advertisement.allowPrecache = true;
                UADE.Advertisement.Initialize(UNITY_ADS_ID, UNITY_ADS_TEST);
            }
            else
            {
                Debug.Log("UnityAds Platform not supported");
            }
        }
        else if (this != instance)
        {
            // A second manager, for example one placed in a later scene, removes itself and keeps
            // the first one in place.
            Destroy(this.gameObject);
        }
    }

    void OnApplicationQuit()
    {
    }

    IEnumerator _InitAdColony()
    {
        if (!mAdColonyReadyFlg)
        {
            AdColony.Configure(
            APP_VERSION, // Major Version Number . Minor Version Number
            ADCOLONY_APP_ID, // Uniqe ADC App ID (beginning with "app")
            ADCOLONY_ZONE_ID // Add zone id (zone ids begin with "vz")
                         );

            Debug.Log("AdColony.Configure(APP_VERSION, ADCOLONY_APP_ID, ADCOLONY_ZONE_ID);");

            yield return new WaitForSeconds(1.0f);

            if (!mAdColonyReadyFlg)
            {
                StartCoroutine(_InitAdColony());
                yield break;
            }
        }
    }

    public void ShowAdGenerationInterstitial(INTERSTITIAL_TYPE _type)
    {

    }

    public void ShowAdGenerationInterstitialLoad()
    {

    }


    public void iMobileSetPercentage(int _percentage)
    {
    }

    /// <summary>
    /// For English, shows an AdMob interstitial after the percentage roll. Otherwise shows an
    /// i-Mobile spot: RESULT uses spot 0, TITLE uses spot 1, and any other value falls back to spot
    /// 0.
    /// </summary>
    public void ShowiMobileSpotIn(INTERSTITIAL_TYPE _type)
    {
        Debug.Log("ShowiMobileSpotIn");
        if (Define.IsEnglishLanguage())
        {

            switch (_type)
            {
                case INTERSTITIAL_TYPE.TITLE:
                    // A roll of 0 to 99 at or above the title percentage returns without an ad.
                    // With 50, a roll of 62 skips and 12 shows.
                    if (UnityEngine.Random.Range(0, 100) >= ADMOB_AD_INTERSTITIAL_TITLE_PERCENT)
                        return;
                    // The title unit ID is set only if no interstitial has been requested yet.
                    // After that, StartInterstitialAd and ShowInterstitialAd run with whichever ID
                    // the first request set.
                    if (!mAdMovInterstitialInit)
                    {
                        AndroidAdMobController.instance.SetInterstisialsUnitID(ADMOB_AD_INTERSTITIAL_TITLE_ID);
                        AndroidAdMobController.instance.StartInterstitialAd();
                        AndroidAdMobController.instance.ShowInterstitialAd();
                        mAdMovInterstitialInit = true;
                    }
                    else
                    {
                        AndroidAdMobController.instance.StartInterstitialAd();
                        AndroidAdMobController.instance.ShowInterstitialAd();
                    }
                    return;
                case INTERSTITIAL_TYPE.RESULT:
                    if (UnityEngine.Random.Range(0, 100) >= ADMOB_AD_INTERSTITIAL_RESULT_PERCENT)
                        return;
                    if (!mAdMovInterstitialInit)
                    {
                        AndroidAdMobController.instance.SetInterstisialsUnitID(ADMOB_AD_INTERSTITIAL_RESULT_ID);
                        AndroidAdMobController.instance.StartInterstitialAd();
                        AndroidAdMobController.instance.ShowInterstitialAd();
                        mAdMovInterstitialInit = true;
                    }
                    else
                    {
                        AndroidAdMobController.instance.StartInterstitialAd();
                        AndroidAdMobController.instance.ShowInterstitialAd();
                    }
                    return;
            }

            // Reached only when _type is neither TITLE nor RESULT, because both cases return.
            if (!mAdMovInterstitialInit)
            {
                AndroidAdMobController.instance.SetInterstisialsUnitID(ADMOB_AD_INTERSTITIAL_TITLE_ID);
                AndroidAdMobController.instance.SetInterstisialsUnitID(ADMOB_AD_INTERSTITIAL_RESULT_ID);
                AndroidAdMobController.instance.StartInterstitialAd();
                AndroidAdMobController.instance.ShowInterstitialAd();
                mAdMovInterstitialInit = true;
            }
            else
            {
                AndroidAdMobController.instance.StartInterstitialAd();
                AndroidAdMobController.instance.ShowInterstitialAd();
            }
        }
        else
        {
            switch (_type)
            {
                case INTERSTITIAL_TYPE.RESULT:
                    IMobileSdkAdsUnityPlugin.show(I_MOBILE_SPOT_IN_ID_0);
                    break;
                case INTERSTITIAL_TYPE.TITLE:
                    IMobileSdkAdsUnityPlugin.show(I_MOBILE_SPOT_IN_ID_1);
                    break;
                default:
                    IMobileSdkAdsUnityPlugin.show(I_MOBILE_SPOT_IN_ID_0);
                    break;
            }
        }



    }

    /// <summary>
    /// Shows one banner at _pos or hides all of them. For English the show path uses the AdMob
    /// banner for that position, and otherwise it sets the matching i-Mobile view visible. Banners
    /// at other positions keep their current state when one is shown.
    /// </summary>
    public void ShowiMobileBanner(bool _flg = true, BANNER_POS _pos = BANNER_POS.CENTER)
    {
        if (Define.IsEnglishLanguage())
        {
            // Hiding ignores _pos and hides all three AdMob and all three i-Mobile banners in both
            // language branches, so one call clears whatever network was showing.
            if (!_flg)
            {
                mAdMovBannerBottom.Hide();
                mAdMovBannerBottom.ShowOnLoad = false;
                mAdMovBannerLeft.Hide();
                mAdMovBannerLeft.ShowOnLoad = false;
                mAdMovBannerRight.Hide();
                mAdMovBannerRight.ShowOnLoad = false;
                IMobileSdkAdsUnityPlugin.setVisibility(miMobileBannerViewIdLeft, false);
                IMobileSdkAdsUnityPlugin.setVisibility(miMobileBannerViewIdCenter, false);
                IMobileSdkAdsUnityPlugin.setVisibility(miMobileBannerViewIdRight, false);
            }
            else
            {
                if (_pos == BANNER_POS.LEFT)
                {
                    mAdMovBannerLeft.Show();
                }
                else if (_pos == BANNER_POS.CENTER)
                {
                    mAdMovBannerBottom.Show();
                }
                else if (_pos == BANNER_POS.RIGHT)
                {
                    mAdMovBannerRight.Show();
                }
            }
        }
        else
        {
            if (!_flg)
            {
                mAdMovBannerBottom.Hide();
                mAdMovBannerBottom.ShowOnLoad = false;
                mAdMovBannerLeft.Hide();
                mAdMovBannerLeft.ShowOnLoad = false;
                mAdMovBannerRight.Hide();
                mAdMovBannerRight.ShowOnLoad = false;
                IMobileSdkAdsUnityPlugin.setVisibility(miMobileBannerViewIdLeft, false);
                IMobileSdkAdsUnityPlugin.setVisibility(miMobileBannerViewIdCenter, false);
                IMobileSdkAdsUnityPlugin.setVisibility(miMobileBannerViewIdRight, false);
            }
            else
            {
                if (_pos == BANNER_POS.LEFT)
                {
                    IMobileSdkAdsUnityPlugin.setVisibility(miMobileBannerViewIdLeft, true);
                }
                else if (_pos == BANNER_POS.CENTER)
                {
                    IMobileSdkAdsUnityPlugin.setVisibility(miMobileBannerViewIdCenter, true);
                }
                else if (_pos == BANNER_POS.RIGHT)
                {
                    IMobileSdkAdsUnityPlugin.setVisibility(miMobileBannerViewIdRight, true);
                }
            }
        }

    }

    /// <summary>
    /// Every value of _no, including the default, shows the same text pop-up spot.
    /// </summary>
    public void ShowiMobileTextPopUp(int _no = 0)
    {
        switch (_no)
        {
            case 0:
                IMobileSdkAdsUnityPlugin.show(I_MOBILE_TEXTPOPUP_ID);
                break;
            case 1:
                IMobileSdkAdsUnityPlugin.show(I_MOBILE_TEXTPOPUP_ID);
                break;
            default:
                IMobileSdkAdsUnityPlugin.show(I_MOBILE_TEXTPOPUP_ID);
                break;
        }

    }

    /// <summary>
    /// _no 0 rolls against the title percentage and 1 against the result percentage. Any other
    /// value skips the roll and always requests an ad, and is treated as a result request when the
    /// unit ID is first set.
    /// </summary>
    public void ShowAdmobInterstitial(int _no)
    {
        switch (_no)
        {
            case 0:
                if (UnityEngine.Random.Range(0, 100) >= ADMOB_AD_INTERSTITIAL_TITLE_PERCENT)
                    return;
                break;
            case 1:
                if (UnityEngine.Random.Range(0, 100) >= ADMOB_AD_INTERSTITIAL_RESULT_PERCENT)
                    return;
                break;
        }

        // The unit ID is set only on the first request. For example, if the first call passes 1,
        // later calls with 0 also use the result unit ID.
        if (!mAdMovInterstitialInit)
        {
            if (_no == 0)
                AndroidAdMobController.instance.SetInterstisialsUnitID(ADMOB_AD_INTERSTITIAL_TITLE_ID);
            else
                AndroidAdMobController.instance.SetInterstisialsUnitID(ADMOB_AD_INTERSTITIAL_RESULT_ID);
            AndroidAdMobController.instance.StartInterstitialAd();
            AndroidAdMobController.instance.ShowInterstitialAd();
            mAdMovInterstitialInit = true;
        }
        else
        {
            AndroidAdMobController.instance.StartInterstitialAd();
            AndroidAdMobController.instance.ShowInterstitialAd();
        }
    }

    /// <summary>
    /// Shows or hides the AdMob banner at one position. MAX and other values do nothing. Creation
    /// must come first, because this uses the stored banner fields directly.
    /// </summary>
    public void ShowAdmobBanner(BANNER_POS _pos, bool _flg = true)
    {
        switch (_pos)
        {
            case BANNER_POS.LEFT:
                if (_flg)
                {
                    mAdMovBannerLeft.Show();
                }
                else
                {
                    mAdMovBannerLeft.Hide();
                    // Clearing ShowOnLoad keeps a banner that is still loading from appearing
                    // after it was hidden.
                    mAdMovBannerLeft.ShowOnLoad = false;
                }

                break;
            case BANNER_POS.CENTER:
                if (_flg)
                {
                    mAdMovBannerBottom.Show();
                }
                else
                {
                    mAdMovBannerBottom.Hide();
                    mAdMovBannerBottom.ShowOnLoad = false;
                }
                break;
            case BANNER_POS.RIGHT:
                if (_flg)
                {
                    mAdMovBannerRight.Show();
                }
                else
                {
                    mAdMovBannerRight.Hide();
                    mAdMovBannerRight.ShowOnLoad = false;
                }
                break;
        }
    }
    /// <summary>
    /// Reloads the banner at one position. A field set to null by AdmobBannerDestrouy is skipped,
    /// so refresh is a no-op until the banner is created again.
    /// </summary>
    public void AdmobBannerRefresh(BANNER_POS _pos)
    {
        switch (_pos)
        {
            case BANNER_POS.LEFT:
                if (mAdMovBannerLeft != null)
                {
                    mAdMovBannerLeft.Refresh();
                }
                break;
            case BANNER_POS.CENTER:
                if (mAdMovBannerBottom != null)
                {
                    mAdMovBannerBottom.Refresh();
                }
                break;
            case BANNER_POS.RIGHT:
                if (mAdMovBannerRight != null)
                {
                    mAdMovBannerRight.Refresh();
                }
                break;
        }
    }

    /// <summary>
    /// Destroys the controller's banner by its id and clears the field. AdmobCreateBanner must run
    /// again for that position before ShowAdmobBanner or ShowiMobileBanner uses it.
    /// </summary>
    public void AdmobBannerDestrouy(BANNER_POS _pos)
    {
        switch (_pos)
        {
            case BANNER_POS.LEFT:
                AndroidAdMobController.instance.DestroyBanner(mAdMovBannerLeft.id);
                mAdMovBannerLeft = null;
                break;
            case BANNER_POS.CENTER:
                AndroidAdMobController.instance.DestroyBanner(mAdMovBannerBottom.id);
                mAdMovBannerBottom = null;
                break;
            case BANNER_POS.RIGHT:
                AndroidAdMobController.instance.DestroyBanner(mAdMovBannerRight.id);
                mAdMovBannerRight = null;
                break;
        }
    }

    /// <summary>
    /// Creates a standard-size AdMob banner anchored at _setPos and stores it in the field for
    /// _pos, replacing whatever banner object the field held.
    /// </summary>
    public void AdmobCreateBanner(BANNER_POS _pos, TextAnchor _setPos)
    {
        switch (_pos)
        {
            case BANNER_POS.LEFT:
                mAdMovBannerLeft = AndroidAdMobController.instance.CreateAdBanner(_setPos, GADBannerSize.BANNER);
                break;
            case BANNER_POS.CENTER:
                mAdMovBannerBottom = AndroidAdMobController.instance.CreateAdBanner(_setPos, GADBannerSize.BANNER);
                break;
            case BANNER_POS.RIGHT:
                mAdMovBannerRight = AndroidAdMobController.instance.CreateAdBanner(_setPos, GADBannerSize.BANNER);
                break;
        }
    }

    public void ShowiMobileSpotWall()
    {
    }

    public void ShowIMobileIcon(int _no, bool _flg)
    {
    }

    public void StopIMobileIcon(int _no)
    {
    }

    public void ShowIMobileIcon(int _no, float _x, float _y, int _num = 1, int _size = 55)
    {
    }


    /// <summary>
    /// Plays a Unity Ads video only when one is ready and the SDK is initialized, and gives the
    /// movie reward only when the result is Finished. Skipped or failed plays only log.
    /// </summary>
    public void PlayUnityAds()
    {
        if (UADE.Advertisement.isReady() && UADE.Advertisement.isInitialized)
        {
            UADE.ShowOptions _option = new UADE.ShowOptions();
            _option.pause = true;
            _option.resultCallback = (UADE.ShowResult result) =>
            {
                // 動画が見終わった後のCallbackを受け取ります
                // ShowResult.Finishedは視聴完了
                // ShowResult.Failedは再生失敗
                // ShowResult.Skippedは視聴スキップ
                if (result == UADE.ShowResult.Finished)
                {
                    Debug.Log("UnityAds 再生終了");
                    // The reward is a fixed Define.POINT_MOVIE_AD added to the saved total. For
                    // example, a saved total of 120 and a reward of 30 store 150, and the popup
                    // shows 30.
                    int _point = PlayerPrefs.GetInt("GAME_PLAY_POINT", 0) + Define.POINT_MOVIE_AD;
                    PlayerPrefs.SetInt("GAME_PLAY_POINT", _point);
                    PointGetManager.Instance.Show(Define.POINT_MOVIE_AD);
                    PlayerPrefs.SetInt("MOVIE_AD_FLG", 1);
                    // Marks that a video was rewarded and stores the time as the DateTime.ToBinary
                    // value in string form. IsVideoAdsEffectively parses it back with
                    // Convert.ToInt64 and DateTime.FromBinary.
                    DateTime nowTime = DateTime.Now; //現在時間取り出し
                    PlayerPrefs.SetString("MOVIE_AD_SAVE_TIME", nowTime.ToBinary().ToString());
                    PlayerPrefs.Save();
                }
                if (result == UADE.ShowResult.Skipped)
                {
                    Debug.Log("UnityAds 動画スキップ");
                }
                if (result == UADE.ShowResult.Failed)
                {
                    Debug.Log("UnityAds 再生失敗");
                }
            };
            UADE.Advertisement.Show(null, _option);
        }
        else
        {

        }
    }

    /// <summary>
    /// A new SDK wrapper is created for each call. Init used a separate instance to initialize with
    /// BEAD_ID.
    /// </summary>
    public void ShowBead()
    {
        UnityBeadSDK bead = new UnityBeadSDK();
        bead.show480AD();
    }


    //インタースティシャル広告を出す
    public void ShowInterstitial(INTERSTITIAL_TYPE _type)
    {
        // Interstitials are requested only when some network is reachable. With no connection the
        // call does nothing.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            switch (_type)
            {
                case INTERSTITIAL_TYPE.RESULT:
                    ShowiMobileSpotIn(_type);
                    break;
                case INTERSTITIAL_TYPE.TITLE:
                    ShowiMobileSpotIn(_type);
                    break;
                default:
                    // An out-of-range type is shown as a result interstitial.
                    ShowiMobileSpotIn(INTERSTITIAL_TYPE.RESULT);
                    break;
            }
        }
    }

    //動画広告を出す
    public void PlayVideoAd()
    {
        // Order of preference is AdColony (a video available for the zone and the ready flag set),
        // then Unity Ads, then the dialog telling the player no video is available. AdColony
        // rewards arrive later through UpdateCurrencyText.
        if (AdColony.IsVideoAvailable(ADCOLONY_ZONE_ID) && mAdColonyReadyFlg)
        {
            Debug.Log(gameObject.name + " triggered playing a video ad.");
            AdColony.ShowV4VC(false, ADCOLONY_ZONE_ID);
        }
        //unityAds
        else if (UADE.Advertisement.isReady() && UADE.Advertisement.isInitialized)
        {
            PlayUnityAds();
        }
        else
        {
            ShowDialog();
        }
    }

    //ソーシャルマネージャーのシェア機能
    public void ShowShare(string _title, string _text)
    {
        // Opens the Android share sheet with the title and text, passing an empty string as the
        // third argument.
        AndroidSocialGate.StartShareIntent(_title, _text, string.Empty);
    }

    public void ShowShareLine(string _text)
    {
        // The text is URL-escaped as UTF-8 so non-ASCII characters such as Japanese survive in the
        // query string.
        Application.OpenURL("http://line.naver.jp/R/msg/text/?" + WWW.EscapeURL(_text, System.Text.Encoding.UTF8));
    }

    public void ShowShareTwitter(string _text)
    {
        // A hashtag is appended before escaping, in English or Japanese to match the game
        // language. This call uses EscapeURL's default encoding.
        if (Define.IsEnglishLanguage())
        {
            Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(_text + " #RulerBattle"));
        }
        else
        {
            Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(_text + " #定規バトル"));
        }
    }

    public void FelloActive(bool _flg)
    {
        // Turns Fello ads on or off on the component found in Init.
        mFelloAd.SetAdEnabled(_flg);
    }

    private static int getDensitySize(int size)
    {
        AndroidJavaObject metrics = new AndroidJavaObject("android.util.DisplayMetrics");
        AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject WindowManager = activity.Call<AndroidJavaObject>("getWindowManager");
        AndroidJavaObject Display = WindowManager.Call<AndroidJavaObject>("getDefaultDisplay");
        Display.Call("getMetrics", metrics);
        float density = metrics.Get<float>("density");
        return (int)((size / density) + 0.5f);
    }

    //動画広告を表示出来る時間かどうかのフラグ
    public bool IsVideoAdsEffectively()
    {
        // Returns true when no video reward is pending. With the flag set, it returns true only
        // once Define.MOVIE_TIME_SPAN seconds have passed since the saved time. For example, a
        // save 90 seconds ago passes only if the span is at most 90.
        if (PlayerPrefs.GetInt("MOVIE_AD_FLG") == 1)
        {
            // The stored string must be a valid long, which the reward paths always write together
            // with setting the flag to 1.
            DateTime save = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("MOVIE_AD_SAVE_TIME")));	//保存時間取り出し
            DateTime load = DateTime.Now; //現在時間取り出し
            TimeSpan left = (load - save);
            if (left.TotalSeconds >= Define.MOVIE_TIME_SPAN)
            {
                // Clearing the flag here means later calls return true straight away until a new
                // video reward sets it again.
                PlayerPrefs.SetInt("MOVIE_AD_FLG", 0);
                PlayerPrefs.Save();
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return true;
        }
    }


    public void ShowDialog()
    {
        // The dialog scales to full size from whatever scale it has. After ClickDialog that is
        // zero, so it grows in with an overshoot ease over 0.5 seconds.
        mDialogObj.SetActive(true);
        iTween.ScaleTo(mDialogObj, iTween.Hash(
            iTween.PARAM_LIST.X, 1.0f,
            iTween.PARAM_LIST.Y, 1.0f,
            iTween.PARAM_LIST.TIME, 0.5f,
            iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutBack
          ));

        // The background is shown together with the dialog and hidden with it in _DialogClose.
        mDialogBack.SetActive(true);
    }

    public void ClickDialog()
    {
        // Shrinks the dialog to zero over 0.5 seconds. The objects are deactivated only after the
        // coroutine wait, so the animation can finish first.
        iTween.ScaleTo(mDialogObj.gameObject, iTween.Hash(
            iTween.PARAM_LIST.X, 0.0f,
            iTween.PARAM_LIST.Y, 0.0f,
            iTween.PARAM_LIST.TIME, 0.5f,
            iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeInBack
          ));

        StartCoroutine(_DialogClose());
    }

    IEnumerator _DialogClose()
    {
        // The wait matches the 0.5-second tween time, so changing one without the other cuts the
        // animation short or leaves an empty pause.
        yield return new WaitForSeconds(0.5f);
        mDialogObj.SetActive(false);
        mDialogBack.SetActive(false);
    }

    public void ShowTapjoyOfferWall()
    {
        // Does nothing until the Tapjoy connect-success event has arrived.
        if (!mTaojoyConnectSuccess)
            return;

        TapjoyUnity.Tapjoy.ShowOffers();
    }

    public void GetRewardPoint()
    {
        if (!mTaojoyConnectSuccess)
            return;

        // Only one balance request is sent at a time. The wait flag is cleared by the balance,
        // spend or failure handlers.
        if (!mTaojoyRewardPointRequestWait)
        {
            mTaojoyRewardPointRequestWait = true;
            TapjoyUnity.Tapjoy.GetCurrencyBalance();
        }
    }


    private void HandleOnConnectSuccess()
    {
        Debug.Log("HandleOnConnectSuccess");
        // Only success sets this flag. Failure leaves it as it was, so Tapjoy calls stay blocked
        // until a connection succeeds.
        mTaojoyConnectSuccess = true;
    }

    // Handle the failed (re)connection to Tapjoy
    private void HandleOnConnectFailure()
    {
        Debug.Log("HandleOnConnectFailure");
    }

    // Adds the virtual currency balance received from the Tapjoy server to the play points and spends it.
    public void HandleGetCurrencyBalanceResponse(string currencyName, int balance)
    {
        Debug.Log("C#: HandleGetCurrencyBalanceResponse: currencyName: " + currencyName + ", balance: " + balance);

        // Balance responses that arrive before a successful connect are ignored and leave the wait
        // flag unchanged.
        if (!mTaojoyConnectSuccess)
            return;

        if (balance > 0)
        {
            // Keeps the request blocked while the awarded balance is spent on the server.
            // HandleSpendCurrencyResponse or its failure handler clears it.
            mTaojoyRewardPointRequestWait = true;

            //ポイント加算
            int _point = PlayerPrefs.GetInt("GAME_PLAY_POINT", 0) + balance;
            // The whole balance is added to the saved points and shown. For example, a balance of
            // 40 on a total of 100 stores 140, and the same 40 is then spent so it is not awarded
            // twice.
            PlayerPrefs.SetInt("GAME_PLAY_POINT", _point);
            PointGetManager.Instance.Show(balance);
            //ポイントを減算
            TapjoyUnity.Tapjoy.SpendCurrency(balance);
        }
        else
        {
            // A zero or negative balance has nothing to award, so the next request can go out
            // straight away.
            mTaojoyRewardPointRequestWait = false;
        }
    }

    // Logs the failure and lets the next balance request go out when requesting the balance of virtual currency fails.
    public void HandleGetCurrencyBalanceResponseFailure(string error)
    {
        Debug.Log("C#: HandleGetCurrencyBalanceResponseFailure: " + error);
        mTaojoyRewardPointRequestWait = false;
    }

    // Called when spending virtual currency is successful.
    public void HandleSpendCurrencyResponse(string currencyName, int balance)
    {
        Debug.Log("C#: HandleSpendCurrencyResponse: currencyName: " + currencyName + ", balance: " + balance);
        // Spending finished, so GetRewardPoint may ask for the balance again.
        mTaojoyRewardPointRequestWait = false;
    }

    // Logs the failure and lets the next balance request go out when spending virtual currency fails.
    public void HandleSpendCurrencyResponseFailure(string error)
    {
        Debug.Log("C#: HandleSpendCurrencyResponseFailure: " + error);
        mTaojoyRewardPointRequestWait = false;
    }

    #region AdColonyEvent
    public void OnAdAvailabilityChange(bool available, string zoneIdChanged)
    {
        // An event for any other zone, even one with available set to true, also sets the flag to
        // false. Only an available event for ADCOLONY_ZONE_ID sets it to true.
        if (available && (ADCOLONY_ZONE_ID == zoneIdChanged))
        {
            mAdColonyReadyFlg = true;
            Debug.Log("OnAdAvailabilityChange : true;");
        }
        else
        {
            mAdColonyReadyFlg = false;
            Debug.Log("OnAdAvailabilityChange : false;");
        }
    }

    public void UpdateCurrencyText(bool success, string currencyName, int currencyAwarded)
    {
        Debug.Log("OnV4VCResult WAS JUST TRIGGERED.");
        Debug.Log("Was Successful: " + success);
        Debug.Log("--------------------------------");

        // Failed or cancelled AdColony views give no points and do not start the video cooldown.
        if (!success)
            return;

        //ポイント加算
        int _point = PlayerPrefs.GetInt("GAME_PLAY_POINT", 0) + currencyAwarded;
        // Adds the awarded amount, not Define.POINT_MOVIE_AD, so the reward size comes from
        // AdColony. For example, 25 awarded on 200 stores 225.
        PlayerPrefs.SetInt("GAME_PLAY_POINT", _point);
        PointGetManager.Instance.Show(currencyAwarded);

        // Records the flag and time exactly as PlayUnityAds does, so both video networks share the
        // cooldown checked by IsVideoAdsEffectively.
        PlayerPrefs.SetInt("MOVIE_AD_FLG", 1);
        DateTime nowTime = DateTime.Now; //現在時間取り出し
        PlayerPrefs.SetString("MOVIE_AD_SAVE_TIME", nowTime.ToBinary().ToString());
        PlayerPrefs.Save();

    }

    #endregion
}
