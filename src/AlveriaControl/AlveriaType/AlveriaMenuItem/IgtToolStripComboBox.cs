/*
 * Wraps the WinForms ToolStripComboBox as a menu-layout item that a property grid edits and that
 * can be copied into an editable clone or a plain preview item. BackColor, Font, ForeColor and
 * RightToLeft each pair a private flag with a ShouldSerialize method and a Reset method, so only
 * values the user actually set are persisted, and a reset restores the base default. Many
 * inherited members are hidden by new auto-properties marked Browsable(false), which keeps them
 * out of the grid and stores their values apart from the base item. Clone and
 * CreatePreviewMenuItem both start from Size, call IgtControlUtility.CopyProperties, then append
 * the item strings and autocomplete strings.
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
    /// The base item's own Enabled is switched off in the constructor, while the shadowing Enabled
    /// and Visible properties below hold separate values that start as true.
    /// </summary>
    public class IgtToolStripComboBox : ToolStripComboBox, ILayoutMenuItem
    {
        #region プロパティ

        /// <summary>
        /// オートコンプリート動作が有効になったときに使うソースをカスタマイズするための文字列を取得または設定します
        /// </summary>
        [Editor(typeof(StringArrayTypeEditor), typeof(UITypeEditor))]
        public new AutoCompleteStringCollection AutoCompleteCustomSource
        {
            // Re-declared only so the StringArrayTypeEditor attribute can be attached, letting the
            // grid edit the list as an array of strings; get and set pass straight through to the
            // base collection.
            get { return base.AutoCompleteCustomSource; }
            set { base.AutoCompleteCustomSource = value; }
        }

        /// <summary>
        /// プロパティの値を直列化するかどうかを取得します
        /// </summary>
        /// <returns></returns>
        private bool ShouldSerializeAutoCompleteCustomSource()
        {
            // Found by name through the component model, as the Reset methods below are; the list
            // is written out only when it holds at least one string, so an empty list leaves
            // nothing in the saved layout.
            return 0 < AutoCompleteCustomSource.Count;
        }

        /// <summary>
        /// コンボ ボックスのアイテムを含むコレクションを取得します
        /// </summary>
        [Editor(typeof(StringArrayTypeEditor), typeof(UITypeEditor))]
        public new ComboBox.ObjectCollection Items
        {
            // There is no setter, so the grid's string editor has to change the existing base
            // collection in place rather than replace it.
            get { return base.Items; }
        }

        /// <summary>
        /// プロパティの値を直列化するかどうかを取得します
        /// </summary>
        /// <returns></returns>
        private bool ShouldSerializeItems()
        {
            // Same rule as for the autocomplete list: zero items means the Items property is not
            // serialized at all.
            return 0 < Items.Count;
        }

        /// <summary>
        /// 取得または設定するオブジェクトを取得または設定します
        /// </summary>
        [Browsable(false)]
        public object Tag { get; set; }

        /// <summary>
        /// Each of these auto-properties hides the inherited member of the same name and keeps its
        /// own value, so a write through this type does not reach the base ToolStripItem, and
        /// Browsable(false) keeps it off the grid.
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
                // Assigning Color.Empty clears the flag, so choosing Empty in the grid behaves
                // like a reset as far as serialization is concerned.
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
            // Writes the base directly rather than through the setter; Color.Empty lets the item
            // fall back to its inherited or default color.
            base.BackColor = Color.Empty;
        }

        /// <summary>
        /// Set only by the BackColor setter and cleared by ResetBackColor; it alone decides whether
        /// BackColor is saved.
        /// </summary>
        private bool IsBackColorChanged;

        /// <summary>
        /// 取得または設定するフォントを取得または設定します
        /// </summary>
        public new Font Font
        {
            get { return base.Font; }
            set
            {
                // A null font clears the flag, the same way Color.Empty does for the two colors.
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
            // Restores the system menu font on the base directly, bypassing the setter so the flag
            // stays false and the font is not serialized.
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
                // Same pattern as BackColor: Empty means unset.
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
        /// 取得または設定する右から左に配置へのテキストを取得または設定します
        /// </summary>
        public new RightToLeft RightToLeft
        {
            // Inherit is reported as No so the grid never shows Inherit; for example, after
            // ResetRightToLeft the base holds Inherit, this getter returns No and
            // ShouldSerializeRightToLeft returns false.
            get { return (base.RightToLeft != RightToLeft.Inherit) ? base.RightToLeft : RightToLeft.No; }
            set
            {
                // Any explicit Yes or No marks the value as user-set; only Inherit clears the
                // flag.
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
            // Unlike the color and font resets, this goes through the new setter, which clears the
            // flag because the value is Inherit and then stores Inherit on the base item.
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
            get { return Resources.ComboBox; }
        }


        /// <summary>
        /// データ型の名前を取得します
        /// </summary>
        [Browsable(false)]
        public string TypeName
        {
            // Fixed string naming the wrapped WinForms type, returned regardless of the class
            // name.
            get { return "ToolStripComboBox"; }
        }

        /// <summary>
        /// レイアウトツリーのライブラリ用インスタンス
        /// </summary>
        public static readonly IgtToolStripComboBox SourceToolStripComboBox = new IgtToolStripComboBox();

        /// <summary>
        /// オブジェクトの名前
        /// </summary>
        string ILayout.Name
        {
            // Explicit implementation for ILayout that reads and writes the inherited
            // ToolStripItem.Name.
            get { return Name; }
            set { Name = value; }
        }

        #endregion プロパティ

        /// <summary>
        /// Only the base item's enabled state is turned off here; the shadowing Enabled property
        /// declared above still reads true.
        /// </summary>
        public IgtToolStripComboBox()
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
            // Name and Size are assigned in the initializer, before CopyProperties(this, clone)
            // runs.
            var clone = new IgtToolStripComboBox { Name = Name, Size = Size };

            IgtControlUtility.CopyProperties(this, clone);

            // Cast<string> throws InvalidCastException if either list holds a non-string object;
            // the strings are appended to the clone's own collections after CopyProperties.
            clone.AutoCompleteCustomSource.AddRange(
                AutoCompleteCustomSource.Cast<string>().ToArray());
            clone.Items.AddRange(Items.Cast<string>().ToArray());
            return clone;
        }
        public ILayoutMenuItem CreateLayoutMenuItem()
        {
            // Returns a fresh default item, unlike Clone, which copies this item's settings and
            // lists.
            return new IgtToolStripComboBox();
        }

        /// <summary>
        /// Nothing to initialise for a combo box; the menu item version of this method sets Text
        /// from Name.
        /// </summary>
        public void InitLayoutParam()
        {
        }

        /// <summary>
        /// プレビュー用の新しいインスタンスを作成します
        /// </summary>
        /// <returns></returns>
        public ToolStripItem CreatePreviewMenuItem()
        {
            // The preview is a plain ToolStripComboBox, so it carries none of this class's hidden
            // members or serialization flags.
            var preview = new ToolStripComboBox { Size = Size };

            IgtControlUtility.CopyProperties(this, preview);

            preview.AutoCompleteCustomSource.AddRange(
                AutoCompleteCustomSource.Cast<string>().ToArray());
            preview.Items.AddRange(Items.Cast<string>().ToArray());

            return preview;
        }
    }
}
