#region Usings

using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

#endregion

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
  public class InformationsAccisesView : EntityViewBase<InformationsAccises>
  {
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public String CodeInterprofessionnel
    {
      get
      {
        return GetValue<String>(CodeInterprofessionnelProperty);
      }
      set
      {
        SetValue<String>(CodeInterprofessionnelProperty, value);
      }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public IList<Guid> Communes
    {
      get
      {
        return GetValue<IList<Guid>>(CommunesProperty);
      }
      set
      {
        SetValue<IList<Guid>>(CommunesProperty, value);
      }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public Boolean? EstDebitantBoissons
    {
      get
      {
        return GetValue<Boolean?>(EstDebitantBoissonsProperty);
      }
      set
      {
        SetValue<Boolean?>(EstDebitantBoissonsProperty, value);
      }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public Boolean? EstSoumisDSAExo
    {
      get
      {
        return GetValue<Boolean?>(EstSoumisDSAExoProperty);
      }
      set
      {
        SetValue<Boolean?>(EstSoumisDSAExoProperty, value);
      }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public String NrAcciseDeclarant
    {
      get
      {
        return GetValue<String>(NrAcciseDeclarantProperty);
      }
      set
      {
        SetValue<String>(NrAcciseDeclarantProperty, value);
      }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public String NrAcciseEntrepot
    {
      get
      {
        return GetValue<String>(NrAcciseEntrepotProperty);
      }
      set
      {
        SetValue<String>(NrAcciseEntrepotProperty, value);
      }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public String NrCVIEVV
    {
      get
      {
        return GetValue<String>(NrCVIEVVProperty);
      }
      set
      {
        SetValue<String>(NrCVIEVVProperty, value);
      }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public String NrUT
    {
      get
      {
        return GetValue<String>(NrUTProperty);
      }
      set
      {
        SetValue<String>(NrUTProperty, value);
      }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public StatutMvtProduitSoumisAccisesEnum StatutMvtProduitSoumisAccises
    {
      get
      {
        return GetValue<StatutMvtProduitSoumisAccisesEnum>(StatutMvtProduitSoumisAccisesProperty);
      }
      set
      {
        SetValue<StatutMvtProduitSoumisAccisesEnum>(StatutMvtProduitSoumisAccisesProperty, value);
      }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public String NrEORI
    {
      get
      {
        return GetValue<String>(NrEORIProperty);
      }
      set
      {
        SetValue<String>(NrEORIProperty, value);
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
    public static readonly EntityInstanceProperty<InformationsAccises, InformationsAccisesView> InformationsAccisesViewInstance = new EntityInstanceProperty<InformationsAccises, InformationsAccisesView>();

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<InformationsAccises, InformationsAccisesView, String> CodeInterprofessionnelProperty = new EntityValueProperty<InformationsAccises, InformationsAccisesView, String>("CodeInterprofessionnel");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityListPrimitiveProperty<InformationsAccises, InformationsAccisesView, Guid> CommunesProperty = new EntityListPrimitiveProperty<InformationsAccises, InformationsAccisesView, Guid>("Communes");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<InformationsAccises, InformationsAccisesView, Boolean?> EstDebitantBoissonsProperty = new EntityValueProperty<InformationsAccises, InformationsAccisesView, Boolean?>("EstDebitantBoissons");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<InformationsAccises, InformationsAccisesView, Boolean?> EstSoumisDSAExoProperty = new EntityValueProperty<InformationsAccises, InformationsAccisesView, Boolean?>("EstSoumisDSAExo");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<InformationsAccises, InformationsAccisesView, String> NrAcciseDeclarantProperty = new EntityValueProperty<InformationsAccises, InformationsAccisesView, String>("NrAcciseDeclarant");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<InformationsAccises, InformationsAccisesView, String> NrAcciseEntrepotProperty = new EntityValueProperty<InformationsAccises, InformationsAccisesView, String>("NrAcciseEntrepot");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<InformationsAccises, InformationsAccisesView, String> NrCVIEVVProperty = new EntityValueProperty<InformationsAccises, InformationsAccisesView, String>("NrCVIEVV");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<InformationsAccises, InformationsAccisesView, String> NrUTProperty = new EntityValueProperty<InformationsAccises, InformationsAccisesView, String>("NrUT");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<InformationsAccises, InformationsAccisesView, StatutMvtProduitSoumisAccisesEnum> StatutMvtProduitSoumisAccisesProperty = new EntityValueProperty<InformationsAccises, InformationsAccisesView, StatutMvtProduitSoumisAccisesEnum>("StatutMvtProduitSoumisAccises");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<InformationsAccises, InformationsAccisesView, String> NrEORIProperty = new EntityValueProperty<InformationsAccises, InformationsAccisesView, String>("NrEORI");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<InformationsAccises, InformationsAccisesView, Guid> IdFictifOutilsProperty = new EntityValueProperty<InformationsAccises, InformationsAccisesView, Guid>("IdFictifOutils");
    
  }
}
