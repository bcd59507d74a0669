/*
 * Orders ComponentStrageItem objects first by BaseCtrl type name and then by BaseCtrl name, so
 * items of one type sit together in alphabetical order.
 */
using Alveria.AlveriaControl.DragModule;
using System.Collections;
using System.Collections.Generic;

namespace Alveria.ModuleControl.ComponentSort
{
    public class TypeNameComparer : IComparer  
    { 
 
        //Comparerのcompare()メソッドの実装；xの型はComponentStrageItem型、yの型もComponentStrageItem型
        public int Compare(object x,object y)
        {  
            ComponentStrageItem xx=(ComponentStrageItem)x;
            ComponentStrageItem yy=(ComponentStrageItem)y; 

            //ここがコンボボックスとか、ボタンとかの判定。まず判定を足し込むとこ
            int rc = string.Compare(xx.BaseCtrl.TypeName, yy.BaseCtrl.TypeName);
            //同じ種類が続いたらBaseCtrl.Nameで名前順に出す
            if (rc != 0)
                return rc;

            // Reached only when the type names are equal; for example, two items of one type named
            // b and a sort as a, then b.
            return string.Compare(xx.BaseCtrl.Name, yy.BaseCtrl.Name);
        }
    }
}
