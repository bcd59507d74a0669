/*
 * Wraps ToolStripSeparator as a menu-layout item that has no children, no string lists and no
 * serialization hooks. Its color and RightToLeft members, like its accessibility, merge and layout
 * members, are hidden by auto-properties marked Browsable(false), so the grid does not show them
 * and values written through this type stay out of the base separator. Clone copies Name and Size
 * into a new instance and then calls CopyProperties; CreatePreviewMenuItem does the same for a
 * plain ToolStripSeparator.
 */
using Alveria.Properties;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem
{
    /// <summary>
    /// There is no constructor here, so the base separator keeps its default enabled state, unlike
    /// the combo box and text box items.
    /// </summary>
    public class IgtToolStripSeparator : ToolStripSeparator, ILayoutMenuItem
    {
        #region プロパティ

        /// <summary>
        /// 取得または設定するオブジェクトを取得または設定します
        /// </summary>
        [Browsable(false)]
        public object Tag { get; set; }

        /// <summary>
        /// Each of these auto-properties hides an inherited member of the same name, and its value
        /// lives only in this object.
        /// </summary>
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
        /// 取得する背景色を取得または設定します
        /// </summary>
        [Browsable(false)]
        public new Color BackColor { get; set; }

        /// <summary>
        /// 取得する前景色を取得または設定します
        /// </summary>
        [Browsable(false)]
        public new Color ForeColor { get; set; }

        /// <summary>
        /// 取得する右から左に配置へのテキストを取得または設定します
        /// </summary>
        [Browsable(false)]
        public new RightToLeft RightToLeft { get; set; }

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
            get { return Resources.ToolStripSeparator; }
        }


        /// <summary>
        /// データ型の名前を取得します
        /// </summary>
        [Browsable(false)]
        public string TypeName
        {
            // Fixed string naming the wrapped WinForms type.
            get { return "ToolStripSeparator"; }
        }

        /// <summary>
        /// レイアウトツリーのライブラリ用インスタンス
        /// </summary>
        public static readonly IgtToolStripSeparator SourceToolStripSeparator = new IgtToolStripSeparator();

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
        /// 新しいインスタンスを作成します
        /// </summary>
        /// <returns></returns>
        public ToolStripItem Clone()
        {
            // There are no child items or string lists to copy, so the clone is just the
            // initializer plus CopyProperties.
            var clone = new IgtToolStripSeparator { Name = Name, Size = Size };

            IgtControlUtility.CopyProperties(this, clone);

            return clone;
        }
        public ILayoutMenuItem CreateLayoutMenuItem()
        {
            // Fresh default separator, with no settings copied.
            return new IgtToolStripSeparator();
        }

        /// <summary>
        /// Nothing to set up for a separator.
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
            // A plain ToolStripSeparator, so the hidden members of this class do not exist on the
            // preview.
            var preview = new ToolStripSeparator { Size = Size };

            IgtControlUtility.CopyProperties(this, preview);

            return preview;
        }
    }
}
