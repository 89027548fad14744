/*
 * The same percent loading screen as LoadingWnd, built from the LoadingWnd2 prefab.
 */
using UnityEngine;

namespace Assets.Scripts.Windows
{
    class LoadingWnd2 : Window<LoadingWnd2>
    {
        private UILabel LbPercent;


        public override string PrefabName
        {
            get { return "LoadingWnd2"; }
        }

        protected override void OnOpen()
        {
            LbPercent = FindComponent<UILabel>("LbPercent");
            base.OnOpen();
        }

        public void UpdateLabel(int p)
        {
            // Returns early when OnOpen has not found the label, such as before the first open.
            if (LbPercent == null)
                return;
            // Values outside 0 to 100 are clamped before display.
            LbPercent.text = string.Format("{0}%", Mathf.Clamp(p, 0, 100));
        }

        protected override void OnClose()
        {

        }
    }
}
