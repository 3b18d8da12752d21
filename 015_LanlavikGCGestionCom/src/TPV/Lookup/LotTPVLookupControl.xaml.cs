/*
 * Code-behind for LotTPVLookupControl: the constructor only calls InitializeComponent and adds no
 * handlers or properties.
 */
using System;
using Lanlavik.Windows.Input;
using System.Windows.Controls;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.GestionCom.Stocks.Lookup;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    public partial class LotTPVLookupControl
    {
        public LotTPVLookupControl()
        {
            InitializeComponent();
        }
    }
}
