/*
 * Two empty BaseUI subclasses; GridView derives from AdapterView and adds nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using Asserts.scripts.RenteTec.ui;

namespace Asserts.scripts.RenteTec.ui.composite.multiView
{
   public class AdapterView : BaseUI
    {
       

    }
    public class GridView : AdapterView
    {

    }
}
