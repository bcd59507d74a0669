/*
 * Lists the images of an IgtImageKeyIndex's image list in a drop-down, optionally headed by a
 * label row, and reports which image was picked. The editor creates one instance per edit and
 * calls ShowDropDown. That call fills the list, sizes the control and blocks inside the editor
 * service until a click closes it. The editor then reads SelectedIndex. When the label row is
 * present, every image sits one row below its index, and both SelectedIndex and the drawing code
 * undo that shift.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaImage
{
    public partial class ImageIndexDropDown : UserControl
    {
        /// <summary>
        /// True when row 0 holds the label text instead of an image. It is fixed by the
        /// constructor.
        /// </summary>
        private readonly bool HasDefaultImage;

        private readonly string DefaultImage;

        /// <summary>
        /// Turns the list row into an image index. With the label row, row 0 gives -1 and row 3
        /// gives image 2; without it, the row number is the index.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                if (this.HasDefaultImage)
                {
                    if (this.ImageSelectList.SelectedIndex == 0)
                    {
                        return -1;
                    }
                    else
                    {
                        return (this.ImageSelectList.SelectedIndex - 1);
                    }
                }
                else
                {
                    return this.ImageSelectList.SelectedIndex;
                }
            }
        }

        /// <summary>
        /// Builds a drop-down without the label row.
        /// </summary>
        public ImageIndexDropDown()
            : this(false, false)
        {
        }

        /// <summary>
        /// The label text is stored even when hasDefaultImage is false, but it is only inserted and
        /// drawn when the label row exists.
        /// </summary>
        public ImageIndexDropDown(bool hasDefaultImage, bool hasNoImage)
            : base()
        {
            this.InitializeComponent();

            this.HasDefaultImage = hasDefaultImage;

            // (既定値)か(なし)かを指定する
            this.DefaultImage = hasNoImage ? "(なし)" : "(既定値)";
        }

        /// <summary>
        /// Expects a freshly built control, because each call inserts the rows again.
        /// </summary>
        public void ShowDropDown(IWindowsFormsEditorService s, IgtImageKeyIndex value)
        {
            // 選択用アイコンのインデックスを確実に表示させるためのメソッドを追加
            int editIndex = -1;
            if (this.HasDefaultImage)
            {
                // 規定値を使用可能なら使用可能画像にする
                this.ImageSelectList.Items.Insert(0, this.DefaultImage);
            }

            // 選択肢にアイコンをセット
            if (value.ImageList != null)
            {
                var iconList = value.ImageList.Images.Values.Cast<KeyImageStore>().ToArray();
                this.ImageSelectList.Items.AddRange(iconList);

                // An index outside the image list leaves editIndex at -1. That selects nothing, or
                // the label row once the shift below is applied.
                if (value.Index >= 0 && value.Index < iconList.Length)
                {
                    editIndex = value.Index;
                }
            }

            // Shows between one and ten rows at the designer's ItemHeight of 20, plus 5 pixels.
            // Four rows give 85 pixels, and fifteen rows are capped at 205.
            int count = this.ImageSelectList.Items.Count;
            if (10 < count)
            {
                count = 10;
            }
            else if (count == 0)
            {
                count = 1;
            }

            this.Height = (this.ImageSelectList.ItemHeight * count) + 5;

            // Moves the preselection past the label row. Index -1 selects row 0, index 2 selects
            // row 3, and an out-of-range index (editIndex still -1) also lands on row 0.
            if (this.HasDefaultImage)
            {
                if (value.Index == -1)
                {
                    editIndex = 0;
                }
                else
                {
                    editIndex += 1;
                }
            }

            // アイコン一覧から選択している値の番号を初期表示する
            this.ImageSelectList.SelectedIndex = editIndex;

            EventHandler closeDropDown = (sender, e) => s.CloseDropDown();
            this.ImageSelectList.Click += closeDropDown;
            // DropDownControl returns only once the drop-down is closed, so the click handler can
            // be unhooked right after it and the selection is final.
            s.DropDownControl(this);

            this.ImageSelectList.Click -= closeDropDown;
        }

        private void ImageSelectList_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index != -1 && 0 < this.ImageSelectList.Items.Count)
            {
                var brush = new SolidBrush(e.BackColor);
                e.Graphics.FillRectangle(brush, e.Bounds);
                brush.Dispose();
                // Centers a 20 by 16 frame near the left edge. In a 20-pixel row it starts 2
                // pixels below the row's top.
                int y = e.Bounds.Y + ((e.Bounds.Height - 15) / 2);
                Rectangle ir = new Rectangle(1, y, 20, 16);
                var pen = new Pen(Color.Black);
                e.Graphics.DrawRectangle(pen, ir);
                pen.Dispose();

                KeyImageStore icon = this.ImageSelectList.Items[e.Index] as KeyImageStore;
                if (icon != null)
                {
                    // Draws the image one pixel inside the frame. The shrunk rectangle keeps Right
                    // at 21, the same as an empty frame, so the text starts at x = 24 either way.
                    ir.X += 1;
                    ir.Y += 1;
                    ir.Width -= 1;
                    ir.Height -= 1;
                    e.Graphics.DrawImage(icon.Image, ir);
                }

                string t;
                // With the label row, image rows show their image index (row 3 shows "2") and the
                // label row shows its own text. Without it, the row number is shown.
                if (this.HasDefaultImage)
                {
                    if (icon != null)
                    {
                        t = (e.Index - 1).ToString();
                    }
                    else
                    {
                        t = this.ImageSelectList.Items[e.Index].ToString();
                    }
                }
                else
                {
                    t = e.Index.ToString();
                }

                SizeF sz = e.Graphics.MeasureString(t, e.Font);
                // Centers the measured text vertically. A 12-pixel-high string in a 20-pixel row
                // starts 4 pixels down.
                y = e.Bounds.Y + (((e.Bounds.Height - (int)(sz.Height)) + 1) / 2);
                Rectangle tr = new Rectangle(ir.Right + 3, y, e.Bounds.Width, (int)(sz.Height));
                var foreBrush = new SolidBrush(e.ForeColor);
                e.Graphics.DrawString(t, e.Font, foreBrush, tr);
                foreBrush.Dispose();
            }
        }
    }
}
