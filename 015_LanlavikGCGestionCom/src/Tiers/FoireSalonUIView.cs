using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Tiers
{
  public class FoireSalonUIView : EntityViewBase<FoireSalonUI>
  {
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityInstanceProperty<FoireSalonUI, FoireSalonUIView> FoireSalonUIViewInstance = new EntityInstanceProperty<FoireSalonUI, FoireSalonUIView>();

    public FoireSalonUIView()
    {
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<FoireSalonUI, FoireSalonUIView, string> CodeProperty = new EntityValueProperty<FoireSalonUI, FoireSalonUIView, string>("Code");
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public string Code
    {
      get
      {
        return GetValue(CodeProperty);
      }
      set
      {
        SetValue(CodeProperty, value);
      }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<FoireSalonUI, FoireSalonUIView, global::System.Nullable<bool>> EstSelectionneProperty = new EntityValueProperty<FoireSalonUI, FoireSalonUIView, global::System.Nullable<bool>>("EstSelectionne");
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public global::System.Nullable<bool> EstSelectionne
    {
      get
      {
        return GetValue(EstSelectionneProperty);
      }
      set
      {
        SetValue(EstSelectionneProperty, value);
      }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<FoireSalonUI, FoireSalonUIView, global::System.Guid> IdProperty = new EntityValueProperty<FoireSalonUI, FoireSalonUIView, global::System.Guid>("Id");
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public global::System.Guid Id
    {
      get
      {
        return GetValue(IdProperty);
      }
      set
      {
        SetValue(IdProperty, value);
      }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<FoireSalonUI, FoireSalonUIView, string> LibelleProperty = new EntityValueProperty<FoireSalonUI, FoireSalonUIView, string>("Libelle");
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public string Libelle
    {
      get
      {
        return GetValue(LibelleProperty);
      }
      set
      {
        SetValue(LibelleProperty, value);
      }
    }
  }
}
