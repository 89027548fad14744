/*
 * Window that, when opened asynchronously, loads the showroom scene and then downloads a car asset
 * bundle and places its main asset in that scene. OnAsyncOpen runs the two coroutines one after
 * the other, each starting after a one-second wait. The scene must finish loading first, since a
 * non-additive level load destroys objects already in the old scene.
 */
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Windows
{
    class WebMainWindow : Window<WebMainWindow>
    {
          public WebMainWindow()
        {
           
        }

        public override string PrefabName
        {
            get
            { return "WebMainWindow"; }
        }

        protected override void OnOpen()
        {
            
        }

        protected override IEnumerable OnAsyncOpen()
        {

            yield return WindowHelper.StartCoroutine(LoadScene());
            yield return WindowHelper.StartCoroutine(LoadModel());
           
        }

        IEnumerator LoadModel()
        {
            yield return new WaitForSeconds(1.0f);
            // Yields BaseUrl followed by
            // "/CarAssetBundle/web/Audi_2001_S5_3.0T_Sportback.assetbundle"; the bundle name is
            // fixed.
            string url = string.Format("{0}/CarAssetBundle/web/{1}.assetbundle", RequestState.BaseUrl, "Audi_2001_S5_3.0T_Sportback");
            Debug.Log(url);
            WWW www = new WWW(url);
            while (!www.isDone)
            {
                yield return 0;
            }

            if (www.assetBundle == null)
            {
                www.Dispose();
                yield break;
            }
            Object CarPrefab = www.assetBundle.mainAsset;
            GameObject CarObj = Object.Instantiate(CarPrefab) as GameObject;
            Global.MoveToLayer(CarObj.transform, LayerMask.NameToLayer("Default"));
            // Unload(false) frees the bundle's data but keeps the already instantiated car alive.
            www.assetBundle.Unload(false);
            www.Dispose();
        }
       /// <summary>
       /// 加载关卡
       /// </summary>
       /// <returns></returns>
        IEnumerator LoadScene()
        {
            yield return new WaitForSeconds(1.0f);
            AsyncOperation asyLoad = Application.LoadLevelAsync("MaseratiGT");
            yield return asyLoad;
            while (!asyLoad.isDone)
            {
                yield return new WaitForEndOfFrame();
            }
            // Clearing only depth lets the UI camera draw on top of the scene's image instead of
            // wiping it.
            UICamera.mainCamera.clearFlags = CameraClearFlags.Depth;
        }
    }
}
