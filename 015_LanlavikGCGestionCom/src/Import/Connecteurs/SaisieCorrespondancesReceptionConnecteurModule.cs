/*
 * Prepares the reception mapping screen for one connector. It takes the rows to be entered for
 * payment modes, countries, VAT and sales units, fills each row's Id and CodeGC from the mappings
 * already stored for that connector, and adds the rows to the current item. InitialiserModule
 * drives the flow: it loads the stored mappings through the connector service, then calls one
 * helper per non-empty list. Each helper switches its section's visibility from Collapsed to
 * Visible. The VAT and sales-unit helpers also load GC reference lists, so that rows with no
 * stored mapping can get a GC code equal to their external identifier. Errors from every load are
 * merged into one BusinessResult, which is checked at the end.
 */
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieCorrespondancesReceptionConnecteur;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ComponentModel;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.GC.Common.Tiers;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Module de gestion de la saisie des correspondances pour les receptions GC
    /// </summary>
    public class SaisieCorrespondancesReceptionConnecteurModule : UIItemModule<CorrespondancesReceptionConnecteurUI, CorrespondancesReceptionConnecteurUIView>
    {
        #region Constructeur
        /// <summary>
        /// Constructeur de SaisieCorrespondancesReceptionConnecteur
        /// </summary>
        public SaisieCorrespondancesReceptionConnecteurModule()
        {
            Manager.Add();
        }
        #endregion


        #region Méthodes
        /// <summary>
        /// Initialiser les listes des correspondances
        /// </summary>
        public void InitialiserModule(CorrespondancesReceptionConnecteurUI correspondancesReceptionConnecteur)
        {
            BusinessResult resultat = new BusinessResult();

            // Stored mappings are looked up by the ConnecteurId of the item passed in, and they
            // serve as the reference for all four lists below.
            BusinessResult<CorrespondancesReceptionConnecteur> donneesCorrespondancesReceptionConnecteur = ServiceProviderHelper<IConnecteurService>.Instance.ChargerCorrespondancesReceptionParConnecteur(correspondancesReceptionConnecteur.CorrespondancesReception.ConnecteurId);

            resultat.Merge(donneesCorrespondancesReceptionConnecteur);

            // If the stored mappings cannot be loaded, no list is filled and every section stays
            // Collapsed; the failure still reaches CheckBusinessResult below.
            if (resultat.IsSuccess)
              {
                // Correspondances modes de règlement
                if (!correspondancesReceptionConnecteur.CorrespondancesReception.ListeCorrespondancesModesReglement.IsNullOrEmpty())
                  {
                    // Remplir les listes existantes
                    InitialiserCorrespondancesModeReglement(correspondancesReceptionConnecteur.CorrespondancesReception.ListeCorrespondancesModesReglement, donneesCorrespondancesReceptionConnecteur.Value.ListeCorrespondancesModesReglement);
                  }

                // correspondances pays
                if (!correspondancesReceptionConnecteur.CorrespondancesReception.ListeCorrespondancesPays.IsNullOrEmpty())
                  {
                    // Remplir les listes existantes
                    InitialiserCorrespondancesPays(correspondancesReceptionConnecteur.CorrespondancesReception.ListeCorrespondancesPays, donneesCorrespondancesReceptionConnecteur.Value.ListeCorrespondancesPays);
                  }

                // correspondances tva
                if (!correspondancesReceptionConnecteur.CorrespondancesReception.ListeCorrespondancesTVA.IsNullOrEmpty())
                  {
                    // Remplir les listes existantes
                    resultat.Merge(InitialiserCorrespondancesTVA(correspondancesReceptionConnecteur.CorrespondancesReception.ListeCorrespondancesTVA, donneesCorrespondancesReceptionConnecteur.Value.ListeCorrespondancesTVA));
                  }

                // correspondances unités de vente
                if (resultat.IsSuccess && !correspondancesReceptionConnecteur.CorrespondancesReception.ListeCorrespondancesUniteVente.IsNullOrEmpty())
                  {
                    // Remplir les listes existantes
                    resultat.Merge(InitialiserCorrespondancesUniteVente(correspondancesReceptionConnecteur.CorrespondancesReception.ListeCorrespondancesUniteVente, donneesCorrespondancesReceptionConnecteur.Value.ListeCorrespondancesUniteVente));
                  }
              }

            // Runs on success and on failure alike, so the caller always gets the merged outcome
            // of every load attempted above.
            CheckBusinessResult(resultat);
        }

        /// <summary>
        /// Initialiser les correspondances pour les modes de règlement
        /// </summary>
        /// <param name="listeCorrespondancesModeReglementAFaire">liste des correspondances à mettre à jour</param>
        /// <param name="listecorrespondancesModeReglementExistantes">liste des correspondances déjà existantes pour ce connecteur</param>
        private void InitialiserCorrespondancesModeReglement(System.Collections.Generic.List<CorrespondanceModeReglementConnecteur> listeCorrespondancesModeReglementAFaire, System.Collections.Generic.List<CorrespondanceModeReglementConnecteur> listecorrespondancesModeReglementExistantes)
        {
            // Payment-mode rows are matched on LibelleExterne, while the three other kinds are
            // matched on IdentifiantExterne.
            foreach (CorrespondanceModeReglementConnecteur correspondanceModeReglement in listeCorrespondancesModeReglementAFaire)
            {
                // The comparison ignores case, so an incoming "cb" matches a stored "CB". If
                // several stored rows match, FirstOrDefault keeps the first one.
                CorrespondanceModeReglementConnecteur correspondanceExistante = listecorrespondancesModeReglementExistantes.FirstOrDefault(x => string.Equals(x.LibelleExterne, correspondanceModeReglement.LibelleExterne, System.StringComparison.OrdinalIgnoreCase));
                if (correspondanceExistante != null)
                {
                    // Copying the stored Id makes the row refer to the existing mapping rather
                    // than a new one. A row with no match keeps the Id and CodeGC it arrived with.
                    correspondanceModeReglement.Id = correspondanceExistante.Id;
                    correspondanceModeReglement.CodeGC = correspondanceExistante.CodeGC;
                }
            }

            // Every incoming row is added to the current item's list, matched or not; only matched
            // rows have been changed.
            CurrentItem.CorrespondancesReception.ListeCorrespondancesModesReglement.AddRangeEntity(listeCorrespondancesModeReglementAFaire);

            // Shows the payment-mode section; it stays Collapsed when InitialiserModule skips this
            // method for an empty list.
            VisibiliteCorrespondancesModesReglement = Visibility.Visible;
        }

        /// <summary>
        /// Initialiser les correspondances pour les pays
        /// </summary>
        /// <param name="listeCorrespondancesPaysAFaire">liste de correspondances à mettre à jour</param>
        /// <param name="listeCorrespondancesPaysExistantes">liste de correspondances pays déjà existantes pour ce connecteur</param>
        private void InitialiserCorrespondancesPays(System.Collections.Generic.List<CorrespondancePaysConnecteur> listeCorrespondancesPaysAFaire, System.Collections.Generic.List<CorrespondancePaysConnecteur> listeCorrespondancesPaysExistantes)
        {
            foreach (CorrespondancePaysConnecteur correspondancePays in listeCorrespondancesPaysAFaire)
            {
                // Same case-insensitive, first-match rule as for payment modes, but keyed on
                // IdentifiantExterne.
                CorrespondancePaysConnecteur correspondanceExistante = listeCorrespondancesPaysExistantes.FirstOrDefault(x => string.Equals(x.IdentifiantExterne, correspondancePays.IdentifiantExterne, System.StringComparison.OrdinalIgnoreCase));
                if (correspondanceExistante != null)
                {
                    correspondancePays.Id = correspondanceExistante.Id;
                    correspondancePays.CodeGC = correspondanceExistante.CodeGC;
                }
            }

            CurrentItem.CorrespondancesReception.ListeCorrespondancesPays.AddRangeEntity(listeCorrespondancesPaysAFaire);

            VisibiliteCorrespondancesPays = Visibility.Visible;
        }

        /// <summary>
        /// Initialiser les correspondances pour les tva
        /// </summary>
        /// <param name="listeCorrespondancesTVAAFaire">liste de correspondances à mettre à jour</param>
        /// <param name="listeCorrespondancesTVAExistantes">liste de correspondances tva déjà existantes pour ce connecteur</param>
        private BusinessResult InitialiserCorrespondancesTVA(System.Collections.Generic.List<CorrespondanceTVAConnecteur> listeCorrespondancesTVAAFaire, System.Collections.Generic.List<CorrespondanceTVAConnecteur> listeCorrespondancesTVAExistantes)
        {
            BusinessResult resultat = new BusinessResult();

            // Récupérer les données TVA de l'entreprise
            BusinessResult<CriteresListeTva> donneesCriteresTVA = DonnerCritereTVA();
            // VAT criteria depend on the billing company and the fiscal year, so a failure there
            // stops the VAT step before any row is touched.
            resultat.Merge(donneesCriteresTVA);

            if (resultat.IsSuccess)
              {
                // The GC VAT list is read with the criteria built by DonnerCritereTVA; it is
                // needed only for rows that have no stored mapping.
                BusinessResult<System.Collections.Generic.List<TaxeValeurAjoutee>> listeTVA = this.InstanceFor<TvaBusinessDataProvider>(TvaBusinessDataProvider.DefaultDescription).LireListeTva(donneesCriteresTVA.Value);
                resultat.Merge(listeTVA);

                // On a failed VAT read nothing is added and the section stays Collapsed; the
                // failure is returned to InitialiserModule.
                if (resultat.IsSuccess)
                {
                    foreach (CorrespondanceTVAConnecteur correspondanceTVA in listeCorrespondancesTVAAFaire)
                    {
                        // A stored mapping takes priority; the GC VAT list is consulted only in
                        // the else branch.
                        CorrespondanceTVAConnecteur correspondanceExistante = listeCorrespondancesTVAExistantes.FirstOrDefault(x => string.Equals(x.IdentifiantExterne, correspondanceTVA.IdentifiantExterne, System.StringComparison.OrdinalIgnoreCase));
                        if (correspondanceExistante != null)
                        {
                            correspondanceTVA.Id = correspondanceExistante.Id;
                            correspondanceTVA.CodeGC = correspondanceExistante.CodeGC;
                        }
                        else
                        {
                            // Fallback: a GC tax whose Code equals the external identifier,
                            // ignoring case, is proposed as CodeGC. For example, external "x1"
                            // with a GC code "X1" gives CodeGC "X1", in the GC casing. The Id is
                            // left unchanged.
                            TaxeValeurAjoutee tvaGCResultat = listeTVA == null ? null : listeTVA.Value.FirstOrDefault(x => string.Equals(x.Code, correspondanceTVA.IdentifiantExterne, System.StringComparison.OrdinalIgnoreCase));
                            if(tvaGCResultat != null)
                            {
                                correspondanceTVA.CodeGC = tvaGCResultat.Code;
                            }
                        }
                    }

                    // Rows are added only after the whole loop has run, so the list receives every
                    // row in its final state.
                    CurrentItem.CorrespondancesReception.ListeCorrespondancesTVA.AddRangeEntity(listeCorrespondancesTVAAFaire);

                    VisibiliteCorrespondancesTVA = Visibility.Visible;
                }
              }

            // Returning the result rather than checking it here lets InitialiserModule merge it
            // and decide whether to go on to sales units.
            return resultat;
        }

        /// <summary>
        /// Initialiser les correspondances pour les unités de vente
        /// </summary>
        /// <param name="listeCorrespondancesUniteVenteAFaire">liste de correspondances à mettre à jour</param>
        /// <param name="listeCorrespondancesUniteVenteExistantes">liste de correspondances unités de vente déjà existantes pour ce connecteur</param>
        private BusinessResult InitialiserCorrespondancesUniteVente(System.Collections.Generic.List<CorrespondanceUniteVenteConnecteur> listeCorrespondancesUniteVenteAFaire, System.Collections.Generic.List<CorrespondanceUniteVenteConnecteur> listeCorrespondancesUniteVenteExistantes)
        {
            BusinessResult resultat = new BusinessResult();

            // Récupérer les unité de vente GC
            BusinessResult<System.Collections.Generic.IEnumerable<UniteVente>> uDVsGC = InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).UniteVenteUIService.DonnerListe();
            resultat.Merge(uDVsGC);

            // If the sales units cannot be loaded, no row is matched or added and the section
            // stays Collapsed.
            if (resultat.IsSuccess)
              {
                foreach (CorrespondanceUniteVenteConnecteur correspondanceUniteVente in listeCorrespondancesUniteVenteAFaire)
                  {
                    CorrespondanceUniteVenteConnecteur correspondanceExistante = listeCorrespondancesUniteVenteExistantes.FirstOrDefault(x => string.Equals(x.IdentifiantExterne, correspondanceUniteVente.IdentifiantExterne, System.StringComparison.OrdinalIgnoreCase));
                    if (correspondanceExistante != null)
                      {
                        correspondanceUniteVente.Id = correspondanceExistante.Id;
                        correspondanceUniteVente.CodeGC = correspondanceExistante.CodeGC;
                      }
                    else
                    {
                        // As for VAT, a GC unit whose Code equals the external identifier,
                        // ignoring case, supplies CodeGC when no stored mapping exists.
                        UniteVente uniteVenteResultat = uDVsGC.Value.FirstOrDefault(x => string.Equals(x.Code, correspondanceUniteVente.IdentifiantExterne, System.StringComparison.OrdinalIgnoreCase));
                        if (uniteVenteResultat != null)
                        {
                            correspondanceUniteVente.CodeGC = uniteVenteResultat.Code;
                        }
                    }
                  }

                // Every row is added to the current item's list, matched or not, and the section
                // is then made visible.
                CurrentItem.CorrespondancesReception.ListeCorrespondancesUniteVente.AddRangeEntity(listeCorrespondancesUniteVenteAFaire);

                VisibiliteCorrespondancesUniteVente = Visibility.Visible;
              }

            return resultat;
        }

        /// <summary>
        /// Assigner les données afin de remplir la liste TVA
        /// </summary>
        private BusinessResult<CriteresListeTva> DonnerCritereTVA()
        {
            // The result starts with no Value; Value is set only when both the billing company and
            // the fiscal year are found.
            BusinessResult<CriteresListeTva> donneesCriteresTVA = new BusinessResult<CriteresListeTva>();

            // Chargement de EntrepriseFacturante à partir de la Société de l'InfosDossierUIContext 
            BusinessResult<EntrepriseFacturante> entrepriseFacturante = InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId);

            donneesCriteresTVA.Merge(entrepriseFacturante);

            // CheckBusinessResult is used here as a condition. A success with a null company skips
            // the rest and returns without a Value.
            if (CheckBusinessResult(donneesCriteresTVA) && entrepriseFacturante.Value != null)
            {
                // Chargement de l'exercice courant à partir de la date du contexte d'appli
                BusinessResult<ExoComptaSocie> exercice = InstanceFor<ExoComptaSocieUIService>(ExoComptaSocieUIService.DefaultDescription).DonnerExerciceADateOuDernierExerciceOuvert(entrepriseFacturante.Value.Dossier.Code, Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail);
                donneesCriteresTVA.Merge(exercice);

                if (CheckBusinessResult(donneesCriteresTVA) && exercice.Value != null)
                {
                    // The criteria combine the fiscal year, the company, the working date used as
                    // reference date, TVAEtalon set to true and sales-type VAT.
                    CriteresListeTva criteresListeTVA = new CriteresListeTva();
                    criteresListeTVA.Exercice = exercice.Value;
                    criteresListeTVA.Societe = entrepriseFacturante.Value;
                    criteresListeTVA.DateReference = Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail;
                    criteresListeTVA.TVAEtalon = true;
                    criteresListeTVA.TypeTva = TypeTVA.Vente;

                    donneesCriteresTVA.Value = criteresListeTVA;
                }
            }

            // All load errors are merged into this result, so the caller sees them through
            // IsSuccess.
            return donneesCriteresTVA;
        }
        #endregion

        #region Propriétés
        /// <summary>
        /// Visibilité de la liste des correspondances des modes de règlement
        /// </summary>
        public Visibility VisibiliteCorrespondancesModesReglement
        {
            // Read through the registered view property, whose default is Collapsed until an
            // Initialiser method sets it to Visible.
            get { return GetValue(VisibiliteCorrespondancesModesReglementProperty); }
            set { SetValue(VisibiliteCorrespondancesModesReglementProperty, value); }
        }
        /// <summary>
        /// Registered under the property name with Collapsed as its default, so the payment-mode
        /// section is hidden until InitialiserCorrespondancesModeReglement runs.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<CorrespondancesReceptionConnecteurUI>>.ViewValueProperty<SaisieCorrespondancesReceptionConnecteurModule, Visibility> VisibiliteCorrespondancesModesReglementProperty = new ViewBase<ItemOfEntity<CorrespondancesReceptionConnecteurUI>>.ViewValueProperty<SaisieCorrespondancesReceptionConnecteurModule, Visibility>(nameof(VisibiliteCorrespondancesModesReglement), Visibility.Collapsed);

        /// <summary>
        /// Visibilité de la liste des correspondances des pays
        /// </summary>
        public Visibility VisibiliteCorrespondancesPays
        {
            get { return GetValue(VisibiliteCorrespondancesPaysProperty); }
            set { SetValue(VisibiliteCorrespondancesPaysProperty, value); }
        }
        /// <summary>
        /// Default Collapsed; only InitialiserCorrespondancesPays sets it to Visible.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<CorrespondancesReceptionConnecteurUI>>.ViewValueProperty<SaisieCorrespondancesReceptionConnecteurModule, Visibility> VisibiliteCorrespondancesPaysProperty = new ViewBase<ItemOfEntity<CorrespondancesReceptionConnecteurUI>>.ViewValueProperty<SaisieCorrespondancesReceptionConnecteurModule, Visibility>(nameof(VisibiliteCorrespondancesPays), Visibility.Collapsed);

        /// <summary>
        /// Visibilité de la liste des correspondances des Tva
        /// </summary>
        public Visibility VisibiliteCorrespondancesTVA
        {
            get { return GetValue(VisibiliteCorrespondancesTVAProperty); }
            set { SetValue(VisibiliteCorrespondancesTVAProperty, value); }
        }
        /// <summary>
        /// Default Collapsed; set to Visible only after the VAT list has been read successfully.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<CorrespondancesReceptionConnecteurUI>>.ViewValueProperty<SaisieCorrespondancesReceptionConnecteurModule, Visibility> VisibiliteCorrespondancesTVAProperty = new ViewBase<ItemOfEntity<CorrespondancesReceptionConnecteurUI>>.ViewValueProperty<SaisieCorrespondancesReceptionConnecteurModule, Visibility>(nameof(VisibiliteCorrespondancesTVA), Visibility.Collapsed);

        /// <summary>
        /// Visibilité de la liste des correspondances des unités de vente
        /// </summary>
        public Visibility VisibiliteCorrespondancesUniteVente
        {
            get { return GetValue(VisibiliteCorrespondancesUniteVenteProperty); }
            set { SetValue(VisibiliteCorrespondancesUniteVenteProperty, value); }
        }
        /// <summary>
        /// Default Collapsed; set to Visible only after the GC sales units have been loaded
        /// successfully.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<CorrespondancesReceptionConnecteurUI>>.ViewValueProperty<SaisieCorrespondancesReceptionConnecteurModule, Visibility> VisibiliteCorrespondancesUniteVenteProperty = new ViewBase<ItemOfEntity<CorrespondancesReceptionConnecteurUI>>.ViewValueProperty<SaisieCorrespondancesReceptionConnecteurModule, Visibility>(nameof(VisibiliteCorrespondancesUniteVente), Visibility.Collapsed);

        #endregion
    }
}
