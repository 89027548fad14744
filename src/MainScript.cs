/*
 * Boots the client and survives every scene change. Start sets quality and server addresses,
 * starts the native plugin and the push service, and then either opens the login window or logs in
 * again with the stored credentials, retrying on failure. It also hooks the shared forbidden
 * handler so that a rejected request sends the user back to login. Update runs an idle timer that
 * starts ads after 30 idle seconds. Public callbacks hand plugin results to delegates or windows.
 * The static Instance is only set once Start runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Assets.Scripts;
using Assets.Scripts.Models;
using Assets.Scripts.NetWork;
using Assets.Scripts.Windows;
using JsonFx.Json;
using UnityEngine;

public class MainScript : MonoBehaviour
{
    public string ModelUrlBase = "http://m.ixrator.example/a2/CarAssetBundle";
    public float NetCheckDelay = 0.1f;
    private int RequestIdBase = 10000;
    /// <summary>
    /// Counts the retries left for the automatic login. Its empty-reply and error paths share it,
    /// and this class never resets it.
    /// </summary>
    private int retryCount = 3;
    /// <summary>
    /// Read at ServerUrlIndex together with ServerUrlList, so both arrays need an entry at that
    /// index or Start throws IndexOutOfRangeException.
    /// </summary>
    public string[] ServerUrlImgList = new string[] { "http://127.0.0.1/p/BSSNewStyle/CarfileImg.ashx" };
    public string[] ServerUrlList = new string[] { "http://127.0.0.1/a" };
    public static float NetRequestTimeOut = 10f;
    public static MainScript Instance;
    public Camera PanelCamera;
    AudioSource AudioBgSource;
    AudioSource AudioEffectSource;
    public int ServerUrlIndex = 0;
    public int VersionCode;
    private WebSocket4Net.WebSocket ws;
    public PhotoDelegate PhotoEvent;
    public PhotoDelegate FileDecodeEvent;
    public WxLoginDelegate WxLoginEvent;
    public NetEvent PluginOnConfirmYes;
    public NetEvent PluginOnConfirmNo;
    /// <summary>
    /// Seconds since the last touch. Update grows it; a touch, the start of an ad and
    /// OnMovieUserExit reset it.
    /// </summary>
    private float IdleTime;
    /// <summary>
    /// Whole idle seconds already counted. Update sets it to CeilToInt(IdleTime) while ads are
    /// enabled; elsewhere in this class it is only reset.
    /// </summary>
    private int NextSecond;

    public MainScript()
    {
    }

    public event NetEvent OnConnect;
    public event NetEvent OnDisconnect;
    public event NetEvent OnAuthed;

    /// <summary>
    /// Runs as a coroutine but ends at once. The order of steps matters, since RequestState.BaseUrl
    /// and OnDefaultForbidden must be set before SendLoginReq posts.
    /// </summary>
    private IEnumerator Start()
    {
        if (Application.isEditor) Debug.Log(Application.persistentDataPath);
        if (LocalSaveData.Instance.ShowLow)
        {
            QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
        }
        else
        {
            QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
        }
        // Keeps this object alive across scene loads, so OnDefaultForbidden can load EmptyScene
        // and still run its coroutine on it.
        DontDestroyOnLoad(gameObject);
        Instance = this;
        RequestState.BaseUrl = this.ServerUrlList[this.ServerUrlIndex];
        Global.ImgUrl = this.ServerUrlImgList[this.ServerUrlIndex];
        Global.InitPlugin();
        Debug.LogFormat("version {0} ", Global.PluginGetBundleVersion);
        // For every HTTPS request in the process, a server certificate is accepted only when .NET
        // reports no SSL policy errors.
        ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
        UMPushAndroid.enable();
        UMPushAndroid.onAppStart();
        Debug.Log("Device Token:" + UMPushAndroid.getRegistrationId());
        Application.backgroundLoadingPriority = ThreadPriority.Low;

        RequestState.OnDefaultForbidden = this.OnDefaultForbidden;

        // An empty stored name, as after Logout, means there is no saved account, so the login
        // window opens. Otherwise an automatic login starts with no delay.
        if (string.IsNullOrEmpty(LocalSaveData.Instance.Name))
        {
            Window<LoginWnd>.Instance.Open();
        }
        else
        {
            StartCoroutine(this.SendLoginReq(0));
        }

        yield break;
    }

    /// <summary>
    /// Start registers this as RequestState.OnDefaultForbidden. It switches to EmptyScene, then
    /// closes the other windows, opens the login window and shows a toast.
    /// </summary>
    private void OnDefaultForbidden(RequestState state)
    {
        Application.LoadLevel("EmptyScene");
        StartCoroutine(DoDefaultForbidden());
    }

    IEnumerator DoDefaultForbidden()
    {
        WindowList.CloseOther();

        Window<LoginWnd>.Instance.Open();
        
        Global.PluginMakeToast("登录超时");

        yield break;
    }

    public void ClientReg(string account)
    {
        // Builds a 30-field report of device hardware, graphics support and the bundle version.
        // The verbatim string keeps each continuation line's indentation in the text.
        var info = string.Format(@"operatingSystem = {0},
            processorType = {1},
            processorCount = {2},
            systemMemorySize = {3},
            graphicsMemorySize = {4},
            graphicsDeviceName = {5},
            graphicsDeviceVendor = {6},
            graphicsDeviceID = {7},
            graphicsDeviceVendorID = {8},
            graphicsDeviceVersion = {9},
            graphicsShaderLevel = {10},
            supportsShadows = {11},
            supportsRenderTextures = {12},
            supportsRenderToCubemap = {13},
            supportsImageEffects = {14},
            supports3DTextures = {15},
            supportsComputeShaders = {16},
            supportsInstancing = {17},
            supportsSparseTextures = {18},
            supportedRenderTargetCount = {19},
            supportsStencil = {20},
            deviceUniqueIdentifier = {21},
            deviceName = {22},
            deviceModel = {23},
            supportsAccelerometer = {24},
            supportsGyroscope = {25},
            supportsLocationService = {26},
            supportsVibration = {27},
            maxTextureSize = {28},
            version = {29}", SystemInfo.operatingSystem, SystemInfo.processorType, SystemInfo.processorCount, SystemInfo.systemMemorySize,
            SystemInfo.graphicsMemorySize, SystemInfo.graphicsDeviceName, SystemInfo.graphicsDeviceVendor, SystemInfo.graphicsDeviceID, SystemInfo.graphicsDeviceVendorID,
            SystemInfo.graphicsDeviceVersion, SystemInfo.graphicsShaderLevel, SystemInfo.supportsShadows, SystemInfo.supportsRenderTextures, SystemInfo.supportsRenderToCubemap,
            SystemInfo.supportsImageEffects, SystemInfo.supports3DTextures, SystemInfo.supportsComputeShaders, SystemInfo.supportsInstancing,
            SystemInfo.supportsSparseTextures, SystemInfo.supportedRenderTargetCount, SystemInfo.supportsStencil, SystemInfo.deviceUniqueIdentifier, SystemInfo.deviceName,
            SystemInfo.deviceModel, SystemInfo.supportsAccelerometer, SystemInfo.supportsGyroscope, SystemInfo.supportsLocationService, SystemInfo.supportsVibration,
            SystemInfo.maxTextureSize, Global.PluginGetBundleVersion);
        Debug.Log(info);
        // Only exceptions thrown while starting the post are caught here. The reply is ignored,
        // and errors are only logged.
        try
        {
            HttpNetClient.Instance.HttpPost(new RequestState()
            {
                Action = "RegClientInfo",
                Controller = "Login",
                PostData = JsonWriter.Serialize(new RegClientInfo()
                {
                    Account = account,
                    ClientGuid = SystemInfo.deviceUniqueIdentifier,
                    SystemInfo = info
                }),
                OnFinish = o => { },
                OnErr = o => { Debug.Log(o.ResponseData); }
            });
        }
        catch (Exception ex)
        {
            Debug.LogFormat("ex : {0}", ex.ToString());
        }
    }

    public void CheckUpdate()
    {
        HttpNetClient.Instance.HttpGet(new RequestState()
        {
            Action = "VersionIos",
            Controller = "Login",
            OnFinish = o => {
                // An empty or missing reply counts as a failed check, and nothing is deserialized.
                if (o.ResponseDataRaw == null || o.ResponseDataRaw.Length == 0)
                {
                    Debug.Log("check update err ");
                    return;
                }
                
                var updateInfo = o.Deserialize<Command.ClientUpdateInfo>();

                // For example, a local VersionCode of 5 and a server value of 6 logs "new version
                // 6"; nothing else happens.
                if (updateInfo.VersionCode > VersionCode)
                {
                    Debug.Log("new version " + updateInfo.VersionCode);
                }
            },
            OnErr = o => { Debug.Log("check update err " + o.ResponseData); }
        }, true);
    }

    /// <summary>
    /// Posts the stored Name and Pass after delay seconds. An empty reply or an error retries after
    /// one second while retryCount allows. From the starting value 3, the test retryCount-- &gt; 0
    /// passes at 3, 2 and 1, so there are at most four attempts before the login window opens.
    /// </summary>
    private IEnumerator SendLoginReq(float delay)
    {
        yield return new WaitForSeconds(delay);
        HttpNetClient.Instance.HttpPost(new RequestState()
        {
            PostData = JsonWriter.Serialize(new LoginReq()
            {
                Account = LocalSaveData.Instance.Name,
                Pass = LocalSaveData.Instance.Pass
            }),
            Action = "Login",
            Controller = "Login",
            OnFinish = delegate(RequestState o)
            {
                if (o.ResponseDataRaw == null || o.ResponseDataRaw.Length == 0)
                {
                    if (this.retryCount-- > 0)
                    {
                        StartCoroutine(SendLoginReq(1));
                    }
                    else
                    {
                        Window<LoginWnd>.Instance.Open();
                    }
                    return;
                }

                // On success the reply replaces LoginInfo, the device report is sent, the name
                // becomes the push alias, and the product list opens.
                LocalSaveData.Instance.LoginInfo = o.Deserialize<Command.LoginResult>();

                ClientReg(LocalSaveData.Instance.Name);

                UMPushAndroid.addAlias(LocalSaveData.Instance.Name, UMPushAlias.None);

                Window<ProductListWnd>.Instance.Open();
            },
            OnErr = delegate(RequestState o)
            {
                Debug.Log(o.ResponseData);
                if (retryCount-- > 0)
                {
                    StartCoroutine(SendLoginReq(1));
                }
                else
                {
                    // Only the error path shows an alert before falling back to the login window;
                    // the empty-reply path opens it silently.
                    Global.PluginAlert("网络错误", "请检查网络");
                    Window<LoginWnd>.Instance.Open();
                }
            }
        });
    }

    /// <summary>
    /// Adds two AudioSources to this object. Once the async load ends, the first plays the bg1 clip
    /// from Resources in a loop; the second gets no clip here.
    /// </summary>
    IEnumerator InitSound()
    {
        AudioBgSource = gameObject.AddComponent<AudioSource>();
        AudioEffectSource = gameObject.AddComponent<AudioSource>();
        var bgSound = Resources.LoadAsync<AudioClip>("sound/bg1");
        yield return bgSound;
        AudioBgSource.loop = true;
        AudioBgSource.clip = bgSound.asset as AudioClip;
        AudioBgSource.Play();
    }

    public void SoundOn()
    {
        // Switches every active AudioSource that FindObjectsOfType returns, not just the two made
        // by InitSound. SoundOff disables the same set.
        foreach (AudioSource audioSource in FindObjectsOfType<AudioSource>())
        {
            audioSource.enabled = true;
        }
    }

    public void SoundOff()
    {
        foreach (AudioSource audioSource in FindObjectsOfType<AudioSource>())
        {
            audioSource.enabled = false;
        }
    }

    byte[] LoadFunction(string path)
    {
        // Loads Resources/Table/<path> as a TextAsset. If no such asset exists, Load returns null
        // and reading bytes throws.
        var f = Resources.Load<TextAsset>("Table/" + path);
        return f.bytes;
    }

    public void Update()
    {
        // The F12, F10 and F11 keys work only in the editor. F12 deletes the files directly inside
        // persistentDataPath, but not those in subfolders.
        if (Application.isEditor && Input.GetKeyDown(KeyCode.F12))
        {
            foreach (var file in Directory.GetFiles(Application.persistentDataPath))
            {
                File.Delete(file);
            }
        }
        if (Application.isEditor && Input.GetKeyDown(KeyCode.F10))
        {
            LocalSaveData.Instance.Logout();
        }
        if (Application.isEditor && Input.GetKeyDown(KeyCode.F11))
        {
            StartCoroutine(AdMgr.Instance.AtPlayTime());
        }

        // On Android the back key arrives as Escape; it quits, and the idle timer is skipped for
        // that frame.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
            return;
        }

        if (Input.touchCount > 0)
        {
            IdleTime = 0;
            NextSecond = 0;
        }
        else
        {
            IdleTime += Time.deltaTime;

            // After more than 30 idle seconds with ads enabled, an ad starts and the timer
            // restarts at 0. While an ad is already playing, the timer keeps growing.
            if (IdleTime > 30 && LocalSaveData.Instance.ShowAd) //ad
            {
                if (!AdMgr.Instance.IsPlayAd)
                {
                    IdleTime = 0;
                    NextSecond = 0;
                    StartCoroutine(AdMgr.Instance.AtPlayTime());
                }
            }

            // Rounds up: if the previous frame gave 2, then 2.3 idle seconds gives 3, and
            // NextSecond moves from 2 to 3.
            int second = Mathf.CeilToInt(IdleTime);

            if (LocalSaveData.Instance.ShowAd)
            {
                if (second > NextSecond)
                {
                    NextSecond = second;
                }
            }
        }
    }

    public void LateUpdate()
    {
    }

    public void AliPayResult(string arg)
    {
        Debug.Log(string.Format("AliPayResult : {0}", arg));
    }

    /// <summary>
    /// These callbacks hand their result to the matching delegate only when one is assigned; with
    /// none set, the result is dropped.
    /// </summary>
    public void OnPickUpPhoto(string arg)
    {
        Debug.Log("OnPickUpPhoto " + arg);
        if (PhotoEvent != null)
        {
            PhotoEvent(arg);
        }
    }

    public void OnPluginConfirmYes()
    {
        if (PluginOnConfirmYes != null) PluginOnConfirmYes();
    }

    public void OnPluginConfirmNo()
    {
        if (PluginOnConfirmNo != null) PluginOnConfirmNo();
    }

    public void OnPluginDecodeFile(string arg)
    {
        Debug.LogFormat("decode file : {0} ", arg);
        if (FileDecodeEvent != null) FileDecodeEvent(arg);
    }

    public void OnPluginPayFinish(string orderId)
    {
        Debug.LogFormat("OnPluginPayFinish {0} ", orderId);
        try
        {
            // Refreshes the order only when the order list window exists and has a WindowHelper.
            // Any exception is logged and not rethrown.
            if (Window<OrderListWnd>.Exist && Window<OrderListWnd>.Instance.WindowHelper != null)
            {
                Window<OrderListWnd>.Instance.PluginUpdateOrderItem(orderId);
            }
        }
        catch (Exception ex)
        {
            Debug.LogFormat("pay finish {0}", ex.ToString());
        }
    }

    public void OnWxLoginWithCode(string code)
    {
        try
        {
            if (WxLoginEvent != null) WxLoginEvent(code);
        }
        catch (Exception ex)
        {
            Debug.LogFormat("wxlogin code {0}", ex);
        }
    }

    public void OnMovieFinish()
    {
        Debug.LogFormat("OnMovieFinish");
        // Moves on to the next ad only while an ad session is marked as playing.
        if (AdMgr.Instance.IsPlayAd)
            StartCoroutine(AdMgr.Instance.PlayNext());
    }

    public void OnMovieUserExit()
    {
        // Leaving a movie restarts the idle timer and ends the ad session, so with ads enabled the
        // next ad can start only after another 30 idle seconds.
        IdleTime = 0;
        NextSecond = 0;
        Debug.LogFormat("OnMovieUserExit");
        AdMgr.Instance.IsPlayAd = false;
        AdMgr.Instance.Stop();
    }

    public void OnPluginWebViewClose()
    {
    }

    /// <summary>
    /// A callback type with no parameters, used for OnConnect, OnDisconnect, OnAuthed and the
    /// plugin confirm handlers.
    /// </summary>
    public delegate void NetEvent();

    public delegate void PhotoDelegate(string filePath);

    public delegate void WxLoginDelegate(string code);
}
