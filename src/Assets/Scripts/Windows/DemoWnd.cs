/*
 * Demo screen whose single button leaves it and goes back to the login window.
 */
using UnityEngine;

namespace Assets.Scripts.Windows
{
    class DemoWnd:Window<DemoWnd>
    {

        private class UiClass : AUiClass
        {
            [NGuiPathAttrib("BtnReturn", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnClickReturn")]
            public GameObject BtnReturn;
        }

        private UiClass Ui = new UiClass();

        public override string PrefabName
        {
            get { return "DemoWnd"; }
        }

        protected override void OnBindUi()
        {
            AUi = new[] {Ui};
        }

        public void OnClickReturn(GameObject go)
        {
            // Loads the scene named EmptyScene, closes this window, then opens the login window
            // through its shared Instance, in that order.
            Application.LoadLevel("EmptyScene");
            Close();
            Window<LoginWnd>.Instance.Open();
        }
    }
}
