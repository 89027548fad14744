/*
 * A message popup. Open(msg) stores the text before opening, OnOpen copies it into the label, and
 * a click on the background closes the popup.
 */
using UnityEngine;

namespace Assets.Scripts.Windows
{
    class SystemMsgWnd : Window<SystemMsgWnd>
    {
        private UiClass Ui = new UiClass();

        private string Msg = string.Empty;

        public override string PrefabName
        {
            get
            {
                return "SystemMsgWnd";
            }
        }

        protected override void OnOpen()
        {
            Ui.LbMsg.text = Msg;
        }

        protected override void OnBindUi()
        {
            AUi = new AUiClass[] { Ui };
        }

        public void OnClickClose(GameObject o)
        {
            Close(0f);
        }

        public void Open(string msg)
        {
            Msg = msg;
            Open();
        }

        private class UiClass : AUiClass
        {
            /// <summary>
            /// The whole background acts as the close button.
            /// </summary>
            [NGuiPathAttrib("Bg", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnClickClose")]
            public GameObject BtnClose;
            [NGuiPathAttrib("Label")]
            public UILabel LbMsg;
        }
    }
}
