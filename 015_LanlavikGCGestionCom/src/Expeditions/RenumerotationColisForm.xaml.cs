/*
 * Window with a single parameter object, ParamRenumerotationColis, that holds the starting colis
 * number. The form binds to itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Progiciel.Context;
using Lanlavik.Windows;
using Lanlavik.Reporting;
using Lanlavik.GC.GestionCom.Core;
using Lanlavik.GC.GestionCom.Planning;
using Lanlavik.ComponentModel;
using Lanlavik.DataStructure;
using Lanlavik.GC.IP.Core.AutorisationsFeatures;
using IwBase = IW.Windows.Prototype.CFGIP.Base;
using IwCommon = IW.Windows.Prototype.CFGIP.Common;
using Fwk = CFGIP.General.Entities.WellKnownFramework;
using Lanlavik;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public class ParamRenumerotationColis
    {
        public int NrDebut { get; set; }
    }

    [UIFormProxyOpenerCategory(Lanlavik.ComponentModel.UIFormProxyOpenerCategory.NonSouhaite, "Dev non terminé")]
    public partial class RenumerotationColisForm : UIForm
    {


        /// <summary>
        /// Registered under the name "Parametres", which matches the Parametres wrapper property
        /// below.
        /// </summary>
        public static readonly DependencyProperty ParametresProperty = DependencyProperty.Register("Parametres",typeof (ParamRenumerotationColis),typeof (RenumerotationColisForm));

        public RenumerotationColisForm()
        {
            InitializeComponent();
            // Bindings in the form resolve against this form's own properties, such as
            // Parametres.NrDebut.
            DataContext = this;
          
            this.PrepareParamChanged += new EventHandler<Lanlavik.Windows.ParamChangeEventArgs>(RenumerotationColisForm_PrepareParamChanged);
        }


        void RenumerotationColisForm_PrepareParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            // e.Param must be a ParamRenumerotationColis. Any other type fails the cast, and a
            // null value fails on the next line.
            Parametres = (ParamRenumerotationColis)e.Param;
            // The start number is forced to 1 on each parameter change, replacing any value in the
            // object received.
            Parametres.NrDebut = 1;
        }


        public ParamRenumerotationColis Parametres
        {
            get { return (ParamRenumerotationColis) GetValue(ParametresProperty); }
            set { SetValue(ParametresProperty, value); }
        }
    }
}
