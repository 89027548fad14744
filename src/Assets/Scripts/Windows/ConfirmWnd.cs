/*
 * Shows a message with OK and Cancel buttons, where OK runs the stored callback and then closes
 * and Cancel only closes. Open(msg, onOk) stores both before opening so OnOpen can copy Msg into
 * the label.
 */
using UnityEngine;

namespace Assets.Scripts.Windows
{
    class ConfirmWnd : Window<ConfirmWnd>
    {
        public delegate void OnCallBack();

        public OnCallBack OnOk;
        public string Msg=string.Empty;



        public override string PrefabName
        {
            get { return "ConfirmWnd"; }
        }

        private  UiClass Ui = new UiClass();

        protected override void OnBindUi()
        {
            AUi = new[] { Ui };
        }

        protected override void OnOpen()
        {
            Ui.LbMsg.text = Msg;
        }

        public void OnBtnOk(GameObject o)
        {
            // The callback runs before Close, while the window is still open; with a null callback
            // the button just closes.
            if (OnOk != null)
            {
                OnOk();
            }
            Close();
        }

        public void OnCancel(GameObject o)
        {
            Close();
        }

        public void Open(string msg,OnCallBack onOk)
        {
            OnOk = onOk;           
            Msg = msg;
            Open();
        }

        /// <summary>
        /// Binds the message label and both buttons by path, wiring their clicks to OnBtnOk and
        /// OnCancel by name.
        /// </summary>
        private class UiClass : AUiClass
        {
            [NGuiPathAttrib("Bg/LbMsg")]
            public UILabel LbMsg;

            [NGuiPathAttrib("Bg/BtnOk", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnBtnOk")]
            public GameObject BtnOk;

            [NGuiPathAttrib("Bg/BtnCancel", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnCancel")]
            public GameObject BtnCancel;
        }
    }
}
