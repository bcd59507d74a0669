/*
 * Wraps ToolStripTextBox as a menu-layout item, following the combo box item's pattern but without
 * an item list. BackColor, Font, ForeColor and RightToLeft each keep a private flag that is read
 * by ShouldSerialize and cleared by Reset, so only user-set values are saved. Lines,
 * AcceptsReturn, AcceptsTab and the accessibility, merge and layout members are hidden by
 * Browsable(false) auto-properties that store their values apart from the base text box. Clone and
 * CreatePreviewMenuItem set Size, call CopyProperties, then append the autocomplete strings.
 */
using Alveria.AlveriaControl.AlveriaType.AlveriaString;
using Alveria.Properties;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem
{
    /// <summary>
    /// As with the combo box, the constructor disables the base item, while the shadowing Enabled
    /// and Visible properties start as true and hold their own values.
    /// </summary>
    public class IgtToolStripTextBox : ToolStripTextBox, ILayoutMenuItem
    {
        #region プロパティ

        /// <summary>
        /// オートコンプリート動作が有効になったときに使うソースをカスタマイズするための文字列を取得または設定します
        /// </summary>
        [Editor(typeof(StringArrayTypeEditor), typeof(UITypeEditor))]
        public new AutoCompleteStringCollection AutoCompleteCustomSource
        {
            // Re-declared only so the string-array editor can be attached; both accessors go
            // straight to the base collection.
            get { return base.AutoCompleteCustomSource; }
            set { base.AutoCompleteCustomSource = value; }
        }

        /// <summary>
        /// プロパティの値を直列化するかどうかを取得します
        /// </summary>
        /// <returns></returns>
        private bool ShouldSerializeAutoCompleteCustomSource()
        {
            // Found by name by the component model; the list is written out only when it holds at
            // least one string.
            return 0 < AutoCompleteCustomSource.Count;
        }

        /// <summary>
        /// 取得または設定するオブジェクトを取得または設定します
        /// </summary>
        [Browsable(false)]
        public object Tag { get; set; }

        /// <summary>
        /// These auto-properties, including Lines declared further down, hide inherited members and
        /// keep their values in this object, so setting them does not change the base text box.
        /// </summary>
        [Browsable(false)]
        public bool CausesValidation { get; set; }

        [Browsable(false)]
        public string AccessibleDescription { get; set; }

        [Browsable(false)]
        public string AccessibleName { get; set; }

        [Browsable(false)]
        public AccessibleRole AccessibleRole { get; set; }

        [Browsable(false)]
        public bool AcceptsReturn { get; set; }

        [Browsable(false)]
        public bool AcceptsTab { get; set; }

        [Browsable(false)]
        public Padding Margin { get; set; }

        [Browsable(false)]
        public MergeAction MergeAction { get; set; }

        [Browsable(false)]
        public int MergeIndex { get; set; }

        [Browsable(false)]
        public ToolStripItemAlignment Alignment { get; set; }

        [Browsable(false)]
        public ToolStripItemOverflow Overflow { get; set; }

        [Browsable(false)]
        public Padding Padding { get; set; }

        /// <summary>
        /// 取得または設定する背景色を取得または設定します
        /// </summary>
        public new Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                // Color.Empty clears the flag, so it counts as unset.
                IsBackColorChanged = !value.IsEmpty;
                base.BackColor = value;
            }
        }

        /// <summary>
        /// プロパティの値を直列化するかどうかを取得します
        /// </summary>
        /// <returns></returns>
        private bool ShouldSerializeBackColor()
        {
            return IsBackColorChanged;
        }

        /// <summary>
        /// プロパティ値を初期化します
        /// </summary>
        private void ResetBackColor()
        {
            IsBackColorChanged = false;
            // Direct base write, so the flag stays false after the reset.
            base.BackColor = Color.Empty;
        }

        private bool IsBackColorChanged;

        /// <summary>
        /// 取得または設定するフォントを取得または設定します
        /// </summary>
        public new Font Font
        {
            get { return base.Font; }
            set
            {
                // A null font clears the flag.
                IsFontChanged = value != null;
                base.Font = value;
            }
        }

        /// <summary>
        /// プロパティの値を直列化するかどうかを取得します
        /// </summary>
        /// <returns></returns>
        private bool ShouldSerializeFont()
        {
            return IsFontChanged;
        }

        /// <summary>
        /// プロパティ値を初期化します
        /// </summary>
        private void ResetFont()
        {
            IsFontChanged = false;
            // Restores the system menu font on the base without going through the setter, so the
            // font is not serialized afterwards.
            base.Font = SystemInformation.MenuFont;
        }

        private bool IsFontChanged;

        /// <summary>
        /// 取得または設定する前景色を取得または設定します
        /// </summary>
        public new Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                // Empty means unset, as for BackColor.
                IsForeColorChanged = !value.IsEmpty;
                base.ForeColor = value;
            }
        }

        /// <summary>
        /// プロパティの値を直列化するかどうかを取得します
        /// </summary>
        /// <returns></returns>
        private bool ShouldSerializeForeColor()
        {
            return IsForeColorChanged;
        }

        /// <summary>
        /// プロパティ値を初期化します
        /// </summary>
        private void ResetForeColor()
        {
            IsForeColorChanged = false;
            base.ForeColor = Color.Empty;
        }

        private bool IsForeColorChanged;

        /// <summary>
        /// 取得または設定するテキスト ボックス コントロールで表示される文字列の配列を取得または設定します
        /// </summary>
        [Browsable(false)]
        public string[] Lines { get; set; }

        /// <summary>
        /// 取得または設定する右から左に配置へのテキストを取得または設定します
        /// </summary>
        public new RightToLeft RightToLeft
        {
            // Inherit reads as No; for example, after ResetRightToLeft the base holds Inherit, the
            // getter shows No and ShouldSerializeRightToLeft returns false.
            get { return (base.RightToLeft != RightToLeft.Inherit) ? base.RightToLeft : RightToLeft.No; }
            set
            {
                // Only Inherit clears the flag; Yes and No both count as user-set.
                IsRightToLeftChanged = value != RightToLeft.Inherit;
                base.RightToLeft = value;
            }
        }

        /// <summary>
        /// プロパティの値を直列化するかどうかを取得します
        /// </summary>
        /// <returns></returns>
        private bool ShouldSerializeRightToLeft()
        {
            return IsRightToLeftChanged;
        }

        /// <summary>
        /// プロパティ値を初期化します
        /// </summary>
        private void ResetRightToLeft()
        {
            // Goes through the setter, so Inherit both clears the flag and reaches the base.
            RightToLeft = RightToLeft.Inherit;
        }

        private bool IsRightToLeftChanged;

        /// <summary>
        /// 取得または設定するユーザーがコントロールを操作できるかどうかを取得または設定します
        /// </summary>
        [DefaultValue(true)]
        public new bool Enabled { get; set; } = true;

        /// <summary>
        /// コントロールが表示されているかどうかを取得または設定します
        /// </summary>
        [DefaultValue(true)]
        public new bool Visible { get; set; } = true;

        /// <summary>
        /// アイコン画像を取得します
        /// </summary>
        [Browsable(false)]
        public Image IconImage
        {
            get { return Resources.TextBox; }
        }


        /// <summary>
        /// データ型の名前を取得します
        /// </summary>
        [Browsable(false)]
        public string TypeName
        {
            // Fixed string naming the wrapped WinForms type.
            get { return "ToolStripTextBox"; }
        }

        /// <summary>
        /// レイアウトツリーのライブラリ用インスタンス
        /// </summary>
        public static readonly IgtToolStripTextBox SourceToolStripTextBox = new IgtToolStripTextBox();

        /// <summary>
        /// オブジェクトの名前
        /// </summary>
        string ILayout.Name
        {
            // Explicit ILayout implementation over the inherited ToolStripItem.Name.
            get { return Name; }
            set { Name = value; }
        }

        #endregion プロパティ

        /// <summary>
        /// Only the base item's enabled state is switched off; the shadowing Enabled property above
        /// still reads true.
        /// </summary>
        public IgtToolStripTextBox()
        {
            // Visibleがfalseの状態でインスタンス化すると、プロパティで"Enable" を設定できないので、
            // 新規作成後はEnabledプロパティにfalseを設定しておく
            base.Enabled = false;
        }

        /// <summary>
        /// 新しいインスタンスを作成します
        /// </summary>
        /// <returns></returns>
        public ToolStripItem Clone()
        {
            // Name and Size are set in the initializer before CopyProperties(this, clone) runs.
            var clone = new IgtToolStripTextBox { Name = Name, Size = Size };

            IgtControlUtility.CopyProperties(this, clone);

            // Cast<string> throws InvalidCastException if the list holds a non-string object; the
            // strings are appended after CopyProperties.
            clone.AutoCompleteCustomSource.AddRange(
                AutoCompleteCustomSource.Cast<string>().ToArray());

            return clone;
        }

        public ILayoutMenuItem CreateLayoutMenuItem()
        {
            // Fresh default text box, unlike Clone, which copies this item's settings.
            return new IgtToolStripTextBox();
        }

        /// <summary>
        /// プレビュー用の新しいインスタンスを作成します
        /// </summary>
        /// <returns></returns>
        public ToolStripItem CreatePreviewMenuItem()
        {
            // The preview is a plain ToolStripTextBox without the hidden members or serialization
            // flags of this class.
            var preview = new ToolStripTextBox { Size = Size };

            IgtControlUtility.CopyProperties(this, preview);

            preview.AutoCompleteCustomSource.AddRange(
                AutoCompleteCustomSource.Cast<string>().ToArray());
            return preview;
        }
        /// <summary>
        /// Nothing to initialise for a text box.
        /// </summary>
        public void InitLayoutParam()
        {
        }
    }
}
