/*
 * Acts as the single entry point that other code calls statically to change the car's paint, swap
 * or recolour wheel rims, and show the exhaust pipe. Awake stores the instance in Instance, and
 * every static method reaches the assigned CarBodyColor, CarWheelHub and CarExhaustPipe through
 * it, so none may be called before Awake. Start pushes the global shader values and finds or
 * attaches the exhaust pipe component. Material changes never edit the shared material: they copy
 * it, apply a dictionary of properties through MaterialUtils, and hand the copy to the part.
 */
using System.Collections.Generic;
using UnityEngine;
using Car3D;

public class Car3DManager : MonoBehaviour {
    public static Car3DManager Instance;
    public CarBodyColor carBodyColor;
    public CarWheelHub carWheelHub;
    public CarExhaustPipe carExhaustPipe;
    private void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start () {
        //set the Gloabl Shader
        SetGlobalShaderValue.Instance.SetValue();

        //find the exhaust pipe and add CarExhaustPipe.cs
        carExhaustPipe = GetComponentInChildren<CarExhaustPipe>();

        if (carExhaustPipe == null)
        {
            // Transform.Find with a plain name looks only at direct children, so the pipe object
            // must sit directly under this transform.
            Transform tr = gameObject.transform.Find("ExhaustPipe");
            if (tr != null)
            {
                carExhaustPipe = tr.gameObject.AddComponent<CarExhaustPipe>();
            }
        }
        
    }

    /// <summary>
    /// Copies the body's shared material, so every car using that material is left unchanged. The
    /// four lists filled by MaterialUtils are passed on with the new material to ChangeMaterial.
    /// </summary>
    public static void ChagneType(Dictionary<string, object> matDic)
    {
        Material mat = new Material(Instance.carBodyColor.sharedMaterial);
        List<string> keyList;
        List<string> rangeList;
        List<string> rgbaList;
        List<string> texList;

        mat= MaterialUtils.SetMaterialByDictionary(matDic, mat, out keyList, out rangeList, out rgbaList, out texList);

        Instance.carBodyColor.ChangeMaterial(mat, keyList, rangeList, rgbaList, texList);
    }

    public static void ChangeWheelHub(GameObject[] hubGos)
    {
        Instance.carWheelHub.ChangeHub(hubGos);
    }

    public static void ResetWheelHub()
    {
        Instance.carWheelHub.Reset();
    }

    public static void ChagneHubMaterial(int index, Dictionary<string, object> matDic)
    {
        Material sharedMat = Instance.carWheelHub.GetSharedMaterial(index);
        if (sharedMat == null)
        {
            Debug.LogError("轮毂上找不到序号:" + index + " 的物体");
            return;
        }
        Material mat = new Material(sharedMat);

        // Uses the overload without output lists, because the hub's ChangeMaterial takes only the
        // index and the material.
        mat = MaterialUtils.SetMaterialByDictionary(matDic, mat);

        Instance.carWheelHub.ChangeMaterial(index, mat);
    }

    public static void CheckExhaustPipe()
    {
        Instance.carExhaustPipe.Show();
    }


    //放在详情页
    //change the car body material and show it directly without any animation
    public static void ChangeTypeWithOutAnim(Dictionary<string, object> matDic)
    {
        // Follows the same steps as ChagneType; only the final call differs.
        Material mat = new Material(Instance.carBodyColor.sharedMaterial);
        List<string> keyList;
        List<string> rangeList;
        List<string> rgbaList;
        List<string> texList;

        mat = MaterialUtils.SetMaterialByDictionary(matDic, mat, out keyList, out rangeList, out rgbaList, out texList);

        Instance.carBodyColor.ChangeMaterialWithOutAnim(mat, keyList, rangeList, rgbaList, texList);
    }
}
