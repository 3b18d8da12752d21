#region Usings

using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

#endregion

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
  public class InformationsComptablesView : EntityViewBase<InformationsComptables>
  {
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public Boolean? AutoLiquidation
    {
      get
      {
        return GetValue<Boolean?>(AutoLiquidationProperty);
      }
      set
      {
        SetValue<Boolean?>(AutoLiquidationProperty, value);
      }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public String CompteCentralisateur
    {
      get
      {
        return GetValue<String>(CompteCentralisateurProperty);
      }
      set
      {
        SetValue<String>(CompteCentralisateurProperty, value);
      }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public String CompteCentralisateurPrimeur
    {
      get
      {
        return GetValue<String>(CompteCentralisateurPrimeurProperty);
      }
      set
      {
        SetValue<String>(CompteCentralisateurPrimeurProperty, value);
      }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public String CompteComptable
    {
      get
      {
        return GetValue<String>(CompteComptableProperty);
      }
      set
      {
        SetValue<String>(CompteComptableProperty, value);
      }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public Guid IdFictifOutils
    {
      get
      {
        return GetValue<Guid>(IdFictifOutilsProperty);
      }
      set
      {
        SetValue<Guid>(IdFictifOutilsProperty, value);
      }
    }
    

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityInstanceProperty<InformationsComptables, InformationsComptablesView> InformationsComptablesViewInstance = new EntityInstanceProperty<InformationsComptables, InformationsComptablesView>();

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<InformationsComptables, InformationsComptablesView, Boolean?> AutoLiquidationProperty = new EntityValueProperty<InformationsComptables, InformationsComptablesView, Boolean?>("AutoLiquidation");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<InformationsComptables, InformationsComptablesView, String> CompteCentralisateurProperty = new EntityValueProperty<InformationsComptables, InformationsComptablesView, String>("CompteCentralisateur");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<InformationsComptables, InformationsComptablesView, String> CompteCentralisateurPrimeurProperty = new EntityValueProperty<InformationsComptables, InformationsComptablesView, String>("CompteCentralisateurPrimeur");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<InformationsComptables, InformationsComptablesView, String> CompteComptableProperty = new EntityValueProperty<InformationsComptables, InformationsComptablesView, String>("CompteComptable");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<InformationsComptables, InformationsComptablesView, Guid> IdFictifOutilsProperty = new EntityValueProperty<InformationsComptables, InformationsComptablesView, Guid>("IdFictifOutils");
    
  }
}
