/*
 * A photo-source chooser opened with a target file name. The photo and camera buttons pass that
 * name to the matching native plugin call and then close, and a click on the mask closes without
 * choosing.
 */
using UnityEngine;

namespace Assets.Scripts.Windows
{
    class SelectImgWnd : Window<SelectImgWnd>    {
        private string FileName;
        private UiClass Ui = new UiClass();
        protected override void OnBindUi()
        {
            AUi = new AUiClass[] { Ui };
        }
        public override string PrefabName
        {
            get
            {
                return "SelectImgWnd";
            }
        }

        public void OnSelectPhoto(GameObject go)
        {
            Global.PluginSelectPhoto(FileName);
            Close(0f);
        }

        public void OnSelectCamera(GameObject go)
        {
            Global.PluginTakePhoto(FileName);
            Close(0f);
        }

        /// <summary>
        /// Stores the file name before opening, so both buttons use it.
        /// </summary>
        public void Open(string file)
        {
            FileName = file;
            Open();
        }
        public void OnClickMask(GameObject go)
        {
            Close(0f);
        }

        /// <summary>
        /// Each field binds a prefab path and names the method called when it is clicked.
        /// </summary>
        private class UiClass : AUiClass
        {
            [NGuiPathAttrib("Bg/BtnPhoto", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnSelectPhoto")]
            public GameObject BtnPhoto;
            [NGuiPathAttrib("Bg/BtnCamera", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnSelectCamera")]
            public GameObject BtnCamera;
            [NGuiPathAttrib("Mask", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnClickMask")]
            public GameObject Mask;
        }
    }
}
