/*
 * Code-behind whose only logic is loading the control's XAML-declared layout when it is
 * constructed.
 */
using System.Windows;
using System.Windows.Controls;

using Lanlavik.Windows;
using Lanlavik.Windows.Controls;

using System;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
	public partial class ConditionnementCodeOnLineControl : UIControl
    {
        public ConditionnementCodeOnLineControl()
        {
            // Named XAML elements stay null until this generated call builds them.
            this.InitializeComponent();
            
        }        
    }     
}
