/*
 * Code-behind for a UIControl whose constructor only loads the control's XAML markup; this part of
 * the class adds no other logic.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Client.Custom;

using EntityModel = Lanlavik.GC.GestionCom.UIEntities;
using Keys = Lanlavik.GC.GestionCom.UI.Properties.Keys;
using Rules = Lanlavik.GC.GestionCom.Rules;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class OngletArticleControl : UIControl
    {
        public OngletArticleControl()
        {
            // Builds the element tree declared in XAML, so named elements exist only after this
            // call.
            InitializeComponent();
        }
    }
}
