using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur;

namespace Lanlavik.GC.GestionCom.Tiers
{
  public class MajGroupeeClientFournisseurUIView : EntityViewBase<MajGroupeeClientFournisseurUI>
  {
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityInstanceProperty<MajGroupeeClientFournisseurUI, MajGroupeeClientFournisseurUIView> MajGroupeeClientFournisseurUIViewInstance = new EntityInstanceProperty<MajGroupeeClientFournisseurUI, MajGroupeeClientFournisseurUIView>();

    public MajGroupeeClientFournisseurUIView()
    {
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<MajGroupeeClientFournisseurUI, MajGroupeeClientFournisseurUIView, global::System.Guid> IdFictifOutilsProperty = new EntityValueProperty<MajGroupeeClientFournisseurUI, MajGroupeeClientFournisseurUIView, global::System.Guid>("IdFictifOutils");
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public global::System.Guid IdFictifOutils
    {
      get
      {
        return GetValue(IdFictifOutilsProperty);
      }
      set
      {
        SetValue(IdFictifOutilsProperty, value);
      }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityListProperty<MajGroupeeClientFournisseurUI, MajGroupeeClientFournisseurUIView, MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView> DetailsProperty = new EntityListProperty<MajGroupeeClientFournisseurUI, MajGroupeeClientFournisseurUIView, MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView>("Details");
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public ListView<MajGroupeeClientFournisseurDetailUIView> Details
    {
      get
      {
        return GetValue(DetailsProperty);
      }
    }
  }
}
