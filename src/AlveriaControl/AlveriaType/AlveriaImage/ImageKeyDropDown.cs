/*
 * Lets the user pick an image key from a drop-down list of the KeyImageStore entries in an image
 * list, headed by a label row. ShowDropDown fills and sizes the list, preselects the current key
 * and blocks inside the editor service until a click closes it. The editor then reads
 * SelectedIndex and SelectedItem. Row 0 holds an empty string drawn as FirstItem, so every store
 * sits one row below its array position.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaImage
{
    /// <summary>
    /// キー値から画像一覧を選択して
    /// 値を入力するコンポーネント
    /// </summary>
    public partial class ImageKeyDropDown : UserControl
    {
        private const string NoImage = "(なし)";

        private const string DefaultImage = "(既定値)";

        /// <summary>
        /// Text drawn for row 0, either "(なし)" or "(既定値)", fixed by the constructor.
        /// </summary>
        private readonly string FirstItem;

        /// <summary>
        /// 選択した値
        /// </summary>
        public object SelectedItem
        {
            get
            {
                // Row 0 reports null so callers can tell the label row apart from a store. Other
                // rows return the list item, which is null when nothing is selected.
                if (this.SelectedIndex == 0)
                {
                    return null;
                }
                else
                {
                    return this.ImageSelectList.SelectedItem;
                }
            }
        }

        public int SelectedIndex
        {
            get
            {
                return this.ImageSelectList.SelectedIndex;
            }
        }

        /// <summary>
        /// Without arguments the label row reads "(なし)".
        /// </summary>
        public ImageKeyDropDown()
            : this(hasNoImage: true)
        {
        }

        /// <summary>
        /// アイコン画像を付与したキー用
        /// </summary>
        /// <param name="hasNoImage">先頭を(なし)にするかどうか</param>
        public ImageKeyDropDown(bool hasNoImage)
            : base()
        {
            this.InitializeComponent();

            // 先頭を(なし)にするか(既定値)にするか
            this.FirstItem = hasNoImage ? NoImage : DefaultImage;
        }

        /// <summary>
        /// 表示時に画像一覧と選択中のインデックス値を表示する
        /// </summary>
        public void ShowDropDown(IWindowsFormsEditorService s, IgtImageKeyIndex key)
        {
            // 該当するキーが無ければ先頭の項目を選択させる
            int editIndex = 0;

            // 値の入っているリストアイテムを
            // 一旦表示の選択肢に入れる
            // プロパティグリッドの表示用の値を設定する
            if (key.ImageList != null)
            {
                // Cast throws if the image list holds anything other than KeyImageStore entries.
                var keyList = key.ImageList.Images.Values.Cast<KeyImageStore>().ToArray();
                this.ImageSelectList.Items.AddRange(keyList);

                // Adding one lines up with the label row inserted below. A key at array position 2
                // selects row 3, and a missing key (-1) selects row 0.
                editIndex = Array.FindIndex(keyList, store => store.Key == key.Key) + 1;
            }

            // 一覧の先頭に(規定値)を入れる
            this.ImageSelectList.Items.Insert(0, "");

            // The label row guarantees at least one row, and at most ten are shown at 20 pixels
            // each, plus 5. Three stores give 4 rows and 85 pixels.
            int count = this.ImageSelectList.Items.Count;
            if (10 < count)
            {
                count = 10;
            }

            this.Height = (this.ImageSelectList.ItemHeight * count) + 5;

            // プロパティグリッドの値に基づいて選択をしておく
            this.ImageSelectList.SelectedIndex = editIndex;

            // ドロップダウン一覧を閉じるイベント
            EventHandler closeDropDown = (sender, e) => s.CloseDropDown();
            this.ImageSelectList.Click += closeDropDown;
            // Blocks until a click closes the drop-down, after which the handler is removed.
            s.DropDownControl(this);

            this.ImageSelectList.Click -= closeDropDown;
        }

        /// <summary>
        /// アイコンとアイコンキー一覧を描画する
        /// </summary>
        private void ImageSelectList_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index != -1 && 0 < this.ImageSelectList.Items.Count)
            {
                var brush = new SolidBrush(e.BackColor);
                e.Graphics.FillRectangle(brush, e.Bounds);
                brush.Dispose();
                // Centers a 20 by 16 frame near the left edge. Any image goes one pixel inside it,
                // and the text starts 3 pixels to its right.
                int y = e.Bounds.Y + ((e.Bounds.Height - 15) / 2);
                Rectangle ir = new Rectangle(1, y, 20, 16);
                var pen = new Pen(Color.Black);
                e.Graphics.DrawRectangle(pen, ir);
                pen.Dispose();

                // Only KeyImageStore rows get an image and their Key as text. The empty-string
                // label row is not one, so it falls back to FirstItem.
                KeyImageStore icon = this.ImageSelectList.Items[e.Index] as KeyImageStore;
                if (icon != null)
                {
                    ir.X += 1;
                    ir.Y += 1;
                    ir.Width -= 1;
                    ir.Height -= 1;
                    e.Graphics.DrawImage(icon.Image, ir);
                }

                // アイコン名が無ければ規定値をセット
                string t = icon?.Key ?? this.FirstItem;
                SizeF sz = e.Graphics.MeasureString(t, e.Font);
                // Centers the measured text vertically. A 12-pixel line in a 20-pixel row starts 4
                // pixels down.
                y = e.Bounds.Y + (((e.Bounds.Height - (int)(sz.Height)) + 1) / 2);
                Rectangle tr = new Rectangle(ir.Right + 3, y, e.Bounds.Width, (int)(sz.Height));
                var foreBrush = new SolidBrush(e.ForeColor);
                e.Graphics.DrawString(t, e.Font, foreBrush, tr);
                foreBrush.Dispose();
            }
        }
    }
}
