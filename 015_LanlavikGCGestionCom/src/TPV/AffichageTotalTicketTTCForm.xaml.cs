/*
 * Hosts AffichageTotalTicketTTCModule. The constructor builds the view, creates the module and
 * subscribes to ParamChanged, whose handler hands the received DocumentUI to the module's
 * ChargerParametres.
 */
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using System;

namespace Lanlavik.GC.GestionCom.TPV
{
  public partial class AffichageTotalTicketTTCForm : UIFormGC
  {
    public AffichageTotalTicketTTCModule Module
    {
      get
      {
        return (AffichageTotalTicketTTCModule) this.InternalModule;
      }
    }

    public AffichageTotalTicketTTCForm()
    {
      this.InitializeComponent();
      this.InitializeModule();
      this.ParamChanged += new EventHandler<ParamChangeEventArgs>(this.AffichageTotalTicketTTCForm_ParamChanged);
    }

    private void AffichageTotalTicketTTCForm_ParamChanged(object sender, ParamChangeEventArgs e)
    {
      // When MethodePourTestOuvertureFenetres has set the test flag, an empty DocumentUI replaces
      // the parameter. Otherwise a Param that is not a DocumentUI reaches ChargerParametres as
      // null through the as cast.
      if (this.EstTestOuvertureFenetreActif)
        this.Module.ChargerParametres(new DocumentUI());
      else
        this.Module.ChargerParametres(e.Param as DocumentUI);
    }

    [UIFormProxyOpenerInitializeMethodAttribute]
    public void MethodePourTestOuvertureFenetres()
    {
      this.EstTestOuvertureFenetreActif = true;
    }

    private void InitializeModule()
    {
      this.InternalModule = (MIBEVIOModule) UIModuleFactory.CreateModule<AffichageTotalTicketTTCModule>();
    }
  }
}
