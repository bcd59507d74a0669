/*
 * Wraps ToolStripMenuItem as a menu-layout item that can hold nested items and be edited, cloned
 * or previewed as a tree. BackColor, Font, ForeColor, RightToLeft and TextDirection each pair a
 * private flag with ShouldSerialize and Reset methods so that only user-set values are saved, and
 * RightToLeft and TextDirection report Inherit as No and Horizontal. Clone and
 * CreatePreviewMenuItem walk DropDownItems and ask each child, as an ILayoutMenuItem, for its own
 * clone or preview, so a whole submenu is copied recursively. DisposeToolStripItem tears such a
 * tree down depth-first and is called by the collection editor when its dialog is cancelled.
 */
using Alveria.AlveriaControl.AlveriaType.AlveriaString;
using Alveria.Properties;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem
{
    public class IgtToolStripMenuItem : ToolStripMenuItem, ILayoutMenuItem
    {
        #region プロパティ

        /// <summary>
        /// 取得または設定するToolStripDropDownを取得または設定します
        /// </summary>
        [Browsable(false)]
        public new ToolStripDropDown DropDown { get; set; }

        /// <summary>
        /// 取得ToolStripDropDownの項目コレクションを取得します
        /// </summary>
        [Browsable(false)]
        public new ToolStripItemCollection DropDownItems
        {
            // DropDown above is a separate auto-property that starts as null, while this returns
            // the base item's own child collection; Clone, CreatePreviewMenuItem and the
            // collection editor all work through this collection.
            get { return base.DropDownItems; }
        }


        /// <summary>
        /// 取得または設定するオブジェクトを取得または設定します
        /// </summary>
        [Browsable(false)]
        public object Tag { get; set; }

        /// <summary>
        /// These auto-properties, like Checked and TextImageRelation further down, hide inherited
        /// members and hold their own values, so writes through this type do not reach the base
        /// menu item.
        /// </summary>
        [Browsable(false)]
        public string AccessibleDescription { get; set; }

        [Browsable(false)]
        public string AccessibleName { get; set; }

        [Browsable(false)]
        public AccessibleRole AccessibleRole { get; set; }

        [Browsable(false)]
        public bool DoubleClickEnabled { get; set; }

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
                // Color.Empty clears the flag, so it counts as unset and is not serialized.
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
            // Direct base write, so the flag set just above stays false.
            base.BackColor = Color.Empty;
        }

        private bool IsBackColorChanged;

        /// <summary>
        /// 取得または設定する値を示す値を取得または設定します
        /// </summary>
        [Browsable(false)]
        public new bool Checked { get; set; }

        /// <summary>
        /// 取得または設定するフォントを取得または設定します
        /// </summary>
        public new Font Font
        {
            get { return base.Font; }
            set
            {
                // Null clears the flag; ResetFont instead writes SystemInformation.MenuFont to the
                // base directly without touching the flag again.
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
                // Empty means unset here as well.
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
            // Inherit reads as No; after ResetRightToLeft the base holds Inherit, the getter shows
            // No and nothing is saved.
            get { return (base.RightToLeft != RightToLeft.Inherit) ? base.RightToLeft : RightToLeft.No; }
            set
            {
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
            // Goes through the setter, so passing Inherit both clears the flag and stores Inherit
            // on the base.
            RightToLeft = RightToLeft.Inherit;
        }

        private bool IsRightToLeftChanged;

        /// <summary>
        /// 取得または設定するコントロールに表示されているテキスト内の既定の方向を取得または設定します
        /// </summary>
        public new ToolStripTextDirection TextDirection
        {
            // Inherit reads as Horizontal; for example, after ResetTextDirection the base holds
            // Inherit, the getter returns Horizontal and ShouldSerializeTextDirection returns
            // false.
            get { return (base.TextDirection != ToolStripTextDirection.Inherit) ? base.TextDirection : ToolStripTextDirection.Horizontal; }
            set
            {
                // The base is assigned first, and the flag below comes from the requested value
                // rather than from what the base reports afterwards.
                base.TextDirection = value;

                // ToolStripItemで直接生成された時にVertical90, Vertical270の場合、
                // TextDirectionをRight to LeftからLeft to Rightに切り替えると、
                // ToolStripItem.TextDirectionはInheritになる不具合があるので迂回する
                IsTextDirectionChanged = value != ToolStripTextDirection.Inherit;
            }
        }

        /// <summary>
        /// プロパティの値を直列化するかどうかを取得します
        /// </summary>
        /// <returns></returns>
        private bool ShouldSerializeTextDirection()
        {
            return IsTextDirectionChanged;
        }

        /// <summary>
        /// プロパティ値を初期化します
        /// </summary>
        private void ResetTextDirection()
        {
            // Passes Inherit through the setter, which clears the flag.
            TextDirection = ToolStripTextDirection.Inherit;
        }

        private bool IsTextDirectionChanged;

        /// <summary>
        /// 取得または設定する表示テキストと画像の相対位置を取得または設定します
        /// </summary>
        [Browsable(false)]
        public new TextImageRelation TextImageRelation { get; set; }
        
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
            get { return Resources.MenuStrip; }
        }


        /// <summary>
        /// データ型の名前を取得します
        /// </summary>
        [Browsable(false)]
        public string TypeName
        {
            // Fixed string naming the wrapped WinForms type.
            get { return "ToolStripMenuItem"; }
        }

        /// <summary>
        /// レイアウトツリーのライブラリ用インスタンス
        /// </summary>
        public static IgtToolStripMenuItem SourceToolStripMenuItem = new IgtToolStripMenuItem();

        /// <summary>
        /// オブジェクトの名前
        /// </summary>
        string ILayout.Name
        {
            // Explicit implementation for ILayout that forwards to the inherited
            // ToolStripItem.Name.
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
            // Name and Size are assigned in the initializer before CopyProperties(this, clone)
            // runs.
            var clone = new IgtToolStripMenuItem { Name = Name, Size = Size };

            IgtControlUtility.CopyProperties(this, clone);
            // Each child is cast to ILayoutMenuItem, so a child of any other type throws
            // InvalidCastException; the clone receives each child's own Clone, making the copy
            // deep. Example: an item with two children, one of which has a child of its own,
            // yields four new items.
            for (var i = 0; i < DropDownItems.Count; i++)
            {
                var item = (ILayoutMenuItem)DropDownItems[i];
                clone.DropDownItems.Add(item.Clone());
            }

            return clone;
        }

        /// <summary>
        /// Returns a fresh default item with no children, unlike Clone.
        /// </summary>
        public ILayoutMenuItem CreateLayoutMenuItem()
        {
            return new IgtToolStripMenuItem();
        }

        public void InitLayoutParam()
        {
            // NOTE:空文字だとTreeNodeがテキストを保持しない為、nullを設定した時の初期値(名前)を設定
            Text = Name;
        }

        /// <summary>
        /// Disposes every item in the collection and, for each ToolStripDropDownItem, every item
        /// beneath it, then empties the collection; an empty collection just gets cleared.
        /// </summary>
        public static void DisposeToolStripItem(ToolStripItemCollection items)
        {
            // Disposing can take the item out of this collection, so indexing runs backward to
            // stay valid until the Clear below.
            for (int i = items.Count - 1; i >= 0; i--)
            {
                ToolStripItem item = items[i];
                if (item is ToolStripDropDownItem ddItem)
                {
                    // Children are disposed before their parent, so a submenu's entries go first
                    // and the parent is disposed last.
                    DisposeToolStripItem(ddItem.DropDownItems);
                }
                item.Dispose();
            }
            // Clear leaves the caller with an empty collection even for entries that disposal did
            // not remove.
            items.Clear();
        }

        /// <summary>
        /// プレビュー用の新しいインスタンスを作成します
        /// </summary>
        /// <returns></returns>
        public ToolStripItem CreatePreviewMenuItem()
        {
            // The preview is a plain ToolStripMenuItem, and each child contributes its own
            // CreatePreviewMenuItem result, so the preview tree is built recursively.
            var preview = new ToolStripMenuItem { Size = Size };

            IgtControlUtility.CopyProperties(this, preview);

            for (int i = 0; i < DropDownItems.Count; i++)
            {
                // Same cast as in Clone: a child that is not an ILayoutMenuItem throws
                // InvalidCastException.
                var item = (ILayoutMenuItem)DropDownItems[i];
                preview.DropDownItems.Add(item.CreatePreviewMenuItem());
            }

            return preview;
        }
    }    
}
