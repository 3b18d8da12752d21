using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using Visifire.Charts;

namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
/// <summary>
/// Logique d'interaction pour FicheInfoClientEvolutionCAControl.xaml
/// </summary>
public partial class FicheInfoClientEvolutionCAControl : UIControl
{

   /// <summary>
   ///  Constructeur de la classe FicheInfoClientEvolutionCAControl
   /// </summary>
   public FicheInfoClientEvolutionCAControl()
      : base()
   {
      // Builds the chart from the XAML. Named axes and series are null until this returns. No data
      // context is set here, so the host supplies the data.
      InitializeComponent();
   }
}
}
