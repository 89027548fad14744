/*
 * A material swatch picker. LoadMat parses a material config text asset into a name-to-settings
 * dictionary and adds one grid item per entry, named by its key. It renders every material in a
 * single pass into one shared texture, and each item's UITexture shows its own UV region. Left and
 * right move CurGridItem, center it and apply its settings to the car right away, OK applies the
 * current one again, and Cancel closes. Button handlers are attached in OnOpen and removed in
 * OnClose.
 */
using System.Collections;
using System.Collections.Generic;
using Car3D;
using UnityEngine;
using DG.Tweening;
using Material = UnityEngine.Material;
using Random = System.Random;

namespace Assets.Scripts.Windows
{
    internal class SelectColorWnd : Window<SelectColorWnd>
    {
        /// <summary>
        /// Keyed by material name, the same string used as the grid item name. Values are cast to
        /// Dictionary&lt;string, object&gt; before being passed to ChagneType.
        /// </summary>
        private Dictionary<string, object> matConfigDic;
        private GameObject CurGridItem;
        private UiClass Ui = new UiClass();
        private LinkedList<GameObject> GridItems = new LinkedList<GameObject>();

        public override string PrefabName
        {
            get
            {
                return "SelectColorWnd";
            }
        }

        protected override void OnBindUi()
        {
            AUi = new AUiClass[] { Ui };
        }

        protected override void OnOpen()
        {
            MojingMain.Instance.CurrentControlStatus = MojingMain.ControlStatus.Ui;
            StartCoroutine(LoadMat());
            MojingMain.Instance.BtnLeftDown += Instance_BtnLeftDown;
            MojingMain.Instance.BtnRightDown += InstanceOnBtnRightDown;
            MojingMain.Instance.BtnOkDown += InstanceOnBtnOkDown;
            MojingMain.Instance.BtnCancelDown += InstanceOnBtnCancelDown;
        }

        private void InstanceOnBtnCancelDown()
        {
            Close(0f);

        }

        protected override void OnClose()
        {
            base.OnClose();
            MojingMain.Instance.BtnLeftDown -= Instance_BtnLeftDown;
            MojingMain.Instance.BtnRightDown -= InstanceOnBtnRightDown;
            MojingMain.Instance.BtnOkDown -= InstanceOnBtnOkDown;
            MojingMain.Instance.BtnCancelDown -= InstanceOnBtnCancelDown;
            MojingMain.Instance.SwitchControlStatus(MojingMain.ControlStatus.Scene);
        }

        /// <summary>
        /// Applies the centered item's config. Moving left or right already applies it, so this
        /// repeats the same call.
        /// </summary>
        private void InstanceOnBtnOkDown()
        {
            if (CurGridItem == null)
            {
                return;
            }
            var config = matConfigDic[CurGridItem.name];
            Car3DManager.ChagneType((Dictionary<string, object>)config);

        }

        /// <summary>
        /// Steps to the next item, centers it and applies its material. At the last item it does
        /// nothing.
        /// </summary>
        private void InstanceOnBtnRightDown()
        {
            var node = GridItems.Find(CurGridItem).Next;
            if (node == null)
            {
                return;
            }
            CurGridItem = node.Value;
            Ui.ColorCenterOnChild.CenterOn(CurGridItem.transform);
            var config = matConfigDic[CurGridItem.name];
            Car3DManager.ChagneType((Dictionary<string, object>)config);

        }

        /// <summary>
        /// Same as the right button, but steps to the previous item and stops at the first.
        /// </summary>
        private void Instance_BtnLeftDown()
        {
            var node = GridItems.Find(CurGridItem).Previous;
            if (node == null)
            {
                return;
            }
            CurGridItem = node.Value;
            Ui.ColorCenterOnChild.CenterOn(CurGridItem.transform);
            var config = matConfigDic[CurGridItem.name];
            Car3DManager.ChagneType((Dictionary<string, object>)config);
        }

        /// <summary>
        /// Items, materials and textures are added in dictionary order, so index i in txts lines up
        /// with index i in mats and in the rendered uvAreas. The first entry is the default
        /// CurGridItem.
        /// </summary>
        private IEnumerator LoadMat()
        {
            GridItems.Clear();
            this.matConfigDic = MaterialUtils.GetMatConfigDicFromString(
                Resources.Load<TextAsset>("TxtConfig/3M 1080_MaterialConfig").text, null);
            var prefab = Resources.Load<GameObject>("Camera");
            var mats = new List<Material>();
            var material_camera = Instantiate(prefab).GetComponent<RenderMaterialShot>();
            var txts = new List<UITexture>();
            var sh = Shader.Find("Standard");
            if (sh == null)
            {
                Debug.LogFormat(" sh is null");
            }
            var prefab2 = Resources.Load<GameObject>("VrItem/MaterailColorItem");
            var i = 0;
            foreach (var m in this.matConfigDic)
            {
                var g  = NGUITools.AddChild(Ui.ColorGrid.gameObject, prefab2);
                var g2 = new GameObject();
                g2.transform.parent = g.transform;
                g2.name = string.Format("{0}", m.Key);
                // The grid item's name is the config key, which the button handlers use to look up
                // matConfigDic.
                g.name = string.Format("{0}", m.Key);
                Global.FindComponent<UILabel>(g, "Label1").text = m.Key;
                Global.FindComponent<UILabel>(g, "Label2").text = string.Empty;
                var mat = new Material(sh);
                mat = MaterialUtils.SetMaterialByDictionary((Dictionary<string, object>)m.Value, mat);
                mats.Add(mat);
                var tex = g.GetComponent<UITexture>();
                txts.Add(tex);
                // default hover
                if (i == 0)
                {
                    CurGridItem = g;
                }
                GridItems.AddLast(g);
                i++;
            }
            // One render returns a single texture and one UV rectangle per material, in the order
            // the materials were passed.
            var shotData = material_camera.RenderToTextureByMaterial(mats.ToArray());
            var count = txts.Count;
            for (var i1 = 0; i1 < count; i1++)
            {
                txts[i1].mainTexture = shotData.mainTexture;
                txts[i1].uvRect = shotData.uvAreas[i1];
            }
            // The camera and the temporary materials are destroyed after rendering, since the
            // swatches only read the rendered texture.
            GameObject.DestroyImmediate(material_camera.gameObject);
            foreach (var mat in mats)
            {
                GameObject.Destroy(mat);
            }


            Ui.ColorGrid.Reposition();
            yield break;
        }

        private class UiClass : AUiClass
        {
            /// <summary>
            /// Both fields bind to the same object, which holds both the grid and the
            /// center-on-child component.
            /// </summary>
            [NGuiPathAttrib("ColorPanel/Table")] public UIGrid ColorGrid;

            [NGuiPathAttrib("ColorPanel/Table")] public UICenterOnChild ColorCenterOnChild;
        }
    }
}
