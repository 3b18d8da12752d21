/*
 * Builds and saves a grouped update of many clients or suppliers at once. On load it creates a
 * list of detail rows, one per updatable property, which the user edits. On save, the rows flagged
 * as modified are sent to a service for every id in ListeTiersId. TypeTiers decides which rows
 * exist and which lookups, caches and taxes apply, so it must be set before the manager's load
 * runs. Picking a family in the FamilleTiers row copies that family's defaults into the matching
 * rows and recolours them. Saving asks for confirmation, checks whether the tiers may be made
 * unusable, then sends the ids in batches of at most 200 and invalidates the client or supplier
 * cache.
 */
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Tiers.Lookup;
using Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;


namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>
	/// List module whose items are MajGroupeeClientFournisseurDetailUIView rows. CurrentEntities
	/// and CurrentItems come from the UIListModule base. Rows are found by the ProprieteAModifier
	/// value of their detail, through SelectionnerProprieteConcernee, rather than by position.
	/// </summary>
	public class MajGroupeeClientFournisseurModule : UIListModule<MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView>
    {
        #region Propriétés

        /// <summary>
        /// Stockage pour la liste d'entités détail du filtre
        /// </summary>
        private readonly List<MajGroupeeClientFournisseurDetailUI> _listeDetailEntites;

        /// <summary>
        /// Stockage pour la liste d'entités détail du filtre
        /// </summary>
        public List<MajGroupeeClientFournisseurDetailUI> ListeDetailEntites
        {
            get
            {
                // Returns the backing list itself, not a copy. The Ajouter* methods append to it
                // while the detail is built, and ConstruireDetailMajGroupee then loads it into
                // CurrentEntities.
                return _listeDetailEntites;
            }
        }

        /// <summary>
        /// Stockage pour la liste des id des tiers à modifier
        /// </summary>
        private readonly List<Guid> _listeTiersId;

        /// <summary>
        /// Stockage pour la liste des id des tiers à modifier
        /// </summary>
        public List<Guid> ListeTiersId
        {
            get
            {
                // Returns the same list object, so callers fill it directly; nothing in this class
                // adds to it. Its count is used in the save confirmation text, decides whether the
                // wait dialog is shown, and bounds the batched save loop.
                return _listeTiersId;
            }
        }

		/// <summary>
		/// Type du tiers (Client ou Fournisseur)
		/// </summary>
		private TypeTiersEnum _typeTiers;
		/// <summary>
		/// Type du tiers (Client ou Fournisseur)
		/// </summary>
		public TypeTiersEnum TypeTiers
		{
			get { return _typeTiers; }
			set
			{
				// Plain setter with no side effects. Rows already built keep the TypeTiers they
				// were given, so the value must be set before Manager_LoadExecuted calls
				// ConstruireDetailMajGroupee.
				_typeTiers = value;
			}
		}

		/// <summary>
		/// Titre de la fenêtre suivant le type de tiers passé en paramètre
		/// </summary>
		public string TitreFenetre
		{
            get
            {
                // Only Client gets the client title; any other value, Fournisseur included, falls
                // through to the supplier title.
                if (TypeTiers == TypeTiersEnum.Client)
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.TitreClient");
                }
                else // TypeTiers == TypeTiersEnum.Fournisseur
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.TitreFournisseur");
                }
            }
        }

        #endregion Propriétés

        #region Variables membres

        /// <summary>
        /// Variable membre pour l'alternance des couleurs
        /// </summary>
        private bool _alternationCouleur;

        #endregion Variables membres


		#region Constructeurs

		/// <summary>
		/// Starts the colour flag at true, so the first row gets the first background colour.
		/// Loading and saving are driven by the manager events wired here rather than by direct
		/// calls. The property-change and lookup subscriptions are made on static descriptors of
		/// the detail view type, so each handler identifies the affected row through its event
		/// arguments.
		/// </summary>
		public MajGroupeeClientFournisseurModule()
        {
            _listeDetailEntites = new List<MajGroupeeClientFournisseurDetailUI>();
            _listeTiersId = new List<Guid>();
            _alternationCouleur = true;

            Manager.LoadExecuted += Manager_LoadExecuted;
            Manager.SaveExecuted += Manager_SaveExecuted;

            // Propriété de filtre
            MajGroupeeClientFournisseurDetailView.ValeurBooleenProperty.Changed += ValeurBooleenProperty_Changed;
            // A Guid change on any row reaches ValeurGuidProperty_Changed, but only the
            // FamilleTiers row goes on to copy family defaults.
            MajGroupeeClientFournisseurDetailView.ValeurGuidProperty.Changed += ValeurGuidProperty_Changed;
            // Denomination changes only trigger an information message; this handler does not
            // alter the value itself.
            MajGroupeeClientFournisseurDetailView.ValeurTypeDenominationProperty.Changed += ValeurTypeDenominationProperty_Changed;
            
            // Lookup Statut mvt produits soumis accisés
            StatutMvtProduitSoumisAccisesLookupModule.LookupEvents[MajGroupeeClientFournisseurDetailView.ValeurStatutMvtPrdtSoumisAcciseProperty].Initialize += MajGroupeeClientFournisseurModule_Initialize;
            // Both lookups use the overloaded MajGroupeeClientFournisseurModule_Initialize. The
            // compiler picks the overload whose event-argument type matches each Initialize event:
            // the statut lookup gets the StatutMvtProduitSoumisAccisesParams version and the
            // family lookup gets the FamTiersLookupFilter version.
            FamTiersLookupModule.LookupEvents[MajGroupeeClientFournisseurDetailView.ValeurGuidProperty].Initialize += MajGroupeeClientFournisseurModule_Initialize;
        }

        #endregion

        #region Evenements

        /// <summary>
        /// Evenement lors d'un changement de valeur de type dénominationde la ligne de détail ( Event )
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValeurTypeDenominationProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, TypeDenomination?> e)
        {
			// e.CurrentValue is nullable. A null compares unequal to Particulier, so clearing the
			// value shows the same message as choosing any non-Particulier type.
			if (e.CurrentValue == TypeDenomination.Particulier)
			{
				DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Tiers.Erreur.ClientFournisseur.ModifTypeDenomVersParticuliers"), MessageBoxButton.OK);
			}
			else
			{
				DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Tiers.Erreur.ClientFournisseur.ModifTypeDenomVersSociete"), MessageBoxButton.OK);
			}
        }


		/// <summary>
		/// Lookup module initialization ( Event )
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MajGroupeeClientFournisseurModule_Initialize(object sender, InitializeLookupModuleEventArgs<FamTiersLookupFilter> e)
		{
			// Restricts the family lookup to families of the module's own tiers type; any value
			// other than Client is sent as Fournisseur.
			if (TypeTiers == TypeTiersEnum.Client)
			{
				e.Params.TypeTiers = TypeTiersEnum.Client;
			}
			else
			{
				e.Params.TypeTiers = TypeTiersEnum.Fournisseur;
			}
		}

		/// <summary>
		/// Lookup module initialization ( Event )
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MajGroupeeClientFournisseurModule_Initialize(object sender, InitializeLookupModuleEventArgs<StatutMvtProduitSoumisAccisesParams> e)
		{
			// Reads the current DebitantBoissons row to decide which statuses the lookup offers.
			// That row is only built when EstLogicielViticole is true; otherwise propMaj is null
			// and the params are left as the lookup supplied them.
			var propMaj = SelectionnerProprieteConcernee(CurrentItems, ProprieteMajGroupeeClientFournisseurEnum.DebitantBoissons);
            if (propMaj != null && propMaj.MajGroupeeClientFournisseurValeur != null)
		    {
		        if (propMaj.MajGroupeeClientFournisseurValeur.ValeurBooleen != null)
		        {
		            // Only an explicit true adds statuses; false or null leaves the list
		            // unchanged. For example, a DebitantBoissons row set to true yields
		            // NonEditeEntrepositaireAgreeTigf, EnCoursDEdition and
		            // EditeRefusTotalOuPartielAdmin, in that order.
		            if (propMaj.MajGroupeeClientFournisseurValeur.ValeurBooleen.Value)
		            {
                        e.Params.StatutMvtProduitSoumisAccises.Add(StatutMvtProduitSoumisAccisesEnum.NonEditeEntrepositaireAgreeTigf);
		                e.Params.StatutMvtProduitSoumisAccises.Add(StatutMvtProduitSoumisAccisesEnum.EnCoursDEdition);
                        e.Params.StatutMvtProduitSoumisAccises.Add(StatutMvtProduitSoumisAccisesEnum.EditeRefusTotalOuPartielAdmin);
                    }
		        }
            }
		}

		#endregion

		#region Méthodes privées
        
		/// <summary>
		/// Répercussion des valeurs de la famille vers les lignes à modifier
		/// </summary>
		/// <param name="propMaj">La Propriété à Modifier</param>
		private void RepercuterValeursProprieteDeLaFamille(MajGroupeeClientFournisseurDetailView propMaj)
		{
			// Runs for every Guid change. A row other than FamilleTiers, or a FamilleTiers row
			// cleared to null, returns without doing anything.
			if (propMaj.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.FamilleTiers)
			{
				if (propMaj.ValeurGuid.HasValue)
				{
					// Loads the chosen family through FamTiersUIService. If the call fails,
					// CheckBusinessResult handles it, and a success with no value also stops here;
					// in both cases every row is left unchanged.
					var result = InstanceFor<FamTiersUIService>().DonnerElement(propMaj.ValeurGuid.Value);

					if (CheckBusinessResult(result))
					{
                        if (result.Value != null)
                        {
                            // Client-only values are copied first, then the values shared by both
                            // tiers types. The two sets target different rows, so neither
                            // overwrites the other. Each row written is painted with the
                            // modified-line colour.
                            AppliquerModificationsProprietesClient(result.Value, CurrentItems);
                            AppliquerModificationsProprietesCommunes(result.Value, CurrentItems);
                        }
					}
				}
			}
		}

        /// <summary>
        /// Copies a family's defaults into the rows shared by clients and suppliers. A value is
        /// copied only when the family really holds one: non-blank strings, non-null Guids, numbers
        /// above zero, Inutilisable when true, and NePasMontrerDansLesListes when the family is not
        /// visible. Rows whose family value is absent keep whatever the user typed. Every copy
        /// follows the same steps: open an edit on the row's value, paint the row with
        /// COULEUR_LIGNE_MAJGROUPEE_MODIFIEE, write the value, close the edit.
        /// </summary>
        private static void AppliquerModificationsProprietesCommunes(FamilleTiers famille, ListView<MajGroupeeClientFournisseurDetailUIView> currentItems)
        {
            if (!famille.DelaiReglement.IsNullOrEmptyWithTrim())
            {
                var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.DelaiReglement);
                propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
                propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                propMaj.MajGroupeeClientFournisseurValeur.ValeurString = famille.DelaiReglement;
                propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
            }

            // Inutilisable is only ever copied as true. A family with Inutilisable false leaves
            // the row as it is rather than clearing it.
            if (famille.Inutilisable)
            {
                var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.Inutilisable);
                propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
                propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                propMaj.MajGroupeeClientFournisseurValeur.ValeurBooleen = famille.Inutilisable;
                propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
            }

            // Visibility is inverted here: a hidden family (Visibilite false) writes true into the
            // NePasMontrerDansLesListes row, while a visible family writes nothing.
            if (!famille.Visibilite)
            {
                var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.NePasMontrerDansLesListes);
                propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
                propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                propMaj.MajGroupeeClientFournisseurValeur.ValeurBooleen = !famille.Visibilite;
                propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
            }

            if (!famille.ModeReglement.IsNullOrEmptyWithTrim())
            {
                var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.CodeModeReglement);
                propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
                propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                propMaj.MajGroupeeClientFournisseurValeur.ValeurString = famille.ModeReglement;
                propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
            }

            // Rebates of zero or below count as absent and are not copied. A positive decimal such
            // as 2.5 is converted to the double 2.5 for ValeurNum.
            if (famille.RistourneLigne != null)
            {
                if (famille.RistourneLigne > 0)
                {
                    var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.RistourneLigne);
                    propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
                    propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                    propMaj.MajGroupeeClientFournisseurValeur.ValeurNum = Convert.ToDouble(famille.RistourneLigne.Value);
                    propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
                }
            }

            if (famille.RistournePied != null)
            {
                if (famille.RistournePied > 0)
                {
                    var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.RistournePied);
                    propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
                    propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                    propMaj.MajGroupeeClientFournisseurValeur.ValeurNum = Convert.ToDouble(famille.RistournePied.Value);
                    propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
                }
            }

            if (!famille.SituationTVAId.IsNullOrEmptyWithTrim())
            {
                var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.SituationTVA);
                propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
                propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                propMaj.MajGroupeeClientFournisseurValeur.ValeurString = famille.SituationTVAId;
                propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
            }

            // Titre and Transporteur are Guid rows. RepercuterValeursProprieteDeLaFamille ignores
            // every row except FamilleTiers, so a Guid change notification from these writes does
            // not start a second family copy.
            if (famille.TitreId != null)
            {
                var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.TitreId);
                propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
                propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                propMaj.MajGroupeeClientFournisseurValeur.ValeurGuid = famille.TitreId.Value;
                propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
            }

            if (famille.TransporteurId != null)
            {
                var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.Transporteur);
                propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
                propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                propMaj.MajGroupeeClientFournisseurValeur.ValeurGuid = famille.TransporteurId.Value;
                propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
            }

            // The billing type is written whatever the family holds. Lignes stays Lignes and any
            // other value is written as Documents, so picking any family always marks the
            // TypeFacturation row as modified.
            if (famille.TypeFacturation == TiersCst.TypeFacturationEnum.Lignes)
            {
                var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.TypeFacturation);
                propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
                propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                propMaj.MajGroupeeClientFournisseurValeur.ValeurTypeDeFacturation = TiersCst.TypeFacturationEnum.Lignes;
                propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
            }
            else // (famille.TypeFacturation == TiersCst.TypeFacturationEnum.Documents)
            {
                var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.TypeFacturation);
                propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
                propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                propMaj.MajGroupeeClientFournisseurValeur.ValeurTypeDeFacturation = TiersCst.TypeFacturationEnum.Documents;
                propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
            }

            if (!famille.TypeFacturationPort.IsNullOrEmptyWithTrim())
            {
                var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.TypeFacturationPort);
                propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
                propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                propMaj.MajGroupeeClientFournisseurValeur.ValeurString = famille.TypeFacturationPort;
                propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
            }

            if (!famille.TypeRegroupementBL.IsNullOrEmptyWithTrim())
            {
                var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.TypeRegroupementBL);
                propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
                propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                propMaj.MajGroupeeClientFournisseurValeur.ValeurString = famille.TypeRegroupementBL;
                propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
            }

            // The family's TypeRegroupementCM value goes into the TypeRegroupementBC row; the
            // names differ between the family and the grouped-update property.
            if (!famille.TypeRegroupementCM.IsNullOrEmptyWithTrim())
            {
                var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.TypeRegroupementBC);
                propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
                propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                propMaj.MajGroupeeClientFournisseurValeur.ValeurString = famille.TypeRegroupementCM;
                propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
            }

            // Document forms are handled last, after all the scalar defaults have been copied.
            VerifierLesFormesDocuments(famille, currentItems);
        }

        /// <summary>
        /// Walks every document form of the family. Bon de commande forms are copied here, while
        /// bon de livraison and facture forms go to the two helpers called for each document. With
        /// no forms, nothing is touched.
        /// </summary>
        private static void VerifierLesFormesDocuments(FamilleTiers famille, ListView<MajGroupeeClientFournisseurDetailUIView> currentItems)
        {
	        if (famille.FormesDocuments.Count > 0)
	        {
		        foreach (var document in famille.FormesDocuments)
		        {
			        // Bon de commande rows are filled only when PossedeModuleBCResaPrimActif is
			        // true. For a supplier without that flag, the BC rows exist
			        // (ConstruireDetailMajGroupeeFormes builds them for any supplier) but receive
			        // nothing from the family.
			        if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleBCResaPrimActif && document.TypeFormeDocument == TiersCst.TypeFormeDocumentEnum.BonCommande)
			        {
				        if (!document.FormPapier.IsNullOrEmptyWithTrim())
				        {
					        var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.FormePapierBonCommande);
					        propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
					        propMaj.CouleurFondLigne = (Brush) new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
					        propMaj.MajGroupeeClientFournisseurValeur.ValeurString = document.FormPapier;
					        propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
				        }

				        if (!document.FormMail.IsNullOrEmptyWithTrim())
				        {
					        var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.FormeEmailBonCommande);
					        propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
					        propMaj.CouleurFondLigne = (Brush) new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
					        propMaj.MajGroupeeClientFournisseurValeur.ValeurString = document.FormMail;
					        propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
				        }

				        // The e-mail model row is only built when the user holds the
				        // OptionPreferencesInternetModeleConsultation right, checked without a
				        // message. The same check here keeps the write aimed at a row that was
				        // actually built.
				        if (!document.FormModeleMailId.IsNullOrEmpty() && DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.General.OptionPreferencesInternetModeleConsultation, false))
				        {
					        var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.FormeModeleEmailBonCommande);
					        propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
					        propMaj.CouleurFondLigne = (Brush) new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
					        propMaj.MajGroupeeClientFournisseurValeur.ValeurGuid = document.FormModeleMailId;
					        propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
				        }

				        // A copy count of zero or less is not copied. For example, NbExemplaires 2
				        // writes 2 into the count row.
				        if (document.NbExemplaires > 0)
				        {
					        var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.NbExemplaireBonCommande);
					        propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
					        propMaj.CouleurFondLigne = (Brush) new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
					        propMaj.MajGroupeeClientFournisseurValeur.ValeurNum = document.NbExemplaires;
					        propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
				        }
			        }

			        // Called for every document. Each helper does nothing unless the document's
			        // type matches its own, so one document fills at most one of the three groups
			        // of form rows.
			        VerifierLesFormesDocumentsSiBonLivraison(currentItems, document);

			        VerifierLesFormesDocumentsSiFacture(currentItems, document);
		        }
	        }
        }

		/// <summary>
		/// Méthode qui vérifie s'il y a des formes documents pour le bon de livraison
		/// </summary>
		/// <param name="currentItems">Liste de tous les éléments</param>
		/// <param name="document">Le document</param>
		private static void VerifierLesFormesDocumentsSiBonLivraison(ListView<MajGroupeeClientFournisseurDetailUIView> currentItems, FormeDocumentTiers document)
		{
			// Bon de livraison rows are built for both tiers types, so only the document's values
			// and the e-mail model right decide what is written. Blank paper or mail forms and
			// counts of zero leave their rows untouched.
			if (document.TypeFormeDocument == TiersCst.TypeFormeDocumentEnum.BonLivraison)
			{
				if (!document.FormPapier.IsNullOrEmptyWithTrim())
				{
					var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.FormePapierBL);
					propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
					propMaj.CouleurFondLigne = (Brush) new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
					propMaj.MajGroupeeClientFournisseurValeur.ValeurString = document.FormPapier;
					propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
				}

				if (!document.FormMail.IsNullOrEmptyWithTrim())
				{
					var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.FormeEmailBL);
					propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
					propMaj.CouleurFondLigne = (Brush) new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
					propMaj.MajGroupeeClientFournisseurValeur.ValeurString = document.FormMail;
					propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
				}

				if (!document.FormModeleMailId.IsNullOrEmpty() && DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.General.OptionPreferencesInternetModeleConsultation, false))
				{
					var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.FormeModeleEmailBL);
					propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
					propMaj.CouleurFondLigne = (Brush) new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
					propMaj.MajGroupeeClientFournisseurValeur.ValeurGuid = document.FormModeleMailId;
					propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
				}

				if (document.NbExemplaires > 0)
				{
					var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.NbExemplaireBL);
					propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
					propMaj.CouleurFondLigne = (Brush) new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
					propMaj.MajGroupeeClientFournisseurValeur.ValeurNum = document.NbExemplaires;
					propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
				}
			}
		}

		/// <summary>
		/// Méthode qui vérifie s'il y a des formes documents pour la facture
		/// </summary>
		/// <param name="currentItems">Liste de tous les éléments</param>
		/// <param name="document">Le document</param>
		private static void VerifierLesFormesDocumentsSiFacture(ListView<MajGroupeeClientFournisseurDetailUIView> currentItems, FormeDocumentTiers document)
		{
			// Follows the same rules as the bon de livraison helper, but targets the facture rows,
			// which are also built for both tiers types.
			if (document.TypeFormeDocument == TiersCst.TypeFormeDocumentEnum.Facture)
			{
				if (!document.FormPapier.IsNullOrEmptyWithTrim())
				{
					var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.FormePapierFacture);
					propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
					propMaj.CouleurFondLigne = (Brush) new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
					propMaj.MajGroupeeClientFournisseurValeur.ValeurString = document.FormPapier;
					propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
				}

				if (!document.FormMail.IsNullOrEmptyWithTrim())
				{
					var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.FormeEmailFacture);
					propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
					propMaj.CouleurFondLigne = (Brush) new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
					propMaj.MajGroupeeClientFournisseurValeur.ValeurString = document.FormMail;
					propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
				}

				if (!document.FormModeleMailId.IsNullOrEmpty() && DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.General.OptionPreferencesInternetModeleConsultation, false))
				{
					var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.FormeModeleEmailFacture);
					propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
					propMaj.CouleurFondLigne = (Brush) new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
					propMaj.MajGroupeeClientFournisseurValeur.ValeurGuid = document.FormModeleMailId;
					propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
				}

				if (document.NbExemplaires>0)
				{
					var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.NbExemplaireFacture);
					propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
					propMaj.CouleurFondLigne = (Brush) new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
					propMaj.MajGroupeeClientFournisseurValeur.ValeurNum = document.NbExemplaires;
					propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
				}
			}
		}

		/// <summary>
		/// Applies only when the family is flagged FamilleClient and the module edits clients. A
		/// supplier module, or a family without that flag, skips every client row. This matches
		/// ConstruireDetailMajGroupeeInformationsClient, which builds those rows for clients only.
		/// </summary>
		private void AppliquerModificationsProprietesClient(FamilleTiers famille, ListView<MajGroupeeClientFournisseurDetailUIView> currentItems)
        {
            if (famille.FamilleClient && TypeTiers == TypeTiersEnum.Client)
            {
                if (!famille.CategorieTarifaire.IsNullOrEmptyWithTrim())
                {
                    var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.CategorieTarifaire);
                    propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
                    propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                    propMaj.MajGroupeeClientFournisseurValeur.ValeurString = famille.CategorieTarifaire;
                    propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
                }

                if (famille.EncoursAutorise != null)
                {
                    // An authorised outstanding of zero is not copied, so a family cannot reset
                    // this value to zero through this path. For example, 5000 becomes ValeurNum
                    // 5000.0.
                    if (famille.EncoursAutorise > 0)
                    {
                        var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.EncoursAutorise);
                        propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
                        propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                        propMaj.MajGroupeeClientFournisseurValeur.ValeurNum = Convert.ToDouble(famille.EncoursAutorise.Value);
                        propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
                    }
                }

                if (famille.RepresentantId != null)
                {
                    var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.Representant);
                    propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
                    propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                    propMaj.MajGroupeeClientFournisseurValeur.ValeurGuid = famille.RepresentantId.Value;
                    propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
                }

                // The family's TypeRegroupementRS feeds the TypeRegroupementBR row, which is only
                // built for clients.
                if (!famille.TypeRegroupementRS.IsNullOrEmptyWithTrim())
                {
                    var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.TypeRegroupementBR);
                    propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
                    propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                    propMaj.MajGroupeeClientFournisseurValeur.ValeurString = famille.TypeRegroupementRS;
                    propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
                }

                // Bon de réservation and devis forms are handled here, apart from the shared forms
                // in VerifierLesFormesDocuments, because their rows exist only in client modules.
                if (famille.FormesDocuments.Count > 0)
                {
					AppliquerModificationsProprietesClientPourForm(famille, currentItems);
                }
            }
        }

	    /// <summary>
	    /// Méthode qui appliquer les modifications pour les propriétés client pour documents
	    /// </summary>
	    /// <param name="famille">La famille</param>
	    /// <param name="currentItems">Liste de tous les éléments</param>
	    private static void AppliquerModificationsProprietesClientPourForm(FamilleTiers famille, ListView<MajGroupeeClientFournisseurDetailUIView> currentItems)
	    {
		    // Each form is routed by its type, and each route also requires its module flag. These
		    // are the same flags that decide, in ConstruireDetailMajGroupeeFormes, whether the
		    // réservation and devis rows exist.
		    foreach (var formeDocumentTiers in famille.FormesDocuments)
		    {
			    if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleBCResaPrimActif && formeDocumentTiers.TypeFormeDocument == TiersCst.TypeFormeDocumentEnum.BonReservation)
			    {
				    AppliquerModificationsProprietesClientPourBonReservation(currentItems, formeDocumentTiers);
			    }

			    if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleDevisActif && formeDocumentTiers.TypeFormeDocument == TiersCst.TypeFormeDocumentEnum.Devis)
				{
					AppliquerModificationsProprietesClientPourDevis(currentItems, formeDocumentTiers);

				}
			}
	    }

	    /// <summary>
	    /// Méthode qui appliquer les modifications pour les propriétés client pour devis
	    /// </summary>
	    /// <param name="currentItems">Liste de tous les éléments</param>
	    /// <param name="document">Le document associé aux propriétés</param>
	    private static void AppliquerModificationsProprietesClientPourDevis(ListView<MajGroupeeClientFournisseurDetailUIView> currentItems, FormeDocumentTiers document)
	    {
		    // Paper and mail forms are copied when non-blank, the e-mail model when it is set and
		    // the right is held, and the copy count when it is above zero.
		    if (!document.FormPapier.IsNullOrEmptyWithTrim())
		    {
			    var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.FormePapierDevis);
			    propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
			    propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
			    propMaj.MajGroupeeClientFournisseurValeur.ValeurString = document.FormPapier;
			    propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
		    }

		    if (!document.FormMail.IsNullOrEmptyWithTrim())
		    {
			    var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.FormeEmailDevis);
			    propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
			    propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
			    propMaj.MajGroupeeClientFournisseurValeur.ValeurString = document.FormMail;
			    propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
		    }

		    if (!document.FormModeleMailId.IsNullOrEmpty() && DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.General.OptionPreferencesInternetModeleConsultation, false))
		    {
			    var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.FormeModeleEmailDevis);
			    propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
			    propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
			    propMaj.MajGroupeeClientFournisseurValeur.ValeurGuid = document.FormModeleMailId;
			    propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
		    }

		    if (document.NbExemplaires > 0)
		    {
			    var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.NbExemplaireDevis);
			    propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
			    propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
			    propMaj.MajGroupeeClientFournisseurValeur.ValeurNum = document.NbExemplaires;
			    propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
		    }
		}

	    /// <summary>
	    /// Méthode qui appliquer les modifications pour les propriétés client pour bon réservation
	    /// </summary>
	    /// <param name="currentItems">Liste de tous les éléments</param>
	    /// <param name="document">Le document associé aux propriétés</param>
	    private static void AppliquerModificationsProprietesClientPourBonReservation(ListView<MajGroupeeClientFournisseurDetailUIView> currentItems, FormeDocumentTiers document)
	    {
		    // Applies the same four rules as the devis helper, writing into the bon de réservation
		    // rows instead.
		    if (!document.FormPapier.IsNullOrEmptyWithTrim())
		    {
			    var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.FormePapierBonReservation);
			    propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
			    propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
			    propMaj.MajGroupeeClientFournisseurValeur.ValeurString = document.FormPapier;
			    propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
		    }

		    if (!document.FormMail.IsNullOrEmptyWithTrim())
		    {
			    var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.FormeEmailBonReservation);
			    propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
			    propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
			    propMaj.MajGroupeeClientFournisseurValeur.ValeurString = document.FormMail;
			    propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
		    }

		    if (!document.FormModeleMailId.IsNullOrEmpty() && DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.General.OptionPreferencesInternetModeleConsultation, false))
		    {
			    var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.FormeModeleEmailBonReservation);
			    propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
			    propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
			    propMaj.MajGroupeeClientFournisseurValeur.ValeurGuid = document.FormModeleMailId;
			    propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
		    }

		    if (document.NbExemplaires > 0)
		    {
			    var propMaj = SelectionnerProprieteConcernee(currentItems, ProprieteMajGroupeeClientFournisseurEnum.NbExemplaireBonReservation);
			    propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
			    propMaj.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
			    propMaj.MajGroupeeClientFournisseurValeur.ValeurNum = document.NbExemplaires;
			    propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
		    }
		}

	    /// <summary>
	    /// Méthode qui sélectionner la propriété concernée
	    /// </summary>
	    /// <param name="currentItems">Liste de tous les éléments</param>
	    /// <param name="propriete">La propriété</param>
	    /// <returns>La propriété concernée</returns>
	    private static MajGroupeeClientFournisseurDetailUIView SelectionnerProprieteConcernee(ListView<MajGroupeeClientFournisseurDetailUIView> currentItems, ProprieteMajGroupeeClientFournisseurEnum propriete)
        {
            // Returns the first row whose detail carries the requested property, or null when none
            // matches. The match is on ProprieteAModifier alone, so for properties shared by
            // several rows (Taxe, IdZoneLibreSalon, ValeursZonesLibresTiers) only the first such
            // row in build order would be returned.
            return currentItems.Where(proprieteAModifier => proprieteAModifier.MajGroupeeClientFournisseurValeur.ProprieteAModifier == propriete).FirstOrDefault();
        }

        /// <summary>
        /// Evenement lors d'un changement de valeur dans une ligne ( Event )
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValeurGuidProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, Guid?> e)
        {
            // n'est pas considéré comme modification en cours (EndInit => e.EntityView.AnnulationEnCours)
            if (!e.EntityView.AnnulationEnCours)
            {
                // recherche si le détail guid a une valeur
                if (e.CurrentValue != null)
                {
                    // e.EntityView is the row whose Guid changed; the family copy itself checks
                    // that this row is the FamilleTiers one.
                    RepercuterValeursProprieteDeLaFamille(e.EntityView);
                }
            }
        }

        /// <summary>
        /// Evenement lors d'un changement de valeur dans une ligne ( Event )
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValeurBooleenProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, bool?> e)
        {
            // n'est pas considéré comme modification en cours (EndInit => e.EntityView.AnnulationEnCours)
            if (!e.EntityView.AnnulationEnCours)
            {
                if (e.CurrentValue != null)
                {
                    if (e.CurrentValue.Value)
                    {
                        // Setting DebitantBoissons to true moves the accise status row from
                        // SaisieEnCours to NonEditeEntrepositaireAgreeTigf. Any other current
                        // status is left alone, and turning the flag off or clearing it changes
                        // nothing.
                        if (e.EntityView.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.DebitantBoissons)
                        {
                            // The status row is built right after DebitantBoissons in the same
                            // EstLogicielViticole branch, so whenever this DebitantBoissons row
                            // exists, the status row exists too.
                            var propMaj = SelectionnerProprieteConcernee(CurrentItems, ProprieteMajGroupeeClientFournisseurEnum.StatutMvtPrdtSoumisAccise);

                            if (propMaj.MajGroupeeClientFournisseurValeur.ValeurStatutMvtPrdtSoumisAccise == StatutMvtProduitSoumisAccisesEnum.SaisieEnCours)
                            {
                                // This writes the status field inside an edit on the row's value.
                                // It is not a boolean write, so it does not come back through this
                                // boolean handler.
                                propMaj.MajGroupeeClientFournisseurValeur.BeginEdit();
                                propMaj.MajGroupeeClientFournisseurValeur.ValeurStatutMvtPrdtSoumisAccise = StatutMvtProduitSoumisAccisesEnum.NonEditeEntrepositaireAgreeTigf;
                                propMaj.MajGroupeeClientFournisseurValeur.EndEdit();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Evenement lors d'une création du module pour le chargement du détail ( Event )
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_LoadExecuted(object sender, ExecutedEventArgs e)
        {
            // Builds the rows from the current TypeTiers each time the manager's load completes.
            ConstruireDetailMajGroupee(TypeTiers);
        }

        /// <summary>
        /// Evenement avant la sauvegarde ( Event )
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // The confirmation text receives the number of tiers to update as its format argument.
            // Answering No returns without touching e.Success.
            if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.QuestionAvantSauvegarde", ListeTiersId.Count), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                // Success is set to false first, so that any early exit below (a failed check or
                // an error result from a batch) reports the save as not done. Only the end of the
                // successful path sets it back to true.
                e.Success = false;

                var result = new BusinessResult();
                // Only rows flagged AEteModifie are converted to detail entities; untouched rows
                // are never sent. If nothing was modified, the list is empty and no batch is sent,
                // yet the cache is still invalidated and the save is reported as successful.
                var listeMajGroupeeClientFournisseur = MajGroupeeClientFournisseurDetailUITransformation.ListeMajGroupeeDetailUIVersListeMajGroupeeDetail(CurrentItems.Where(proprieteAModifier => proprieteAModifier.AEteModifie).Select(proprieteAModifier => proprieteAModifier.Entity));

                // Making tiers unusable needs a check first. The interop proxy returns a non-empty
                // string for tiers that cannot be made unusable, and that string becomes the
                // argument of a business error, which stops the save before anything is written.
                if (listeMajGroupeeClientFournisseur.Any(p => p.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.Inutilisable))
                {
                    var strTiers = TiersInteropServiceProxy.Instance.PeutRendreClientsInutilisable(ListeTiersId);
                    if (!string.IsNullOrEmpty(strTiers))
                    {
                        result.AddError(BusinessErrorKindsGestionCom.Tiers.RendreTiersInutilisableNonAutorisee, strTiers);
                    }
                }

                // The result starts empty and holds an error only if the unusable check added one,
                // so this test fails only in that case.
                if (CheckBusinessResult(result))
                {
                    if (listeMajGroupeeClientFournisseur.Count > 0)
                    {
                        Sauvegarder(listeMajGroupeeClientFournisseur);
                    }

                    // Invalider les caches
                    if (TypeTiers == TypeTiersEnum.Client)
                    {
                        // Only the cache of the edited tiers type is invalidated; a TypeTiers that
                        // is neither value invalidates no cache.
                        InstanceFor<ClientUIService>().InvaliderCache();
                    }
                    else if (TypeTiers == TypeTiersEnum.Fournisseur)
                    {
                        InstanceFor<FournisseurUIService>().InvaliderCache();
                    }
                    
                    e.Success = true;
                }
            }
        }

        private void Sauvegarder(List<MajGroupeeClientFournisseurDetail> listeMajGroupeeClientFournisseurDetail)
        {
            // Maximum number of tiers ids per service call. It is also the threshold from which
            // the wait cursor and the progress dialog are shown.
            const int NbTiersSelectionnes = 200;

            // On initialise le curseur d'attente uniquement si l'on traite le nombre de tiers maximum
            if (NbTiersSelectionnes <= ListeTiersId.Count)
            {
                Wait.EnableWaitStatus();
            }

            // The finally block stops the wait dialog on every exit, including the early return
            // after a failed batch, using the same threshold test that started it.
            try
            {
                int cptTiers;
                List<Guid> listeTiersIdProcess;

                if (NbTiersSelectionnes <= ListeTiersId.Count)
                {
                    string messageWait = ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.MajEnCours");
                    Wait.DefaultWaitService.Start(WaitDialogMode.Default, WaitOptions.Default, ListeTiersId.Count, messageWait, messageWait);
                }

                cptTiers = 0;
                listeTiersIdProcess = new List<Guid>();

                // Ids accumulate in listeTiersIdProcess, and a batch is sent when cptTiers reaches
                // 199 or the last id is reached. With 450 ids, indexes 0 to 199 go out as a first
                // batch of 200, indexes 200 to 399 as a second batch of 200, and indexes 400 to
                // 449 as a final batch of 50. With 5 ids, a single batch of 5 is sent at index 4.
                for (int i = 0; i < ListeTiersId.Count; i++)
                {
                    listeTiersIdProcess.Add(ListeTiersId[i]);

                    #region Traitement du nombre de tiers maximum
                    if ((cptTiers < NbTiersSelectionnes - 1) && (i < ListeTiersId.Count - 1))
                    {
                        cptTiers++;
                    }
                    else
                    {
                        // Each call sends the full list of modified details with the current batch
                        // of ids, the tiers type and the company id from the dossier context.
                        var result = ServiceProviderHelper<IMiseAJourGroupeeTiersService>.Instance.SauverTiersSuiteMajGroupee(listeMajGroupeeClientFournisseurDetail, listeTiersIdProcess, TypeTiers, UIContextBase<InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId);

	                    // This condition holds whatever the outcome. The synchronisation below
	                    // therefore runs for every batch whose result holds a non-empty value,
	                    // failed ones included, before the result is checked.
	                    if (result.IsSuccess || !result.IsSuccess)
	                    {
		                    if (result.Value.IsNotNullOrEmpty())
		                    {
								TiersInteropServiceProxy.Instance.SynchroniserParadoxSuiteMajGroupeeTiers(result.Value, TypeTiers);
						    }
	                    }

						// A failed batch ends the save: earlier batches stay written and the
						// remaining ids are not sent.
						if (!CheckBusinessResult(result))
						{
							return;
						}

						// Clearing the batch list and resetting the counter starts the next batch
						// of up to 200 ids.
						listeTiersIdProcess.Clear();
                        cptTiers = 0;
                    }
                    #endregion

                    // Progress advances once per id, matching the total ListeTiersId.Count passed
                    // to Start.
                    if (NbTiersSelectionnes <= ListeTiersId.Count)
                    {
                        Wait.DefaultWaitService.ProgressOne();
                    }
                }
            }
            finally
            {
                if (NbTiersSelectionnes <= ListeTiersId.Count)
                {
                    Wait.DefaultWaitService.Stop();
                    Wait.DisableWaitStatus();
                }
            }
        }


        #endregion

        #region Construction du détail

        /// <summary>
        /// Contruire le détail du filtre ( Construction )
        /// </summary>
        public void ConstruireDetailMajGroupee(TypeTiersEnum typeTiers)
        {
            // Rows are appended in display order. GroupeId is given only to the first row of a
            // section and is null on the rows that follow, so where a row is inserted decides
            // which section it falls under. Kind is empty for text, number, boolean and date rows,
            // and holds a list name for the others.
            AjouterLigneDetail(MajGroupeeClientFournisseurGroupementEnum.GroupeClientEtFournisseur, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.Type"), TypeValeurMajGroupeeClientFournisseurEnum.EnumUtilisateur, "CFGIP.General.TypeDenomination", ProprieteMajGroupeeClientFournisseurEnum.TypeDenomination);
            AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.Titre"), TypeValeurMajGroupeeClientFournisseurEnum.ListeModaleUtilisateur, "CFGIP.General.Titre", ProprieteMajGroupeeClientFournisseurEnum.TitreId);
            AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.Pays"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "CountryKind", ProprieteMajGroupeeClientFournisseurEnum.PaysId);
            // This Famille row is the FamilleTiers row whose Guid changes copy family defaults
            // into other rows, so the rows it targets must be built in the same pass.
            AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.Famille"), TypeValeurMajGroupeeClientFournisseurEnum.ListeModaleUtilisateur, "GC.GestionCom.FamilleTiers", ProprieteMajGroupeeClientFournisseurEnum.FamilleTiers);
            AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.SiteInternet"), TypeValeurMajGroupeeClientFournisseurEnum.TexteUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.SiteInternet);
            AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.NePasMontrerDansLesListes"), TypeValeurMajGroupeeClientFournisseurEnum.BooleenUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.NePasMontrerDansLesListes);
			AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.RendreInutilisable"), TypeValeurMajGroupeeClientFournisseurEnum.BooleenUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.Inutilisable);
			AjouterLigneDetail(MajGroupeeClientFournisseurGroupementEnum.FactureTaxation, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.PaysTaxation"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "CountryKind", ProprieteMajGroupeeClientFournisseurEnum.PaysTaxationId);
            AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.SituationTVA"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "GC.GestionCom.SituationTVA", ProprieteMajGroupeeClientFournisseurEnum.SituationTVA);
            AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.Facturation"), TypeValeurMajGroupeeClientFournisseurEnum.GCTypeFacturationUtilisateur, "GC.GestionCom.TypeFacturation", ProprieteMajGroupeeClientFournisseurEnum.TypeFacturation);
            AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.RistournePied"), TypeValeurMajGroupeeClientFournisseurEnum.NombreUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.RistournePied);
            AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.RistourneLigne"), TypeValeurMajGroupeeClientFournisseurEnum.NombreUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.RistourneLigne);
            AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.DelaiReglement"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "GC.GestionCom.DelaiReglement", ProprieteMajGroupeeClientFournisseurEnum.DelaiReglement);
			AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.ModeReglement"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "GC.GestionCom.ModeReglementCode", ProprieteMajGroupeeClientFournisseurEnum.CodeModeReglement);
            AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.Depot"), TypeValeurMajGroupeeClientFournisseurEnum.ListeModaleUtilisateur, "GC.GestionCom.Depot", ProprieteMajGroupeeClientFournisseurEnum.DepotId);

            // Client-only commercial rows are inserted here, inside the FactureTaxation section;
            // suppliers get none.
            ConstruireDetailMajGroupeeInformationsClient(typeTiers);

            AjouterLigneDetail(MajGroupeeClientFournisseurGroupementEnum.Livraison, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.TitreAdresseLivraison"), TypeValeurMajGroupeeClientFournisseurEnum.ListeModaleUtilisateur, "CFGIP.General.Titre", ProprieteMajGroupeeClientFournisseurEnum.TitreAdresseLivraisonId);
            AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.PaysAdresseLivraison"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "CountryKind", ProprieteMajGroupeeClientFournisseurEnum.PaysAdresseLivraisonId);
            AjouterLigneDetail(MajGroupeeClientFournisseurGroupementEnum.Transporteur, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.Transporteur"), TypeValeurMajGroupeeClientFournisseurEnum.ListeModaleUtilisateur, "GC.GestionCom.TransporteurListe", ProprieteMajGroupeeClientFournisseurEnum.Transporteur);
            AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.ModeFacturationPort"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "GC.GestionCom.TypeFacturationPort", ProprieteMajGroupeeClientFournisseurEnum.TypeFacturationPort);

            // The creation date row opens a different section depending on the tiers type:
            // Enregistrement for clients, Fabrication for suppliers.
            if (typeTiers == TypeTiersEnum.Client)
            {
                AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.EmballageDefaut"), TypeValeurMajGroupeeClientFournisseurEnum.ListeModaleUtilisateur, "GC.GestionCom.Emballage", ProprieteMajGroupeeClientFournisseurEnum.EmballageDefaut);
                AjouterLigneDetail(MajGroupeeClientFournisseurGroupementEnum.Enregistrement, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.DateCreation"), TypeValeurMajGroupeeClientFournisseurEnum.DateUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.DateCreation);
            }
            else // (typeTiers == TypeTiersEnum.Fournisseur)
            {
                AjouterLigneDetail(MajGroupeeClientFournisseurGroupementEnum.Fabrication, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.DateCreation"), TypeValeurMajGroupeeClientFournisseurEnum.DateUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.DateCreation);
            }
            
            ConstruireDetailMajGroupeePourEnvoiMailDocTPV(typeTiers);
			AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.AccepteContactsCommerciaux"), TypeValeurMajGroupeeClientFournisseurEnum.BooleenUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.ContactPossible);
            AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.MoyenContactPref"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "GC.GestionCom.MoyenContactListe", ProprieteMajGroupeeClientFournisseurEnum.MoyenContactPref);

			// Fair rows come from a service call. If it fails, CheckBusinessResult reports it and
			// construction continues without them.
			ConstruireDetailMajGroupeePourFoiresSalons();

            if (typeTiers == TypeTiersEnum.Client)
            {
                AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.ProfilCommercial"), TypeValeurMajGroupeeClientFournisseurEnum.ListeModaleUtilisateur, "GC.GestionCom.ProfilsCommerciauxListe", ProprieteMajGroupeeClientFournisseurEnum.ProfilCommercial);
            }
            
            AjouterLigneDetail(MajGroupeeClientFournisseurGroupementEnum.Identification, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.NRSiren"), TypeValeurMajGroupeeClientFournisseurEnum.TexteUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.SIREN);
            
            // DebitantBoissons and its accise status row are built only when EstLogicielViticole
            // is true. The boolean change handler and the statut lookup initialisation both depend
            // on these two rows being present together.
            if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
            {
                AjouterLigneDetail(MajGroupeeClientFournisseurGroupementEnum.SoumisAccise, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.DebitantBoissons"), TypeValeurMajGroupeeClientFournisseurEnum.BooleenUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.DebitantBoissons);
                AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.StatutMvtPrdtSoumisAccise"), TypeValeurMajGroupeeClientFournisseurEnum.GCStatutMvtProduitSoumisAccisesUtilisateur, "GC.GestionCom.StatutMvtProduitSoumisAccises", ProprieteMajGroupeeClientFournisseurEnum.StatutMvtPrdtSoumisAccise);
            }

			ConstruireDetailMajGroupeeFormes(typeTiers);
            AjouterLigneDetail(MajGroupeeClientFournisseurGroupementEnum.Regroupements, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.RegroupementFactureEnBL"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "GC.GestionCom.TypeRegroupementDocument", ProprieteMajGroupeeClientFournisseurEnum.TypeRegroupementBL);
            AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.RegroupementFactureEnBC"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "GC.GestionCom.TypeRegroupementDocument", ProprieteMajGroupeeClientFournisseurEnum.TypeRegroupementBC);
            
            if (typeTiers == TypeTiersEnum.Client)
            {
                AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.RegroupementFactureEnBR"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "GC.GestionCom.TypeRegroupementDocument", ProprieteMajGroupeeClientFournisseurEnum.TypeRegroupementBR);
            }
            
            AjouterLigneDetail(MajGroupeeClientFournisseurGroupementEnum.Comptabilite, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.CompteCentralisateur"), TypeValeurMajGroupeeClientFournisseurEnum.GCCompteUtilisateur, "GC.GestionCom.Compte", ProprieteMajGroupeeClientFournisseurEnum.CompteCentralisateur);
            
            if (typeTiers == TypeTiersEnum.Client)
            {
                AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.CompteCentralisateurPrimeur"), TypeValeurMajGroupeeClientFournisseurEnum.GCComptePrimeurUtilisateur, "GC.GestionCom.Compte", ProprieteMajGroupeeClientFournisseurEnum.CompteCentralisateurPrimeur);
            }
            else if (typeTiers == TypeTiersEnum.Fournisseur)
            {
                AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.AutoLiquidationTVA"), TypeValeurMajGroupeeClientFournisseurEnum.BooleenUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.AutoLiquidationTVA);
            }

            if (typeTiers == TypeTiersEnum.Client)
            {
                AjouterLigneDetail(MajGroupeeClientFournisseurGroupementEnum.Expedition, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.FormeEtiquetteColis"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "id=GC.Common.FormeImpression;assembly=GC.Common.UI", ProprieteMajGroupeeClientFournisseurEnum.FormeEtiquetteColis);
                AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.NbExemplEtiquetteColis"), TypeValeurMajGroupeeClientFournisseurEnum.NombreUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.NbExemplEtiquetteColis);
                AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.FormeEtiquettePalette"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "id=GC.Common.FormeImpression;assembly=GC.Common.UI", ProprieteMajGroupeeClientFournisseurEnum.FormeEtiquettePalette);
                AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.NbExemplEtiquettePalette"), TypeValeurMajGroupeeClientFournisseurEnum.NombreUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.NbExemplEtiquettePalette);
            }

			// Taxes and free zones come last. Both are loaded from services, and each opens its
			// own section on its first row.
			ConstruireDetailMajGroupeePourTaxes(typeTiers);


            ChargerZonesLibres();

            // Rows are loaded into CurrentEntities before colouring because DonnerCouleurLigne
            // walks CurrentItems, the views over those entities. ListeDetailEntites is never
            // cleared here, so a second call appends a second full set of rows.
            CurrentEntities.LoadFrom(ListeDetailEntites);
            DonnerCouleurLigne();
            CurrentItems.MoveCurrentToFirst();
        }

	    /// <summary>
	    /// Méthode qui permet de construire le détail pour les formes
	    /// </summary>
	    /// <param name="typeTiers"></param>
	    private void ConstruireDetailMajGroupeeFormes(TypeTiersEnum typeTiers)
	    {
			// Facture and bon de livraison rows are built for both tiers types. Each of their
			// e-mail model rows depends on the OptionPreferencesInternetModeleConsultation right,
			// checked without a message.
			AjouterLigneDetail(MajGroupeeClientFournisseurGroupementEnum.DocFacture, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.FormePapierFacture"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "id=GC.Common.FormeImpression;assembly=GC.Common.UI", ProprieteMajGroupeeClientFournisseurEnum.FormePapierFacture);
			AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.NbExemplFacture"), TypeValeurMajGroupeeClientFournisseurEnum.NombreUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.NbExemplaireFacture);
			AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.FormeEmailFacture"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "id=GC.Common.FormeImpression;assembly=GC.Common.UI", ProprieteMajGroupeeClientFournisseurEnum.FormeEmailFacture);
			if (DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.General.OptionPreferencesInternetModeleConsultation, false))
			{
				AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.FormeModeleEmailFacture"), TypeValeurMajGroupeeClientFournisseurEnum.ListeModaleUtilisateur, "id=GC.Common.FormeModeleMail;assembly=GC.Common.UI", ProprieteMajGroupeeClientFournisseurEnum.FormeModeleEmailFacture);
			}

			AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.FormePapierBL"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "id=GC.Common.FormeImpression;assembly=GC.Common.UI", ProprieteMajGroupeeClientFournisseurEnum.FormePapierBL);
			AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.NbExemplBL"), TypeValeurMajGroupeeClientFournisseurEnum.NombreUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.NbExemplaireBL);
			AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.FormeEmailBL"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "id=GC.Common.FormeImpression;assembly=GC.Common.UI", ProprieteMajGroupeeClientFournisseurEnum.FormeEmailBL);
			if (DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.General.OptionPreferencesInternetModeleConsultation, false))
			{
				AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.FormeModeleEmailBL"), TypeValeurMajGroupeeClientFournisseurEnum.ListeModaleUtilisateur, "id=GC.Common.FormeModeleMail;assembly=GC.Common.UI", ProprieteMajGroupeeClientFournisseurEnum.FormeModeleEmailBL);
			}

			// Bon de commande rows exist when the module flag is set, or for any supplier.
			// VerifierLesFormesDocuments, however, copies family BC forms only under the module
			// flag.
			if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleBCResaPrimActif || typeTiers == TypeTiersEnum.Fournisseur)
			{
				AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.FormePapierBC"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "id=GC.Common.FormeImpression;assembly=GC.Common.UI", ProprieteMajGroupeeClientFournisseurEnum.FormePapierBonCommande);
				AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.NbExemplBC"), TypeValeurMajGroupeeClientFournisseurEnum.NombreUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.NbExemplaireBonCommande);
				AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.FormeEmailBC"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "id=GC.Common.FormeImpression;assembly=GC.Common.UI", ProprieteMajGroupeeClientFournisseurEnum.FormeEmailBonCommande);
				if (DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.General.OptionPreferencesInternetModeleConsultation, false))
				{
					AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.FormeModeleEmailBC"), TypeValeurMajGroupeeClientFournisseurEnum.ListeModaleUtilisateur, "id=GC.Common.FormeModeleMail;assembly=GC.Common.UI", ProprieteMajGroupeeClientFournisseurEnum.FormeModeleEmailBonCommande);
				}
			}

			// Réservation and devis rows are client-only, and each needs its own module flag.
			// AppliquerModificationsProprietesClientPourForm checks the same conditions before
			// writing to them.
			if (typeTiers == TypeTiersEnum.Client)
			{
				if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleBCResaPrimActif)
				{
					AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.FormePapierBR"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "id=GC.Common.FormeImpression;assembly=GC.Common.UI", ProprieteMajGroupeeClientFournisseurEnum.FormePapierBonReservation);
					AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.NbExemplBR"), TypeValeurMajGroupeeClientFournisseurEnum.NombreUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.NbExemplaireBonReservation);
					AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.FormeEmailBR"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "id=GC.Common.FormeImpression;assembly=GC.Common.UI", ProprieteMajGroupeeClientFournisseurEnum.FormeEmailBonReservation);
					if (DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.General.OptionPreferencesInternetModeleConsultation, false))
					{
						AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.FormeModeleEmailBR"), TypeValeurMajGroupeeClientFournisseurEnum.ListeModaleUtilisateur, "id=GC.Common.FormeModeleMail;assembly=GC.Common.UI", ProprieteMajGroupeeClientFournisseurEnum.FormeModeleEmailBonReservation);
					}
				}

				if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleDevisActif)
				{
					AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.FormePapierDevis"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "id=GC.Common.FormeImpression;assembly=GC.Common.UI", ProprieteMajGroupeeClientFournisseurEnum.FormePapierDevis);
					AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.NbExemplDevis"), TypeValeurMajGroupeeClientFournisseurEnum.NombreUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.NbExemplaireDevis);
					AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.FormeEmailDevis"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "id=GC.Common.FormeImpression;assembly=GC.Common.UI", ProprieteMajGroupeeClientFournisseurEnum.FormeEmailDevis);
					if (DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.General.OptionPreferencesInternetModeleConsultation, false))
					{
						AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.FormeModeleEmailDevis"), TypeValeurMajGroupeeClientFournisseurEnum.ListeModaleUtilisateur, "id=GC.Common.FormeModeleMail;assembly=GC.Common.UI", ProprieteMajGroupeeClientFournisseurEnum.FormeModeleEmailDevis);
					}
				}
			}

			if (typeTiers == TypeTiersEnum.Client)
			{
				AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.DocumentCompatibleEDI"), TypeValeurMajGroupeeClientFournisseurEnum.BooleenUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.DocumentCompatibleEDI);
			}

			// The edition language row is built for both tiers types, after the EDI row that only
			// clients get.
			AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.LangueEdition"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "id=GC.Common.Langue;assembly=GC.Common.UI", ProprieteMajGroupeeClientFournisseurEnum.LangueEdition);
		}

	    /// <summary>
	    /// Méthode qui sert à construire le détail pour la majGroupée des informations clients
	    /// </summary>
	    /// <param name="typeTiers"></param>
	    private void ConstruireDetailMajGroupeeInformationsClient(TypeTiersEnum typeTiers)
        {
            // Suppliers get none of these rows, which is why
            // AppliquerModificationsProprietesClient only runs in client modules.
            if (typeTiers == TypeTiersEnum.Client)
            {
                AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.CategorieTarifaire"), TypeValeurMajGroupeeClientFournisseurEnum.ListeCodeUtilisateur, "GC.GestionCom.CategorieTarifaire", ProprieteMajGroupeeClientFournisseurEnum.CategorieTarifaire);
                AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.EnCoursAutorise"), TypeValeurMajGroupeeClientFournisseurEnum.NombreUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.EncoursAutorise);
                AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.Representant"), TypeValeurMajGroupeeClientFournisseurEnum.ListeModaleUtilisateur, "GC.GestionCom.RepresentantListe", ProprieteMajGroupeeClientFournisseurEnum.Representant);
                AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.TauxRepresentant"), TypeValeurMajGroupeeClientFournisseurEnum.NombreUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.TauxRepresentant);
                AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.ACommeParrain"), TypeValeurMajGroupeeClientFournisseurEnum.ListeModaleUtilisateur, "GC.GestionCom.ClientListeModale", ProprieteMajGroupeeClientFournisseurEnum.Parrain);
                AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.CE"), TypeValeurMajGroupeeClientFournisseurEnum.ListeModaleUtilisateur, "GC.GestionCom.ClientListeModale", ProprieteMajGroupeeClientFournisseurEnum.CodeCE);
            }
        }

	    /// <summary>
	    /// Méthode qui permet de construire le détail pour l'envoi Mail Doc TPV
	    /// </summary>
	    /// <param name="typeTiers"></param>
	    private void ConstruireDetailMajGroupeePourEnvoiMailDocTPV(TypeTiersEnum typeTiers)
	    {
		    if (typeTiers == TypeTiersEnum.Client)
		    {
			    // Built for clients when either the TPV option or the standalone TPV module is
			    // active.
			    if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeOptionTPVActive || UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleTPVAutonomeActif)
			    {
				    AjouterLigneDetail(null, ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.EnvoyerMailDocTPV"), TypeValeurMajGroupeeClientFournisseurEnum.BooleenUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.EnvoyerMailDocTPV);
				}
			}
		}

	    /// <summary>
	    /// Méthode qui permet de construire le détail pour les foires salons
	    /// </summary>
	    private void ConstruireDetailMajGroupeePourFoiresSalons()
	    {
		    // Every fair becomes one boolean row. All of them share the same label and the
		    // IdZoneLibreSalon property, with the fair's name as LibelleDynamique and the fair id
		    // pre-filled in ValeurGuid; that id is what tells the rows apart.
		    BusinessResult<IEnumerable<FoireSalon>> resultat = ServiceProviderHelper<IFoiresSalonsService>.Instance.ChargerListeFoiresSalons();

		    if (CheckBusinessResult(resultat))
		    {
			    foreach (FoireSalon foireSalon in resultat.Value)
			    {
				    AjouterLigneDetailFoireSalon(ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.FoiresSalonsAssociés"), TypeValeurMajGroupeeClientFournisseurEnum.BooleenUtilisateur, foireSalon.Libelle, ProprieteMajGroupeeClientFournisseurEnum.IdZoneLibreSalon, foireSalon.Id);
			    }
		    }
	    }

	    /// <summary>
	    /// Méthode qui permet de construire le détail pour les taxes
	    /// </summary>
	    /// <param name="typeTiers">Le type de tiers</param>
	    private void ConstruireDetailMajGroupeePourTaxes(TypeTiersEnum typeTiers)
        {
            // Starts with an empty result, so a TypeTiers that is neither Client nor Fournisseur
            // reaches the check with no value and builds no tax rows.
            BusinessResult<IEnumerable<Lanlavik.GC.GestionCom.Documents.Taxe>> result = new BusinessResult<IEnumerable<Lanlavik.GC.GestionCom.Documents.Taxe>>();

            if (typeTiers == TypeTiersEnum.Client)
            {
                result = InstanceFor<TaxeUIService>().DonnerTaxesFiltrees(TypeDocumentTaxeEnum.Client, TypeTaxeEnum.AReporter);
            }
            else if (typeTiers == TypeTiersEnum.Fournisseur)
            {
                result = InstanceFor<TaxeUIService>().DonnerTaxesFiltrees(TypeDocumentTaxeEnum.Fournisseur, TypeTaxeEnum.AReporter);
            }

            if (CheckBusinessResult(result) && result.Value != null && result.Value.Any())
            {
                // Only the first tax carries the Taxes group id; ID_GROUPE is set to null after
                // it. With taxes A, B and C, A opens the section and B and C follow with no group
                // id.
                MajGroupeeClientFournisseurGroupementEnum? ID_GROUPE = MajGroupeeClientFournisseurGroupementEnum.Taxes;
                foreach (Lanlavik.GC.GestionCom.Documents.Taxe t in result.Value)
                {
                    // Each tax becomes a boolean row under property Taxe, with the tax code
                    // pre-filled in ValeurString to tell the rows apart.
                    AjouterLigneDetailTaxe(ID_GROUPE, t.Libelle, t.Code);
                    ID_GROUPE = null;
                }
            }
        }

	    /// <summary>
	    /// Méthode qui permet d'ajouter une ligne de détail pour les foires salons
	    /// </summary>
	    /// <param name="libelle">Le libellé</param>
	    /// <param name="typeValeurUtilise">Le type valeur utilisé</param>
	    /// <param name="libelleFoireSalon">Le libellé foire salon</param>
	    /// <param name="proprieteAModifier">La propriété à modifier</param>
	    /// <param name="idSalon">L'id salon</param>
	    private void AjouterLigneDetailFoireSalon(string libelle, TypeValeurMajGroupeeClientFournisseurEnum typeValeurUtilise, string libelleFoireSalon, ProprieteMajGroupeeClientFournisseurEnum proprieteAModifier, Guid idSalon)
	    {
		    // No GroupeId is set, so fair rows never open a section themselves.
		    ListeDetailEntites.Add(new MajGroupeeClientFournisseurDetailUI
		    {
			    Libelle = libelle,
			    TypeValeurUtilise = typeValeurUtilise,
			    LibelleDynamique = libelleFoireSalon,
			    MajGroupeeClientFournisseurValeur = new MajGroupeeClientFournisseurDetail
			    {
				    ProprieteAModifier = proprieteAModifier,
				    ValeurGuid = idSalon
			    },
			    TypeTiers = TypeTiers
            });
	    }

	    /// <summary>
	    /// Contruire le détail du filtre ( Construction )
	    /// </summary>
	    /// <param name="groupe">Le groupe d'id</param>
	    /// <param name="libelleTaxe">Le libelle taxe</param>
	    /// <param name="codeTaxe">Le code taxe</param>
	    private void AjouterLigneDetailTaxe(MajGroupeeClientFournisseurGroupementEnum? groupe, string libelleTaxe, string codeTaxe)
        {
            // The label comes from the generic Taxe resource for every tax row, while each tax's
            // own label goes into LibelleDynamique.
            ListeDetailEntites.Add(new MajGroupeeClientFournisseurDetailUI
            {
                GroupeId = groupe,
                Libelle = ApplicationResources.Instance.GetString("GestionCom.Tiers.MajGroupeeClientFournisseurForm.Taxe"),
                TypeValeurUtilise = TypeValeurMajGroupeeClientFournisseurEnum.BooleenUtilisateur,
                LibelleDynamique = libelleTaxe,
                MajGroupeeClientFournisseurValeur = new MajGroupeeClientFournisseurDetail
                {
                    ProprieteAModifier = ProprieteMajGroupeeClientFournisseurEnum.Taxe,
                    ValeurString = codeTaxe
                },
                TypeTiers = TypeTiers
            });
        }

        /// <summary>
        /// Contruire le détail du filtre ( Construction )
        /// </summary>
        private void AjouterLigneDetail(MajGroupeeClientFournisseurGroupementEnum? groupe, string libelle, TypeValeurMajGroupeeClientFournisseurEnum typeValeurUtilise, string kind, ProprieteMajGroupeeClientFournisseurEnum proprieteAModifier)
        {
            // Base row builder. Only ProprieteAModifier is set on the detail, so every value field
            // starts empty until the user or a family copy writes one.
            ListeDetailEntites.Add(new MajGroupeeClientFournisseurDetailUI
                {
                    GroupeId = groupe,
                    Libelle = libelle,
                    TypeValeurUtilise = typeValeurUtilise,
                    Kind = kind,
                    MajGroupeeClientFournisseurValeur = new MajGroupeeClientFournisseurDetail
                    {
                        ProprieteAModifier = proprieteAModifier
                    },
                    TypeTiers = TypeTiers
                });
        }

        /// <summary>
        /// Contruire le détail du filtre ( Construction )
        /// </summary>
        private void AjouterLigneDetail(MajGroupeeClientFournisseurGroupementEnum? groupe, string libelle, TypeValeurMajGroupeeClientFournisseurEnum typeValeurUtilise, string kind, ProprieteMajGroupeeClientFournisseurEnum proprieteAModifier, Guid zoneLibreId)
        {
            // Free-zone builder. ZoneLibreId identifies which zone the row updates, since all
            // free-zone rows share ValeursZonesLibresTiers. Unlike the other builders, this one
            // does not assign TypeTiers on the row.
            ListeDetailEntites.Add(new MajGroupeeClientFournisseurDetailUI
            {
                GroupeId = groupe,
                Libelle = libelle,
                TypeValeurUtilise = typeValeurUtilise,
                Kind = kind,
                MajGroupeeClientFournisseurValeur = new MajGroupeeClientFournisseurDetail
                {
                    ZoneLibreId = zoneLibreId,
                    ProprieteAModifier = proprieteAModifier
                }
            });
        }


        /// <summary>
        /// Donner la couleur des lignes du détail
        /// </summary>
        private void DonnerCouleurLigne()
        {
            // Alternates the two background colours row by row. The same colour is also stored in
            // CouleurFondLigneSauvegardee, separate from CouleurFondLigne, which the family copy
            // later overwrites with the modified colour. The flag is an instance field that is
            // never reset, so a second pass continues the alternation where the last one ended:
            // after an odd number of rows, the next pass starts with FOND2.
            foreach (MajGroupeeClientFournisseurDetailUIView ligne in CurrentItems)
            {
                if (_alternationCouleur)
                {
                    ligne.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_FOND1);
                    ligne.CouleurFondLigneSauvegardee = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_FOND1);
                }
                else
                {
                    ligne.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_FOND2);
                    ligne.CouleurFondLigneSauvegardee = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_FOND2);
                }
                _alternationCouleur = !_alternationCouleur;
            }
        }

		/// <summary>
		/// Méthode qui permet de charger les zones libres
		/// </summary>
		private void ChargerZonesLibres()
		{
			// Free zones come from the tiers general parameters for the module's TypeTiers. A
			// failed result is reported by CheckBusinessResult, and a null value skips everything.
			BusinessResult<ParamGenTiers> result = ServiceProviderHelper<IParamGenTiersService>.Instance.ChargerParamGenTiersEtZonesLibres(TypeTiers);

			if (CheckBusinessResult(result))
			{
				if (result.Value != null)
				{
					foreach (var zoneLibre in result.Value.ListeZonesLibres)
					{
                        MajGroupeeClientFournisseurDetailUI ligneDetail = null;

						// The first zone's row opens the ZonesLibres section. The temporary
						// ligneDetail only carries that group id into AjouterLigneDetail and is
						// never added itself; for every later zone it stays null and the row gets
						// no group id. Any zone sharing the first zone's id would also open the
						// section.
						if (Guid.Equals(zoneLibre.Id, result.Value.ListeZonesLibres.First().Id))
						{
                            ligneDetail = new MajGroupeeClientFournisseurDetailUI()
                            {
                                GroupeId = MajGroupeeClientFournisseurGroupementEnum.ZonesLibres
                            };
						}

						// Each of the four zone types maps to its matching editor. Any other type
						// adds no row, and if the first zone is of such a type, the ZonesLibres
						// group id ends up on no row.
						switch (zoneLibre.TypeZoneLibre)
						{
							case TypeZoneLibreTiersEnum.Liste:
								// Liste zones use the zone-value list as their Kind; the other
								// three types have an empty Kind.
								AjouterLigneDetail(ligneDetail?.GroupeId, zoneLibre.Libelle, TypeValeurMajGroupeeClientFournisseurEnum.ListeModaleUtilisateur, "GC.GestionCom.ValeurZoneLibreListeListe", ProprieteMajGroupeeClientFournisseurEnum.ValeursZonesLibresTiers, zoneLibre.Id);
								break;

							case TypeZoneLibreTiersEnum.Texte:
								AjouterLigneDetail(ligneDetail?.GroupeId, zoneLibre.Libelle, TypeValeurMajGroupeeClientFournisseurEnum.TexteUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.ValeursZonesLibresTiers, zoneLibre.Id);
								break;

							case TypeZoneLibreTiersEnum.Nombre:
								AjouterLigneDetail(ligneDetail?.GroupeId, zoneLibre.Libelle, TypeValeurMajGroupeeClientFournisseurEnum.NombreUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.ValeursZonesLibresTiers, zoneLibre.Id);
								break;

							case TypeZoneLibreTiersEnum.Date:
								AjouterLigneDetail(ligneDetail?.GroupeId, zoneLibre.Libelle, TypeValeurMajGroupeeClientFournisseurEnum.DateUtilisateur, string.Empty, ProprieteMajGroupeeClientFournisseurEnum.ValeursZonesLibresTiers, zoneLibre.Id);
								break;

							default:
								break;
						}
					}
				}
			}
		}

        #endregion
    }
}
