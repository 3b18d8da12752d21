/*
 * Exposes the excise data of a customer or supplier record to the entry screen. Each field is a
 * static property key plus an instance wrapper that reads and writes through GetValue and
 * SetValue. The static constructor hooks the default-value and change handlers to those keys and
 * sets length and casing limits on the text fields. Accessibility flags are computed from the
 * nullable EstDebitantBoissons and EstSoumisDSAExo answers, and visibility comes from the dossier
 * and application contexts. Both commands first check a business rule on the entity being updated
 * and open the excise-number dialog only if that check passes.
 */
namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Collections.Generic;

	using Lanlavik.Base;
	using Lanlavik.Data;
	using Lanlavik.Text;
	using Lanlavik.Rights;
	using Lanlavik.Data.Constraints;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.UIManager;
	using Lanlavik.Windows.Input;
	using Lanlavik.Windows.Data.PropertyDescription;

    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.UI;

	using Lanlavik.GC.Gamma;

	/// <summary>Vue de l'entité <see cref="Lanlavik.GC.GestionCom.Tiers.InformationsAccises"/>.</summary>
	public class InformationsAccisesView : EntityViewBase<Lanlavik.GC.GestionCom.Tiers.InformationsAccises>
	{
		/// <summary>Visibilité du groupe infos France Vitiviniculture</summary>
		public static System.Windows.Visibility VisibiliteFranceViti
		{
			get
			{
				// Both context flags must be true; neither depends on the view, so the property
				// can be static and shared by every view. Hidden is returned rather than
				// Collapsed, so in WPF the group still keeps its layout space when not shown.
				if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral && InfosAppliUIContext.DefaultContext.EstLogicielViticole)
				{
					return System.Windows.Visibility.Visible;
				}
				
				return System.Windows.Visibility.Hidden;
			}
		}

		/// <summary>Visibilité du groupe infos France Vitiviniculture</summary>
		public System.Windows.Visibility VisibiliteFranceVitiClient
		{
			get
			{
				// Same two context checks as the static version, plus TypeTiers must be Client.
				// For example, a supplier view on a central site with the wine software still gets
				// Hidden.
				if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral && InfosAppliUIContext.DefaultContext.EstLogicielViticole && this.TypeTiers == TypeTiersEnum.Client)
				{
					return System.Windows.Visibility.Visible;
				}
				
				return System.Windows.Visibility.Hidden;
			}
		}

		/// <summary>Visibilité du groupe infos France Vitiviniculture</summary>
		public System.Windows.Visibility VisibiliteVitiClientEORI { get; set; } 

		/// <summary>Flag d'accessibilité du groupe Numéros d'Accise Amont.</summary>
		[Lanlavik.Data.DependOnAttribute("EstDebitantBoissons")]
		public Lanlavik.Rights.RightType AccessibiliteEntrepositaire
		{
			get
            {
                // A nullable answer gives three cases: true returns Writing, while false and null
                // both fall through to Disable. The DependOn attribute names EstDebitantBoissons
                // as the source of this value.
                if (this.EstDebitantBoissons.HasValue)
                {
                    if (this.EstDebitantBoissons.Value)
                    {
                        return Lanlavik.Rights.RightType.Writing;
                    }
                }
				
				// Reached for false and for an unanswered (null) flag alike, so the upstream
				// excise numbers stay locked until the retailer question is answered yes.
				return Lanlavik.Rights.RightType.Disable;
			}
		}

        /// <summary>Flag d'accessibilité du champ du numero U.T.</summary>
		[Lanlavik.Data.DependOnAttribute("EstSoumisDSAExo")]
		public Lanlavik.Rights.RightType AccessibiliteNumUT
		{
			get
			{
                // Like the retailer rule: only an explicit true makes the U.T. field writable,
                // while false and null disable it.
                if (this.EstSoumisDSAExo.HasValue)
                {
                    if (this.EstSoumisDSAExo.Value)
                    {
                        return Lanlavik.Rights.RightType.Writing;
                    }
                }

				return Lanlavik.Rights.RightType.Disable;
			}
		}

        /// <summary>Flag d'accessibilité du champ de l'operateur.</summary>
		public Lanlavik.Rights.RightType AccessibiliteOperateur
		{
			get
			{
				// Unlike the two flags above, this right is not derived from any entity field; it
				// holds whatever was last assigned through the setter.
				return this.GetValue(AccessibiliteOperateurProperty);
			}
			set
			{
				this.SetValue(AccessibiliteOperateurProperty, value);
			}
		}

		/// <summary>Clé de ressource de AccessibiliteOperateur</summary>
		public static readonly ViewValueProperty<InformationsAccisesView, Lanlavik.Rights.RightType> AccessibiliteOperateurProperty = new ViewValueProperty<InformationsAccisesView, Lanlavik.Rights.RightType>("AccessibiliteOperateur");

		/// <summary>Flag d'accessibilité du champ déclaration DSA.</summary>
		public Lanlavik.Rights.RightType AccessibiliteEstSoumisDSAExo
		{
			get
			{
				// Stored view value like AccessibiliteOperateur; nothing in this class derives it
				// from EstSoumisDSAExo or any other field.
				return this.GetValue(AccessibiliteEstSoumisDSAExoProperty);
			}
			set
			{
				this.SetValue(AccessibiliteEstSoumisDSAExoProperty, value);
			}
		}
		/// <summary>Commande d'édition des informations d'accise.</summary>
		public ViewCommand OuvrirInfosAcciseCommand
		{
			get
			{
				// The command comes from the static key, which registers
				// OuvrirInfosAcciseCommandProperty_Execute as its handler, so the getter only
				// fetches it.
				return this.GetValue(OuvrirInfosAcciseCommandProperty);
			}
		}

        /// <summary>Commande d'édition des informations de l'entrepôt.</summary>
		public ViewCommand OuvrirInfosAcciseEntrepotCommand
		{
			get
			{
				return this.GetValue(OuvrirInfosAcciseEntrepotCommandProperty);
			}
		}

		/// <summary>Clé de ressource de AccessibiliteEstSoumisDSAExo</summary>
		public static readonly ViewValueProperty<InformationsAccisesView, Lanlavik.Rights.RightType> AccessibiliteEstSoumisDSAExoProperty = new ViewValueProperty<InformationsAccisesView, Lanlavik.Rights.RightType>("AccessibiliteEstSoumisDSAExo");

		/// <summary>Clé de ressource de OuvrirInfosAcciseCommand</summary>
		public static readonly ViewCommandProperty<InformationsAccisesView> OuvrirInfosAcciseCommandProperty = new ViewCommandProperty<InformationsAccisesView>("OuvrirInfosAcciseCommand", OuvrirInfosAcciseCommandProperty_Execute);

        /// <summary>Clé de ressource de OuvrirInfosAcciseEntrepotCommand</summary>
		public static readonly ViewCommandProperty<InformationsAccisesView> OuvrirInfosAcciseEntrepotCommandProperty = new ViewCommandProperty<InformationsAccisesView>("OuvrirInfosAcciseEntrepotCommand", OuvrirInfosAcciseEntrepotCommandProperty_Execute);

		/// <summary>Propriété d'instance de l'entité.</summary>
		public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView> InformationsAccisesViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView>();

		/// <summary>Clé de ressource de CodeInterprofessionnel</summary>
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView, string> CodeInterprofessionnelProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView, string>("CodeInterprofessionnel");

		/// <summary>Clé de ressource de Communes</summary>
		public static readonly EntityListPrimitiveProperty<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView, System.Guid> CommunesProperty = new EntityListPrimitiveProperty<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView, System.Guid>("Communes");

		/// <summary>Clé de ressource de EstDebitantBoissons</summary>
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView, System.Nullable<bool>> EstDebitantBoissonsProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView, System.Nullable<bool>>("EstDebitantBoissons");

		/// <summary>Clé de ressource de EstSoumisDSAExo</summary>
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView, System.Nullable<bool>> EstSoumisDSAExoProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView, System.Nullable<bool>>("EstSoumisDSAExo");

		/// <summary>Clé de ressource de NrAcciseDeclarant</summary>
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView, string> NrAcciseDeclarantProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView, string>("NrAcciseDeclarant");

		/// <summary>Clé de ressource de NrAcciseEntrepot</summary>
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView, string> NrAcciseEntrepotProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView, string>("NrAcciseEntrepot");

		/// <summary>Clé de ressource de NrCVIEVV</summary>
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView, string> NrCVIEVVProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView, string>("NrCVIEVV");

		/// <summary>Clé de ressource de NrUT</summary>
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView, string> NrUTProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView, string>("NrUT");

		/// <summary>Clé de ressource de StatutMvtProduitSoumisAccises</summary>
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView, Lanlavik.GC.GestionCom.Tiers.StatutMvtProduitSoumisAccisesEnum> StatutMvtProduitSoumisAccisesProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView, Lanlavik.GC.GestionCom.Tiers.StatutMvtProduitSoumisAccisesEnum>("StatutMvtProduitSoumisAccises");

		/// <summary>Clé de ressource de NrEORI</summary>
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView, string> NrEORIProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView, string>("NrEORI");

		/// <summary>Clé de ressource de IdFictifOutils</summary>
		public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView, System.Guid> IdFictifOutilsProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, InformationsAccisesView, System.Guid>("IdFictifOutils");

		/// <summary>Code interprofessionnel.</summary>
		public string CodeInterprofessionnel
		{
			get
			{
				return this.GetValue(CodeInterprofessionnelProperty);
			}
			set
			{
				this.SetValue(CodeInterprofessionnelProperty, value);
			}
		}

		/// <summary>Communes.</summary>
		public IList<System.Guid> Communes
		{
			get
			{
				// Identifiers are held as a list of Guid through a list property key, not a single
				// value key like the other fields.
				return this.GetValue(CommunesProperty);
			}
			set
			{
				this.SetValue(CommunesProperty, value);
			}
		}

		/// <summary>Indique si le tiers est débitant de boissons.</summary>
		public System.Nullable<bool> EstDebitantBoissons
		{
			get
			{
				// This is the value watched by EstDebitantBoissonsProperty_Changed through the
				// subscription in the static constructor, and AccessibiliteEntrepositaire is
				// computed from it.
				return this.GetValue(EstDebitantBoissonsProperty);
			}
			set
			{
				this.SetValue(EstDebitantBoissonsProperty, value);
			}
		}

		/// <summary>Indique si le tiers est soumis à la DSA exonérée.</summary>
		public System.Nullable<bool> EstSoumisDSAExo
		{
			get
			{
				// Watched by EstSoumisDSAExoProperty_Changed, which can clear NrUT, and read by
				// AccessibiliteNumUT to lock or unlock the U.T. field.
				return this.GetValue(EstSoumisDSAExoProperty);
			}
			set
			{
				this.SetValue(EstSoumisDSAExoProperty, value);
			}
		}

		/// <summary>Numéro d'accise du déclarant.</summary>
		public string NrAcciseDeclarant
		{
			get
			{
				return this.GetValue(NrAcciseDeclarantProperty);
			}
			set
			{
				this.SetValue(NrAcciseDeclarantProperty, value);
			}
		}

		/// <summary>Numéro d'accise de l'entrepôt.</summary>
		public string NrAcciseEntrepot
		{
			get
			{
				return this.GetValue(NrAcciseEntrepotProperty);
			}
			set
			{
				this.SetValue(NrAcciseEntrepotProperty, value);
			}
		}

		/// <summary>Numéro CVI / EVV.</summary>
		public string NrCVIEVV
		{
			get
			{
				return this.GetValue(NrCVIEVVProperty);
			}
			set
			{
				this.SetValue(NrCVIEVVProperty, value);
			}
		}

		/// <summary>Numéro U.T.</summary>
		public string NrUT
		{
			get
			{
				return this.GetValue(NrUTProperty);
			}
			set
			{
				this.SetValue(NrUTProperty, value);
			}
		}

		/// <summary>Statut des mouvements de produits soumis à accises.</summary>
		public Lanlavik.GC.GestionCom.Tiers.StatutMvtProduitSoumisAccisesEnum StatutMvtProduitSoumisAccises
		{
			get
			{
				// Besides user input, this status is written by
				// EstDebitantBoissonsProperty_Changed and by the default-value handler for new
				// entities.
				return this.GetValue(StatutMvtProduitSoumisAccisesProperty);
			}
			set
			{
				this.SetValue(StatutMvtProduitSoumisAccisesProperty, value);
			}
		}

		/// <summary>Numéro EORI.</summary>
		public string NrEORI
		{
			get
			{
				return this.GetValue(NrEORIProperty);
			}
			set
			{
				this.SetValue(NrEORIProperty, value);
			}
		}

		/// <summary>Identifiant fictif outils.</summary>
		public System.Guid IdFictifOutils
		{
			get
			{
				// A non-nullable Guid, so it reads as Guid.Empty until a value is set.
				return this.GetValue(IdFictifOutilsProperty);
			}
			set
			{
				this.SetValue(IdFictifOutilsProperty, value);
			}
		}

		/// <summary>Exécution <see cref="OuvrirInfosAcciseCommandProperty"/></summary>
		private static void OuvrirInfosAcciseCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InformationsAccisesView> e)
		{
			// The rule checks the declarant number on UpdatingEntity, the entity under edit, not
			// on the view wrapper. CheckBusinessResult decides whether to go on, and the modal
			// dialog opens only when it returns true, receiving that same number.
			if (e.EntityView.CheckBusinessResult(ClientFournisseurRules.VerifierNumeroAcciseDeclarant(e.EntityView.UpdatingEntity)))
			{
                InfosNrAcciseFormProxy.Instance.ShowModal(e.EntityView.UpdatingEntity.NrAcciseDeclarant);
			}
		}

		/// <summary>Exécution <see cref="OuvrirInfosAcciseEntrepotCommandProperty"/></summary>
		private static void OuvrirInfosAcciseEntrepotCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InformationsAccisesView> e)
		{
			// Same pattern as the declarant command, but the warehouse-number rule is checked and
			// the warehouse number is passed to the dialog.
			if (e.EntityView.CheckBusinessResult(ClientFournisseurRules.VerifierNumeroAcciseEntrepot(e.EntityView.UpdatingEntity)))
			{
				InfosNrAcciseFormProxy.Instance.ShowModal(e.EntityView.UpdatingEntity.NrAcciseEntrepot);
			}
		}

		/// <summary>Indique le type du tiers auquel est rattaché cette vue en fonction du module.</summary>
		public TypeTiersEnum TypeTiers
		{
			get
			{
				// Recomputed from the view's Module on every read, with no cached value, so
				// VisibiliteFranceVitiClient follows whatever module the view currently has.
				return ClientFournisseurUIRules.DonnerTypeTiers(this.Module);
			}
		}

		/// <summary>Gestionnaire du changement de <see cref="EstDebitantBoissonsProperty"/>. Met à jour le statut des mouvements.</summary>
		private static void EstDebitantBoissonsProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsAccisesView, System.Nullable<bool>> e)
		{
			// Null is ignored, and false never changes the status. Only a change to true while the
			// status is still Neutre moves it to EngagementSursis. For example, Neutre plus
			// ticking yes gives EngagementSursis, while any other status is kept. Unticking
			// afterwards does not restore Neutre.
			if (e.CurrentValue.HasValue)
			{
				if (e.CurrentValue.Value && e.EntityView.StatutMvtProduitSoumisAccises == Lanlavik.GC.GestionCom.Tiers.StatutMvtProduitSoumisAccisesEnum.Neutre)
				{
					e.EntityView.StatutMvtProduitSoumisAccises = Lanlavik.GC.GestionCom.Tiers.StatutMvtProduitSoumisAccisesEnum.EngagementSursis;
				}
			}
		}

		/// <summary>
		/// Handles changes of EstSoumisDSAExo. Only an explicit false clears the U.T. number,
		/// matching AccessibiliteNumUT disabling that field. A null answer leaves NrUT as it was.
		/// </summary>
		private static void EstSoumisDSAExoProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsAccisesView, System.Nullable<bool>> e)
		{
			if (e.CurrentValue.HasValue)
			{
				if (!e.CurrentValue.Value)
				{
					// Outside editing the value is cleared with SetValueWithoutEdit. During
					// editing it goes through the NrUT setter, like any other change made in the
					// current edit.
					if (!e.EntityView.IsEditing)
					{
                        e.EntityView.SetValueWithoutEdit(NrUTProperty, null);
					}
					else
					{
						e.EntityView.NrUT = null;
					}
				}
			}
		}

		/// <summary>Gestionnaire de l'initialisation de valeurs par défaut d'une instance d'entité.</summary>
		private static void InformationsAccisesViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.GC.GestionCom.Tiers.InformationsAccises, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsAccisesView> e)
		{
			// New entities start at EngagementSursis rather than Neutre. As a result,
			// EstDebitantBoissonsProperty_Changed, which acts only on Neutre, leaves a fresh
			// entity's status unchanged when the retailer box is ticked.
			e.NewEntity.StatutMvtProduitSoumisAccises = Lanlavik.GC.GestionCom.Tiers.StatutMvtProduitSoumisAccisesEnum.EngagementSursis;
		}

		/// <summary>
		/// A static constructor runs once for the type, before first use. The handlers are
		/// therefore attached once to the shared static keys, which is why they are static methods
		/// that reach the specific view through e.EntityView.
		/// </summary>
		static InformationsAccisesView()
		{
			// Registers the default status for new entities, then the two change handlers.
			// Removing either Changed subscription stops the status update or the U.T. clearing
			// for every view of this type.
			InformationsAccisesViewInstance.SetDefaultValues += InformationsAccisesViewInstance_SetDefaultValues;
			EstDebitantBoissonsProperty.Changed += EstDebitantBoissonsProperty_Changed;
			EstSoumisDSAExoProperty.Changed += EstSoumisDSAExoProperty_Changed;

			// Both excise numbers share the NR_ACCISE length limit, so declarant and warehouse
			// numbers are bounded alike.
			NrAcciseDeclarantProperty.MaxLength = CommonCst.TailleDonnees.NR_ACCISE;
			NrAcciseEntrepotProperty.MaxLength = CommonCst.TailleDonnees.NR_ACCISE;

			// Upper casing applies to the two excise numbers and to the CVI/EVV number below. NrUT
			// and NrEORI get only a maximum length, with no casing rule.
			NrAcciseDeclarantProperty.CharacterCasing = System.Windows.Controls.CharacterCasing.Upper;
			NrAcciseEntrepotProperty.CharacterCasing = System.Windows.Controls.CharacterCasing.Upper;

			NrCVIEVVProperty.CharacterCasing = System.Windows.Controls.CharacterCasing.Upper;
			// The CVI/EVV number has its own length constant, NR_CVI, separate from the
			// excise-number limit.
			NrCVIEVVProperty.MaxLength = CommonCst.TailleDonnees.NR_CVI;

			NrUTProperty.MaxLength = CommonCst.TailleDonnees.NR_UT;

            // The EORI number is only length-limited by NR_EORI, and no handler in this class
            // reads or writes it.
            NrEORIProperty.MaxLength = CommonCst.TailleDonnees.NR_EORI;
		}
	}
}
