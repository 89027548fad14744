/*
 * A menu window driven by MojingMain's directional and cancel button events. Up opens the car
 * selection window, left opens the colour selection window, and right, down or cancel close the
 * menu and return control to the scene.
 */
using Assets.Scripts.Models;
using UnityEngine;

namespace Assets.Scripts.Windows
{
    class MainMenuWnd : Window<MainMenuWnd>
    {
        public override string PrefabName
        {
            get { return "MainMenuWnd"; }
        }

        /// <summary>
        /// Subscribes the handlers on each open; OnClose removes the same handlers, so repeated
        /// opens do not stack subscriptions.
        /// </summary>
        protected override void OnOpen()
        {
            base.OnOpen();
            MojingMain.Instance.BtnUpDown += Instance_BtnUpDown;
            MojingMain.Instance.BtnLeftDown += InstanceOnBtnLeftDown;
            MojingMain.Instance.BtnRightDown += InstanceOnBtnRightDown;
            MojingMain.Instance.BtnDownDown += InstanceOnBtnDownDown;
            MojingMain.Instance.BtnCancelDown += InstanceOnBtnCancelDown;
        }

        private void InstanceOnBtnCancelDown()
        {
            Close();
            MojingMain.Instance.SwitchControlStatus(MojingMain.ControlStatus.Scene);
        }

        private void InstanceOnBtnDownDown()
        {
            Close();
            MojingMain.Instance.SwitchControlStatus(MojingMain.ControlStatus.Scene);
        }

        private void InstanceOnBtnRightDown()
        {
            Close();
            MojingMain.Instance.SwitchControlStatus(MojingMain.ControlStatus.Scene);
        }

        private void InstanceOnBtnLeftDown()
        {
            Close();
            Window<SelectColorWnd>.Instance.Open();
        }

        private void Instance_BtnUpDown()
        {
            Close();
            Window<SelectCarWnd>.Instance.Open();
        }

        /// <summary>
        /// Removes the handlers and sets the control status to Scene directly, so it ends as Scene
        /// whenever OnClose runs.
        /// </summary>
        protected override void OnClose()
        {
            base.OnClose();
            MojingMain.Instance.BtnUpDown -= Instance_BtnUpDown;
            MojingMain.Instance.BtnLeftDown -= InstanceOnBtnLeftDown;
            MojingMain.Instance.BtnRightDown -= InstanceOnBtnRightDown;
            MojingMain.Instance.BtnDownDown -= InstanceOnBtnDownDown;
            MojingMain.Instance.BtnCancelDown -= InstanceOnBtnCancelDown;
            MojingMain.Instance.CurrentControlStatus = MojingMain.ControlStatus.Scene;
        }
    }
}
