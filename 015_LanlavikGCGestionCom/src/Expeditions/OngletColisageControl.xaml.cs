/*
 * Code-behind for a UIControl; the constructor just loads its XAML-declared layout, and no other
 * behaviour is defined here.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Client.Custom;

using EntityModel = Lanlavik.GC.GestionCom.UIEntities;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class OngletColisageControl : UIControl
    {
        public OngletColisageControl()
        {
            // Any code touching named XAML elements must come after this call.
            InitializeComponent();
        }

    }
}
