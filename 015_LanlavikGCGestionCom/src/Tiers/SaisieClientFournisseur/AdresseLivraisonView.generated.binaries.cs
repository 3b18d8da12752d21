namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
  #region Using
  using System;
  using System.Windows.Controls;
  using Lanlavik.Data;
  using Lanlavik.Windows;
  using Lanlavik.Windows.Data;
  using Lanlavik.Windows.Data.PropertyDescription;
  using Lanlavik.GC.GestionCom;
  
  #endregion //

  #region AdresseLivraisonView
  
  /// <!-- GeneratedCode -->
  /// <summary>
  /// Classe de la vue de l'objet Lanlavik.GC.GestionCom.Tiers.AdresseLivraison.
  /// </summary>
  public  partial class AdresseLivraisonView : EntityViewBase<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison>
  {
    #region Adresse

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété Adresse.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public Lanlavik.CFGIP.General.Tiers.AdresseView Adresse
    {
      get { return GetValue(AdresseProperty); }
    }

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété Adresse.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, Lanlavik.CFGIP.General.Tiers.Adresse, Lanlavik.CFGIP.General.Tiers.AdresseView> AdresseProperty = new EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, Lanlavik.CFGIP.General.Tiers.Adresse, Lanlavik.CFGIP.General.Tiers.AdresseView>("Adresse");

    #endregion // Adresse

    #region Emails

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété Emails.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public Lanlavik.Windows.Data.ListView<Lanlavik.GC.Common.EmailView> Emails
    {
      get { return GetValue(EmailsProperty); }
    }

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété Emails.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityListProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, Lanlavik.GC.Common.Email, Lanlavik.GC.Common.EmailView> EmailsProperty = new EntityListProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, Lanlavik.GC.Common.Email, Lanlavik.GC.Common.EmailView>("Emails");

    #endregion // Emails

    #region Coordonnees

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété Coordonnees.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public Lanlavik.CFGIP.General.Tiers.CoordonneesView Coordonnees
    {
      get { return GetValue(CoordonneesProperty); }
    }

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété Coordonnees.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, Lanlavik.CFGIP.General.Tiers.Coordonnees, Lanlavik.CFGIP.General.Tiers.CoordonneesView> CoordonneesProperty = new EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, Lanlavik.CFGIP.General.Tiers.Coordonnees, Lanlavik.CFGIP.General.Tiers.CoordonneesView>("Coordonnees");

    #endregion // Coordonnees

    #region Telephones

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété Telephones.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public Lanlavik.Windows.Data.ListView<Lanlavik.GC.Common.TelephoneView> Telephones
    {
      get { return GetValue(TelephonesProperty); }
    }

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété Telephones.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityListProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, Lanlavik.GC.Common.Telephone, Lanlavik.GC.Common.TelephoneView> TelephonesProperty = new EntityListProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, Lanlavik.GC.Common.Telephone, Lanlavik.GC.Common.TelephoneView>("Telephones");

    #endregion // Telephones

    #region IdFictifOutils

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété IdFictifOutils.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Guid IdFictifOutils
    {
      get { return GetValue(IdFictifOutilsProperty); }
      set { SetValue(IdFictifOutilsProperty, value); }
    }

    /// <!-- GeneratedCode -->
    /// <summary>
    /// Description de la propriété IdFictifOutils.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, System.Guid> IdFictifOutilsProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, System.Guid>("IdFictifOutils");

    #endregion // IdFictifOutils
  }
  #endregion // AdresseLivraisonView
}
