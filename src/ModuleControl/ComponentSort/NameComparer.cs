/*
 * Orders ComponentStrageItem objects by their BaseCtrl names with culture-sensitive
 * String.Compare, for sorts that take a non-generic IComparer.
 */
using Alveria.AlveriaControl.DragModule;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Alveria.ModuleControl.ComponentSort
{
    public class NameComparer:IComparer
    {
        public int Compare(object x, object y)
        {
            // Any other item type throws InvalidCastException here, and a null item throws when
            // BaseCtrl is read below.
            ComponentStrageItem xx = (ComponentStrageItem)x;
            ComponentStrageItem yy = (ComponentStrageItem)y;

            return String.Compare(xx.BaseCtrl.Name,yy.BaseCtrl.Name);
        }
    }
}
