/*
 * Presents an InformationsFacturation entity to the client/supplier entry screen as a bindable
 * view. Its billing fields are exposed through static property descriptors keyed by name, and
 * read-only label properties turn stored codes (tariff category, payment delay, depot, payment
 * mode, VAT situation, the representative's commission base) into display text by querying module
 * services. The static constructor builds every descriptor, sets decimal formatting and subscribes
 * three handlers. A Taux change is checked against the 0–100 percentage rule. A RepresentantId
 * change copies that representative's commission rate and picks the rate-or-amount caption, and
 * instance initialization decides whether the depot and representative areas are shown.
 */
using Lanlavik.Data;
using static Lanlavik.GC.GestionCom.Tiers.TiersCst;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Reglements;
using System.Linq;
using Lanlavik.GC.GestionCom.Ventes;
using Lanlavik.GC.GestionCom.Stock.Internal;
using Lanlavik.StronglyTyped;
using Lanlavik.Rights;
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.GC.GestionCom.Tiers;
using System.Reflection;
using Lanlavik.GC.Common.Cache;
using Lanlavik.GC.Common.Library;
using Lanlavik.GC.Common.Parametres;
using Lanlavik.GC.GestionCom.Divers.Services;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
  #region

  #region InformationsFacturation

	/// <summary>
	/// The view wraps InformationsFacturation through EntityViewBase. Fields stored on the entity
	/// use EntityValueProperty descriptors, which are assigned in the static constructor. Values
	/// that exist only on screen use ViewValueProperty descriptors, which are created inline where
	/// they are declared. Computed label properties read no descriptor at all and query services on
	/// every get.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	public class InformationsFacturationView : global::Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation>
	{
		/// <summary>
		/// Descripteur de propriété d'instance pour la <see cref="InformationsFacturation"/> associé à ce modèle d'affichage.
		/// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, InformationsFacturationView> InformationsFacturationViewInstance = null;

		/// <summary>
		/// Descripteur de propriété pour <see cref="CategorieTarifaire"/>.
		/// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, InformationsFacturationView, string> CategorieTarifaireProperty = null;

		/// <summary>
		/// Descripteur de propriété pour <see cref="DelaiReglement"/>.
		/// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, InformationsFacturationView, string> DelaiReglementProperty = null;

		/// <summary>
		/// Descripteur de propriété pour <see cref="DepotId"/>.
		/// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, InformationsFacturationView, global::System.Nullable<global::System.Guid>> DepotIdProperty = null;

		/// <summary>
		/// Descripteur de propriété pour <see cref="EncoursAutorise"/>.
		/// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, InformationsFacturationView, global::System.Nullable<decimal>> EncoursAutoriseProperty = null;

		/// <summary>
		/// Descripteur de propriété pour <see cref="ModeReglement"/>.
		/// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, InformationsFacturationView, string> ModeReglementProperty = null;

		/// <summary>
		/// Descripteur de propriété pour <see cref="PaysTaxationId"/>.
		/// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, InformationsFacturationView, string> PaysTaxationIdProperty = null;

		/// <summary>
		/// Descripteur de propriété pour <see cref="RemiseLigne"/>.
		/// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, InformationsFacturationView, global::System.Nullable<decimal>> RemiseLigneProperty = null;

		/// <summary>
		/// Descripteur de propriété pour <see cref="RemisePied"/>.
		/// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, InformationsFacturationView, global::System.Nullable<decimal>> RemisePiedProperty = null;

		/// <summary>
		/// Descripteur de propriété pour <see cref="RepresentantId"/>.
		/// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, InformationsFacturationView, global::System.Nullable<global::System.Guid>> RepresentantIdProperty = null;

		/// <summary>
		/// Descripteur de propriété pour <see cref="SituationTVA"/>.
		/// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, InformationsFacturationView, string> SituationTVAProperty = null;

		/// <summary>
		/// Descripteur de propriété pour <see cref="Taux"/>.
		/// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, InformationsFacturationView, global::System.Nullable<decimal>> TauxProperty = null;

		/// <summary>
		/// Descripteur de propriété pour <see cref="TypeFacturation"/>.
		/// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, InformationsFacturationView, global::Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFacturationEnum> TypeFacturationProperty = null;

		/// <summary>
		/// Descripteur de propriété pour <see cref="IdFictifOutils"/>.
		/// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, InformationsFacturationView, global::System.Guid> IdFictifOutilsProperty = null;

		#region Commissions

		/// <summary>
		/// A view-level descriptor named "Commissions", created inline rather than in the static
		/// constructor. The Commissions getter below builds its text from services and does not
		/// read this descriptor.
		/// </summary>
		public static readonly global::Lanlavik.Windows.Data.Internal.ViewBase<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation>.ViewValueProperty<InformationsFacturationView, string> CommissionsProperty =
			new global::Lanlavik.Windows.Data.Internal.ViewBase<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation>.ViewValueProperty<InformationsFacturationView, string>("Commissions");

    /// <summary>
    /// The getter resolves RepresentantId to a Representant, then its
    /// ParamCommi.BaseCalculCommissionId to a RessourceSysteme, and returns that resource's
    /// Libelle. Each read costs two service calls. The DependOn attribute names RepresentantId as
    /// the field this value derives from.
    /// </summary>
    [Lanlavik.Data.DependOn("RepresentantId")]
    public string Commissions
    {
      get
      {
        // Starting from an empty string means every failed step (no representative, a rejected
        // result or a null value) yields a blank label instead of null.
        string sResult = string.Empty;

        if(RepresentantId != null)
        {
          // The untyped result of DonnerElement is cast to the typed result. A different runtime
          // type would throw InvalidCastException here rather than fall back to the empty label.
          BusinessResult<Representant> retourRep = (BusinessResult<Representant>)Module.InstanceFor<RepresentantUIService>(RepresentantUIService.DefaultDescription).DonnerElement(RepresentantId.Value);

          // CheckBusinessResult is evaluated first, so Value is only read once the check returns
          // true; a null Value also stops the chain before ParamCommi is touched.
          if(this.CheckBusinessResult(retourRep) && retourRep.Value != null)
          {
            // The commission base id comes from the representative's own commission settings, not
            // from this entity, so changing the representative's settings elsewhere changes this
            // label.
            BusinessResult<RessourceSysteme> retourBase = (BusinessResult<RessourceSysteme>)Module.InstanceFor<BaseCalculCommisionUIService>(BaseCalculCommisionUIService.DefaultDescription).DonnerElement(retourRep.Value.ParamCommi.BaseCalculCommissionId);

            if(this.CheckBusinessResult(retourBase) && retourBase.Value != null)
            {
              // Only reached when both lookups passed their check and returned a value.
              sResult = retourBase.Value.Libelle;
            }
          }
        }
        return sResult;
      }
    }
		#endregion Commissions
		#region VisibiliteRepresentant

		/// <summary>
		/// Stored per instance; InformationsFacturationViewInstance_Initialized sets it once when
		/// the view is initialized.
		/// </summary>
		public static readonly global::Lanlavik.Windows.Data.Internal.ViewBase<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation>.ViewValueProperty<InformationsFacturationView, global::System.Windows.Visibility> VisibiliteRepresentantProperty =
			new global::Lanlavik.Windows.Data.Internal.ViewBase<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation>.ViewValueProperty<InformationsFacturationView, global::System.Windows.Visibility>("VisibiliteRepresentant");

    /// <summary>
    /// Holds whatever the initialization handler decided; the getter does not recompute it, so
    /// later changes to the module context are not reflected until it is set again.
    /// </summary>
    public global::System.Windows.Visibility VisibiliteRepresentant
    {
      get { return this.GetValue(VisibiliteRepresentantProperty); }
      set { this.SetValue(VisibiliteRepresentantProperty, value); }
    }
		#endregion VisibiliteRepresentant
		#region VisibiliteDepot

		/// <summary>
		/// Stored per instance, and written only by InformationsFacturationViewInstance_Initialized
		/// in the code shown.
		/// </summary>
		public static readonly global::Lanlavik.Windows.Data.Internal.ViewBase<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation>.ViewValueProperty<InformationsFacturationView, global::System.Windows.Visibility> VisibiliteDepotProperty =
			new global::Lanlavik.Windows.Data.Internal.ViewBase<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation>.ViewValueProperty<InformationsFacturationView, global::System.Windows.Visibility>("VisibiliteDepot");

    /// <summary>
    /// Visible only when the dossier is on a central site and at least one depot exists, as decided
    /// at initialization.
    /// </summary>
    public global::System.Windows.Visibility VisibiliteDepot
    {
      get { return this.GetValue(VisibiliteDepotProperty); }
      set { this.SetValue(VisibiliteDepotProperty, value); }
    }
		#endregion VisibiliteDepot
		#region VisibiliteParrain

    /// <summary>
    /// Static and recomputed on each read from the default InfosDossierUIContext: Visible on a
    /// central site, Collapsed otherwise. It does not depend on any instance value.
    /// </summary>
    public static global::System.Windows.Visibility VisibiliteParrain
    {
      get
      {
        return Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral ? Visibility.Visible : Visibility.Collapsed;
      }
    }
		#endregion VisibiliteParrain
		#region VisibiliteCE

    /// <summary>
    /// Uses exactly the same central-site test as VisibiliteParrain, so the two always agree.
    /// </summary>
    public static global::System.Windows.Visibility VisibiliteCE
    {
      get
      {
        return Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral ? Visibility.Visible : Visibility.Collapsed;
      }
    }
		#endregion VisibiliteCE
		#region LibelleTauxMontant

		/// <summary>
		/// Holds the caption shown next to Taux; it is stored rather than computed because it is
		/// chosen when the representative changes.
		/// </summary>
		public static readonly global::Lanlavik.Windows.Data.Internal.ViewBase<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation>.ViewValueProperty<InformationsFacturationView, string> LibelleTauxMontantProperty =
			new global::Lanlavik.Windows.Data.Internal.ViewBase<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation>.ViewValueProperty<InformationsFacturationView, string>("LibelleTauxMontant");

    /// <summary>
    /// Set to the rate caption at initialization and switched to the amount caption by
    /// RepresentantIdProperty_Changed when the representative's commission base is the per-quantity
    /// amount.
    /// </summary>
    public string LibelleTauxMontant
    {
      get { return this.GetValue(LibelleTauxMontantProperty); }
      set { this.SetValue(LibelleTauxMontantProperty, value); }
    }
		#endregion LibelleTauxMontant
		#region LectureSeuleTaux

    /// <summary>
    /// Taux can only be edited once a representative is chosen. A null or empty RepresentantId
    /// gives LectureSeule, and any other id gives Modification. This matches
    /// RepresentantIdProperty_Changed clearing Taux when the representative is removed.
    /// </summary>
    [Lanlavik.Data.DependOn("RepresentantId")]
    public Lanlavik.Rights.RightType LectureSeuleTaux
    {
      get 
      {
        return Lanlavik.GuidHelper.IsNullOrEmpty(RepresentantId) ? Lanlavik.Rights.RightType.LectureSeule : Lanlavik.Rights.RightType.Modification;
      }
    }
		#endregion LectureSeuleTaux
		#region LibelleCategorieTarifaire

    /// <summary>
    /// Resolves the CategorieTarifaire code to its Libelle through the tiers data provider's
    /// CategorieTarifaireUIService; returns an empty string when there is no module, no code, a
    /// rejected result or no matching element.
    /// </summary>
    [Lanlavik.Data.DependOn("CategorieTarifaire")]
    public string LibelleCategorieTarifaire
    {
      get
      {
        string libelleCategorie = String.Empty;

        // The Module check keeps InstanceFor from being called on a view not yet attached to a
        // module; the empty-code check avoids a lookup that could only fail.
        if (Module != null && !Lanlavik.StringHelper.IsNullOrEmpty(this.CategorieTarifaire))
        {
          BusinessResult<CategorieTarifaireInterop> retour = Module.InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).CategorieTarifaireUIService.DonnerElement(this.CategorieTarifaire);

          // Both a passing CheckBusinessResult and a non-null Value are required before Libelle is
          // read.
          if (this.CheckBusinessResult(retour) && retour.Value != null)
            libelleCategorie = retour.Value.Libelle;
        }

        return libelleCategorie;
      }
    }
		#endregion LibelleCategorieTarifaire
		#region LibelleDelaiReglement

    /// <summary>
    /// Same lookup pattern as LibelleCategorieTarifaire, but DelaiReglementUIService is taken
    /// straight from the module rather than through a data provider.
    /// </summary>
    [Lanlavik.Data.DependOn("DelaiReglement")]
    public string LibelleDelaiReglement
    {
      get
      {
        string libelleDelai = String.Empty;

        // An empty or null DelaiReglement code skips the lookup and leaves the label blank.
        if (Module != null && !Lanlavik.StringHelper.IsNullOrEmpty(this.DelaiReglement))
        {
          BusinessResult<DelaiReglement> retour = Module.InstanceFor<DelaiReglementUIService>(DelaiReglementUIService.DefaultDescription).DonnerElement(this.DelaiReglement);

          if (this.CheckBusinessResult(retour) && retour.Value != null)
            libelleDelai = retour.Value.Libelle;
        }

        return libelleDelai;
      }
    }
		#endregion LibelleDelaiReglement
		#region LibelleDepot

    /// <summary>
    /// Resolves DepotId through the stock data provider's DepotUIService. A depot's display text is
    /// its Nom, not a Libelle.
    /// </summary>
    [Lanlavik.Data.DependOn("DepotId")]
    public string LibelleDepot
    {
      get
      {
        String libelle = String.Empty;
        // Without a module there is no service to query, so the label stays empty.
        if (Module != null)
        {
          // DepotId is nullable; only an assigned Guid is looked up, since Value on a null
          // Nullable would throw.
          if (DepotId != null)
          {
            BusinessResult<Lanlavik.GC.GestionCom.Stock.Depot> retour = Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotUIService.DonnerElement(DepotId.Value);

            if (this.CheckBusinessResult(retour) && retour.Value != null)
            {
              libelle = retour.Value.Nom;
            }
          }
        }

        return libelle;
      }
    }
		#endregion LibelleDepot
		#region LibelleModeReglement

    /// <summary>
    /// Resolves the ModeReglement code through the payment data provider's ModeReglementUIService,
    /// falling back to an empty string on any missing input or failed lookup.
    /// </summary>
    [Lanlavik.Data.DependOn("ModeReglement")]
    public string LibelleModeReglement
    {
      get
      {
        String libelle = String.Empty;
        if (Module != null && !Lanlavik.StringHelper.IsNullOrEmpty(ModeReglement))
        {
          BusinessResult<ModeReglement> retour = Module.InstanceFor<ReglementDataProvider>(ReglementDataProvider.DefaultDescription).ModeReglementUIService.DonnerElement(ModeReglement);

          if (this.CheckBusinessResult(retour) && retour.Value != null)
          {
            libelle =  retour.Value.Libelle;
          }
        }

        return libelle;
      }
    }
		#endregion LibelleModeReglement
		#region LibelleSituationTVA

    /// <summary>
    /// Resolves the SituationTVA code through SituationTVAUIService, which is obtained directly
    /// from the module; the returned entity's type is fully qualified because SituationTVA is also
    /// this view's own property name.
    /// </summary>
    [Lanlavik.Data.DependOn("SituationTVA")]
    public string LibelleSituationTVA
    {
      get
      {
        String libelle = String.Empty;
        // The same guards as the other label properties: a module must be present and the code
        // non-empty.
        if (Module != null && !Lanlavik.StringHelper.IsNullOrEmpty(SituationTVA))
        {
          BusinessResult<Lanlavik.GC.GestionCom.Divers.SituationTVA> retour = Module.InstanceFor<SituationTVAUIService>(SituationTVAUIService.DefaultDescription).DonnerElement(SituationTVA);

          if (this.CheckBusinessResult(retour) && retour.Value != null)
          {
            libelle = retour.Value.Libelle;
          }
        }

        return libelle;
      }
    }
		#endregion LibelleSituationTVA
		#region VisibiliteClient

    /// <summary>
    /// Renvoie une valeur à indiquant si on est sur la page des clients
    /// </summary>
    public Visibility VisibiliteClient
    {
      // TypeTiers is re-read on each get, so the result follows whatever ClientFournisseurUIRules
      // reports for the module at that moment; only Client gives Visible.
      get
      {
        if (TypeTiers == Lanlavik.GC.GestionCom.Tiers.TypeTiersEnum.Client)
          return Visibility.Visible;
        else
          return Visibility.Collapsed;
      }
    }

    /// <summary>
    /// Indique le type de tiers actuel du document.
    /// </summary>
    public TypeTiersEnum TypeTiers
    {
      // Delegates to ClientFournisseurUIRules.DonnerTypeTiers with this view's Module on every
      // read; nothing is cached, and both VisibiliteClient and the initialization handler rely on
      // it.
      get
      {
        return ClientFournisseurUIRules.DonnerTypeTiers(Module);
      }
    }
		#endregion VisibiliteClient
		#region AccessibiliteTTC

		/// <summary>
		/// Unlike the other view descriptors, this one is built with a second argument,
		/// RightType.Modification.
		/// </summary>
		public static readonly global::Lanlavik.Windows.Data.Internal.ViewBase<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation>.ViewValueProperty<InformationsFacturationView, global::Lanlavik.Rights.RightType> AccessibiliteTTCProperty =
			new global::Lanlavik.Windows.Data.Internal.ViewBase<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation>.ViewValueProperty<InformationsFacturationView, global::Lanlavik.Rights.RightType>("AccessibiliteTTC", global::Lanlavik.Rights.RightType.Modification);

		/// <summary>
		/// Seulement utile pour les fournisseurs: indique si le client est destinataire ou non de factures en TTC
		/// </summary>
    public Lanlavik.Rights.RightType AccessibiliteTTC
    {
      // Plain stored value; no code in this class assigns it.
      get { return this.GetValue(AccessibiliteTTCProperty); }
      set { this.SetValue(AccessibiliteTTCProperty, value); }
    }
		#endregion AccessibiliteTTC
		/// <summary>
		/// The entity-backed properties below simply read and write through their static
		/// descriptors. The names given to the descriptors in the static constructor are the same
		/// strings used in the DependOn attributes above.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public string CategorieTarifaire
    {
      get { return this.GetValue(InformationsFacturationView.CategorieTarifaireProperty); }
      set { this.SetValue(InformationsFacturationView.CategorieTarifaireProperty, value); }
    }

		/// <summary>
		/// Feeds LibelleDelaiReglement, which names this property in its DependOn.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public string DelaiReglement
    {
      get { return this.GetValue(InformationsFacturationView.DelaiReglementProperty); }
      set { this.SetValue(InformationsFacturationView.DelaiReglementProperty, value); }
    }

		/// <summary>
		/// Nullable; null means no depot and leaves LibelleDepot empty.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public global::System.Nullable<global::System.Guid> DepotId
    {
      get { return this.GetValue(InformationsFacturationView.DepotIdProperty); }
      set { this.SetValue(InformationsFacturationView.DepotIdProperty, value); }
    }

		/// <summary>
		/// Displayed with the fixed "#0.00" format set in the static constructor.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public global::System.Nullable<decimal> EncoursAutorise
    {
      get { return this.GetValue(InformationsFacturationView.EncoursAutoriseProperty); }
      set { this.SetValue(InformationsFacturationView.EncoursAutoriseProperty, value); }
    }

		/// <summary>
		/// Feeds LibelleModeReglement.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public string ModeReglement
    {
      get { return this.GetValue(InformationsFacturationView.ModeReglementProperty); }
      set { this.SetValue(InformationsFacturationView.ModeReglementProperty, value); }
    }

		/// <summary>
		/// Stored on the entity with no label or handler attached in this view.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public string PaysTaxationId
    {
      get { return this.GetValue(InformationsFacturationView.PaysTaxationIdProperty); }
      set { this.SetValue(InformationsFacturationView.PaysTaxationIdProperty, value); }
    }

		/// <summary>
		/// A nullable decimal shown with two fixed decimals.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public global::System.Nullable<decimal> RemiseLigne
    {
      get { return this.GetValue(InformationsFacturationView.RemiseLigneProperty); }
      set { this.SetValue(InformationsFacturationView.RemiseLigneProperty, value); }
    }

		/// <summary>
		/// Same formatting rules as RemiseLigne.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public global::System.Nullable<decimal> RemisePied
    {
      get { return this.GetValue(InformationsFacturationView.RemisePiedProperty); }
      set { this.SetValue(InformationsFacturationView.RemisePiedProperty, value); }
    }

		/// <summary>
		/// Writes reach RepresentantIdProperty, whose Changed handler copies the representative's
		/// rate into Taux and picks the caption; LectureSeuleTaux and Commissions also derive from
		/// it.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public global::System.Nullable<global::System.Guid> RepresentantId
    {
      get { return this.GetValue(InformationsFacturationView.RepresentantIdProperty); }
      set { this.SetValue(InformationsFacturationView.RepresentantIdProperty, value); }
    }

		/// <summary>
		/// Feeds LibelleSituationTVA.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public string SituationTVA
    {
      get { return this.GetValue(InformationsFacturationView.SituationTVAProperty); }
      set { this.SetValue(InformationsFacturationView.SituationTVAProperty, value); }
    }

		/// <summary>
		/// Writes reach TauxProperty, whose Changed handler checks the 0–100 rule;
		/// RepresentantIdProperty_Changed also assigns it through this setter.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public global::System.Nullable<decimal> Taux
    {
      get { return this.GetValue(InformationsFacturationView.TauxProperty); }
      set { this.SetValue(InformationsFacturationView.TauxProperty, value); }
    }

		/// <summary>
		/// An enum from TiersCst stored on the entity, with no handler in this view.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public global::Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFacturationEnum TypeFacturation
    {
      get { return this.GetValue(InformationsFacturationView.TypeFacturationProperty); }
      set { this.SetValue(InformationsFacturationView.TypeFacturationProperty, value); }
    }

		/// <summary>
		/// A non-nullable Guid, unlike DepotId and RepresentantId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public global::System.Guid IdFictifOutils
    {
      get { return this.GetValue(InformationsFacturationView.IdFictifOutilsProperty); }
      set { this.SetValue(InformationsFacturationView.IdFictifOutilsProperty, value); }
    }

    /// <summary>
    /// Static readonly descriptors can only be assigned here, which replaces the null values given
    /// in their declarations. They must all be created before the event subscriptions below, since
    /// subscribing to a still-null descriptor would throw NullReferenceException.
    /// </summary>
    static InformationsFacturationView()
    {
      // The instance descriptor carries the Initialized event used for per-view setup.
      InformationsFacturationView.InformationsFacturationViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, global::Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsFacturationView>();
      // Each descriptor is keyed by the name of the InformationsFacturation property it maps.
      InformationsFacturationView.CategorieTarifaireProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, global::Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsFacturationView, string>("CategorieTarifaire");
      InformationsFacturationView.DelaiReglementProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, global::Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsFacturationView, string>("DelaiReglement");
      InformationsFacturationView.DepotIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, global::Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsFacturationView, global::System.Nullable<global::System.Guid>>("DepotId");
      InformationsFacturationView.EncoursAutoriseProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, global::Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsFacturationView, global::System.Nullable<decimal>>("EncoursAutorise");
      InformationsFacturationView.ModeReglementProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, global::Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsFacturationView, string>("ModeReglement");
      InformationsFacturationView.PaysTaxationIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, global::Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsFacturationView, string>("PaysTaxationId");
      InformationsFacturationView.RemiseLigneProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, global::Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsFacturationView, global::System.Nullable<decimal>>("RemiseLigne");
      InformationsFacturationView.RemisePiedProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, global::Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsFacturationView, global::System.Nullable<decimal>>("RemisePied");
      InformationsFacturationView.RepresentantIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, global::Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsFacturationView, global::System.Nullable<global::System.Guid>>("RepresentantId");
      InformationsFacturationView.SituationTVAProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, global::Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsFacturationView, string>("SituationTVA");
      InformationsFacturationView.TauxProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, global::Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsFacturationView, global::System.Nullable<decimal>>("Taux");
      InformationsFacturationView.TypeFacturationProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, global::Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsFacturationView, global::Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFacturationEnum>("TypeFacturation");
      InformationsFacturationView.IdFictifOutilsProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, global::Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsFacturationView, Guid>("IdFictifOutils");

      // Handlers are static and shared by every view; each one reaches its own view through
      // e.EntityView.
      InformationsFacturationView.TauxProperty.Changed += TauxProperty_Changed;

      InformationsFacturationView.RepresentantIdProperty.Changed += RepresentantIdProperty_Changed;

      // Runs InformationsFacturationViewInstance_Initialized for each view instance that is
      // initialized.
      InformationsFacturationView.InformationsFacturationViewInstance.Initialized += InformationsFacturationViewInstance_Initialized;

      // The four decimal fields get fixed-decimal handling.
      InformationsFacturationView.EncoursAutoriseProperty.FixedDecimal = true;
      InformationsFacturationView.EncoursAutoriseProperty.FixedDecimal = true;
      InformationsFacturationView.RemiseLigneProperty.FixedDecimal = true;
      InformationsFacturationView.RemisePiedProperty.FixedDecimal = true;
      InformationsFacturationView.TauxProperty.FixedDecimal = true;
      // "#0.00" always shows at least one integer digit and exactly two decimals, for example 12.5
      // shows as "12.50", 0.3 as "0.30" and 1234.567 as "1234.57".
      InformationsFacturationView.EncoursAutoriseProperty.FormatText = "#0.00";
      InformationsFacturationView.TauxProperty.FormatText = "#0.00";
      InformationsFacturationView.RemiseLigneProperty.FormatText = "#0.00";
      InformationsFacturationView.RemisePiedProperty.FormatText = "#0.00";
    }


    /// <summary>
    /// Runs after Taux changes. A null value is skipped entirely, so clearing Taux never produces
    /// an error. For a value rejected by PourcentageRules, such as 150, an error is attached to
    /// Taux. For an accepted value, such as 45, the empty result is still handed to
    /// CheckBusinessResult.
    /// </summary>
    private static void TauxProperty_Changed(object sender, global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<InformationsFacturation, InformationsFacturationView, decimal?> e)
    {
      // A fresh result per change, so an error from an earlier value is not carried over into this
      // check.
      BusinessResult retour = new BusinessResult();

      if(e.CurrentValue != null)
      {
        if(!PourcentageRules.VerifierPourcentageCompriseEntreZeroEtCent(e.CurrentValue.Value).IsSuccess)
        {
          // The lambda points the error at the Taux property of the view that raised the change,
          // so the message can be tied to that field.
          retour.AddError(() => e.EntityView.Taux, BusinessErrorKindsCommon.ErreursGeneriques.PourcentageDoitEtreComprisEntreZeroEtCent, BusinessErrorResCommon.ErreursCommunes.PourcentageEntre0Et100);
        }
        // Only reached for a non-null value; a null Taux leaves CheckBusinessResult uncalled.
        e.EntityView.CheckBusinessResult(retour);
      }
    }

    /// <summary>
    /// Runs after RepresentantId changes. A non-empty id loads the representative, copies its
    /// commission rate into Taux and chooses the caption from its commission base. An empty id
    /// clears Taux instead, keeping Taux consistent with LectureSeuleTaux.
    /// </summary>
    private static void RepresentantIdProperty_Changed(object sender, global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<InformationsFacturation, InformationsFacturationView, Guid?> e)
    {
      if(!Lanlavik.GuidHelper.IsNullOrEmpty(e.CurrentValue))
      {
        // The cast matches the one in the Commissions getter; the same service and lookup are
        // used.
        BusinessResult<Representant> retourRepresentant = (BusinessResult<Representant>)e.EntityView.Module.InstanceFor<RepresentantUIService>(RepresentantUIService.DefaultDescription).DonnerElement(e.CurrentValue.Value);

        // If the representative cannot be loaded, neither Taux nor the caption is touched and the
        // previous values remain.
        if(e.EntityView.CheckBusinessResult(retourRepresentant) && retourRepresentant.Value != null)
        {
          // Goes through the Taux setter, the same path as a user edit, so the copied rate is
          // stored on the entity like any typed value.
          e.EntityView.Taux = retourRepresentant.Value.ParamCommi.Taux;

          // The commission base is looked up only to choose the caption.
          BusinessResult<RessourceSysteme> retourBase = (BusinessResult<RessourceSysteme>)e.EntityView.Module.InstanceFor<BaseCalculCommisionUIService>(BaseCalculCommisionUIService.DefaultDescription).DonnerElement(retourRepresentant.Value.ParamCommi.BaseCalculCommissionId);

          if(e.EntityView.CheckBusinessResult(retourBase) && retourBase.Value != null)
          {
            // The comparison ignores case, so a base id differing only in letter case from
            // IdMontantParQuantite still selects the amount caption; every other base selects the
            // rate caption.
            if(String.Equals(retourBase.Value.Id, Lanlavik.GC.GestionCom.Tiers.TiersCst.BaseCalculCommission.IdMontantParQuantite, StringComparison.OrdinalIgnoreCase))
            {
              e.EntityView.LibelleTauxMontant = Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieRepresentantsForm.LibelleMontant");
            }
            else
            {
              e.EntityView.LibelleTauxMontant = Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieRepresentantsForm.LibelleTaux");
            }
          }
        }
      }
      else
      {
        // When the view is not in edit mode, SetValueWithoutEdit clears Taux without going through
        // the Taux setter. While editing, the normal setter is used instead.
        if(!e.EntityView.IsEditing)
        {
          e.EntityView.SetValueWithoutEdit(TauxProperty, null);
        }
        else
        {
          e.EntityView.Taux = null;
        }
      }
    }

    /// <summary>
    /// Per-instance setup run on Initialized: decides depot visibility, decides representative
    /// visibility, then resets the rate caption.
    /// </summary>
    private static void InformationsFacturationViewInstance_Initialized(object sender, global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyBaseEventArgs<global::Lanlavik.GC.GestionCom.Tiers.InformationsFacturation, global::Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsFacturationView> e)
    {
      // The depot list is requested before the central-site test, so the call is made even when
      // its result will not be used.
      BusinessResult<IEnumerable<Lanlavik.GC.GestionCom.Stock.Depot>> retourDepot = (BusinessResult<IEnumerable<Lanlavik.GC.GestionCom.Stock.Depot>>)e.EntityView.Module.InstanceFor<DepotUIService>(DepotUIService.DefaultDescription).DonnerListe();

      // The conditions short-circuit left to right: the result must pass its check and Value must
      // be non-null before Any is called, and an empty depot list also hides the depot area.
      if(Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral && e.EntityView.CheckBusinessResult(retourDepot) && retourDepot.Value != null && retourDepot.Value.Any())
      {
          e.EntityView.VisibiliteDepot = Visibility.Visible;
      }
      else
      {
          e.EntityView.VisibiliteDepot = Visibility.Collapsed;
      }

      // Representatives are shown only when the representatives module is active and the tiers is
      // not a supplier, so a client qualifies but a supplier never does.
      if(Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRepresentantsActif && e.EntityView.TypeTiers != TypeTiersEnum.Fournisseur)
      {
          e.EntityView.VisibiliteRepresentant = Visibility.Visible;
      }
      else
      {
          e.EntityView.VisibiliteRepresentant = Visibility.Collapsed;
      }

      // Every initialization resets the caption to the rate wording; only a later RepresentantId
      // change can switch it to the amount wording.
      e.EntityView.LibelleTauxMontant = Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieRepresentantsForm.LibelleTaux");
    }
  }

  #endregion InformationsFacturation

  #endregion
}
