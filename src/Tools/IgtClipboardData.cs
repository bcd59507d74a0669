/*
 * Holds a snapshot of the selected layout controls or components, serialized to a JSON string at
 * construction and rebuilt into new objects when pasted. The constructor reads the current
 * selection and judges from its first item whether this is a component copy. For controls, it also
 * gathers all nested layout children and records the deepest nesting. GetLayoutControls and
 * GetLayoutComponents deserialize the string again on each call, so every paste yields new
 * instances. The Serializable attribute lets the object and its string be placed on the system
 * clipboard.
 */
using Alveria.AlveriaControl;
using Alveria.AlveriaJson;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alveria.Tools
{
    /// <summary>
    /// Alveria でコピーを行うために、クリップボードをやり取りを行うクラスです。
    /// </summary>
    [Serializable]
    public class IgtClipboardData
    {
        /// <summary>
        /// Json.NET leaves out members that hold their default values when writing and skips them
        /// when reading. The same settings are used in both directions.
        /// </summary>
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings()
        {
            DefaultValueHandling = DefaultValueHandling.Ignore,
        };

        /// <summary>
        /// コンポーネントをコピーしているかどうかを示す値を取得します。
        /// </summary>
        public bool IsComponent { get; private set; }

        /// <summary>
        /// コントロールを含めたネスト数の最大値を取得します。
        /// </summary>
        public int MaxNestCount { get; private set; }

        /// <summary>
        /// コントロールまたはコンポーネントをシリアル化した Json 文字列を取得します。
        /// </summary>
        private string JsonData { get; set; }

        public IgtClipboardData()
        {
            var layCtrls = ControlSelectManager.GetSelectedCtrls();
            // The selection must hold at least one item. Its first item alone decides IsComponent
            // for the whole copy.
            this.IsComponent = layCtrls[0] is ILayoutComponent;
            if (IsComponent == false)
            {
                var ctrlLst = new List<ILayoutControl>();
                foreach (var layCtrl in layCtrls)
                {
                    // MaxNestCount keeps the largest nest count among the selected controls. It
                    // starts at 0 and stays 0 for components.
                    var nest = IgtControlUtility.GetMaxNestCount((System.Windows.Forms.Control)layCtrl);
                    if (MaxNestCount < nest)
                    {
                        MaxNestCount = nest;
                    }
                    ctrlLst.AddRange(GetChildControls(layCtrl));
                }

                // Descendants come first and the selected controls last. For a selected container
                // P holding a layout control B, the list is [B, P].
                ctrlLst.AddRange(layCtrls);
                layCtrls = ctrlLst.ToArray();
            }

            var json = new LayoutControlJson(layCtrls);
            JsonData = JsonConvert.SerializeObject(json, Settings);
        }

        private ILayoutControl[] GetChildControls(ILayoutControl layCtrl)
        {
            var ctrlLst = new List<ILayoutControl>();
            if (layCtrl is ILayoutContainer)
            {
                // Each layout child is listed and then followed by its own descendants, depth
                // first. A child that is not a layout control is skipped along with everything
                // inside it.
                foreach (var ctrl in ((System.Windows.Forms.Control)layCtrl).Controls)
                {
                    var childCtrl = ctrl as ILayoutControl;
                    if (childCtrl == null)
                    {
                        continue;
                    }

                    ctrlLst.Add(childCtrl);
                    if (ctrl is ILayoutContainer)
                    {
                        ctrlLst.AddRange(GetChildControls(childCtrl));
                    }
                }
            }

            return ctrlLst.ToArray();
        }

        /// <summary>
        /// 現在貼り付けできるコントロールを取得します。
        /// </summary>
        /// <returns>コントロール</returns>
        public ILayoutControl[] GetLayoutControls()
        {
            var selectedCtrls = ControlSelectManager.GetSelectedCtrls();

            // The selected components go to the JSON object, which returns the new controls and,
            // in jsonCtrls, the matching JSON entry for each one at the same index.
            var json = JsonConvert.DeserializeObject<LayoutControlJson>(JsonData, Settings);
            var layComponents = Array.FindAll(selectedCtrls,
                ctrl => ctrl is ILayoutComponent)
                .Cast<ILayoutComponent>().ToArray();
            ControlJson[] jsonCtrls;
            var layCtrls = json.GetLayoutControls(layComponents, out jsonCtrls);

            var parentCtrlLst = new List<ILayoutControl>();
            parentCtrlLst.AddRange(layCtrls);
            for (int i = 0; i < layCtrls.Length; ++i)
            {
                // SetControl applies each entry with the full list of new controls passed as its
                // last argument.
                LayoutControlJson.SetControl((System.Windows.Forms.Control)layCtrls[i], jsonCtrls[i], parentCtrlLst);
            }

            // The list is refilled with the same new controls and returned as a fresh array.
            parentCtrlLst.Clear();
            parentCtrlLst.AddRange(layCtrls);
            return parentCtrlLst.ToArray();
        }

        /// <summary>
        /// 貼り付け可能なコンポーネントを取得します。
        /// </summary>
        /// <returns>コンポーネント</returns>
        public ILayoutComponent[] GetLayoutComponents()
        {
            return JsonConvert.DeserializeObject<LayoutControlJson>(JsonData, Settings).GetLayoutComponents();
        }
    }
}
