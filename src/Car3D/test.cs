/*
 * Loads two material config files in turn, body paint first and then rim materials, and fills a
 * NGUI grid with one preview button per config entry. All entry materials of a file are rendered
 * together into one shared texture, and each button shows its own UV region of it. Afterwards,
 * button clicks use the label text as a key back into the stored config dictionaries and pass the
 * matching settings to Car3DManager. The hub-set and scene arrays are stepped through in a loop
 * with wrapping indexes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;




namespace Car3D
{
    public class test:MonoBehaviour
    {
        [Serializable]
        public struct GameObjectContainer
        {
            public GameObject[] wheelHubs;
        }

        private Dictionary<string, object> bodyMatConfigDic = new Dictionary<string, object>();
        public GameObjectContainer[] wheelHubs;
        private int currentHubMeshIndex;

        public GameObject materialShotGo;
        public Transform bodyMaterialButton;
        public Transform bodyMaterialButtonRootTf;
        public UIGrid bodyMaterialButtonGrid;
        public Transform wheelMaterialButton;
        public Transform wheelMaterialButtonRootTf;
        public UIGrid wheelMaterialButtonGrid;

        private Dictionary<string, object> wheelMatConfigDic = new Dictionary<string, object>();

        public GameObject[] sceneGos;
        private int currentSceneGoIndex;

        private IEnumerator Start()
        {
            // Waiting one frame lets the UI roots and template buttons finish setting up before
            // clones are parented under them.
            yield return new WaitForEndOfFrame();

            string matConfigFilePath = Application.streamingAssetsPath + "/3M 1080_MaterialConfig.txt";
            // Each load is awaited, so the body buttons are built and their render object is
            // destroyed before the rim file is requested.
            yield return StartCoroutine(LoadData(matConfigFilePath, bodyMaterialButton, bodyMaterialButtonRootTf,
                bodyMaterialButtonGrid, this.bodyMatConfigDic));

            matConfigFilePath = Application.streamingAssetsPath + "/HubMaterialConfig.txt";
            yield return StartCoroutine(LoadData(matConfigFilePath, wheelMaterialButton, wheelMaterialButtonRootTf,
                wheelMaterialButtonGrid, this.wheelMatConfigDic));
        }

        IEnumerator LoadData(string filePath, Transform matButtonTf, Transform matButtonRootTf, UIGrid matGrid,
            Dictionary<string, object> matConfigDic)
        {
            var w = new WWW(filePath);
            yield return w;
            // An error is only logged; the code then builds buttons from whatever entries the
            // dictionary already holds, which may be none.
            if (w.error != null)
            {
                Debug.LogError(w.error);
            }
            else
            {
                string matConfig = Encoding.UTF8.GetString(w.bytes);
                Debug.Log("mat config:" + matConfig);
                matConfigDic = MaterialUtils.GetMatConfigDicFromString(matConfig, matConfigDic);
            }

            int matConfigCount = matConfigDic.Count;
            Material[] matList = new Material[matConfigCount];
            RenderMaterialShot renderMatShot = GameObject.Instantiate(materialShotGo).GetComponent<RenderMaterialShot>();
            UITexture[] createdChildren = new UITexture[matConfigCount];
            int index = 0;
            // Buttons, materials and textures share one running index, so matList[i],
            // createdChildren[i] and uvAreas[i] all describe the same entry.
            foreach (KeyValuePair<string, object> element in matConfigDic)
            {
                Transform childTf = GameObject.Instantiate(matButtonTf.gameObject).transform;
                childTf.SetParent(matButtonRootTf);
                childTf.localScale = Vector3.one;
                childTf.localEulerAngles = Vector3.zero;
                childTf.GetChild(0).GetComponent<UILabel>().text = element.Key;
                Material matItem = new Material(Shader.Find("Standard"));
                // Each entry value must itself be a Dictionary<string, object>, or this cast
                // throws.
                matItem = MaterialUtils.SetMaterialByDictionary((Dictionary<string, object>) element.Value, matItem);
                matList[index] = matItem;
                UITexture childTex = childTf.GetComponent<UITexture>();
                createdChildren[index] = childTex;
                index++;
            }

            // The template is hidden only after cloning, so the clones copy its active state and
            // stay visible.
            matButtonTf.gameObject.SetActive(false);
            matGrid.repositionNow = true;
            var matShotData = renderMatShot.RenderToTextureByMaterial(matList);
            int count = createdChildren.Length;
            for (var i = 0; i < count; i++)
            {
                createdChildren[i].mainTexture = matShotData.mainTexture;
                createdChildren[i].uvRect = matShotData.uvAreas[i];
            }

            DestroyImmediate(renderMatShot.gameObject);
        }

        /// <summary>
        /// 测试材质变化
        /// </summary>
        public void ChangeMaterial(UILabel lable)
        {
            // The label text is the dictionary key; a label that is not a loaded key throws
            // KeyNotFoundException.
            Car3DManager.ChagneType((Dictionary<string, object>) bodyMatConfigDic[lable.text]);
        }

        public void ChangeWheelHub()
        {
            var len = wheelHubs.Length;
            // The index wraps before use, so with three hub sets successive calls pick 0, 1, 2, 0.
            if (currentHubMeshIndex >= len)
            {
                currentHubMeshIndex = 0;
            }
            Car3DManager.ChangeWheelHub(wheelHubs[currentHubMeshIndex].wheelHubs);
            currentHubMeshIndex++;
        }

        public void ResetWheelHub()
        {
            Car3DManager.ResetWheelHub();
        }

        /// <summary>
        /// 测试轮毂材质
        /// </summary>
        public void ChangeHubMaterial(UILabel label)
        {
            // Material slot 0 is always the one changed.
            Car3DManager.ChagneHubMaterial(0, (Dictionary<string, object>) wheelMatConfigDic[label.text]);
        }


        public void ChangeScene()
        {
            // The index is increased before use, so with three scenes the first call shows scene
            // 1, then 2, then 0.
            currentSceneGoIndex++;
            if (currentSceneGoIndex >= sceneGos.Length)
            {
                currentSceneGoIndex = 0;
            }
            Scene3DManager.ChangeScene(sceneGos[currentSceneGoIndex]);
        }

        public void ResetScene()
        {
            // Passing null to ChangeScene is how the scene is reset.
            Scene3DManager.ChangeScene(null);
        }

        public void CheckExhaustPipe()
        {
            Car3DManager.CheckExhaustPipe();
        }
    }
}
