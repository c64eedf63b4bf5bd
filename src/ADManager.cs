/*
 * Bridges the game to an Android Java class named by calssl: ads (interstitial, banner, rewarded
 * video), privacy policy, more games, exit and toasts all go through static calls on it. Public
 * callback methods such as onVideoComplete, onVideoFailed, onVideoClose and onVideoShow pass a
 * video's result to whichever caller made the last showVideo request, then show a tip in the
 * locale's language. Update drives a 15 second banner cycle, optional automatic interstitials, and
 * one-shot timers added through setTimeOut. Awake must set isGuoNei before Start calls getGGType,
 * because that call forces ggtype to 3 outside the CN locale. A ggtype of 0, or PlayerPrefs
 * pay_noad set to 1, suppresses banners and interstitials and grants video rewards at once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ADManager : MonoBehaviour
{
    /// <summary>
    /// Values for Locale_area; Awake maps EN to isGuoNei false and CN to isGuoNei true.
    /// </summary>
    public enum gnhw
    {
        EN,
        CN
    }
    [Tooltip("勾选每次都会清除数据，单次清除可选择菜单里的SDKTool,清除")]
    public bool cleanData;
    [Tooltip("是否开启自动弹插屏")]
    public bool hasInsert_Seconds;
    [Tooltip("自动弹插屏的间隔设置秒")]
    public int hasInsert_Seconds_time = 30;
    [Tooltip("广告策略，海外版会自动设置固定3")]
    public int ggtype;
    [HideInInspector]
    public int startAdtime;
    [Tooltip("国家地区，cn：国内，en：海外")]
    public gnhw Locale_area;

    public static ADManager _instance;

    [HideInInspector]
    public string calssl = "com.game.common.UnityMainActivity";


    /// <summary>
    /// Set only by the Action overload of showVideo; onVideoComplete prefers it over adcallback.
    /// </summary>
    private System.Action action;
    private System.Action falsecb;

    /// <summary>
    /// Interstitial cooldown in seconds, counted down in Update; showInsert refuses while it is
    /// above 0 and refills it on success.
    /// </summary>
    private float insertTimeCount;
    /// <summary>
    /// Set in Start from ggtype: 1 gives 60, 2 gives 20, 3 gives 1; any other value leaves 0,
    /// meaning no cooldown.
    /// </summary>
    private int insertTimeLimit;
    private float bannerTimeCount;
    private float insertcount;
    private System.Action acbb;
    private float timet;

    [HideInInspector]
    public bool isGuoNei = true;
    private float bannerInterval = 15;
    private float inserttime= 60;
    /// <summary>
    /// Pending setTimeOut actions mapped to their remaining seconds; keyed by delegate, so adding
    /// an action that is already pending makes Dictionary.Add throw.
    /// </summary>
    Dictionary<System.Action, float> times = new Dictionary<System.Action, float>();
    /// <summary>
    /// The first instance becomes _instance and later ones are destroyed. The locale is read here
    /// so that isGuoNei is ready before Start.
    /// </summary>
    void Awake()
    {
        print("===awake==");
        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);

        if(Locale_area == gnhw.EN)
        {
            isGuoNei = false;
        }
        else if(Locale_area == gnhw.CN)
        {
            isGuoNei = true;
        }
    }
    void Start()
    {
        print("===Start==");
        // getGGType reads isGuoNei, so it relies on Awake having run first.
        ggtype = getGGType();

        if (ggtype == 1)
        {
            insertTimeLimit = 60;
        }
        else if (ggtype == 2)
        {
            insertTimeLimit = 20;
        }
        else if (ggtype == 3)
        {
            insertTimeLimit = 1;
        }
    }

    /// <summary>
    /// Runs acb once after time unscaled seconds. For example, time 2 fires on the first Update
    /// where the accumulated unscaledDeltaTime reaches 2; a time of 0 or less fires on the next
    /// Update.
    /// </summary>
    public void setTimeOut(System.Action acb, float time)
    {
        times.Add(acb, time);
    }
    void Update()
    {
        // Unscaled time keeps cooldowns and timers running while Time.timeScale is 0.
        if (insertTimeCount > 0)
        {
            insertTimeCount -= Time.unscaledDeltaTime;
        }
        // A banner request every 15 seconds; showBanner itself drops it for ggtype 0 or pay_noad.
        bannerTimeCount += Time.unscaledDeltaTime;
        if (bannerTimeCount >= bannerInterval)
        {
            bannerTimeCount = 0;
            showBanner();
        }

        if (!isGuoNei)
        {
            if (hasInsert_Seconds)
            {
                insertcount += Time.unscaledDeltaTime;
                // Automatic interstitials run only when isGuoNei is false and hasInsert_Seconds is
                // on, every hasInsert_Seconds_time seconds, and they still respect insertTimeCount.
                if (insertcount >= hasInsert_Seconds_time)
                {
                    insertcount = 0;
                    showInsert();
                }
            }
        }

        // Iterates over a copy of the keys because the loop changes the dictionary, and changing
        // it while enumerating Keys directly would throw.
        List<System.Action> keys = new List<System.Action>(times.Keys);
        for (int i = 0;i<keys.Count;i++)
        {
            System.Action acb = keys[i];
            times[acb] = times[acb] - Time.unscaledDeltaTime;
            if (times[acb] <= 0)
            {
                // Removed before it runs, so the action may set itself again.
                times.Remove(acb);
                acb();
            }
        }
    }
    System.Action evgcsuccb;
    /// <summary>
    /// Keeps succcb until enterVivoGameCenterSucccess is called; a second call replaces the first
    /// callback.
    /// </summary>
    public void enterVivoGameCenter(System.Action succcb)
    {
        evgcsuccb = succcb;
        using AndroidJavaClass ajc = new AndroidJavaClass(calssl);
        ajc.CallStatic("enterVivoGameCenter");
    }

    public void enterVivoGameCenterSucccess()
    {
        if(evgcsuccb !=null)
        {
            evgcsuccb();
        }
    }
    /// <summary>
    /// 插屏
    /// </summary>
    public void showInsert()
    {
        // GetInt returns 0 for a missing key, so ads show until pay_noad is stored as 1.
        if (PlayerPrefs.GetInt("pay_noad") == 1)
        {
            print("==haspaynoad==");
        }
        else
        {
            if (ggtype == 0)
            {
                print("==ggtype == 0==");
            }
            else
            {
                if (insertTimeCount > 0)
                {
                    print("==插屏间隔未到=="+ insertTimeCount);
                }
                else
                {
                    // The cooldown starts before the native call. With ggtype 2, the next
                    // interstitial cannot show for 20 seconds.
                    insertTimeCount = insertTimeLimit;
                    print("==showInsert==");
                    using AndroidJavaClass ajc = new AndroidJavaClass(calssl);
                    ajc.CallStatic("showInsert");
                }
            }
        }
    }

    /// <summary>
    /// banner
    /// </summary>
    public void showBanner()
    {
        // Same gates as showInsert but with no cooldown, since Update already paces banners.
        if (ggtype == 0)
        {
            print("==ggtype=0=");
        }
        else
        {
            if (PlayerPrefs.GetInt("pay_noad") == 1)
            {
                print("==haspaynoad==");
            }
            else
            {
                print("==showBanner==");
                using AndroidJavaClass ajc = new AndroidJavaClass(calssl);
                ajc.CallStatic("showBanner");
            }
        }
    }

    /// <summary>
    /// 视频以及获取
    /// </summary>
    public void showVideo(ADCallback adc, int index)
    {
        // Clearing action makes onVideoComplete report to adcallback instead; falsecb belongs to
        // an earlier request.
        action = null;
        falsecb = null;
        print("==showVideo==");
        // Stored so that every later callback reports this index back to adc.
        ADIndex = index;
        adcallback = adc;
        if (ggtype == 0)
        {
            print("==ggtype=0=");
            // No ad is shown; the reward is granted immediately through the normal completion
            // path.
            onVideoComplete();
        }
        else
        {
            if (PlayerPrefs.GetInt("pay_noad") == 1)
            {
                print("==haspaynoad==");
                onVideoComplete();
            }
            else
            {
                using AndroidJavaClass ajc = new AndroidJavaClass(calssl);
                ajc.CallStatic("showVideo");
            }
        }
    }

    /// <summary>
    /// 隐私政策
    /// </summary>
    public void yszc()
    {
        print("==yszc==");
        using AndroidJavaClass ajc = new AndroidJavaClass(calssl);
        ajc.CallStatic("yszc");
    }

    /// <summary>
    /// 更多游戏
    /// </summary>
    public void more()
    {
        print("==more==");
        using AndroidJavaClass ajc = new AndroidJavaClass(calssl);
        ajc.CallStatic("more");
    }

    /// <summary>
    /// 视频，对方没有做判断
    /// </summary>
    public void showVideo(System.Action action1, System.Action falsecb = null)
    {
        action = action1;
        this.falsecb = falsecb;
        // Cleared so that completion, failure and close reach only action1 and falsecb.
        adcallback = null;
        if (ggtype == 0)
        {
            onVideoComplete();
        }
        else
        {
            if (PlayerPrefs.GetInt("pay_noad") == 1)
            {
                print("==haspaynoad==");
                onVideoComplete();
            }
            else
            {
                print("==showVideo==");
                using AndroidJavaClass ajc = new AndroidJavaClass(calssl);
                ajc.CallStatic("showVideo");
            }
        }
    }

    /// <summary>
    /// Set by reigstExitCb and run by unityExitGame; registering again replaces the earlier
    /// callback.
    /// </summary>
    System.Action exitcb ;
    /// <summary>
    /// 调用
    /// </summary>
    public void unityExitGame()
    {
        print("==unityExitGame==");
        if(exitcb != null)
        {
            exitcb();
        }
    }
    public void reigstExitCb(System.Action ecb)
    {
        exitcb = ecb;
    }
    public void exitGame()
    {
        using AndroidJavaClass ajc = new AndroidJavaClass(calssl);
        ajc.CallStatic("exitGame");
    }
    /// <summary>
    /// Asks the current Unity activity for its ad type and also writes the ggtype field as a side
    /// effect. Outside the CN locale the result is always 3, so insertTimeLimit becomes 1.
    /// </summary>
    public int getGGType()
    {
        using (AndroidJavaClass unityAjc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject ajo = unityAjc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                ggtype = ajo.Call<int>("getGGtype");
            }
        }
        if(!isGuoNei)
        {
            ggtype = 3;
        }
        print("==ggtype=="+ ggtype);
        return ggtype;
    }
    int ADIndex;
    ADCallback adcallback;

    public void androidToast(string str)
    {
        using AndroidJavaClass ajc = new AndroidJavaClass(calssl);
        ajc.CallStatic("androidToast", str);
    }
    int lianxfailedtime ;

    public void onVideoComplete()
    {
        Debug.Log("===== Unity onVideoComplete ======");
        // Returns before any callback or tip when no GameObject named ADManager exists in the
        // scene.
        if (GameObject.Find("ADManager") == null)
        {
            Debug.Log("===== Not Found ADManager =====");
            return;
        }
        // Only one receiver is notified: action when set, otherwise adcallback.
        if(action != null)
        {
            action();
        }
        else
        {
            if (adcallback != null)
            {
                adcallback.onVideoComplete(ADIndex);
            }
        }
        if (isGuoNei)
        {
            Tips.Instance.ShowTips("观看视频完成，获得奖励");
        }
        else
        {
            Tips.Instance.ShowTips("Reward for success");
        }
    }

    /// <summary>
    /// Failure notifies adcallback or falsecb, whichever the last request's overload set.
    /// </summary>
    public void onVideoFailed()
    {
        Debug.Log("===== Unity onVideoFailed ======");
        if (adcallback != null)
        {
            adcallback.onVideoFailed(ADIndex);
        }
        if (falsecb != null)
        {
            falsecb();
        }
        // The tip language follows isGuoNei, not the device language.
        if (isGuoNei)
        {
            Tips.Instance.ShowTips("视频未准备完成，请稍后再试");
        }
        else
        {
            Tips.Instance.ShowTips("No advertising for the time being");
        }
    }

    public void onVideoClose()
    {
        Debug.Log("===== Unity onVideoClose =====");
        // A close is reported like a failure: both adcallback and falsecb are notified.
        if (adcallback != null)
        {
            adcallback.onVideoClose(ADIndex);
        }
        if (falsecb != null)
        {
            falsecb();
        }
        if (isGuoNei)
        {
            Tips.Instance.ShowTips("未观看完整视频无法获得奖励");
        }
        else
        {
            Tips.Instance.ShowTips("No reward for not watching full video");
        }
    }

    public void onVideoShow()
    {
        print("==onVideoShow==");
        if (adcallback != null)
        {
            adcallback.onVideoShow(ADIndex);
        }
        // Uses a native toast through androidToast, while the other callbacks use Tips.
        if (isGuoNei)
        {
            androidToast("观看完整视频可获得奖励");
        }
        else
        {
            androidToast("Watch the full video for a reward");
        }
    }
}
