/// <summary>
/// @note 这个脚本只是针对于VrScene，因为要需要实现看到小车并操控小车。如果是CarSim里面，可以不使用这个脚本
/// </summary>
using UnityEngine;

class VrSceneControl : MonoBehaviour {
    /// <summary>
    /// Degrees per second passed to Transform.Rotate after scaling by Time.deltaTime; at 50 and a
    /// 0.02 s frame the car turns 1 degree per frame.
    /// </summary>
    public float CarRotationSpeed = 50;
    /// <summary>
    /// Zoom amount per second handed to MojingMain.Instance.ZoomIn; at 10 and a 0.02 s frame each
    /// held frame zooms by 0.2, or by -0.2 for the down button.
    /// </summary>
    public float CarZoomInSpeed = 10;
    /// <summary>
    /// Set from the parent of Car3DManager.Instance's transform on every accepted button press, so
    /// a replaced car model is picked up; null until the first accepted press.
    /// </summary>
    Transform CarModelRoot;
    /// <summary>
    /// Set by the button-down handlers and cleared by the button-up handlers; Update polls them so
    /// an action repeats every frame while its button is held.
    /// </summary>
    bool isLeftBtnHolding = false, isRightBtnHolding = false, isUpBtnHolding = false, isDownBtnHolding = false;
    public void Awake()
    {
    }

    public void Update()
    {
        // Flags are checked independently, so holding left and right together applies both
        // rotations in the same frame, and they cancel out.
        if (isLeftBtnHolding)
        {
            LeftBtnHolding();
        }
        if (isRightBtnHolding)
        {
            RightBtnHolding();
        }
        if (isUpBtnHolding)
        {
            UpBtnHolding();
        }
        if (isDownBtnHolding)
        {
            DownBtnHolding();
        }
    }

    private void DownBtnHolding()
    {
        MojingMain.Instance.ZoomIn(Time.deltaTime * CarZoomInSpeed * -1);
    }

    private void UpBtnHolding()
    {
        MojingMain.Instance.ZoomIn(Time.deltaTime * CarZoomInSpeed);
    }

    /// <summary>
    /// Subscribes to the MojingMain singleton's button events; OnDestroy removes the same handlers
    /// so the singleton stops calling this component once it is destroyed.
    /// </summary>
    public void Start()
    {
        MojingMain.Instance.BtnOkDown += InstanceOnBtnOkDown;
        MojingMain.Instance.BtnLeftDown += InstanceOnBtnLeftDown;
        MojingMain.Instance.BtnRightDown += InstanceOnBtnRightDown;
        MojingMain.Instance.BtnLeftUp += Instance_BtnLeftUp;
        MojingMain.Instance.BtnRightUp += InstanceOnBtnRightUp;

        MojingMain.Instance.BtnUpDown += InstanceOnBtnUpDown;
        MojingMain.Instance.BtnUptUp += Instance_BtnUptUp;

        MojingMain.Instance.BtnDownDown += Instance_BtnDownDown;
        MojingMain.Instance.BtnDownUp += Instance_BtnDownUp;
    }

    private void Instance_BtnDownUp()
    {
        // Release handlers skip the enabled check, so a flag set before the component was disabled
        // is still cleared.
        isDownBtnHolding = false;
    }

    private void Instance_BtnDownDown()
    {
        // Presses are ignored while the component is disabled or no car model exists, which leaves
        // the flag false.
        if (!enabled)
            return;
        if (Car3DManager.Instance==null)
        {
            return;
        }
        isDownBtnHolding = true;
        CarModelRoot = Car3DManager.Instance.transform.parent;
    }

    private void Instance_BtnUptUp()
    {
        isUpBtnHolding = false;
    }

    private void InstanceOnBtnUpDown()
    {
        if (!enabled)
            return;
        if (Car3DManager.Instance == null)
        {
            return;
        }
        isUpBtnHolding = true;
        CarModelRoot = Car3DManager.Instance.transform.parent;
    }

    private void InstanceOnBtnRightUp()
    {
        isRightBtnHolding = false;
    }

    private void Instance_BtnLeftUp()
    {
        isLeftBtnHolding = false;
    }

    private void InstanceOnBtnRightDown()
    {
        if (!enabled)
            return;
        if (Car3DManager.Instance == null)
        {
            return;
        }
        isRightBtnHolding = true;
        CarModelRoot = Car3DManager.Instance.transform.parent;
    }

    private void InstanceOnBtnLeftDown()
    {
        if (!enabled)
            return;
        if (Car3DManager.Instance == null)
        {
            return;
        }
        isLeftBtnHolding = true;
        CarModelRoot = Car3DManager.Instance.transform.parent; 
    }

    void LeftBtnHolding()
    {
        // Checked again every frame because the car may be gone since the press that set the flag.
        if (Car3DManager.Instance == null)
        {
            return;
        }
        CarModelRoot.Rotate( CarModelRoot.up * Time.deltaTime *CarRotationSpeed);
    }
    void RightBtnHolding()
    {
        if (Car3DManager.Instance == null)
        {
            return;
        }
        // Same as LeftBtnHolding with the axis negated, turning the car the other way.
        CarModelRoot.Rotate(CarModelRoot.up * -1 * Time.deltaTime * CarRotationSpeed);
    }

    /// <summary>
    /// ok 原地不动的，只是车子转动
    /// </summary>
    private void InstanceOnBtnOkDown()
    {
     
        if (!enabled)
            return;
    }

    public void OnDestroy()
    {
        MojingMain.Instance.BtnOkDown -= InstanceOnBtnOkDown;
        MojingMain.Instance.BtnLeftDown -= InstanceOnBtnLeftDown;
        MojingMain.Instance.BtnRightDown -= InstanceOnBtnRightDown;
        MojingMain.Instance.BtnLeftUp -= Instance_BtnLeftUp;
        MojingMain.Instance.BtnRightUp -= InstanceOnBtnRightUp;

        MojingMain.Instance.BtnUpDown -= InstanceOnBtnUpDown;
        MojingMain.Instance.BtnUptUp -= Instance_BtnUptUp;

        MojingMain.Instance.BtnDownDown -= Instance_BtnDownDown;
        MojingMain.Instance.BtnDownUp -= Instance_BtnDownUp;
    }
}
