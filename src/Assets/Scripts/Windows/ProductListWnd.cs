/*
 * Drives a menu window of service buttons. It registers its UiClass as the binding table, and on
 * open fills the title with the logged-in partner name and stretches the background to the panel
 * height. Each bound click handler closes this window and hands control to another window, opens a
 * scene, or, after confirmation, logs out and returns to login. OnClose releases the background
 * texture and its reference.
 */
using Assets.Scripts.Windows;
using System;
using UnityEngine;
using Assets.Scripts;
using Assets.Scripts.NetWork;
using Assets.Scripts.Models;

namespace Assets.Scripts.Windows
{
    class ProductListWnd : Window<ProductListWnd>
    {
        /// <summary>
        /// Each field is tied to a child object by the path in its attribute; for clickable ones,
        /// the last string matches the name of a public handler method in ProductListWnd.
        /// </summary>
        private class UiClass : AUiClass
        {
            [NGuiPathAttrib("LeftTop/LbTitle")]
            public UILabel LbName;
            [NGuiPathAttrib("LeftTop", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnHead")]
            public GameObject ImgHead;
            [NGuiPathAttrib("Bg/s1", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnService1")]
            public GameObject s1;
            [NGuiPathAttrib("Bg/s2", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnService2")]
            public GameObject s2;
            [NGuiPathAttrib("Bg/s3", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnService3")]
            public GameObject s3;
            [NGuiPathAttrib("Bg/s4", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnService4")]
            public GameObject s4;
            [NGuiPathAttrib("Bg/s5", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnService5")]
            public GameObject s5;
            [NGuiPathAttrib("Bg/s6", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnService6")]
            public GameObject s6;
            [NGuiPathAttrib("Bg/s7", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnService7")]
            public GameObject s7;
            [NGuiPathAttrib("RightTop/BtnHome", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnBtnHome")]
            public GameObject BtnHome;
            [NGuiPathAttrib("Bg/Bg")]
            public UITexture Bg;
        }

        //服务类型
        public int ServiceType = 0;
        
        /// <summary>
        /// Created once with the window; OnBindUi hands this same instance to AUi, so the fields
        /// read in OnOpen and OnClose are the bound ones.
        /// </summary>
        UiClass Ui = new ProductListWnd.UiClass();
        public override String PrefabName
        {
            get
            {
                return "ProductListWnd";
            }
        }

        protected override void OnOpen()
        {
            Ui.LbName.text = LocalSaveData.Instance.LoginInfo.PartnerName;
            // The panel's window height is cast to int, which truncates, so a height of 1080.6
            // gives 1080.
            Ui.Bg.height = (int)this.WndObject.GetComponent<UIPanel>().GetWindowSize().y;
        }

        protected override void OnBindUi()
        {
            // The array holds only this one UiClass.
            AUi = new AUiClass[] { Ui };
        }

        #region button
        public void OnService1(GameObject o)
        {
            // Close(0.0f) runs before the next window opens; LoadingWnd is opened before
            // OrderWndV2 with argument 2, as OnService3 does with 3, while OnService2 passes 1 and
            // opens no loading window.
            Close(0.0f);

            Window<LoadingWnd>.Instance.Open();

            Window<OrderWndV2>.Instance.Open(2);
        }
        public void OnService2(GameObject o)
        {
            Close(0.0f);
            Window<OrderWndV2>.Instance.Open(1);
        }
        public void OnService3(GameObject o)
        {
            Close(0.0f);
            Window<LoadingWnd>.Instance.Open();
            Window<OrderWndV2>.Instance.Open(3);
        }

        public void OnService4(GameObject o)
        {
            Close(0.0f);
            Window<MarketWnd>.Instance.Open();
        }
        public void OnService5(GameObject o)
        {
            // Dir is assigned on both windows before Close and Open are called, so those calls see
            // WindowDir.Left.
            Dir = WindowDir.Left;
            Close(0.0f);
            Window<OrderListWnd>.Instance.Dir = WindowDir.Left;
            Window<OrderListWnd>.Instance.Open();
        }
        public void OnService6(GameObject go)
        {
            // The camera is looked up by path before the level load is requested, then
            // deactivated; this window is not closed here.
            GameObject camera = GameObject.Find("WindowsRoot/Camera");
            Application.LoadLevel("Mojing");
            camera.SetActive(false);
        }
        public void OnService7(GameObject go)
        {
            Dir = WindowDir.Left;
            Close(0.0f);
            Window<OptionWnd>.Instance.Open();
        }
        public void OnLogout(GameObject o)
        {
            Dir = WindowDir.Left;
            Close(0.0f);
            LocalSaveData.Instance.Logout();
            Window<LoginWnd>.Instance.Dir = WindowDir.Left;
            Window<LoginWnd>.Instance.Open();
        }
        public void OnHead(GameObject o)
        {

        }
        #endregion
        public void OnBtnHome(UnityEngine.GameObject go)
        {
            // The delegate runs only on confirmation and logs out before closing and opening
            // LoginWnd; null is passed as the other callback.
            Global.PluginConfirm(
                "是否退出", string.Empty,
                delegate()
                {
                    LocalSaveData.Instance.Logout();
                    Close(0f);
                    Window<LoginWnd>.Instance.Open();
                },
                null);
        }
        protected override void OnClose()
        {
            // After the first close Bg is null, so the inner check skips the texture reset on
            // later closes.
            if (this.Ui != null)
            {
                if (this.Ui.Bg != null)
                {
                    this.Ui.Bg.mainTexture = null;
                }
                this.Ui.Bg = null;
            }   
        }
    }
}
