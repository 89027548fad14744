/*
 * Scene entry component: Awake publishes the instance, sets RequestState.BaseUrl and instantiates
 * the scene and input prefabs, while Start adds VrSceneControl and Callback, hooks the menu
 * button, takes the Android current activity and posts a login with the device identifier. Each
 * frame Update polls eight logical buttons, each from CrossPlatformInputManager or a keyboard
 * fallback, raises the matching Down and Up events, and tracks held state and hold time that
 * callers read through MoJingIsKeyHolding and MoJingKeyHoldingTime. The menu button moves between
 * the Scene and Menu control states, opening or closing the main menu window and disabling or
 * enabling VrSceneControl. RayUi picks UI objects along the view centre and ZoomIn moves the
 * camera within set bounds.
 */
using UnityEngine;
using MojingSample.CrossPlatformInput;
using System;
using System.Collections.Generic;
using Assets.Scripts.Windows;

public class MojingMain : MonoBehaviour
{
    /// <summary>
    /// Logical buttons; every value must have an entry in both holding dictionaries below.
    /// </summary>
    public enum MoJingInputKey
    {
        Ok,
        Cancel,
        Menu,
        Left,
        Right,
        Up,
        Down,
        Center
    }

    /// <summary>
    /// True while the button is held; the lookups use the indexer, so a key missing here would
    /// throw.
    /// </summary>
    Dictionary<MoJingInputKey, bool> MojingKeyHolding = new Dictionary<MoJingInputKey, bool>
    {
        { MoJingInputKey.Ok, false },
        { MoJingInputKey.Cancel, false },
        { MoJingInputKey.Menu, false },
        { MoJingInputKey.Left, false },
        { MoJingInputKey.Right, false },
        { MoJingInputKey.Up, false },
        { MoJingInputKey.Down, false },
        { MoJingInputKey.Center, false }
    };

    /// <summary>
    /// Seconds the button has been held, summed from Time.deltaTime and reset to 0 on release.
    /// </summary>
    Dictionary<MoJingInputKey, float> MojingKeyHoldingTime = new Dictionary<MoJingInputKey, float>()
    {
        { MoJingInputKey.Ok,0 },
        { MoJingInputKey.Cancel,0 },
        { MoJingInputKey.Menu,0 },
        { MoJingInputKey.Left,0 },
        { MoJingInputKey.Right,0 },
        { MoJingInputKey.Up,0 },
        { MoJingInputKey.Down,0 },
        { MoJingInputKey.Center,0 }
    };

    public GameObject Car3DBaseScene;
    public GameObject IntegrateInputManager;
    public GameObject MojingCamera;

    public Transform UiRoot3D;
    public Camera MainCamera;
    /// <summary>
    /// Bounds for ZoomIn on the camera's local x; Min must stay below Max for the clamp to make
    /// sense.
    /// </summary>
    public float CameraZoonMin = -100f;
    public float CameraZoonMax = -30f;
    /// <summary>
    /// Copied into RequestState.BaseUrl in Awake, so it must be set in the inspector before Awake
    /// runs.
    /// </summary>
    public string ApiUrl = string.Empty;

    /// <summary>
    /// 下载文件前缀
    /// </summary>
    public string ModelUrlBase = string.Empty;

    private AndroidJavaObject javaObject;

    /// <summary>
    /// Handler type for the button events Update raises; Up events fire only on the frame the
    /// button is released.
    /// </summary>
    public delegate void ButtonEvent();

    public event ButtonEvent BtnOkDown;

    public event ButtonEvent BtnOkUp;

    public event ButtonEvent BtnCancelDown;

    public event ButtonEvent BtnCancelUp;

    public event ButtonEvent BtnMenuDown;

    public event ButtonEvent BtnMenuUp;

    public event ButtonEvent BtnLeftDown;

    public event ButtonEvent BtnLeftUp;

    public event ButtonEvent BtnRightDown;

    public event ButtonEvent BtnRightUp;

    public event ButtonEvent BtnUpDown;

    /// <summary>
    /// Raised when the UP button or W is released.
    /// </summary>
    public event ButtonEvent BtnUptUp;

    public event ButtonEvent BtnDownDown;

    public event ButtonEvent BtnDownUp;

    public event ButtonEvent BtnCenterDown;
    public event ButtonEvent BtnCenterUp;

    public enum ControlStatus
    {
        Menu,
        Ui,
        Scene,
    }

    public bool MoJingIsKeyHolding(MoJingInputKey key)
    {
        // Throws for a key not present in MojingKeyHolding.
        return MojingKeyHolding[key];
    }

    public float MoJingKeyHoldingTime(MoJingInputKey key)
    {
        return MojingKeyHoldingTime[key];
    }

    public static MojingMain Instance;

    public void Awake()
    {
        // Set before the prefab checks so Instance is available even when instantiation is
        // skipped.
        Instance = this;
        RequestState.BaseUrl = ApiUrl;
        if (!Car3DBaseScene)
        {
            Debug.LogFormat("未设置场景预制");
            // Returning here also skips the input prefab, so both prefabs must be assigned for
            // input to work.
            return;
        }
        if (!IntegrateInputManager)
        {
            Debug.LogFormat("未设置魔镜输入预制");
            return;
        }
        Instantiate(Car3DBaseScene);
        Instantiate(IntegrateInputManager);
    }

    /// <summary>
    /// In Menu it closes the window and returns to Scene through SwitchControlStatus; in Scene it
    /// opens the window and disables scene control directly, the same effect as
    /// SwitchControlStatus(Menu); in Ui the button is ignored.
    /// </summary>
    private void OnBtnMenuDown()
    {
        switch (CurrentControlStatus)
        {
            case ControlStatus.Menu:
                Window<MainMenuWnd>.Instance.Close(0f);
                SwitchControlStatus(ControlStatus.Scene);
                break;
            case ControlStatus.Ui:
                break;
            case ControlStatus.Scene:
                Window<MainMenuWnd>.Instance.Open();
                vrSceneControl.enabled = false;
                CurrentControlStatus = ControlStatus.Menu;
                break;
        }
    }
    public ControlStatus CurrentControlStatus = ControlStatus.Scene;

    /// <summary>
    /// Switchs the control status.
    /// </summary>
    /// <param name="status">Status.</param>
    public void SwitchControlStatus(ControlStatus status)
    {
        // The Ui case only records the state and leaves the window and VrSceneControl as they are.
        CurrentControlStatus = status;
        switch (status)
        {
            case ControlStatus.Menu:
                Window<MainMenuWnd>.Instance.Open();
                vrSceneControl.enabled = false;
                break;
            case ControlStatus.Ui:
                break;
            case ControlStatus.Scene:
                vrSceneControl.enabled = true;
                break;
        }
    }

    /// <summary>
    /// Created in Start; OnBtnMenuDown and SwitchControlStatus dereference it, so they need Start
    /// to have run first.
    /// </summary>
    VrSceneControl vrSceneControl;

    // Use this for initialization

    private void Start()
    {
        vrSceneControl = gameObject.AddComponent<VrSceneControl>();
        gameObject.AddComponent<Callback>();
        // The only handler attached here; the other events are left for outside subscribers.
        BtnMenuDown += OnBtnMenuDown;
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // Obtained through the Android Java bridge from UnityPlayer.currentActivity.
        javaObject = jc.GetStatic<AndroidJavaObject>("currentActivity");

        // The device's unique identifier serves as the login id.
        SendLogin(SystemInfo.deviceUniqueIdentifier);
    }

    private void SendLogin(string openId)
    {
        var request = new RequestState()
        {
            Action = $"MojingLogin/{openId}",
            Controller = "Login",
            OnFinish = (state) =>
            {
                // Only HTTP 200 counts as success; any other status logs the response body.
                if (state.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    Debug.LogFormat($"login ok ");
                }
                else
                {
                    Debug.LogFormat("login err {0}", state.ResponseData);
                }
            }
        };
        HttpNetClient.Instance.HttpPost(request);
    }

    public delegate void PhotoDelegate(string filePath);

    public PhotoDelegate FileDecodeEvent;
    
    
    static RequestState.FinishDelegate kp= null;
    
    // Update is called once per frame
    private void Update()
    {
        //OK事件
        if (CrossPlatformInputManager.GetButtonDown("OK") || Input.GetKeyDown(KeyCode.Return))
        {
            UnityEngine.Debug.LogFormat("btn ok");
            if (BtnOkDown != null)
            {
                BtnOkDown();
            }
        }

        // GetButton is true on every held frame, and on the release frame it is false, so the else
        // branch catches GetButtonUp. Example: held for three frames of 0.02 s gives 0.06, then 0
        // and BtnOkUp on release. OK also maps to Return.
        if (CrossPlatformInputManager.GetButton("OK") || Input.GetKey(KeyCode.Return))
        {
            MojingKeyHolding[MoJingInputKey.Ok] = true;
            MojingKeyHoldingTime[MoJingInputKey.Ok] += Time.deltaTime;
        }
        else
        if (CrossPlatformInputManager.GetButtonUp("OK") || Input.GetKeyUp(KeyCode.Return))
        {
            MojingKeyHolding[MoJingInputKey.Ok] = false;
            MojingKeyHoldingTime[MoJingInputKey.Ok] = 0;
            if (BtnOkUp != null)
            {
                BtnOkUp();
            }
        }

        //CANCEL事件
        if (CrossPlatformInputManager.GetButtonDown("C") || Input.GetKeyDown(KeyCode.Escape))
        {
            UnityEngine.Debug.LogFormat("btn c");
            if (BtnCancelDown != null)
            {
                BtnCancelDown();
            }
        }

        // Cancel follows the same held/release pattern, with Escape as keyboard fallback.
        if (CrossPlatformInputManager.GetButton("C") || Input.GetKey(KeyCode.Escape))
        {
            MojingKeyHolding[MoJingInputKey.Cancel] = true;
            MojingKeyHoldingTime[MoJingInputKey.Cancel] += Time.deltaTime;
        }
        else if (CrossPlatformInputManager.GetButtonUp("C") || Input.GetKeyUp(KeyCode.Escape))
        {
            MojingKeyHolding[MoJingInputKey.Cancel] = false;
            MojingKeyHoldingTime[MoJingInputKey.Cancel] = 0;
            if (BtnCancelUp != null)
            {
                BtnCancelUp();
            }
        }

        //MENU事件
        if (CrossPlatformInputManager.GetButtonDown("MENU") || Input.GetKeyDown(KeyCode.M))
        {
            UnityEngine.Debug.LogFormat("btn menu");
            if (BtnMenuDown != null)
            {
                BtnMenuDown();
            }
        }

        // Menu uses M as keyboard fallback; its Down event drives OnBtnMenuDown.
        if (CrossPlatformInputManager.GetButton("MENU") || Input.GetKey(KeyCode.M))
        {
            MojingKeyHolding[MoJingInputKey.Menu] = true;
            MojingKeyHoldingTime[MoJingInputKey.Menu] += Time.deltaTime;
        }
        else if (CrossPlatformInputManager.GetButtonUp("MENU") || Input.GetKeyUp(KeyCode.M))
        {
            MojingKeyHolding[MoJingInputKey.Menu] = false;
            MojingKeyHoldingTime[MoJingInputKey.Menu] = 0;
            if (BtnMenuUp != null)
            {
                BtnMenuUp();
            }
        }

        //UP事件
        if (CrossPlatformInputManager.GetButtonDown("UP") || Input.GetKeyDown(KeyCode.W))
        {
            UnityEngine.Debug.LogFormat("btn up");
            if (BtnUpDown != null)
            {
                BtnUpDown();
            }
        }

        // Up uses W as keyboard fallback; its release raises BtnUptUp.
        if (CrossPlatformInputManager.GetButton("UP") || Input.GetKey(KeyCode.W))
        {
            MojingKeyHolding[MoJingInputKey.Up] = true;
            MojingKeyHoldingTime[MoJingInputKey.Up] += Time.deltaTime;
        }
        else if (CrossPlatformInputManager.GetButtonUp("UP") || Input.GetKeyUp(KeyCode.W))
        {
            MojingKeyHolding[MoJingInputKey.Up] = false;
            MojingKeyHoldingTime[MoJingInputKey.Up] = 0;
            if (BtnUptUp != null)
            {
                BtnUptUp();
            }
        }

        //DOWN事件
        if (CrossPlatformInputManager.GetButtonDown("DOWN") || Input.GetKeyDown(KeyCode.S))
        {
            UnityEngine.Debug.LogFormat("btn down");
            if (BtnDownDown != null)
            {
                BtnDownDown();
            }
        }

        // Down uses S as keyboard fallback.
        if (CrossPlatformInputManager.GetButton("DOWN") || Input.GetKey(KeyCode.S))
        {
            MojingKeyHolding[MoJingInputKey.Down] = true;
            MojingKeyHoldingTime[MoJingInputKey.Down] += Time.deltaTime;
        }
        else if (CrossPlatformInputManager.GetButtonUp("DOWN") || Input.GetKeyUp(KeyCode.S))
        {
            MojingKeyHolding[MoJingInputKey.Down] = false;
            MojingKeyHoldingTime[MoJingInputKey.Down] = 0;
            if (BtnDownUp != null)
            {
                BtnDownUp();
            }
        }

        //LEFT 事件
        if (CrossPlatformInputManager.GetButtonDown("LEFT") || Input.GetKeyDown(KeyCode.A))
        {
            UnityEngine.Debug.LogFormat("btn left");
            if (BtnLeftDown != null)
            {
                BtnLeftDown();
            }
        }

        // Left uses A as keyboard fallback.
        if (CrossPlatformInputManager.GetButton("LEFT") || Input.GetKey(KeyCode.A))
        {
            MojingKeyHolding[MoJingInputKey.Left] = true;
            MojingKeyHoldingTime[MoJingInputKey.Left] += Time.deltaTime;
        }
        else if (CrossPlatformInputManager.GetButtonUp("LEFT") || Input.GetKeyUp(KeyCode.A))
        {
            MojingKeyHolding[MoJingInputKey.Left] = false;
            MojingKeyHoldingTime[MoJingInputKey.Left] = 0;
            if (BtnLeftUp != null)
            {
                BtnLeftUp();
            }
        }

        //RIGHT事件
        if (CrossPlatformInputManager.GetButtonDown("RIGHT") || Input.GetKeyDown(KeyCode.D))
        {
            UnityEngine.Debug.LogFormat("btn right down");
            if (BtnRightDown != null)
            {
                BtnRightDown();
            }
        }

        // Right uses D as keyboard fallback.
        if (CrossPlatformInputManager.GetButton("RIGHT") || Input.GetKey(KeyCode.D))
        {
            MojingKeyHolding[MoJingInputKey.Right] = true;
            MojingKeyHoldingTime[MoJingInputKey.Right] += Time.deltaTime;
        }
        else if(CrossPlatformInputManager.GetButtonUp("RIGHT") || Input.GetKeyUp(KeyCode.D))
        {
            UnityEngine.Debug.LogFormat("btn right up");
            MojingKeyHolding[MoJingInputKey.Right] = false;
            MojingKeyHoldingTime[MoJingInputKey.Right] = 0;
            if (BtnRightUp != null)
            {
                BtnRightUp();
            }
        }

        //CENTER事件
        if (CrossPlatformInputManager.GetButtonDown("CENTER"))
        {
            UnityEngine.Debug.LogFormat("btn center");
            if (BtnCenterDown != null)
            {
                BtnCenterDown();
            }
        }

        // Center has no keyboard fallback and is read only from CrossPlatformInputManager.
        if (CrossPlatformInputManager.GetButton("CENTER"))
        {
            MojingKeyHolding[MoJingInputKey.Center] = true;
            MojingKeyHoldingTime[MoJingInputKey.Center] += Time.deltaTime;
        }
        else if (CrossPlatformInputManager.GetButtonUp("CENTER"))
        {
            MojingKeyHolding[MoJingInputKey.Center] = false;
            MojingKeyHoldingTime[MoJingInputKey.Center] = 0;
            if (BtnCenterUp != null)
            {
                BtnCenterUp();
            }
        }


    }

    /// <summary>
    /// UI交互
    /// </summary>
    /// <returns></returns>
    public GameObject RayUi()
    {
        // The ray starts at the screen centre, so the pick follows the view direction rather than
        // a pointer.
        Ray ray = MainCamera.ScreenPointToRay(new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
        RaycastHit hit;
        // Only colliders on the NGUI layer are hit; a miss returns null.
        if (Physics.Raycast(ray, out hit, float.MaxValue, 1 << LayerMask.NameToLayer("NGUI")))
        {
            GameObject go = hit.collider.gameObject;
            Debug.Log("click object name is " + go.name);
            return go;
        }
        return null;
    }

    public void ZoomIn(float dis)
    {
        Vector3 temp = MojingCamera.transform.localPosition;
        // Adds dis to local x and clamps it; e.g. x = -50 with dis = 30 gives -20, clamped to -30,
        // while a negative dis moves toward -100.
        var ajust = Mathf.Clamp(temp.x + dis, CameraZoonMin, CameraZoonMax);
        MojingCamera.transform.localPosition = new Vector3(ajust, temp.y, temp.z);
    }
}
