namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
  #region Using

  using System;
  using Lanlavik.Data;
  using Lanlavik.Windows;
  using Lanlavik.Windows.Contracts;
  using Lanlavik.Windows.Data;
  using Lanlavik.ComponentModel;
  using Lanlavik.Globalization;
  using System.Windows;
  using Lanlavik.Windows.Data.Common;
  using CoreContracts = Lanlavik.Windows.Contracts;
  using DataContracts = Lanlavik.Data;
  using Lanlavik.Windows.Data.PropertyDescription;
  using System.Collections.Generic;
	using System.Windows.Controls;
  using Lanlavik.GC.GestionCom;
  
  
  #endregion // Using

  #region AdresseLivraisonView
  
  /// <!-- GeneratedCode -->
  /// <summary>
  /// Classe de la vue de l'objet Lanlavik.GC.GestionCom.Tiers.AdresseLivraison.
  /// </summary>
  public  partial class AdresseLivraisonView : EntityViewBase<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison>
  {
    #region Constructeurs

    static AdresseLivraisonView()
    {
      AdresseLivraisonViewInstance.SetDefaultValues += AdresseLivraisonViewInstance_SetDefaultValues;
      GLNLivraisonProperty.FilterChar = Lanlavik.GC.Common.CommonCst.CARACTERES_AUTORISES_GLN;
    }

    public AdresseLivraisonView()
    {
      NomNaissanceProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.DENOMINATION;
    }

    #endregion // Constructeurs

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété AdresseLivraisonView.
    /// </summary>
    [DataContracts.DependOnAttribute("EmballageParDefautId")]
    public string LibelleEmballage
    {
      get
      {
        if (EmballageParDefautId != null)
        {
          if (Module != null)
          {
            var entity = Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.EmballageUIService>()
                                                             .DonnerElement(EmballageParDefautId.Value);
            if (entity.IsSuccess && entity.Value != null)
            {
              return entity.Value.LibCourt;
            }
          }
        }
        return string.Empty;
      }
    }

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété AdresseLivraisonView.
    /// </summary>
    [DataContracts.DependOnAttribute("TransporteurId")]
    public string LibelleTransporteur
    {
      get
      {
        if (TransporteurId != null)
        {
          if (Module != null)
          {
            var entity = Module.InstanceFor<Lanlavik.GC.GestionCom.Tiers.TransporteurUIService>()
                                                             .DonnerElement(TransporteurId.Value);
            if (entity.IsSuccess && entity.Value != null)
            {
              return Lanlavik.GC.Common.Tiers.EntrepriseDescriptionRules.DonnerNomPrenom(entity.Value.Entreprise.Description);
            }
          }
        }
        return string.Empty;
      }
    }


    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété AdresseLivraisonView.
    /// </summary>
    [DataContracts.DependOnAttribute("TypeFacturationPortId")]
    public string TypeFacturationPortLibelle
    {
      get
      {
        string result = string.Empty;
        if (TypeFacturationPortId != null)
        {
          if (Module != null)
          {
            var entity = Module.InstanceFor<Lanlavik.GC.GestionCom.Tiers.TypeFacturationPortUIService>()
                                                             .DonnerElement(TypeFacturationPortId);
            if (CheckBusinessResult(entity))
            {
              if (entity.Value != null)
              {
                result = entity.Value.Libelle;
              }
            }
          }
        }
        return result;
      }
    }
    
    public TypeTiersEnum TypeTiers
    {
      get
      {
        return ClientFournisseurUIRules.DonnerTypeTiers(this.Module);
      }
    }
    
    /// <summary>
    /// Visibilité du bouton Client selon le type de Tiers.
    /// </summary>
    public Visibility VisibiliteClient
    {
      get
      {
        if(TypeTiers == TypeTiersEnum.CLIENT)
        {
          return Visibility.Visible;
        }
        return Visibility.Collapsed;
      }
    }
    
    #region AdresseLivraisonViewInstance

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété d'instance AdresseLivraisonView.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView> AdresseLivraisonViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView>();

    static void AdresseLivraisonViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView> e)
    {
      Lanlavik.GC.GestionCom.Tiers.AdresseLivraisonRules.Initialiser(e.NewEntity);
    }
    #endregion // AdresseLivraisonViewInstance

    #region AdresseParDefaut

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété AdresseParDefaut.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<bool> AdresseParDefaut
    {
      get { return GetValue(AdresseParDefautProperty); }
      set { SetValue(AdresseParDefautProperty, value); }
    }

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété AdresseParDefaut.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, System.Nullable<bool>> AdresseParDefautProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, System.Nullable<bool>>("AdresseParDefaut");

    #endregion // AdresseParDefaut

    #region Consignes

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété Consignes.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public string Consignes
    {
      get { return GetValue(ConsignesProperty); }
      set { SetValue(ConsignesProperty, value); }
    }

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété Consignes.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, string> ConsignesProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, string>("Consignes");

    #endregion // Consignes

    #region EmballageParDefautId

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété EmballageParDefautId.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<System.Guid> EmballageParDefautId
    {
      get { return GetValue(EmballageParDefautIdProperty); }
      set { SetValue(EmballageParDefautIdProperty, value); }
    }

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété EmballageParDefautId.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, System.Nullable<System.Guid>> EmballageParDefautIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, System.Nullable<System.Guid>>("EmballageParDefautId");

    #endregion // EmballageParDefautId

    #region EstAdresseFacturation

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété EstAdresseFacturation.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<bool> EstAdresseFacturation
    {
      get { return GetValue(EstAdresseFacturationProperty); }
      set { SetValue(EstAdresseFacturationProperty, value); }
    }

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété EstAdresseFacturation.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, System.Nullable<bool>> EstAdresseFacturationProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, System.Nullable<bool>>("EstAdresseFacturation");

    #endregion // EstAdresseFacturation

    #region GLNLivraison

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété GLNLivraison.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public string GLNLivraison
    {
      get { return GetValue(GLNLivraisonProperty); }
      set { SetValue(GLNLivraisonProperty, value); }
    }

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété GLNLivraison.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, string> GLNLivraisonProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, string>("GLNLivraison");

    #endregion // GLNLivraison

    #region JoursSemaine

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété JoursSemaine.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Collections.Generic.IList<System.DayOfWeek> JoursSemaine
    {
      get { return GetValue(JoursSemaineProperty); }
      set { SetValue(JoursSemaineProperty, value); }
    }

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété JoursSemaine.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityListPrimitiveProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, System.DayOfWeek> JoursSemaineProperty = new EntityListPrimitiveProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, System.DayOfWeek>("JoursSemaine");

    #endregion // JoursSemaine

    #region NomNaissance

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété NomNaissance.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public string NomNaissance
    {
      get { return GetValue(NomNaissanceProperty); }
      set { SetValue(NomNaissanceProperty, value); }
    }

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété NomNaissance.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, string> NomNaissanceProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, string>("NomNaissance");

    #endregion // NomNaissance

    #region Prenom

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété Prenom.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public string Prenom
    {
      get { return GetValue(PrenomProperty); }
      set { SetValue(PrenomProperty, value); }
    }

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété Prenom.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, string> PrenomProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, string>("Prenom");

    #endregion // Prenom

    #region Remarques

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété Remarques.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public string Remarques
    {
      get { return GetValue(RemarquesProperty); }
      set { SetValue(RemarquesProperty, value); }
    }

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété Remarques.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, string> RemarquesProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, string>("Remarques");

    #endregion // Remarques

    #region TitreId

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété TitreId.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<System.Guid> TitreId
    {
      get { return GetValue(TitreIdProperty); }
      set { SetValue(TitreIdProperty, value); }
    }

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété TitreId.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, System.Nullable<System.Guid>> TitreIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, System.Nullable<System.Guid>>("TitreId");

    #endregion // TitreId

    #region TransporteurId

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété TransporteurId.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<System.Guid> TransporteurId
    {
      get { return GetValue(TransporteurIdProperty); }
      set { SetValue(TransporteurIdProperty, value); }
    }

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété TransporteurId.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, System.Nullable<System.Guid>> TransporteurIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, System.Nullable<System.Guid>>("TransporteurId");

    #endregion // TransporteurId

    #region TypeFacturationPortId

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété TypeFacturationPortId.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public string TypeFacturationPortId
    {
      get { return GetValue(TypeFacturationPortIdProperty); }
      set { SetValue(TypeFacturationPortIdProperty, value); }
    }

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété TypeFacturationPortId.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, string> TypeFacturationPortIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, string>("TypeFacturationPortId");

    #endregion // TypeFacturationPortId
  }
  #endregion // AdresseLivraisonView
}
