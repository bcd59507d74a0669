/*
 * Captures a domain up-down control's item list and Sorted flag for JSON on top of UpDownBaseJson.
 * The constructor copies the items into a string array, and GetLayoutControl adds them back once
 * the base has built the control.
 */
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Alveria.AlveriaJson.CommonControlJson.SubControlJson;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Alveria.AlveriaJson.CommonControlJson
{
    public class DomainUpDownJson : UpDownBaseJson
    {
        #region JsonBaseのメンバ
        protected override ILayoutControl SourceCtrl => IgtDomainUpDown.SourceDomainUpDown;
        #endregion JsonBaseのメンバ

        #region コレクション
        /// <summary>
        /// Null means there are no items: the constructor leaves it null for an empty list, and
        /// GetLayoutControl then adds nothing.
        /// </summary>
        [DefaultValue(null)]
        public string[] Items { get; set; } = null;
        #endregion コレクション

        #region その他
        [DefaultValue(false)] public bool Sorted { get; set; } = false;
        #endregion その他

        #region コンストラクタ
        /// <summary>コンストラクタ</summary>
        public DomainUpDownJson() : base() { }
        /// <summary>コンストラクタ</summary>
        public DomainUpDownJson(ILayoutControl ctrl) : base(ctrl)
        {
            // This cast throws unless the control is an IgtDomainUpDown, and Cast<string> below
            // throws if any item is not a string.
            var _ctrl = (IgtDomainUpDown)ctrl;

            if (0 < _ctrl.Items.Count)
            {
                Items = _ctrl.Items.Cast<string>().ToArray();
            }
        }
        #endregion コンストラクタ

        #region メソッド
        public override ILayoutControl GetLayoutControl(ILayoutComponent[] components)
        {
            // Items are appended with AddRange after the base has created and set up the control.
            var ctrl = (IgtDomainUpDown)base.GetLayoutControl(components);

            if (Items != null)
            {
                ctrl.Items.AddRange(Items);
            }

            return ctrl;
        }
        #endregion メソッド
    }
}
