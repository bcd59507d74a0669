/*
 * Runs the key editor with HasNoImage switched on, so the drop-down's first row reads "(なし)";
 * picking it still drops the key and keeps the index.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaImage
{
    /// <summary>
    /// アイコン無し可のキー値用のUITypeEditor
    /// </summary>
    public class ImageKeyNoImageTypeEditor : ImageKeyDefaultTypeEditor
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            this.HasNoImage = true;
            return base.EditValue(context, provider, value);
        }
    }
}
