/*
 * Converts a list-view column header to a serializable object and back. Both directions copy the
 * matching properties with IgtControlUtility.CopyProperties and then handle the image reference
 * separately, where an index of -1 and an empty key both mean no image.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaComponent;
using IgtListColumn = Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaColumn.IgtColumnHeader;
using Alveria.AlveriaControl.AlveriaType.AlveriaImage;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Alveria.AlveriaJson.CommonControlJson.SubControlJson
{
    public class ColumnHeaderJson
    {
        public ColumnHeaderJson()
        {
        }

        public ColumnHeaderJson(
            IgtListColumn column)
        {
            IgtControlUtility.CopyProperties(column, this);

            // Only a non-negative index is stored; a null or negative index leaves ImageIndex at
            // -1.
            if (column.ImageIndex != null && 0 <= column.ImageIndex.Index)
            {
                ImageIndex = column.ImageIndex.Index;
            }

            if (column.ImageKey?.Key != null)
            {
                ImageKey = column.ImageKey.Key;
            }

        }

        [DefaultValue("")]
        public string Text { get; set; } = "";

        [DefaultValue(HorizontalAlignment.Left)]
        [JsonConverter(typeof (StringEnumConverter))]
        public HorizontalAlignment TextAlign { get; set; } = HorizontalAlignment.Left;

        [DefaultValue(60)]
        public int Width { get; set; } = 60;

        [DefaultValue(-1)]
        public int ImageIndex { get; set; } = -1;

        [DefaultValue("")]
        public string ImageKey { get; set; } = "";


        /// <summary>
        /// Column取得
        /// </summary>
        /// <returns>Column</returns>
        public IgtListColumn GetLayoutColumnHeader(IgtImageList imageList)
        {
            IgtListColumn column = new IgtListColumn(imageList);

            IgtControlUtility.CopyProperties(this, column);

            // With no image list, neither an image index nor a key is applied after the property
            // copy.
            if (imageList != null)
            {
                // The index wins over the key: ImageIndex 2 together with ImageKey "x" sets only
                // index 2.
                if (0 <= ImageIndex)
                {
                    column.ImageIndex.Index = ImageIndex;
                    // Assigns the changed object back through the ImageIndex setter instead of
                    // leaving the change only inside the object; ImageKey uses the same pattern
                    // below.
                    column.ImageIndex = column.ImageIndex;
                }
                else if (ImageKey != "")
                {
                    column.ImageKey.Key = ImageKey;
                    column.ImageKey = column.ImageKey;
                }
            }

            return column;
        }
    }
}
