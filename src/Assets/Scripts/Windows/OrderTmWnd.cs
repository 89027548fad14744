/*
 * Fetches a list of car brands over HTTP and shows them as a grid of image tiles. Opening the
 * window runs GetBrandList, which resets the grid to one tab and sends the request. When the
 * request finishes, ShowCarBrands sizes the grid and its background from the panel width and adds
 * one tile per brand. A network error schedules another attempt. Each tile stores its brand in its
 * object name, which OnClickBrand1 reads back.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.NetWork;
using UnityEngine;

namespace Assets.Scripts.Windows
{
    class OrderTmWnd : Window<OrderTmWnd>
    {
        public OrderTmWnd()
        {
            
        }

        public override string PrefabName
        {
            get { return "OrderTmWnd"; }
        }

        /// <summary>
        /// Seconds to wait before retrying the brand request after a network error.
        /// </summary>
        const float NetDelay = 2f;

        private UiClass Ui = new UiClass();
        /// <summary>
        /// Empty until OnClickBrand1 handles a tile being toggled on.
        /// </summary>
        private string CurBrandName = string.Empty;
        protected override void OnBindUi()
        {
            base.OnBindUi();
            AUi = new Window<OrderTmWnd>.AUiClass[] { Ui };
        }

        protected override void OnOpen()
        {
            base.OnOpen();

            // The first request waits zero seconds; retries pass NetDelay.
            StartCoroutine(GetBrandList(0));
        }

        IEnumerator GetBrandList(float delay)
        {
            yield return new WaitForSeconds(delay);
            Ui.BrandPanel.gameObject.SetActive(true);

            Global.ClearGameObjectChild(Ui.BrandPanelGrid.gameObject);
            var tabObj = NGUITools.AddChild(Ui.BrandPanelGrid.gameObject, Resources.Load<GameObject>("ListItem2/tab1"));
            Global.FindComponent<UILabel>(tabObj, "Label").text = "车辆品牌";
            UIEventListener.Get(tabObj).onClick = OnClickBrandTab;
            Ui.BrandPanelGrid.Reposition();

            const int pageSize = 1;
            string action = string.Empty;
            // With pageSize 1 the action becomes "GetBrandList/1".
            action = string.Format("GetBrandList/{0}", pageSize);

            HttpGet(new RequestState {Action = action, Controller = "MobileApiV2", OnFinish = (o) =>
            {
                if (!o.CheckRawResult())
                {
                    Debug.Log("GetBrandList err");
                }
                var result = o.Deserialize<Command.GetBrandListResult>();
                WindowHelper.StartCoroutine(ShowCarBrands(result.Brands));
            },
            OnErr = (o) =>
            {
                // Each failure schedules one more attempt after NetDelay and shows a toast, and
                // nothing here limits the number of retries.
                WindowHelper.StartCoroutine(GetBrandList(NetDelay));
                Global.PluginMakeToast("网络错误");
            }}, false);
        }

        private void OnClickBrandTab(GameObject go)
        {

        }

        IEnumerator ShowCarBrands(List<Command.CarBrand> brands)
        {
            Global.ClearGameObjectChild(Ui.BrandPanelGrid.gameObject);
            yield return new WaitForEndOfFrame();
            // Each tile takes 300 units of width, so a panel 1000 wide gives xCount 3. With 7
            // brands, 7 % 3 is 1, so yCount is 7 / 3 + 1 = 3 rows.
            var xCount = (int)Ui.BrandPanel.width / 300;
            var yCount = brands.Count%xCount == 0 ? brands.Count/xCount : (brands.Count/xCount) + 1;
            Ui.BrandPanelGrid.maxPerLine = xCount;
            Ui.BrandBg.width = (int)Ui.BrandPanel.width - 100;
            // With 7 brands and 3 per line this is (2 + 1) * 300 = 900.
            Ui.BrandBg.height = (brands.Count / Ui.BrandPanelGrid.maxPerLine + 1) * 300; 
            var prefab = Resources.Load<GameObject>("ListItem2/BrandImgItemTm");
            for (var i = 0; i < brands.Count; ++i)
            {
                var b = brands[i];
                var obj = NGUITools.AddChild(Ui.BrandPanelGrid.gameObject, prefab);
                // Hides child "2" on the last tile of each row and on the final tile. With xCount
                // 3 and 7 brands, these are indices 2, 5 and 6.
                if ((i + 1)%xCount == 0 || i == brands.Count - 1)
                {
                    Global.FindGameObject(obj, "2").SetActive(false);
                }
                // Hides child "1" on tiles in the last row. With xCount 3 and yCount 3, only index
                // 6 qualifies, because 6 / 3 = 2.
                if (i/xCount == yCount - 1)
                {
                    Global.FindGameObject(obj, "1").SetActive(false);
                }
                NGUITools.AddMissingComponent<LoadWebImg>(obj).Url = string.Format("{0}{1}.png/1", Global.ImgUrl, b.Img);
                // OnClickBrand1 splits this name on '|' and keeps index 1 as the brand.
                obj.name = string.Format("0|{0}", b.Brand);
            }
            yield return new WaitForEndOfFrame();
            Ui.BrandPanelGrid.Reposition();
            yield return new WaitForEndOfFrame();
        }

        private void OnClickBrand1()
        {
            // A toggle reports both selection and deselection, so only a tile being switched on
            // updates CurBrandName.
            if (!UIToggle.current.value)
            {
                return;
            }

            GameObject btn = UIToggle.current.gameObject;
            string[] param = btn.name.Split('|');

            CurBrandName = param[1];
        }
        

        public void OnBtnClose(GameObject go)
        {
            Close();
            Window<ProductListWnd>.Instance.Open();
        }

        class UiClass : AUiClass
        {
            [NGuiPathAttrib("Bg/BrandPanel")]
            public UIPanel BrandPanel;
            [NGuiPathAttrib("Bg/BrandPanel/Grid")]
            public UIGrid BrandPanelGrid;
            [NGuiPathAttrib("Bg/BrandPanel/Bg")]
            public UISprite BrandBg;
            [NGuiPathAttrib("Bg/BtnRtn", NGuiPathAttrib.EnumElementType.EventElementOnClick, "OnBtnClose")]
            public GameObject BtnRtn;
            [NGuiPathAttrib("Bg/LbTitle")]
            public UILabel LbTitle;

        }
    }
}
