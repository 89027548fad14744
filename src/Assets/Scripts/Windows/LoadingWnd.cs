/*
 * Loading screen that shows a progress percent in its LbPercent label.
 */
using UnityEngine;

namespace Assets.Scripts.Windows
{
    class LoadingWnd:Window<LoadingWnd>
    {
        private UILabel LbPercent;
        

        public override string PrefabName
        {
            get { return "LoadingWnd"; }
        }

        protected override void OnOpen()
        {
            // Looked up on each open; until it is found, UpdateLabel does nothing.
            LbPercent = FindComponent<UILabel>("LbPercent");
            base.OnOpen();
        }

        public void UpdateLabel(int p)
        {
            if (LbPercent == null)
                return;
            // Clamps to 0 to 100, so 130 shows 100% and -5 shows 0%.
            LbPercent.text = string.Format("{0}%", Mathf.Clamp(p, 0, 100));
        }

        protected override void OnClose()
        {
            
        }
    }
}
