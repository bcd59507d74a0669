/*
 * Runs the index editor with HasNoImage switched on, so the drop-down's first row reads "(なし)";
 * results are built exactly as in ImageIndexDefaultTypeEditor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaImage
{
    /// <summary>
    /// アイコン無し可のインデックス値用のUITypeEditor
    /// </summary>
    public class ImageIndexNoImageTypeEditor : ImageIndexDefaultTypeEditor
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            this.HasNoImage = true;
            return base.EditValue(context, provider, value);
        }
    }
}
