/*
 * Builds the two line lists behind a justification report that sets commercial stock (the "Gc"
 * fields) against the material accounting registers (the "Registre" fields): one list of
 * end-of-period stock balances, one of individual movements. ChargerDonneeStock and
 * ChargerDonneeMvt follow the same path. They resolve the fiscal exercise and stock settings, load
 * and filter commercial stock items into report lines, then pull register lines from the DRM
 * printing service and attach each one to a matching report line or create a new one. A final pass
 * converts volumes to the chosen unit, flags gaps, builds numbered reason labels, filters and
 * sorts with ComparerStock or ComparerMvt. Each step merges its service outcome into one shared
 * BusinessResult, and most later steps run only while it is still a success.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Stock.ImpressionStock;
using Lanlavik.ServiceModel;
using FamilleProduit = Lanlavik.GC.GestionCom.Produits;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// The only state is the lazily created object context, so the two public Charger methods share
    /// nothing else and can be called in any order on one instance.
    /// </summary>
    public class JustifGcComptaMatTraitement
    {
        #region Constantes

        /// <summary>
        /// Resource key prefix; ChargerDonneeMvt appends ".ImpMvtDegreDifferentFmt" or
        /// ".ImpEcartLe" to it to fetch the formatted texts placed in movement reason labels.
        /// </summary>
        private const string JUSTIFICATIONFORM_RESX = "GestionCom.Stock.JustificationStockGcComptaMatForm";

        #endregion

        #region Champs privés

        //Le contexte de l'objet est créé lors du premier accès.
        private Lanlavik.ComponentModel.ObjectContext _context;

        #endregion
        #region Implémentation de IObjectProvider

        /// <summary>
        /// Retourne l'instance d'un objet de l'architecture qui correspond à la description passée en argument.
        /// </summary>
        /// <typeparam name="T">Interface de l'objet à instancier. Doit dériver de IObject.</typeparam>
        /// <param name="description">Description de l'instance recherchée.</param>
        /// <returns>Une instance de l'interface correspondant à la description.</returns>
        public T InstanceFor<T>(Lanlavik.ComponentModel.IObjectDescription<T> description) where T : class
        {
            // Every service and data provider used by the class is obtained through here, so all
            // of them come from the single context held in _context rather than from a new one per
            // call.
            return ((Lanlavik.ComponentModel.IObjectProvider)Context).InstanceFor<T>(description);
        }

        /// <summary>
        /// Contexte de l'objet lors de son instanciation.
        /// </summary>
        private Lanlavik.ComponentModel.ObjectContext Context
        {
            // Built on first read with this instance passed to its constructor, then reused for
            // every later InstanceFor call on the same instance.
            get
            {
                if (_context == null)
                {
                    _context = new Lanlavik.ComponentModel.ObjectContext(this);
                }
                return _context;
            }
        }


        #endregion

        #region Fonctions privées
        /// <summary>
        /// Finds the material accounting exercise covering dtFinDeclaration for the fiscal entity
        /// entrFiscId. The chain is fiscal entity, then its billing company through SocieteId, then
        /// the exercise looked up by the company's dossier code at that date. It returns null when
        /// the entity is not found, when DRMRules.ComptaMatSurExoCompta rejects its campaign
        /// periodicity, or when any step fails; failures are reported only through br, which is
        /// always assigned.
        /// </summary>
        private ExoComptaMat ExoComptaNegociant(Guid entrFiscId, DateTime dtFinDeclaration, out BusinessResult br)
        {
            br = new BusinessResult();
            ExoComptaMat exo = null;

            BusinessResult resultat;
            EntrFisc entrFisc = ServiceProviderHelper<IEntrFiscService>.Instance.ChargerEntrFiscParId(entrFiscId, out resultat);
            br.Merge(resultat);

            if (br.IsSuccess && entrFisc != null)
            {
                // For periodicities not tied to an accounting exercise exo stays null, and the
                // callers pass that null on to the DRM service unchanged.
                if (DRMRules.ComptaMatSurExoCompta(entrFisc.PeriodiciteCampagne))
                {
                    BusinessResult<EntrepriseFacturante> entrepriseFacturante = ServiceProviderHelper<IEntrepriseFacturanteService>.Instance.ChargerEntrepriseFacturanteParId(entrFisc.SocieteId);
                    br.Merge(resultat);

                    if (br.IsSuccess && entrepriseFacturante.Value != null)
                    {
                        BusinessResult<ExoComptaMat> exoCompta = InstanceFor<ExoComptaSocieUIService>(ExoComptaSocieUIService.DefaultDescription).DonnerExerciceComptaMatADate(entrepriseFacturante.Value.Dossier.Code, dtFinDeclaration);
                        br.Merge(exoCompta);

                        // Value is taken only on success; on failure exo stays null and the error
                        // travels to the caller in br.
                        if (br.IsSuccess)
                        {
                            exo = exoCompta.Value;
                        }
                    }
                }
            }

            return exo;
        }

        /// <summary>
        /// Comparison used by iterations.Sort in ChargerDonneeMvt. It returns at the first key that
        /// differs, so each key only breaks ties of the keys before it. Holding right, direction
        /// and movement type apply to every line; because the method returns as soon as types
        /// differ, the product or capsule branch is reached only when both lines share that type,
        /// which is why the branch tests element1 alone. Product lines then use commercialisation
        /// rank, VA order, optional degree and size, product, vintage, size, date, fiscal state,
        /// depot and unit; capsule lines use capsule type, colour, size, product, depot and unit.
        /// </summary>
        private int ComparerMvt(JustifGcComptaMatMvt element1, JustifGcComptaMatMvt element2)
        {
            // Stays 0 when every key ties, and for lines whose type is neither product nor capsule
            // once the shared keys tie.
            int resultatTri = 0;

            #region je dois trier les résultats dans l'ordre suivant :
            // 1. detention
            // 2. type mouvement : Produit/capsule
            // 3 essentiellement pour tri mouvement
            //   a) type commercialisation DRM : Comptamat produit/ CNI
            //   b) Select Case indVinAlc.AggPriClas   
            //8. Centilisation: Croissant
            // 9. date quelque soit ActiveForm.AffichageRegistre
            // 10. Type Produit : Etat Fiscal
            // 11. Depot
            // 12. Unite de Stock : Quantite / Hectolitre / Litre Alcool pur


            // 1. detention
            resultatTri = StringHelperGc.CompareNullable(element1.DetentionDroit, element2.DetentionDroit);
            if (resultatTri != 0)
                return resultatTri;

            // 2.  type mouvement
            resultatTri = element1.SensMvt.CompareTo(element2.SensMvt);
            if (resultatTri != 0)
                return resultatTri;

            // 3.  type mouvement
            resultatTri = element1.TypeMouvement.CompareTo(element2.TypeMouvement);
            if (resultatTri != 0)
                return resultatTri;

            if (element1.TypeMouvement == ParametreCst.MvtComptaMatType.Produit)
            {
                // Ranks from TriTypeCommercialisation are compared rather than raw enum values: a
                // CNI line (50) sorts after a standard sale line (10) and before an unknown one
                // (99).
                int triOrdrecommercialisation = TriTypeCommercialisation(element1.TypeCommercialisationComptamatADate);
                resultatTri = triOrdrecommercialisation.CompareTo(TriTypeCommercialisation(element2.TypeCommercialisationComptamatADate));
                if (resultatTri != 0)
                    return resultatTri;

                // 3.  type commercialisation
                triOrdrecommercialisation = element1.VinAlcOrdreTri;
                resultatTri = triOrdrecommercialisation.CompareTo(element2.VinAlcOrdreTri);
                if (resultatTri != 0)
                    return resultatTri;

                // 4. Degré RCA
                if (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
                {
                    // The degree key applies only when PossedeModuleRegistreDeCaveAutonomeActif is
                    // set; otherwise lines with different degrees fall through to the later keys.
                    double degre = element1.DegreRCAAlcool;
                    resultatTri = degre.CompareTo(element2.DegreRCAAlcool);
                    if (resultatTri != 0)
                        return resultatTri;
                }

                // 5. centilisation : Uniquement si produit Embouteillé
                if (InfosDossierUIContext.DefaultContext.ContexteVersInfoDossier().EstRegistreDeCave)
                {
                    // The size key at this position applies only when the dossier reports
                    // EstRegistreDeCave; the later size key applies in every case.
                    decimal centil = element1.Centilisation;
                    resultatTri = centil.CompareTo(element2.Centilisation);
                    if (resultatTri != 0)
                        return resultatTri;
                }

                // 5. Produits
                resultatTri = StringHelperGc.CompareNullable(element1.ProduitCode, element2.ProduitCode);
                if (resultatTri != 0)
                    return resultatTri;

                // 7. Millesime
                resultatTri = StringHelperGc.CompareNullable(element1.MillesimeCode, element2.MillesimeCode);
                if (resultatTri != 0)
                    return resultatTri;
                // 09. Centilisation
                decimal centilisation = element1.Centilisation;
                resultatTri = centilisation.CompareTo(element2.Centilisation);
                if (resultatTri != 0)
                    return resultatTri;

                // 10. Date quelque soit ActiveForm.AffichageRegistre
                if (element1.RegistreDateMvt != null && element2.RegistreDateMvt != null)
                    resultatTri = element1.RegistreDateMvt.Value.CompareTo(element2.RegistreDateMvt.Value);
                else if (element1.GcDateMvt != null && element2.GcDateMvt != null)
                    resultatTri = element1.GcDateMvt.Value.CompareTo(element2.GcDateMvt.Value);
                else if (element1.RegistreDateMvt != null)
                    resultatTri = 1;
                else if (element2.RegistreDateMvt != null)
                    resultatTri = -1;
                else if (element1.GcDateMvt != null)
                    resultatTri = 1;
                else if (element2.GcDateMvt != null)
                    resultatTri = -1;

                // In the date chain above, register dates are compared when both lines have one,
                // else commercial dates when both have one. Otherwise a line holding a register
                // date, then one holding a commercial date, sorts after the other: element1 with
                // only a register date against element2 with only a commercial date gives 1. With
                // no date on either side resultatTri keeps the 0 left by the previous key.
                if (resultatTri != 0)
                    return resultatTri;

                // 11. Etat Fiscal
                resultatTri = StringHelperGc.CompareNullable(element1.EtatFiscal, element2.EtatFiscal);
                if (resultatTri != 0)
                    return resultatTri;

                // 13. Depot
                resultatTri = StringHelperGc.CompareNullable(element1.GcDepotCode, element2.GcDepotCode);
                if (resultatTri != 0)
                    return resultatTri;

                // 14. Unité de stock
                resultatTri = StringHelperGc.CompareNullable(element1.GcUniteStock, element2.GcUniteStock);
            }
            // Gestion des capsules 
            else if (element1.TypeMouvement == ParametreCst.MvtComptaMatType.Capsule)
            {
                // 4. Type capsule
                resultatTri = element1.TypeCapsule.CompareTo(element2.TypeCapsule);
                if (resultatTri != 0)
                    return resultatTri;

                // 5. Couleur capsule
                resultatTri = StringHelperGc.CompareNullable(element1.CouleurCapsule, element2.CouleurCapsule);
                if (resultatTri != 0)
                    return resultatTri;

                // 6. Centilisation
                decimal centilisation = element1.Centilisation;
                resultatTri = centilisation.CompareTo(element2.Centilisation);
                if (resultatTri != 0)
                    return resultatTri;

                // 7. Produits
                resultatTri = StringHelperGc.CompareNullable(element1.ProduitCode, element2.ProduitCode);
                if (resultatTri != 0)
                    return resultatTri;


                // 11. Depot
                resultatTri = StringHelperGc.CompareNullable(element1.GcDepotCode, element2.GcDepotCode);
                if (resultatTri != 0)
                    return resultatTri;

                // 12. Unité de stock
                resultatTri = StringHelperGc.CompareNullable(element1.GcUniteStock, element2.GcUniteStock);
            }

            return resultatTri;

            #endregion
        }

        /// <summary>
        /// Maps a commercialisation type to its sort rank, shared by both comparers: any value
        /// other than the three listed gets 0 and sorts first, then StandardVente (10), CNI (50),
        /// and Inconnu (99) last.
        /// </summary>
        private static int TriTypeCommercialisation(StockCst.TypeCommercialisation typeCommercialisationId)
        {
            switch (typeCommercialisationId)
            {
                case StockCst.TypeCommercialisation.Inconnu:
                    return 99;
                case StockCst.TypeCommercialisation.StandardVente:
                    return 10;
                case StockCst.TypeCommercialisation.CNI:
                    return 50;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Comparison for iterations.Sort in ChargerDonneeStock, on the same first-difference
        /// pattern as ComparerMvt but with no date key. TypeMouvement is a string data value on
        /// stock lines, so types are compared as text and the branch is chosen by comparing
        /// element1 against EnumHelper.GetDataValue of the enum. Product lines also separate
        /// EstAppellationChampenoiseLoge before the VA order.
        /// </summary>
        private int ComparerStock(JustifGcComptaMatStock element1, JustifGcComptaMatStock element2)
        {
            int resultatTri = 0;

            #region je dois trier les résultats dans l'ordre suivant :
            // 1. detention
            // 2. type mouvement : Produit/capsule
            // 3 essentiellement pour tri mouvement
            //   a) type commercialisation DRM : Comptamat produit/ CNI
            //   b) Select Case indVinAlc.AggPriClas   
            //8. Centilisation: Croissant
            // 10. Type Produit : Etat Fiscal
            // 11. Depot
            // 12. Unite de Stock : Quantite / Hectolitre / Litre Alcool pur


            // 1. detention
            resultatTri = StringHelperGc.CompareNullable(element1.DetentionDroit, element2.DetentionDroit);
            if (resultatTri != 0)
                return resultatTri;

            // 2.  type mouvement

            resultatTri = StringHelperGc.CompareNullable(element1.TypeMouvement, element2.TypeMouvement);
            if (resultatTri != 0)
                return resultatTri;

            // Product branch keys: commercialisation rank, champenoise flag, VA order, optional
            // degree and size, product, vintage, size, fiscal state, depot and stock unit.
            if (element1.TypeMouvement == EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Produit))
            {
                // 3. type commercialisation

                resultatTri = TriTypeCommercialisation(element1.TypeCommercialisationComptamatADate).CompareTo(TriTypeCommercialisation(element2.TypeCommercialisationComptamatADate));
                if (resultatTri != 0)
                    return resultatTri;

                //3.
                resultatTri = element1.EstAppellationChampenoiseLoge.CompareTo(element2.EstAppellationChampenoiseLoge);
                // bool.CompareTo puts false before true, so lines without the champenoise flag
                // come first.
                if (resultatTri != 0)
                    return resultatTri;

                //3.
                resultatTri = element1.VinAlcOrdreTri.CompareTo(element2.VinAlcOrdreTri);
                if (resultatTri != 0)
                    return resultatTri;

                // 4. Degré RCA
                if (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
                {
                    resultatTri = element1.DegreRCAAlcool.CompareTo(element2.DegreRCAAlcool);
                    if (resultatTri != 0)
                        return resultatTri;
                }

                // 5. centilisation : Uniquement si produit Embouteillé
                if (InfosDossierUIContext.DefaultContext.ContexteVersInfoDossier().EstRegistreDeCave)
                {
                    resultatTri = element1.Centilisation.CompareTo(element2.Centilisation);
                    if (resultatTri != 0)
                        return resultatTri;
                }

                // 5. Produits
                resultatTri = StringHelperGc.CompareNullable(element1.ProduitCode, element2.ProduitCode);
                if (resultatTri != 0)
                    return resultatTri;

                // 7. Millesime
                resultatTri = StringHelperGc.CompareNullable(element1.MillesimeCode, element2.MillesimeCode);
                if (resultatTri != 0)
                    return resultatTri;
                // 09. Centilisation
                resultatTri = element1.Centilisation.CompareTo(element2.Centilisation);
                if (resultatTri != 0)
                    return resultatTri;

                //11. Etat Fiscal

                resultatTri = StringHelperGc.CompareNullable(element1.EtatFiscal, element2.EtatFiscal);
                if (resultatTri != 0)
                    return resultatTri;


                // 13. Depot
                resultatTri = StringHelperGc.CompareNullable(element1.GcDepotCode, element2.GcDepotCode);
                if (resultatTri != 0)
                    return resultatTri;

                // 14. Unité de stock
                resultatTri = StringHelperGc.CompareNullable(element1.GcUniteStock, element2.GcUniteStock);
            }
            // Gestion des capsules 
            else if (element1.TypeMouvement == EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Capsule))
            {
                // 4. Type capsule
                resultatTri = element1.TypeCapsule.CompareTo(element2.TypeCapsule);
                if (resultatTri != 0)
                    return resultatTri;

                // 5. Couleur capsule
                resultatTri = StringHelperGc.CompareNullable(element1.CouleurCapsule, element2.CouleurCapsule);
                if (resultatTri != 0)
                    return resultatTri;

                // 6. Centilisation
                resultatTri = element1.Centilisation.CompareTo(element2.Centilisation);
                if (resultatTri != 0)
                    return resultatTri;

                // 7. Produits
                resultatTri = StringHelperGc.CompareNullable(element1.ProduitCode, element2.ProduitCode);
            }

            // Capsule stock lines stop at the product code; depot and unit are not keys here,
            // unlike in ComparerMvt.
            return resultatTri;

            #endregion
        }

        /// <summary>
        /// Picks the depot used to choose among several report lines that match one register line.
        /// It reads the fiscal entity, its billing company, then the visible company depots,
        /// keeping only those of parametres.EntrFiscId. With two or more it returns the first
        /// visible depot whose code equals the company's dossier code, ignoring case, otherwise the
        /// last visible one in list order: visible A and B with no match give B. With zero or one
        /// depot, or on failure, it returns null. Outcomes merge into the caller's br.
        /// </summary>
        private string DeterminerCodeDepotParDefaut(JustifGcComptaMatParametresImpression parametres, BusinessResult br)
        {
            BusinessResult resultat;
            string depotCodeParDefaut = null;
            EntrFisc entrFiscClient = null;
            // Every lookup runs only while br is still a success, so a failure already in the
            // caller's br skips them all and returns null.
            if (br.IsSuccess)
            {
                //Récupérer l'Entrepise fiscale du client
                entrFiscClient = InstanceFor<EntrFiscUIService>(EntrFiscUIService.DefaultDescription).DonnerElement(parametres.EntrFiscId, out resultat);
                br.Merge(resultat);
            }

            EntrepriseFacturante entrepriseFacturanteClient = null;
            if (br.IsSuccess && entrFiscClient != null)
            {
                //Récupérer l'entreprise facturante du client
                entrepriseFacturanteClient = InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(entrFiscClient.SocieteId, out resultat);
                br.Merge(resultat);
            }

            List<DepotSociete> lstDepotsSocietesClient = null;
            if (br.IsSuccess && entrepriseFacturanteClient != null)
            {
                //Liste des dépots des sociétés de l'entreprise facturante du client
                //tous les dépots ont même année fiscale ...pour le moment
                lstDepotsSocietesClient = InstanceFor<DepotSocieteUIService>(DepotSocieteUIService.DefaultDescription).DonnerListeVisible(out resultat).ToList();
                br.Merge(resultat);

                // Only depots attached to the requested fiscal entity are kept; a single remaining
                // depot leaves the result null, and callers then fall back to the first matching
                // line.
                lstDepotsSocietesClient.RemoveAll(ds => !ds.EntrFiscId.IsEqual(parametres.EntrFiscId));

                //Si 2 dépots ou plus
                if (br.IsSuccess && lstDepotsSocietesClient.Count > 1)
                {
                    Depot dp;

                    foreach (DepotSociete dpSoc in lstDepotsSocietesClient)
                    {
                        dp = InstanceFor<DepotUIService>(DepotUIService.DefaultDescription).DonnerElement(dpSoc.DepotId, out resultat);
                        br.Merge(resultat);

                        // A failed depot read ends the scan, returning whatever visible code was
                        // found so far.
                        if (!br.IsSuccess)
                            break;

                        // A visible depot whose code matches the dossier code wins at once; the
                        // break keeps later depots from overriding it.
                        if (string.Equals(dp.Code, entrepriseFacturanteClient.Dossier.Code, StringComparison.OrdinalIgnoreCase) && dp.Visibilite)
                        {
                            depotCodeParDefaut = dp.Code;
                            break;
                        }
                        else
                        {
                            if (dp.Visibilite)
                            {
                                // Without a code match each visible depot overwrites the previous
                                // candidate, so the last one seen remains.
                                depotCodeParDefaut = dp.Code;
                            }
                        }
                    }
                }
            }
            return depotCodeParDefaut;
        }
        /// <summary>
        /// Tells whether capsules of typeCapsule must be removed from the register lines. It is
        /// true when the entity's payment mode for that type, from EntrFiscRules.PaiementCapsule,
        /// is Suspendu while CapsStockPhyAppo is false, or is any other mode while CapsStockPhyAppo
        /// is true; in short, when "mode is Suspendu" and the flag disagree. Mode Suspendu with the
        /// flag true gives false, so those capsules stay. Lookup outcomes merge into the caller's
        /// br.
        /// </summary>
        private bool EstSortieCapsuleIncompatible(Guid entrFiscId, ParametreCst.TypeCapsuleEnum typeCapsule, BusinessResult br)
        {
            BusinessResult retour;
            ParametreComptaMatDataProvider parametreDataProvider = InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription);

            EntrFisc entrFisc = parametreDataProvider.EntrFiscUIService.DonnerElement(entrFiscId, out retour);
            br.Merge(retour);

            ParamStock paramStock = InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).ParamStockUIService.DonnerElement(out retour);
            br.Merge(retour);

            return (EntrFiscRules.PaiementCapsule(typeCapsule, entrFisc).Value == ParametreCst.ModePaieCapsEnum.Suspendu && paramStock.CapsStockPhyAppo == false) || (EntrFiscRules.PaiementCapsule(typeCapsule, entrFisc).Value != ParametreCst.ModePaieCapsEnum.Suspendu && paramStock.CapsStockPhyAppo == true);
        }

        /// <summary>
        /// Tells whether a register line must also match on RCA degree. The value is set only when
        /// PossedeModuleRegistreDeCaveAutonomeActif is on, typeMvtProduit equals the product data
        /// value ignoring case, and estLoge is true; callers pass true when the line's container
        /// type is EnVrac. Then the VA record is read and VinAlcRules.EstConcerneParAlcoolPur
        /// decides. A failed read returns the merged error before Value is set.
        /// </summary>
        private Lanlavik.Data.BusinessResult<bool> EstLigneConcerneeDegreRCA(string typeMvtProduit, bool estLoge, Guid? vinAlcId)
        {
            Lanlavik.Data.BusinessResult<bool> resultat = new Lanlavik.Data.BusinessResult<bool>();
            if (((InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif && string.Equals(typeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Produit), StringComparison.OrdinalIgnoreCase)) && estLoge))
            {
                // vinAlcId.Value throws InvalidOperationException when the id is null, so this
                // branch relies on product register lines carrying a VA id.
                Lanlavik.Data.BusinessResult<VinAlc> resultatVaLg = InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).DonnerElement(vinAlcId.Value);
                resultat.Merge(resultatVaLg);
                if (!resultat.IsSuccess)
                    return resultat;

                resultat.Value = VinAlcRules.EstConcerneParAlcoolPur(resultatVaLg.Value.TypeVinAlcId, resultatVaLg.Value.QualiteAlcId, resultatVaLg.Value.DematLibelleFiscal);
            }
            return resultat;
        }
        #endregion

        #region Fonctions Publiques

        /// <summary>
        /// Builds end-of-period stock justification lines at parametres.StockDtFin. Commercial
        /// stock is loaded, filtered and turned into one line per item; register balances from the
        /// DRM service are then folded into those lines, split between the ES register and all
        /// other registers. The last pass sets the chosen volume, EcartStock and reason labels,
        /// drops empty lines, optionally keeps only gaps, sorts with ComparerStock and numbers
        /// capsule groups. iterations is always assigned; on failure it can be partial and
        /// unsorted, with the errors in br.
        /// </summary>
        public void ChargerDonneeStock(JustifGcComptaMatParametresImpression parametres, out List<JustifGcComptaMatStock> iterations, out BusinessResult br)
        {
            br = new BusinessResult();
            iterations = new List<JustifGcComptaMatStock>();

            BusinessResult brBisInutilise;
            // The exercise outcome is merged, so a failure blocks the paramStock load and, through
            // br, every later guarded step; the family and VA lists below are loaded regardless.
            ExoComptaMat exo = ExoComptaNegociant(parametres.EntrFiscId, parametres.StockDtFin, out brBisInutilise);

            br.Merge(brBisInutilise);
            ParamStock paramStock = null;
            if (br.IsSuccess)
            {
                paramStock = ServiceProviderHelper<IParamStockService>.Instance.ChargerParamStock(out brBisInutilise);
                br.Merge(brBisInutilise);
            }

            // Families and VA records are loaded once and searched in memory for each stock item,
            // instead of one service call per line.
            List<FamArt> listeFamilles = InstanceFor<FamArtUIService>(FamArtUIService.DefaultDescription).DonnerListe(out brBisInutilise).ToList();
            br.Merge(brBisInutilise);

            List<VinAlc> listeVinAlcs = InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).DonnerListe(out brBisInutilise).ToList();
            br.Merge(brBisInutilise);
            
            // Only this list feeds the commercial report lines, and it is reused further down to
            // keep only capsule register lines whose colour, type and size appear in commercial
            // stock.
            List<ImpressionStockIterationARTICLE> iterationsArticleImpressionStock = GenerateurImpressionStockAvance.ChargerStockAvanceRecoupementStock(parametres, Context, out brBisInutilise);
            br.Merge(brBisInutilise);

            if (br.IsSuccess && iterationsArticleImpressionStock != null && iterationsArticleImpressionStock.Count > 0)
            {
                JustifGcComptaMatStock ligne;
                #region Filtrage
                // These filters mirror options also passed to the DRM service below, so both sides
                // cover the same holding right and fiscal states; detention codes compare under
                // current-culture rules and must match exactly.
                if (!StringHelper.IsNullOrEmpty(parametres.DetentionDroitCode))
                {
                    iterationsArticleImpressionStock.RemoveAll(d => String.Compare(d.DonneesEtatAvance.DetDroitCode, parametres.DetentionDroitCode, StringComparison.CurrentCulture) != 0);
                }


                // Each unchecked fiscal state removes lines in that state; when
                // SelectionEtatFiscal is false no fiscal state filter applies at all.
                if (parametres.SelectionEtatFiscal)
                {
                    if (!parametres.EtatFiscalAucun)
                    {
                        iterationsArticleImpressionStock.RemoveAll(e => String.Compare(e.DonneesEtatAvance.EtatFiscCode, ParametreCst.EtatFiscalLogeCode.Aucun, StringComparison.CurrentCulture) == 0);
                    }
                    if (!parametres.EtatFiscalCRD)
                    {
                        iterationsArticleImpressionStock.RemoveAll(e => String.Compare(e.DonneesEtatAvance.EtatFiscCode, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.CurrentCulture) == 0);
                    }
                    if (!parametres.EtatFiscalNeutre)
                    {
                        iterationsArticleImpressionStock.RemoveAll(e => String.Compare(e.DonneesEtatAvance.EtatFiscCode, ParametreCst.EtatFiscalLogeCode.Neutre, StringComparison.CurrentCulture) == 0);
                    }
                }
                // Items with zero closing stock are dropped here; a register balance for such an
                // item then creates a line of its own in the matching loop.
                iterationsArticleImpressionStock.RemoveAll(s => s.StockFin == 0);

                #endregion

                foreach (var item in iterationsArticleImpressionStock)
                {
                    // One report line per commercial item: Gc fields hold the commercial side,
                    // while Registre fields start at their defaults and are filled by the matching
                    // loop.
                    ligne = new JustifGcComptaMatStock();
                    ligne.Centilisation = item.DonneesEtatAvance.Centilisation;
                    ligne.DetentionDroit = item.DonneesEtatAvance.DetDroitCode;
                    ligne.GcDepotCode = item.DonneesEtatAvance.CodeDepot;
                    ligne.GcQuantite = item.StockFin;
                    ligne.GcUniteStock = item.DonneesEtatAvance.UniteStockCode;
                    ligne.ProduitCode = item.DonneesEtatAvance.ArtCode;
                    ligne.ProduitId = item.ProduitId;

                    switch (parametres.TypeProduitRecherche)
                    {
                        // Gestion des ARTICLES
                        case StockCst.TypeProduitRecherche.Produit:
                            //Etat Fiscal
                            if (paramStock.StockPhyBtParFisca)
                            {
                                // The fiscal state is recorded only when stock is kept per fiscal
                                // state (StockPhyBtParFisca); otherwise EtatFiscal stays null and
                                // the matching compares that null against the register's fiscal
                                // state.
                                ligne.EtatFiscal = item.DonneesEtatAvance.EtatFiscCode;
                            }

                            //Famille VA/VP
                            ligne.VinAlcId = listeFamilles.FirstOrDefault(f => string.Compare(f.Code, item.DonneesEtatAvance.FamArtCode, StringComparison.CurrentCulture) == 0)?.VinAlcId;
                            // The VA id comes from the family whose code matches FamArtCode; when
                            // no family or VA record is found, the VA code and sort order stay
                            // unset without any error, unlike the movement path which reports one.
                            VinAlc vinAlcLigne = listeVinAlcs.FirstOrDefault(v => v.Id.IsEqual(ligne.VinAlcId));
                            if (vinAlcLigne != null)
                            {
                                ligne.VinAlcCode = vinAlcLigne.Code;
                                ligne.VinAlcOrdreTri = vinAlcLigne.OrdreTri;
                            }

                            // The vintage is copied only when the article code equals its family
                            // code.
                            if (object.Equals(ligne.ProduitCode, item.DonneesEtatAvance.FamArtCode))
                            {
                                ligne.MillesimeCode = item.MillesimeCode;
                            }


                            ligne.TypeMouvement = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Produit);

                            ligne.TypeCommercialisationComptamatADate = item.DonneesEtatAvance.LotTypeCommercialisationComptaMatADate.GetValueOrDefault();

                            // Degré RCA
                            if (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif &&
                                !ligne.VinAlcId.IsNullOrEmpty() &&
                                string.Equals(ligne.GcUniteStock, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase))
                            {
                                //recuperation type VA
                                VinAlc va = InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).DonnerElementParId(ligne.VinAlcId.Value, out brBisInutilise);
                                br.Merge(brBisInutilise);
                                // The degree is kept only when the module flag is on, a VA id
                                // exists, the stock unit is Quantite and the VA is concerned by
                                // pure alcohol; otherwise DegreRCAAlcool keeps its default, which
                                // degree-based matching then compares against.
                                if (VinAlcRules.EstConcerneParAlcoolPur(va?.TypeVinAlcId, va?.QualiteAlcId, va.DematLibelleFiscal))
                                {
                                    ligne.DegreRCAAlcool = item.Degre.GetValueOrDefault();
                                }
                            }
                            // Centiquille and Hectolitre both store StockFinEnVol / 100 in
                            // GcVolumeHl, so 250 becomes 2.5; LitreAlcoolPur stores the raw value
                            // in GcVolumeLAP. The final pass rescales according to the unit.
                            switch (parametres.UniteVolume)
                            {
                                case StockCst.UnitesVolEnum.Centiquille:
                                    ligne.GcVolumeHl = item.StockFinEnVol / 100;
                                    break;
                                case StockCst.UnitesVolEnum.Hectolitre:
                                    ligne.GcVolumeHl = item.StockFinEnVol / 100;
                                    break;
                                case StockCst.UnitesVolEnum.LitreAlcoolPur:
                                    ligne.GcVolumeLAP = item.StockFinEnVol;
                                    break;
                            }
                            break;

                        case StockCst.TypeProduitRecherche.Capsule:
                            // Capsule volume is quantity times size: 120 capsules of size 0.75
                            // give 90.
                            ligne.GcVolumeHl = Convert.ToDecimal(ligne.GcQuantite) * ligne.Centilisation;
                            ligne.CouleurCapsule = item.DonneesEtatAvance.CouleurCapsule;
                            ligne.TypeCapsule = item.DonneesEtatAvance.TypeCapsule;
                            ligne.TypeMouvement = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Capsule);
                            break;
                    }

                    iterations.Add(ligne);
                }
            }


            if (br.IsSuccess)
            {
                // The DRM report kind and the id filter depend on whether products or capsules are
                // searched; an empty or null selection leaves listeIds empty.
                DeclarationCst.ImpressionsDRMEnum impression = DeclarationCst.ImpressionsDRMEnum.DRM_ColCalculStockArticleGcComptaMat;
                List<Guid> listeIds = new List<Guid>();
                switch (parametres.TypeProduitRecherche)
                {
                    case StockCst.TypeProduitRecherche.Produit:
                        if (parametres.ListeProduit != null && parametres.ListeProduit.Count > 0)
                        {
                            listeIds.AddRange(parametres.ListeProduit);
                        }
                        impression = DeclarationCst.ImpressionsDRMEnum.DRM_ColCalculStockArticleGcComptaMat;
                        break;
                    case StockCst.TypeProduitRecherche.Capsule:
                        if (parametres.ListeCapsule != null && parametres.ListeCapsule.Count > 0)
                        {
                            listeIds.AddRange(parametres.ListeCapsule);
                        }
                        impression = DeclarationCst.ImpressionsDRMEnum.DRM_ColCalculStockCapsuleGcComptaMat;
                        break;
                }
                List<DRMBalanceIterationBALAN> listeStockComptaMat = null;

                // The second argument is true here and false in ChargerDonneeMvt, which also
                // passes MvtDtDebut where this call passes null. The two booleans built from
                // TypeRecoupement select only Uniquement or only Exclu data.
                ServiceProviderHelper<IImpressionDRMService>.Instance.ChargerDRMJustificatifGcComptaMat(impression, true, 
                                                                                exo,
                                                                                parametres.EntrFiscId,
                                                                                null,
                                                                                parametres.StockDtFin,
                                                                                parametres.TypeRecoupement == StockCst.TypeRecoupement.Uniquement,
                                                                                parametres.TypeRecoupement == StockCst.TypeRecoupement.Exclu,
                                                                                paramStock.StockPhyBtParFisca,
                                                                                parametres.ListeVinAlc,
                                                                                listeIds,
                                                                                parametres.DetentionDroitCode,
                                                                                parametres.SelectionEtatFiscal,
                                                                                parametres.EtatFiscalCRD,
                                                                                parametres.EtatFiscalNeutre,
                                                                                parametres.EtatFiscalAucun,
                                                                                null, null,
                                                                                out listeStockComptaMat,
                                                                                out brBisInutilise);
                br.Merge(brBisInutilise);

                if (br.IsSuccess)
                {
                    // Capsule register lines of a type flagged by EstSortieCapsuleIncompatible are
                    // removed, then only those whose colour, type and size appear in the
                    // commercial stock list are kept.
                    if ((parametres.TypeProduitRecherche & StockCst.TypeProduitRecherche.Capsule) == StockCst.TypeProduitRecherche.Capsule)
                    {
                        if (EstSortieCapsuleIncompatible(parametres.EntrFiscId, ParametreCst.TypeCapsuleEnum.Classique, br))
                        {
                            listeStockComptaMat.RemoveAll(s => s.TypeCapsule.Value == ParametreCst.TypeCapsuleEnum.Classique);
                        }

                        if (EstSortieCapsuleIncompatible(parametres.EntrFiscId, ParametreCst.TypeCapsuleEnum.Pression, br))
                        {
                            listeStockComptaMat.RemoveAll(s => s.TypeCapsule.Value == ParametreCst.TypeCapsuleEnum.Pression);
                        }

                        // Survivors are collected into a new list and copied back, so
                        // listeStockComptaMat is the same list object in the loop below.
                        List<DRMBalanceIterationBALAN> listeCapsules = new List<DRMBalanceIterationBALAN>();
                        for (int i = 0; i < listeStockComptaMat.Count; i++)
                        {
                            if (iterationsArticleImpressionStock
                                .Exists(c => c.DonneesEtatAvance.CouleurCapsule == listeStockComptaMat[i].Couleur &&
                                             c.DonneesEtatAvance.TypeCapsule == listeStockComptaMat[i].TypeCapsule &&
                                             c.DonneesEtatAvance.Centilisation == listeStockComptaMat[i].Centilisation))
                            {
                                listeCapsules.Add(listeStockComptaMat[i]);
                            }
                        }

                        listeStockComptaMat.Clear();
                        listeStockComptaMat.AddRange(listeCapsules);
                    }

                    // Computed once for all register lines; it matters only when several report
                    // lines match one register line.
                    string depotCodeParDefaut = DeterminerCodeDepotParDefaut(parametres, br);

                    foreach (var item in listeStockComptaMat)
                    {
                        #region Récupération du Degré RCA (si art loge vin tranquille...)

                        // The degree flag also drives matching: when true, a register balance
                        // matches only a report line with the same degree, and a new line stores
                        // the register degree.
                        Lanlavik.Data.BusinessResult<bool> brDegreRCA = EstLigneConcerneeDegreRCA(item.TypeMvtProduit, string.Equals(item.TypeContenant, EnumHelper.GetDataValue(ParametreCst.TypeContenant.EnVrac), StringComparison.OrdinalIgnoreCase), item.VinAlcId);

                        br.Merge(brDegreRCA);
                        if (!br.IsSuccess)
                            return;

                        #endregion

                        List<JustifGcComptaMatStock> lignesEceptees;
                        // Product and derived product balances match on holding right, fiscal
                        // state, product code, size, commercialisation type by numeric value,
                        // vintage and movement type, text compared ignoring case. Capsule balances
                        // match on type, holding right, capsule type, colour and size. Depot is
                        // not a criterion, so one balance can match lines of several depots.
                        if (string.Equals(item.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Produit), StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(item.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.ProduitDerive), StringComparison.OrdinalIgnoreCase)
                            )
                        {
                            lignesEceptees = iterations.FindAll(i => string.Equals(i.DetentionDroit, item.DetentionDroit, StringComparison.OrdinalIgnoreCase) &&
                                                        string.Equals(i.EtatFiscal, item.EtatFiscal, StringComparison.OrdinalIgnoreCase) &&
                                                        string.Equals(i.ProduitCode, item.ProduitCode, StringComparison.OrdinalIgnoreCase) &&
                                                        i.Centilisation == item.Centilisation &&
                                                        EnumHelper.GetNumericValue(i.TypeCommercialisationComptamatADate) == EnumHelper.GetNumericValue(item.TypeCommercialisation) &&
                                                        string.Equals(i.MillesimeCode, item.Millesime, StringComparison.OrdinalIgnoreCase) &&
                                                        string.Equals(i.TypeMouvement, item.TypeMvtProduit, StringComparison.OrdinalIgnoreCase) &&
                                                        (!brDegreRCA.Value || i.DegreRCAAlcool == item.Degre)
                                                        );
                        }
                        else
                        {
                            //capsule
                            lignesEceptees = iterations.FindAll(i => i.TypeMouvement == item.TypeMvtProduit && i.DetentionDroit == item.DetentionDroit &&
                            i.TypeCapsule == item.TypeCapsule.Value && i.CouleurCapsule == item.Couleur && i.Centilisation == item.Centilisation);

                        }
                        JustifGcComptaMatStock ligneMvt;
                        // Zero matches create a line below; one match is used as is; several take
                        // the line in the default depot, else the first match, so the whole
                        // balance goes to a single line.
                        switch (lignesEceptees.Count)
                        {
                            case 0:
                                ligneMvt = null;
                                break;
                            case 1:
                                ligneMvt = lignesEceptees[0];
                                break;
                            default:
                                //s'il y en a plus de un on en prend un où le depot correspond au depot par defaut
                                ligneMvt = lignesEceptees.Find(l => l.GcDepotCode == depotCodeParDefaut);
                                if (ligneMvt == null)
                                    ligneMvt = lignesEceptees[0];
                                break;
                        }


                        #region Association de l'itération du filtre de balance à l'itération qui sera attribuée à l'objet ou bien chargement de l'itération

                        // A register balance with no commercial counterpart gets its own line with
                        // zero commercial quantity and volume, which the final pass flags as a gap
                        // when its register amounts are non-zero.
                        if (ligneMvt == null)
                        {
                            ligneMvt = new JustifGcComptaMatStock();
                            ligneMvt.TypeMouvement = item.TypeMvtProduit;
                            ligneMvt.DetentionDroit = item.DetentionDroit;
                            ligneMvt.EtatFiscal = item.EtatFiscal;
                            ligneMvt.ProduitCode = item.ProduitCode;
                            ligneMvt.ProduitId = item.ProduitId.GetValueOrDefault();
                            ligneMvt.VinAlcId = item.VinAlcId;
                            ligneMvt.Centilisation = item.Centilisation;
                            // The commercialisation type crosses from one enum to the other
                            // through its numeric value, the same value the matching compared.
                            ligneMvt.TypeCommercialisationComptamatADate = EnumHelper.GetValueOfEnum<StockCst.TypeCommercialisation>(EnumHelper.GetNumericValue(item.TypeCommercialisation));
                            if (brDegreRCA.Value)
                                ligneMvt.DegreRCAAlcool = item.Degre;
                            ligneMvt.MillesimeCode = item.Millesime;
                            ligneMvt.VinAlcOrdreTri = item.OrdreTri;
                            // The new line joins iterations, so later balances with the same keys
                            // add into it instead of creating another line.
                            iterations.Add(ligneMvt);
                        }

                        #endregion


                        // 1. Mouvements Registre
                        if (item.RegistreId == ParametreCst.Registre.ES)
                        {
                            // ES balances and those of all other registers are kept apart; entries
                            // add and exits subtract quantity, effective volume and pure alcohol
                            // volume, so each field is a net balance. Entry 10 and exit 4 on ES
                            // give RegistreESQuantite 6.
                            if (item.Sens == EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree))
                            {
                                ligneMvt.RegistreESQuantite += item.Quantite;
                                ligneMvt.RegistreESVolumeHl += item.VolEffEntree;
                                ligneMvt.RegistreESVolumeLAP += item.VolAPEntree;
                            }
                            else
                            {
                                ligneMvt.RegistreESQuantite -= item.Quantite;
                                ligneMvt.RegistreESVolumeHl -= item.VolEffSortie;
                                ligneMvt.RegistreESVolumeLAP -= item.VolAPSortie;
                            }
                        }
                        else
                        {
                            if (item.Sens == EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree))
                            {
                                ligneMvt.RegistreAutreQuantite += item.Quantite;
                                ligneMvt.RegistreAutreVolumeHl += item.VolEffEntree;
                                ligneMvt.RegistreAutreVolumeLAP += item.VolAPEntree;
                            }
                            else
                            {
                                ligneMvt.RegistreAutreQuantite -= item.Quantite;
                                ligneMvt.RegistreAutreVolumeHl -= item.VolEffSortie;
                                ligneMvt.RegistreAutreVolumeLAP -= item.VolAPSortie;
                            }

                            // RegistreAutreCode gathers one flag per other register seen on this
                            // line; register ids not listed set Ad.
                            switch (item.RegistreId)
                            {
                                case ParametreCst.Registre.EX:
                                    ligneMvt.RegistreAutreCode |= JustifEcartRegistreEnum.Ex;
                                    break;
                                case ParametreCst.Registre.DV:
                                    ligneMvt.RegistreAutreCode |= JustifEcartRegistreEnum.Dv;
                                    break;
                                case ParametreCst.Registre.TP:
                                    ligneMvt.RegistreAutreCode |= JustifEcartRegistreEnum.Tp;
                                    break;
                                case ParametreCst.Registre.TV:
                                    ligneMvt.RegistreAutreCode |= JustifEcartRegistreEnum.Tv;
                                    break;
                                case ParametreCst.Registre.TR:
                                    ligneMvt.RegistreAutreCode |= JustifEcartRegistreEnum.Tr;
                                    break;

                                default:
                                    ligneMvt.RegistreAutreCode |= JustifEcartRegistreEnum.Ad;
                                    break;
                            }
                            // When the other registers net to zero in both quantity and volume,
                            // their codes are cleared, since they leave no balance to show.
                            if (ligneMvt.RegistreAutreQuantite == 0 &&
                                ligneMvt.RegistreAutreVolumeHl == 0)
                                ligneMvt.RegistreAutreCode = JustifEcartRegistreEnum.Aucun;
                        }
                    }
                }
            }

            StringBuilder chaine = new StringBuilder();

            // Final pass over every line, whether it came from commercial stock or only from the
            // register.
            foreach (JustifGcComptaMatStock iteration in iterations)
            {
                // 1. Ecart de volume (et recalcul volume hectolitre?)
                switch (parametres.UniteVolume)
                {
                    // Centiquille keeps the GcVolumeHl values, Hectolitre multiplies them by 100
                    // and LitreAlcoolPur takes the pure alcohol values: with StockFinEnVol 250,
                    // GcVolumeHl is 2.5 and GcVolumeChoisi is 2.5 for Centiquille or 250 for
                    // Hectolitre.
                    case StockCst.UnitesVolEnum.Centiquille:
                        iteration.GcVolumeChoisi = iteration.GcVolumeHl;
                        iteration.RegistreESVolumeChoisi = iteration.RegistreESVolumeHl;
                        iteration.RegistreAutreVolumeChoisi = iteration.RegistreAutreVolumeHl;
                        break;
                    case StockCst.UnitesVolEnum.Hectolitre:
                        iteration.GcVolumeChoisi = iteration.GcVolumeHl * 100;
                        iteration.RegistreESVolumeChoisi = iteration.RegistreESVolumeHl * 100;
                        iteration.RegistreAutreVolumeChoisi = iteration.RegistreAutreVolumeHl * 100;
                        break;

                    case StockCst.UnitesVolEnum.LitreAlcoolPur:
                        iteration.GcVolumeChoisi = iteration.GcVolumeLAP;
                        iteration.RegistreESVolumeChoisi = iteration.RegistreESVolumeLAP;
                        iteration.RegistreAutreVolumeChoisi = iteration.RegistreAutreVolumeLAP;
                        break;
                }

                // A gap exists when the commercial volume differs from ES plus other register
                // volume. When volumes agree, quantities are compared, but only for Quantite or
                // Volume units or when one side is zero: commercial 12 against register 0 is a gap
                // even if both volumes round to 0.
                if (iteration.GcVolumeChoisi != (iteration.RegistreESVolumeChoisi + iteration.RegistreAutreVolumeChoisi))
                {
                    iteration.EcartStock = true;
                }
                // Gérer le cas ou le volume est à 0 ou st nul. Il faut passer par les quantité. (Pb arrondi etc...)
                else if (iteration.GcQuantite != (iteration.RegistreESQuantite + iteration.RegistreAutreQuantite) &&
                         (iteration.GcUniteStock == StockCst.UniteStockCode.Quantite ||
                          iteration.GcUniteStock == StockCst.UniteStockCode.Volume ||
                          iteration.GcQuantite == 0 || (iteration.RegistreESQuantite + iteration.RegistreAutreQuantite) == 0)
                    )
                {
                    iteration.EcartStock = true;
                }

                // 2. Ecart sur articles
                Produit produit = null;
                // The product is read only when the line has a product id; a failed read ends the
                // method with iterations as built so far, unfiltered and unsorted.
                if (!iteration.ProduitId.IsNullOrEmpty())
                {
                    produit = InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(iteration.ProduitId, out brBisInutilise);
                    br.Merge(brBisInutilise);
                }
                if (!br.IsSuccess)
                    return;

                // Reason flags are sought only for gap lines with a known product; a product
                // without a family id takes the continue below, skipping the degree, unusable,
                // unit and champagne checks for this line.
                if (iteration.EcartStock == true && produit != null)
                {
                    // 2.1 Recherche produit sans fam article.
                    if (!produit.FamPdtId.HasValue)
                        continue;

                    // 2.2 Recherche degré par produit

                    if (parametres.UniteVolume == StockCst.UnitesVolEnum.LitreAlcoolPur)
                    {
                        // Degree check for products with a non-zero degree that are not
                        // PRODUIT_VIN_ALCOOL_VRAC. The mean degree is pure alcohol over effective
                        // volume, taken from ES then other registers, then commercial volumes.
                        // With RegistreESVolumeLAP 25 and RegistreESVolumeHl 2 the mean is 12.5;
                        // against a product degree of 12 the line gets Degre and "(*)" when its
                        // family VA is concerned by pure alcohol.
                        if (produit.Degre.GetValueOrDefault(0) != 0 &&
                            produit.TypeProduitId != FamilleProduit.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC)
                        {
                            decimal moyenne = 0;
                            if (iteration.RegistreESVolumeHl != 0)
                            {
                                if (moyenne == 0 || moyenne == Convert.ToDecimal(produit.Degre.GetValueOrDefault(0)))
                                {
                                    moyenne = iteration.RegistreESVolumeLAP / iteration.RegistreESVolumeHl;
                                }
                            }
                            if (iteration.RegistreAutreVolumeHl != 0 && moyenne == 0 &&
                                moyenne == Convert.ToDecimal(produit.Degre.GetValueOrDefault(0)))
                                moyenne = iteration.RegistreAutreVolumeLAP / iteration.RegistreAutreVolumeHl;
                            // The commercial ratio replaces the register mean only when no mean
                            // was found yet or the mean equals the product degree.
                            if (iteration.GcVolumeHl != 0)
                            {
                                if (moyenne == 0 || moyenne == Convert.ToDecimal(produit.Degre.GetValueOrDefault(0)))
                                {
                                    moyenne = iteration.GcVolumeLAP / iteration.GcVolumeHl;
                                }
                            }

                            if (moyenne != 0 && moyenne != Convert.ToDecimal(produit.Degre.GetValueOrDefault(0)))
                            {
                                // Family and VA reads end the method on failure, leaving the list
                                // unsorted.
                                FamArt famArt = InstanceFor<FamArtUIService>(FamArtUIService.DefaultDescription).DonnerElement(produit.FamPdtId.Value, out brBisInutilise);
                                br.Merge(brBisInutilise);
                                if (!br.IsSuccess)
                                    return;

                                if (famArt != null &&
                                    !famArt.VinAlcId.IsNullOrEmpty())
                                {
                                    VinAlc vinAlc = InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).DonnerElement(famArt.VinAlcId, out brBisInutilise);
                                    br.Merge(brBisInutilise);
                                    if (!br.IsSuccess)
                                        return;

                                    if (vinAlc != null)
                                    {
                                        if (vinAlc.TypeVinAlcId != null && VinAlcRules.EstConcerneParAlcoolPur(vinAlc.TypeVinAlcId.Value, vinAlc.QualiteAlcId, vinAlc.DematLibelleFiscal))
                                        {
                                            iteration.MotifEcart |= JustifEcartStockEnum.Degre;
                                            // The builder holds the markers found so far for the
                                            // current line, and each append is copied to
                                            // MotifEcartLib, so the label always carries every
                                            // marker; the builder is cleared after the line.
                                            chaine.Append("(*) ");
                                            iteration.MotifEcartLib = chaine.ToString();
                                        }
                                    }
                                }
                            }
                        }
                    }

                    #region Ecart sur inutilisable
                    // 2.3 Recherche Ecart Inutilisable
                    if (produit.Inutilisable)
                    {
                        // Products marked unusable add Inutilisable and marker "(1)".
                        iteration.MotifEcart |= JustifEcartStockEnum.Inutilisable;
                        chaine.Append("(1) ");
                        iteration.MotifEcartLib = chaine.ToString();
                    }
                    #endregion
                }
                // 3. Ecart sur unité de stock
                if (produit != null && !string.IsNullOrEmpty(iteration.GcUniteStock) && iteration.GcUniteStock != produit.UniteStockId)
                {
                    // A unit gap is recorded when the line's stock unit differs from the
                    // product's, except for PRODUIT_VIN_ALCOOL_VRAC products of size 1; it adds
                    // Unites and "(2)".
                    if (produit.TypeProduitId != FamilleProduit.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC ||
                        iteration.Centilisation != 1)
                    {
                        iteration.MotifEcart |= JustifEcartStockEnum.Unites;
                        chaine.Append("(2) ");
                        iteration.MotifEcartLib = chaine.ToString();
                    }
                }

                // May add ChampagneAvecRemboursement and "(3)"; its outcome is merged without
                // stopping the loop.
                br.Merge(AvertirSiChampagneTypeCommercialisationStandardStock(iteration, produit));

                chaine.Clear();
            }

            // Lines with nothing on either side, in quantity or chosen volume, are dropped; this
            // runs after the gap pass, so empty register-only lines disappear too.
            iterations.RemoveAll(i => i.GcQuantite == 0 && i.GcVolumeChoisi == decimal.Zero && i.RegistreAutreQuantite == 0 && i.RegistreAutreVolumeChoisi == decimal.Zero && i.RegistreESQuantite == 0 && i.RegistreESVolumeChoisi == decimal.Zero);
            // With EcartUniquement only gap lines are kept.
            if (parametres.EcartUniquement)
                iterations.RemoveAll(i => i.EcartStock == false);

            iterations.Sort(ComparerStock);
            // After sorting, capsule lines get a group number in VinAlcOrdreTri that grows each
            // time type, colour or size changes: (Classique, red, 0.75) twice then (Classique,
            // red, 1.5) gives 0, 0, 1. On an empty list the loop body never runs, so the null
            // start value is never read.
            if (parametres.TypeProduitRecherche == StockCst.TypeProduitRecherche.Capsule)
            {
                JustifGcComptaMatStock precedent = iterations.Count > 0 ? iterations[0] : null;
                int index = 0;
                foreach (JustifGcComptaMatStock iteration in iterations)
                {
                    if (iteration.TypeCapsule != precedent.TypeCapsule ||
                        iteration.CouleurCapsule != precedent.CouleurCapsule ||
                        iteration.Centilisation != precedent.Centilisation)
                    {
                        index++;
                        precedent = iteration;
                    }
                    iteration.VinAlcOrdreTri = index;
                }
            }
        }

        /// <summary>
        /// Adds ChampagneAvecRemboursement to a movement line that is a product line of unknown
        /// commercialisation type, in a dossier reporting EstRegistreDeCave, with a product id,
        /// whose family VA has a champagne appellation, that is not a commercial inventory movement
        /// and whose register nature is not ContrOkTiersLotEntreSortieBalan. A missing product or
        /// family id returns without a flag; read failures are returned for the caller to merge.
        /// The "(9)" marker is added later by ChargerDonneeMvt.
        /// </summary>
        private BusinessResult AvertirSiChampagneTypeCommercialisationStandardMvt(JustifGcComptaMatMvt ligne)
        {
            BusinessResult resultat = new BusinessResult();
            if (ligne.TypeMouvement == ParametreCst.MvtComptaMatType.Produit && ligne.TypeCommercialisationComptamatADate == StockCst.TypeCommercialisation.Inconnu && InfosDossierUIContext.DefaultContext.ContexteVersInfoDossier().EstRegistreDeCave && !ligne.ProduitId.IsNullOrEmpty())
            {
                //Récupérer le produit
                BusinessResult br = new BusinessResult();
                Produit produit = InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(ligne.ProduitId, out br);
                resultat.Merge(br);
                if (!resultat.IsSuccess || produit == null || !produit.FamPdtId.HasValue)
                    return resultat;

                //Récupérer sa famille article
                FamArt famille = InstanceFor<FamArtUIService>(FamArtUIService.DefaultDescription).DonnerElement(produit.FamPdtId.Value, out br);
                resultat.Merge(br);
                if (!resultat.IsSuccess)
                    return resultat;
                //Récupérer la famille VA de la famille article
                VinAlc vinAlc = InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).DonnerElement(famille.VinAlcId, out br);
                resultat.Merge(br);
                if (!resultat.IsSuccess)
                    return resultat;

                // EstChampagne receives the default value when the VA has no appellation id.
                if (VinAlcRules.EstChampagne(vinAlc.InaoAppelationId.GetValueOrDefault()) && !string.Equals(ligne.GcNatureMvt, StockCst.MvtStockNatureCode.Inventaire, StringComparison.OrdinalIgnoreCase))
                {
                    if (ligne.RegistreNatureMvt != ParametreCst.MvtComptaMatNature.ContrOkTiersLotEntreSortieBalan)
                        ligne.MotifEcart |= JustifEcartMvtEnum.ChampagneAvecRemboursement;
                }
            }
            return resultat;
        }

        /// <summary>
        /// Stock-line counterpart of the movement check: for a known product of unknown
        /// commercialisation type in a dossier reporting EstRegistreDeCave, it reads the family and
        /// its VA and, for a champagne appellation, adds ChampagneAvecRemboursement and appends
        /// "(3) " to the existing label. The product must have a family id once these conditions
        /// hold, since FamPdtId.Value is read.
        /// </summary>
        private BusinessResult AvertirSiChampagneTypeCommercialisationStandardStock(JustifGcComptaMatStock ligne, Produit produit)
        {
            BusinessResult resultat = new BusinessResult();
            BusinessResult br;

            if (produit != null &&
                InfosDossierUIContext.DefaultContext.ContexteVersInfoDossier().EstRegistreDeCave &&
                ligne.TypeCommercialisationComptamatADate == StockCst.TypeCommercialisation.Inconnu)
            {
                //Récupérer la famille article
                FamArt famille = InstanceFor<FamArtUIService>(FamArtUIService.DefaultDescription).DonnerElement(produit.FamPdtId.Value, out br);
                resultat.Merge(br);
                if (!resultat.IsSuccess)
                    return resultat;

                //Récupérer la famille VA de la famille article
                VinAlc vinAlc = InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).DonnerElement(famille.VinAlcId, out br);
                resultat.Merge(br);
                if (!resultat.IsSuccess)
                    return resultat;

                if (vinAlc != null)
                {
                    if (VinAlcRules.EstChampagne(vinAlc.InaoAppelationId.GetValueOrDefault()))
                    {
                        ligne.MotifEcart |= JustifEcartStockEnum.ChampagneAvecRemboursement;
                        // A new builder seeded from the current label appends the marker without
                        // touching the caller's builder, which the caller clears right after.
                        StringBuilder chaine = new StringBuilder(ligne.MotifEcartLib);
                        chaine.Append("(3) ");
                        ligne.MotifEcartLib = chaine.ToString();
                    }
                }
            }

            return resultat;
        }

        /// <summary>
        /// Builds movement justification lines from MvtDtDebut to MvtDtFin. Commercial movements
        /// become one line each; register movements from the DRM service are attached one to one to
        /// a commercial line holding no register data yet, or become lines of their own, and
        /// inventory follow-ups are split into two lines. The last pass sets the chosen volume, gap
        /// flag and numbered reasons, then filters, sorts with ComparerMvt and numbers capsule
        /// groups. A failure can return before sorting, leaving iterations partial.
        /// </summary>
        public void ChargerDonneeMvt(JustifGcComptaMatParametresImpression parametres, out List<JustifGcComptaMatMvt> iterations, out BusinessResult br)
        {
            // Targets for EnumHelper.Parse, declared once and reused for every register line.
            ParametreCst.MvtComptaMatType mvtComptaMatType = default(ParametreCst.MvtComptaMatType);
            ParametreCst.MvtComptaMatSens mvtComptaMatSens = default(ParametreCst.MvtComptaMatSens);
            ParametreCst.MvtComptaMatNature mvtComptaMatNature = default(ParametreCst.MvtComptaMatNature);
            ParametreCst.ProduitDerive produitDerive = default(ParametreCst.ProduitDerive);

            br = new BusinessResult();
            BusinessResult brBisInutilise;
            // Holds the ExisteEnteteComptaMatSansDetail answer per register header id, so each
            // header is queried at most once per call.
            Dictionary<Guid, bool> cacheMvtSansDetail = new Dictionary<Guid, bool>();
            iterations = new List<JustifGcComptaMatMvt>();
            ExoComptaMat exo = ExoComptaNegociant(parametres.EntrFiscId, parametres.MvtDtFin, out brBisInutilise);

            br.Merge(brBisInutilise);
            ParamStock paramStock = null;
            if (br.IsSuccess)
            {
                paramStock = ServiceProviderHelper<IParamStockService>.Instance.ChargerParamStock(out brBisInutilise);
                br.Merge(brBisInutilise);
            }

            List<FamArt> listeFamilles = InstanceFor<FamArtUIService>(FamArtUIService.DefaultDescription).DonnerListe(out brBisInutilise).ToList();
            br.Merge(brBisInutilise);

            List<VinAlc> listeVinAlcs = InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).DonnerListe(out brBisInutilise).ToList();
            br.Merge(brBisInutilise);

            List<ImpressionStockIterationARTICLE> iterationsMvtImpressionStock = GenerateurImpressionStockAvance.ChargerMvtAvanceRecoupementStock(parametres, Context, out brBisInutilise);
            br.Merge(brBisInutilise);

            if (br.IsSuccess && iterationsMvtImpressionStock != null && iterationsMvtImpressionStock.Count > 0)
            {
                #region Filtrage

                // Unchecked entry or exit boxes remove that direction from the commercial side;
                // the same flags go to the DRM service for the register side.
                if (!parametres.MvtEntree)
                {
                    iterationsMvtImpressionStock.RemoveAll(i => i.MvtStockSensId == ParametreCst.MvtComptaMatSens.Entree);
                }
                if (!parametres.MvtSortie)
                {
                    iterationsMvtImpressionStock.RemoveAll(i => i.MvtStockSensId == ParametreCst.MvtComptaMatSens.Sortie);
                }

                if (!StringHelper.IsNullOrEmpty(parametres.DetentionDroitCode))
                {
                    iterationsMvtImpressionStock.RemoveAll(d => String.Compare(d.DonneesEtatAvance.DetDroitCode, parametres.DetentionDroitCode, StringComparison.CurrentCulture) != 0);
                }

                if (parametres.SelectionEtatFiscal)
                {
                    if (!parametres.EtatFiscalAucun)
                    {
                        iterationsMvtImpressionStock.RemoveAll(e => String.Compare(e.DonneesEtatAvance.EtatFiscCode, ParametreCst.EtatFiscalLogeCode.Aucun, StringComparison.CurrentCulture) == 0);
                    }
                    if (!parametres.EtatFiscalCRD)
                    {
                        iterationsMvtImpressionStock.RemoveAll(e => String.Compare(e.DonneesEtatAvance.EtatFiscCode, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.CurrentCulture) == 0);
                    }
                    if (!parametres.EtatFiscalNeutre)
                    {
                        iterationsMvtImpressionStock.RemoveAll(e => String.Compare(e.DonneesEtatAvance.EtatFiscCode, ParametreCst.EtatFiscalLogeCode.Neutre, StringComparison.CurrentCulture) == 0);
                    }
                }

                #endregion

                JustifGcComptaMatMvt ligne;
                foreach (ImpressionStockIterationARTICLE item in iterationsMvtImpressionStock)
                {
                    ligne = new JustifGcComptaMatMvt();
                    // SensMvt must be set before RenseignerLigneJustifMvtDonneesArticle runs,
                    // since it chooses the entry or exit volume from it.
                    ligne.SensMvt = item.MvtStockSensId;
                    ligne.GcNatureMvt = item.MvtStockNatureId;
                    ligne.Centilisation = item.DonneesEtatAvance.Centilisation;
                    ligne.DetentionDroit = item.DonneesEtatAvance.DetDroitCode;
                    ligne.GcDepotCode = item.DonneesEtatAvance.CodeDepot;
                    ligne.GcUniteStock = item.DonneesEtatAvance.UniteStockCode;
                    ligne.ProduitCode = item.DonneesEtatAvance.ArtCode;
                    ligne.ProduitId = item.ProduitId;
                    ligne.MvtComptaMatId = item.MvtComptaMatId;
                    ligne.MvtStockId = item.MvtStockId;
                    ligne.GcDateMvt = item.DonneesEtatAvance.DateMvt;

                    // Purchase, depot transfer and, without the module flag, sale movements show
                    // only the piece reference; all others show the movement nature label, a
                    // space, then the reference.
                    if (String.Equals(ligne.GcNatureMvt, StockCst.MvtStockNatureCode.DocAchat, StringComparison.OrdinalIgnoreCase)
                        || String.Equals(ligne.GcNatureMvt, StockCst.MvtStockNatureCode.DocTrfDepot, StringComparison.OrdinalIgnoreCase)
                        || (String.Equals(ligne.GcNatureMvt, StockCst.MvtStockNatureCode.DocVente, StringComparison.OrdinalIgnoreCase) && !InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif))
                    {
                        ligne.PieceLibelle = item.DonneesEtatAvance.RefPieceMvt;
                    }
                    else
                    {
                        ligne.PieceLibelle = item.DonneesEtatAvance.NatureMvtLibMvt + " " + item.DonneesEtatAvance.RefPieceMvt;
                    }
                    // Quantity is taken from the entry or exit column according to the direction.
                    if (item.MvtStockSensId == ParametreCst.MvtComptaMatSens.Entree)
                    {
                        ligne.GcQuantite = item.MvtEntreeQt;
                    }
                    else
                    {
                        ligne.GcQuantite = item.MvtStockSortieQt;
                    }

                    switch (parametres.TypeProduitRecherche)
                    {
                        // Gestion des ARTICLES
                        case StockCst.TypeProduitRecherche.Produit:
                            // A missing family or VA merges an error into br; the line is still
                            // added, but br then blocks the register load below.
                            br.Merge(RenseignerLigneJustifMvtDonneesArticle(ligne, item, listeFamilles, listeVinAlcs, parametres));
                            break;

                        case StockCst.TypeProduitRecherche.Capsule:
                            // Same capsule volume rule as stock lines: quantity times size.
                            ligne.GcVolumeHl = Convert.ToDecimal(ligne.GcQuantite) * ligne.Centilisation;
                            ligne.CouleurCapsule = item.DonneesEtatAvance.CouleurCapsule;
                            ligne.TypeCapsule = item.DonneesEtatAvance.TypeCapsule;
                            ligne.TypeMouvement = ParametreCst.MvtComptaMatType.Capsule;
                            break;
                    }

                    iterations.Add(ligne);
                }
            }

            if (br.IsSuccess)
            {
                DeclarationCst.ImpressionsDRMEnum impression = DeclarationCst.ImpressionsDRMEnum.DRM_ColMvtStockArticleGcComptaMat;
                List<Guid> listeIds = new List<Guid>();
                switch (parametres.TypeProduitRecherche)
                {
                    case StockCst.TypeProduitRecherche.Produit:
                        if (parametres.ListeProduit != null && parametres.ListeProduit.Count > 0)
                        {
                            listeIds.AddRange(parametres.ListeProduit);
                        }
                        impression = DeclarationCst.ImpressionsDRMEnum.DRM_ColMvtStockArticleGcComptaMat;
                        break;
                    case StockCst.TypeProduitRecherche.Capsule:
                        if (parametres.ListeCapsule != null && parametres.ListeCapsule.Count > 0)
                        {
                            listeIds.AddRange(parametres.ListeCapsule);
                        }
                        impression = DeclarationCst.ImpressionsDRMEnum.DRM_ColMvtStockCapsuleGcComptaMat;
                        break;
                }

                List<DRMBalanceIterationBALAN> listeMvtComptaMat = null;
                // Unlike the stock call, this one passes the start date and the entry and exit
                // flags.
                ServiceProviderHelper<IImpressionDRMService>.Instance.ChargerDRMJustificatifGcComptaMat(impression, false,
                                                                                exo,
                                                                                parametres.EntrFiscId,
                                                                                parametres.MvtDtDebut,
                                                                                parametres.MvtDtFin,
                                                                                parametres.TypeRecoupement == StockCst.TypeRecoupement.Uniquement,
                                                                                parametres.TypeRecoupement == StockCst.TypeRecoupement.Exclu,
                                                                                paramStock.StockPhyBtParFisca,
                                                                                parametres.ListeVinAlc,
                                                                                listeIds,
                                                                                parametres.DetentionDroitCode,
                                                                                parametres.SelectionEtatFiscal,
                                                                                parametres.EtatFiscalCRD,
                                                                                parametres.EtatFiscalNeutre,
                                                                                parametres.EtatFiscalAucun,
                                                                                parametres.MvtEntree,
                                                                                parametres.MvtSortie,
                                                                                out listeMvtComptaMat,
                                                                                out brBisInutilise);
                br.Merge(brBisInutilise);

                string depotCodeParDefaut = null;
                // The default depot is looked up only on success; DeterminerCodeDepotParDefaut
                // merges its own outcomes into br.
                if (br.IsSuccess)
                    depotCodeParDefaut = DeterminerCodeDepotParDefaut(parametres, br);


                if (br.IsSuccess)
                {
                    // Capsule mode is tested by equality here, where ChargerDonneeStock tests the
                    // flag bit.
                    if (parametres.TypeProduitRecherche == StockCst.TypeProduitRecherche.Capsule)
                    {
                        if (EstSortieCapsuleIncompatible(parametres.EntrFiscId, ParametreCst.TypeCapsuleEnum.Classique, br))
                        {
                            listeMvtComptaMat.RemoveAll(s => s.TypeCapsule.Value == ParametreCst.TypeCapsuleEnum.Classique);
                        }

                        if (EstSortieCapsuleIncompatible(parametres.EntrFiscId, ParametreCst.TypeCapsuleEnum.Pression, br))
                        {
                            listeMvtComptaMat.RemoveAll(s => s.TypeCapsule.Value == ParametreCst.TypeCapsuleEnum.Pression);
                        }

                        List<DRMBalanceIterationBALAN> listeCapsules = new List<DRMBalanceIterationBALAN>();
                        for (int i = 0; i < listeMvtComptaMat.Count; i++)
                        {
                            if (iterationsMvtImpressionStock
                                .Exists(c => c.DonneesEtatAvance.CouleurCapsule == listeMvtComptaMat[i].Couleur &&
                                             c.DonneesEtatAvance.TypeCapsule == listeMvtComptaMat[i].TypeCapsule &&
                                             c.DonneesEtatAvance.Centilisation == listeMvtComptaMat[i].Centilisation))
                            {
                                listeCapsules.Add(listeMvtComptaMat[i]);
                            }
                        }

                        listeMvtComptaMat.Clear();
                        listeMvtComptaMat.AddRange(listeCapsules);
                    }

                    foreach (DRMBalanceIterationBALAN item in listeMvtComptaMat)
                    {
                        // On recherche du libellé des articles derivés au lieu de quand on n'arrive pas à identifier l'unité de stock quand on charge
                        // On le fait maintenant pour facilité le debuggage en se disant que ça n'a pas du un réel intérêt auparaventt
                        string produitCodeGc;
                        // Derived product register lines carry a ParametreCst.ProduitDerive name,
                        // converted to the matching commercial product code so matching compares
                        // like with like; unparsed names and other values keep the register code.
                        // Only the matching uses produitCodeGc; a new line keeps item.ProduitCode.
                        if (String.Equals(item.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.ProduitDerive), StringComparison.Ordinal))
                        {
                            if (EnumHelper.Parse(item.ProduitCode, out produitDerive))
                            {
                                switch (produitDerive)
                                {
                                    case ParametreCst.ProduitDerive.Lies:
                                        produitCodeGc = ProduitCst.CodeProduitCst.LIES;
                                        break;
                                    case ParametreCst.ProduitDerive.DrAr:
                                        produitCodeGc = ProduitCst.CodeProduitCst.DRAR;
                                        break;
                                    case ParametreCst.ProduitDerive.DrAb:
                                        produitCodeGc = ProduitCst.CodeProduitCst.DRAB;
                                        break;
                                    case ParametreCst.ProduitDerive.Rebeches:
                                        produitCodeGc = ProduitCst.CodeProduitCst.REBECHES;
                                        break;
                                    case ParametreCst.ProduitDerive.Sucre:
                                        produitCodeGc = ProduitCst.CodeProduitCst.SUCRE;
                                        break;
                                    case ParametreCst.ProduitDerive.Mcr:
                                        produitCodeGc = ProduitCst.CodeProduitCst.MCR;
                                        break;
                                    case ParametreCst.ProduitDerive.Bourbes:
                                        produitCodeGc = ProduitCst.CodeProduitCst.BOURBES;
                                        break;
                                    default:
                                        produitCodeGc = item.ProduitCode;
                                        break;
                                }
                            }
                            else
                            {
                                produitCodeGc = item.ProduitCode;
                            }
                        }
                        else
                        {
                            produitCodeGc = item.ProduitCode;
                        }

                        #region Récupération du Degré RCA (si art loge vin tranquille...)

                        // For capsule lines this stays a freshly built result, so no degree
                        // criterion is applied and no degree is stored.
                        Lanlavik.Data.BusinessResult<bool> brDegreRCA = new Lanlavik.Data.BusinessResult<bool>();

                        List<JustifGcComptaMatMvt> lignesEceptees;
                        // A commercial line qualifies only while RegistreDateMvt is null, and that
                        // field is set once a register movement attaches, so each commercial line
                        // takes at most one. Other criteria: same header, date, holding right,
                        // fiscal state, product, size, commercialisation, vintage, type, empty
                        // RegistreCode, same direction, and the volume for that direction; an
                        // inventory follow-up nature waives the direction and volume tests.
                        if (string.Equals(item.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Produit), StringComparison.OrdinalIgnoreCase) || string.Equals(item.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.ProduitDerive), StringComparison.OrdinalIgnoreCase))
                        {
                            brDegreRCA = EstLigneConcerneeDegreRCA(item.TypeMvtProduit, string.Equals(item.TypeContenant, EnumHelper.GetDataValue(ParametreCst.TypeContenant.EnVrac), StringComparison.OrdinalIgnoreCase), item.VinAlcId);

                            br.Merge(brDegreRCA);
                            if (!br.IsSuccess)
                                return;

                            // 1. Recherche des lignes existantes
                            //Pour éviter de le charger 2 fois
                            lignesEceptees = iterations.FindAll(i => Object.Equals(i.MvtComptaMatId, item.MvtComptaMatId)
                                                  && i.RegistreDateMvt == null && i.GcDateMvt != null
                                                  && string.Equals(i.DetentionDroit, item.DetentionDroit, StringComparison.OrdinalIgnoreCase)
                                                  && string.Equals(i.EtatFiscal, item.EtatFiscal, StringComparison.OrdinalIgnoreCase)
                                                  && string.Equals(i.ProduitCode, produitCodeGc, StringComparison.OrdinalIgnoreCase)
                                                  && i.Centilisation == item.Centilisation
                                                  && EnumHelper.GetNumericValue(i.TypeCommercialisationComptamatADate) == EnumHelper.GetNumericValue(item.TypeCommercialisation)
                                                  && string.Equals(i.MillesimeCode, item.Millesime, StringComparison.OrdinalIgnoreCase)
                                                  && string.Equals(EnumHelper.GetDataValue(i.TypeMouvement), item.TypeMvtProduit, StringComparison.OrdinalIgnoreCase)
                                                  && (string.Equals(EnumHelper.GetDataValue(i.SensMvt), item.Sens, StringComparison.OrdinalIgnoreCase)
                                                      || !string.Equals(EnumHelper.GetDataValue(i.SensMvt), item.Sens, StringComparison.OrdinalIgnoreCase)
                                                         && string.Equals(item.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.MvtSuiteInventaire), StringComparison.OrdinalIgnoreCase))
                                                  && i.GcDateMvt.Value.Equals(item.Dt)
                                                  && string.IsNullOrEmpty(i.RegistreCode)
                                                  && ((string.Equals(item.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase) ? i.GcVolumeHl == item.VolEffEntree : i.GcVolumeHl == item.VolEffSortie)
                                                      || string.Equals(item.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.MvtSuiteInventaire), StringComparison.OrdinalIgnoreCase))
                                                  && (!brDegreRCA.Value || i.DegreRCAAlcool == item.Degre)
                                                  );
                        }
                        else
                        {
                            //Pour éviter de le charger 2 fois
                            lignesEceptees = iterations.FindAll(i => Object.Equals(i.MvtComptaMatId, item.MvtComptaMatId)
                                                  && string.Equals(EnumHelper.GetDataValue(i.TypeMouvement), item.TypeMvtProduit, StringComparison.OrdinalIgnoreCase)
                                                  && i.RegistreDateMvt == null && i.GcDateMvt != null
                                                  && string.Equals(i.DetentionDroit, item.DetentionDroit, StringComparison.OrdinalIgnoreCase)
                                                  && i.TypeCapsule == item.TypeCapsule.Value
                                                  && string.Equals(i.CouleurCapsule, item.Couleur, StringComparison.OrdinalIgnoreCase)
                                                  && i.Centilisation == item.Centilisation
                                                  && (string.Equals(EnumHelper.GetDataValue(i.SensMvt), item.Sens, StringComparison.OrdinalIgnoreCase)
                                                      || !string.Equals(EnumHelper.GetDataValue(i.SensMvt), item.Sens, StringComparison.OrdinalIgnoreCase)
                                                         && string.Equals(item.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.MvtSuiteInventaire), StringComparison.OrdinalIgnoreCase))
                                                  && i.GcDateMvt.Value.Equals(item.Dt)
                                                  && !string.IsNullOrEmpty(i.CouleurCapsule)
                                                  && ((string.Equals(item.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase) ? i.GcVolumeHl == item.VolEffEntree : i.GcVolumeHl == item.VolEffSortie)
                                                      || string.Equals(item.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.MvtSuiteInventaire), StringComparison.OrdinalIgnoreCase))
                                                  );
                        }

                        #endregion

                        // Capsule movements were matched on header, type, holding right, capsule
                        // type, colour, size and date, with the same direction, volume and
                        // one-time rules as products, plus a non-empty colour.
                        JustifGcComptaMatMvt ligneMvt;
                        // Same choice as for stock: the line in the default depot among several
                        // matches, else the first.
                        switch (lignesEceptees.Count)
                        {
                            case 0:
                                ligneMvt = null;
                                break;
                            case 1:
                                ligneMvt = lignesEceptees[0];
                                break;
                            default:
                                //s'il y en a plus de un on en prend un où le depot correspond au depot par defaut
                                ligneMvt = lignesEceptees.Find(l => l.GcDepotCode == depotCodeParDefaut);
                                if (ligneMvt == null)
                                    ligneMvt = lignesEceptees[0];
                                break;
                        }

                        // An unmatched register movement gets its own line with no commercial
                        // date, which the final pass can report as a date gap.
                        if (ligneMvt == null)
                        {
                            ligneMvt = new JustifGcComptaMatMvt();
                            // TypeMouvement here, then SensMvt and RegistreNatureMvt below, are
                            // parsed from the register's data values.
                            EnumHelper.Parse(item.TypeMvtProduit, out mvtComptaMatType);
                            ligneMvt.PieceLibelle = item.ReferencePiece;
                            ligneMvt.TypeMouvement = mvtComptaMatType;
                            ligneMvt.DetentionDroit = item.DetentionDroit;
                            ligneMvt.EtatFiscal = item.EtatFiscal;
                            ligneMvt.ProduitCode = item.ProduitCode;
                            ligneMvt.ProduitId = item.ProduitId.GetValueOrDefault();
                            ligneMvt.VinAlcId = item.VinAlcId;
                            ligneMvt.Centilisation = item.Centilisation;
                            if (brDegreRCA.Value)
                                ligneMvt.DegreRCAAlcool = item.Degre;
                            ligneMvt.TypeCommercialisationComptamatADate = EnumHelper.GetValueOfEnum<StockCst.TypeCommercialisation>(EnumHelper.GetNumericValue(item.TypeCommercialisation));
                            ligneMvt.MillesimeCode = item.Millesime;
                            ligneMvt.VinAlcOrdreTri = item.OrdreTri;

                            EnumHelper.Parse(item.Sens, out mvtComptaMatSens);
                            ligneMvt.SensMvt = mvtComptaMatSens;

                            // Capsule colour and type are stored only in capsule mode; product
                            // lines leave them unset.
                            if (parametres.TypeProduitRecherche == StockCst.TypeProduitRecherche.Capsule)
                            {
                                ligneMvt.CouleurCapsule = item.Couleur;
                                ligneMvt.TypeCapsule = item.TypeCapsule.GetValueOrDefault();
                            }

                            // With no commercial date, a register-only line never matches a later
                            // register movement.
                            iterations.Add(ligneMvt);
                        }

                        // Register fields are written on matched and new lines alike; setting
                        // RegistreDateMvt and RegistreCode is what keeps a commercial line from
                        // matching again.
                        ligneMvt.RegistreDateMvt = item.Dt;
                        ligneMvt.RegistreModeCirculation = item.ModeCircu;
                        ligneMvt.RegistreCode = EnumHelper.GetDataValue(item.RegistreId);
                        ligneMvt.RegistreMoisDRM = item.MoisDRM;

                        EnumHelper.Parse(item.NatureMvt, out mvtComptaMatNature);
                        ligneMvt.RegistreNatureMvt = mvtComptaMatNature;

                        // DifferenceMois marks a movement whose DRM month or year differs from its
                        // own date, such as one dated the last day of a month but declared in the
                        // next month's DRM.
                        if (ligneMvt.RegistreMoisDRM != null && (ligneMvt.RegistreMoisDRM.Value.Year != ligneMvt.RegistreDateMvt.Value.Year
                            || ligneMvt.RegistreMoisDRM.Value.Month != ligneMvt.RegistreDateMvt.Value.Month))
                        {
                            ligneMvt.MotifEcart |= JustifEcartMvtEnum.DifferenceMois;
                        }

                        if (!StringHelper.IsNullOrEmpty(item.ReferencePiece))
                        {
                            ligneMvt.PieceLibelle = item.ReferencePiece;
                        }
                        // Unlike stock balances, amounts are added for both directions; the
                        // direction only picks the entry or exit volume columns.
                        ligneMvt.RegistreQuantite += item.Quantite;

                        if (item.Sens == EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree))
                        {
                            ligneMvt.RegistreVolumeHl += item.VolEffEntree;
                            ligneMvt.RegistreVolumeLAP += item.VolAPEntree;
                        }
                        else
                        {
                            ligneMvt.RegistreVolumeHl += item.VolEffSortie;
                            ligneMvt.RegistreVolumeLAP += item.VolAPSortie;
                        }
                        //création d'une ligne de stock avec les données grand-compte et de type entrée pour les mouvements de collecte
                        if (ligneMvt.RegistreNatureMvt == ParametreCst.MvtComptaMatNature.MvtSuiteInventaire && !string.IsNullOrEmpty(ligneMvt.GcNatureMvt)
                                && !string.Equals(ligneMvt.GcNatureMvt, StockCst.MvtStockNatureCode.DocTrfDepot, StringComparison.OrdinalIgnoreCase))
                        {
                            // An inventory follow-up attached to a commercial movement other than
                            // a depot transfer is split: the copy keeps the register side with
                            // commercial fields emptied and direction forced to entry, the
                            // original keeps the commercial side with register fields cleared, and
                            // both become gaps. The copy joins iterations, not the list being
                            // looped over.
                            JustifGcComptaMatMvt ligneCopie = ligneMvt.DeepCopy();
                            iterations.Add(ligneCopie);

                            ligneCopie.SensMvt = ParametreCst.MvtComptaMatSens.Entree;
                            ligneCopie.GcDateMvt = null;
                            ligneCopie.GcQuantite = 0;
                            ligneCopie.GcVolumeHl = 0;
                            ligneCopie.GcVolumeLAP = 0;
                            ligneCopie.EtatFiscal = string.Empty;
                            ligneCopie.GcDepotCode = string.Empty;
                            ligneCopie.GcUniteStock = string.Empty;
                            ligneCopie.Centilisation = 0;
                            ligneCopie.EcartStock = true;
                            // With its register date cleared, the original commercial line again
                            // meets the RegistreDateMvt == null test and can take a later register
                            // movement.
                            ligneMvt.RegistreDateMvt = null;
                            ligneMvt.RegistreQuantite = 0;
                            ligneMvt.RegistreVolumeHl = 0;
                            ligneMvt.RegistreVolumeLAP = 0;
                            ligneMvt.EcartStock = true;
                            ligneMvt.RegistreCode = string.Empty;
                            ligneMvt.RegistreModeCirculation = ParametreCst.ModeCirculation.Aucun;
                        }

                    }
                }
            }

            StringBuilder chaine = new StringBuilder();

            // Final pass with the same unit conversion as the stock report, one register volume
            // per line.
            foreach (JustifGcComptaMatMvt item in iterations)
            {
                // 1. Ecart de volume (et recalcul volume hectolitre?)
                switch (parametres.UniteVolume)
                {
                    case StockCst.UnitesVolEnum.Centiquille:
                        item.GcVolumeChoisi = item.GcVolumeHl;
                        item.RegistreVolumeChoisi = item.RegistreVolumeHl;
                        break;
                    case StockCst.UnitesVolEnum.Hectolitre:
                        item.GcVolumeChoisi = item.GcVolumeHl * 100;
                        item.RegistreVolumeChoisi = item.RegistreVolumeHl * 100;
                        break;

                    case StockCst.UnitesVolEnum.LitreAlcoolPur:
                        item.GcVolumeChoisi = item.GcVolumeLAP;
                        item.RegistreVolumeChoisi = item.RegistreVolumeLAP;
                        break;
                }

                // Same gap rule as for stock: volumes first, then quantities for Quantite or
                // Volume units or when one side is zero.
                if (item.GcVolumeChoisi != item.RegistreVolumeChoisi)
                {
                    item.EcartStock = true;
                }
                // Gérer le cas ou le volume est à 0 ou st nul. Il faut passer par les quantité. (Pb arrondi etc...)
                else if (item.GcQuantite != item.RegistreQuantite &&
                        (item.GcUniteStock == StockCst.UniteStockCode.Quantite ||
                        item.GcUniteStock == StockCst.UniteStockCode.Volume ||
                        item.GcQuantite == 0 || item.RegistreQuantite == 0))
                {
                    item.EcartStock = true;
                }

                // Reasons below are sought only for gap lines; the champagne check after this
                // block runs for every line.
                if (item.EcartStock)
                {
                    // 2. Recherche ligne Date Non reconnue dans le registre mais renseignée en grand compte.
                    if (item.RegistreDateMvt != null && item.RegistreNatureMvt == ParametreCst.MvtComptaMatNature.ContrOkTiersLotEntreSortieBalan)
                    {
                        // Register lines whose nature is ContrOkTiersLotEntreSortieBalan get the
                        // MvtSuiteInventaire reason.
                        item.MotifEcart |= JustifEcartMvtEnum.MvtSuiteInventaire;
                    }

                    // A line with no commercial date whose nature is neither of these two gets
                    // DateNonRenseignee; its label later shows the register date.
                    if (item.GcDateMvt == null && item.RegistreNatureMvt != ParametreCst.MvtComptaMatNature.ContrOkTiersLotEntreSortieBalan && item.RegistreNatureMvt != ParametreCst.MvtComptaMatNature.MvtSuiteInventaire)
                    {
                        item.MotifEcart |= JustifEcartMvtEnum.DateNonRenseignee;
                    }

                    if (!item.ProduitId.IsNullOrEmpty())
                    {
                        // 2.1 Recherche produit Inutiliset et sans fam article.
                        Produit produit = InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(item.ProduitId, out brBisInutilise);
                        br.Merge(brBisInutilise);
                        if (!br.IsSuccess)
                            return;

                        // 2.2 Recherche degré par produit

                        if (produit != null && parametres.UniteVolume == StockCst.UnitesVolEnum.LitreAlcoolPur)
                        {
                            // Same mean-degree check as the stock report, over register then
                            // commercial volumes; the label shows the mean with format "####.###"
                            // in the current culture, so 12.5 shows as "12,5" where the decimal
                            // separator is a comma.
                            if (produit.Degre.GetValueOrDefault(0) != 0 &&
                                produit.TypeProduitId != FamilleProduit.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC)
                            {
                                decimal moyenne = 0;
                                if (item.RegistreVolumeHl != 0)
                                {
                                    if (moyenne == 0 || moyenne == Convert.ToDecimal(produit.Degre.GetValueOrDefault(0)))
                                    {
                                        moyenne = item.RegistreVolumeLAP / item.RegistreVolumeHl;
                                    }
                                }
                                if (item.GcVolumeHl != 0)
                                {
                                    if (moyenne == 0 || moyenne == Convert.ToDecimal(produit.Degre.GetValueOrDefault(0)))
                                    {
                                        moyenne = item.GcVolumeLAP / item.GcVolumeHl;
                                    }
                                }

                                if (moyenne != 0 && moyenne != Convert.ToDecimal(produit.Degre.GetValueOrDefault(0)))
                                {
                                    // Read failures here do not return at once; they skip the
                                    // flag, and the br check after the champagne step ends the
                                    // method.
                                    FamArt famArt = InstanceFor<FamArtUIService>(FamArtUIService.DefaultDescription).DonnerElement(produit.FamPdtId.Value, out brBisInutilise);
                                    br.Merge(brBisInutilise);

                                    if (br.IsSuccess &&
                                    famArt != null &&
                                    !famArt.VinAlcId.IsNullOrEmpty())
                                    {
                                        VinAlc vinAlc = InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).DonnerElement(famArt.VinAlcId, out brBisInutilise);
                                        br.Merge(brBisInutilise);

                                        if (br.IsSuccess && vinAlc != null)
                                        {
                                            if (vinAlc.TypeVinAlcId != null && VinAlcRules.EstConcerneParAlcoolPur(vinAlc.TypeVinAlcId.Value, vinAlc.QualiteAlcId, vinAlc.DematLibelleFiscal))
                                            {
                                                item.MotifEcart |= JustifEcartMvtEnum.Degre;
                                                chaine.Append("(*) " + ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpMvtDegreDifferentFmt", moyenne.ToString("####.###", CultureInfo.CurrentCulture)));
                                                item.MotifEcartLib = chaine.ToString();
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        #region Ecart sur inutilisable
                        // 2.3 Recherche Ecart Inutilisable
                        if (produit != null && produit.Inutilisable)
                        {
                            item.MotifEcart |= JustifEcartMvtEnum.ProduitNonUtilisable;
                        }
                        #endregion
                    }

                    // Among gap lines, every depot transfer gets EcartTransfertDepts.
                    if (string.Compare(item.GcNatureMvt, StockCst.MvtStockNatureCode.DocTrfDepot, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        item.MotifEcart |= JustifEcartMvtEnum.EcartTransfertDepts;
                    }
                    // A miscellaneous movement with an empty header id gets MvtDiversSansDRM.
                    if (string.Compare(item.GcNatureMvt, StockCst.MvtStockNatureCode.MvtDivers, StringComparison.OrdinalIgnoreCase) == 0 &&
                        Object.Equals(item.MvtComptaMatId, Guid.Empty))
                    {
                        // 2.7 Mouvement divers qui n'est pas sur une DRM existante.
                        item.MotifEcart |= JustifEcartMvtEnum.MvtDiversSansDRM;
                    }

                    // 2.8 Recherche des inventaires sans mouvements de détail
                    if (string.Compare(item.GcNatureMvt, StockCst.MvtStockNatureCode.Inventaire, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // The service answer is cached only on success; the flag is added whenever
                        // sansDetail stays false, which includes an empty header id.
                        bool sansDetail = false;
                        if (!Object.Equals(item.MvtComptaMatId, Guid.Empty))
                        {
                            if (!cacheMvtSansDetail.Keys.Contains(item.MvtComptaMatId))
                            {
                                sansDetail = ServiceProviderHelper<IMvtComptaMatService>.Instance.ExisteEnteteComptaMatSansDetail(item.MvtComptaMatId, out brBisInutilise);
                                br.Merge(brBisInutilise);
                                if (br.IsSuccess)
                                {
                                    cacheMvtSansDetail.Add(item.MvtComptaMatId, sansDetail);
                                }
                            }
                            else
                            {
                                // Reuses the answer already cached for this header.
                                sansDetail = cacheMvtSansDetail.FirstOrDefault(c => Object.Equals(c.Key, item.MvtComptaMatId)).Value;
                            }
                        }

                        if (!sansDetail)
                        {
                            item.MotifEcart |= JustifEcartMvtEnum.InventaireSansDetail;
                        }
                    }
                    // Every gap line of inventory follow-up nature also gets
                    // MouvementSuiteInventaireGC.
                    if (item.RegistreNatureMvt == ParametreCst.MvtComptaMatNature.MvtSuiteInventaire)
                    {
                        item.MotifEcart |= JustifEcartMvtEnum.MouvementSuiteInventaireGC;
                    }
                }

                // Runs for every line, gap or not; a failure ends the method before filtering and
                // sorting.
                br.Merge(AvertirSiChampagneTypeCommercialisationStandardMvt(item));
                if (!br.IsSuccess)
                    return;

                // Markers are appended in the order of these checks, not their numbers: (1), (2),
                // (3), (5), (6), (7), (4), (8), (9), after any "(*)" from the degree check, each
                // copied into MotifEcartLib.
                if (item.MotifEcart.HasFlag(JustifEcartMvtEnum.ProduitNonUtilisable))
                {
                    chaine.Append("(1) ");
                    item.MotifEcartLib = chaine.ToString();
                }

                if (item.MotifEcart.HasFlag(JustifEcartMvtEnum.DifferenceMois))
                {
                    chaine.Append("(2) ");
                    item.MotifEcartLib = chaine.ToString();
                }

                if (item.MotifEcart.HasFlag(JustifEcartMvtEnum.DateNonRenseignee))
                {
                    // Only lines with no commercial date carry this flag, and the text fills
                    // ImpEcartLe with the short date of RegistreDateMvt.
                    chaine.Append("(3) " + ApplicationResources.Instance.GetString(JUSTIFICATIONFORM_RESX + ".ImpEcartLe", item.RegistreDateMvt.Value.ToShortDateString()));
                    item.MotifEcartLib = chaine.ToString();
                }

                if (item.MotifEcart.HasFlag(JustifEcartMvtEnum.MvtDiversSansDRM))
                {
                    chaine.Append("(5) ");
                    item.MotifEcartLib = chaine.ToString();
                }

                if (item.MotifEcart.HasFlag(JustifEcartMvtEnum.MvtSuiteInventaire))
                {
                    chaine.Append("(6) ");
                    item.MotifEcartLib = chaine.ToString();
                }

                if (item.MotifEcart.HasFlag(JustifEcartMvtEnum.EcartTransfertDepts))
                {
                    chaine.Append("(7) ");
                    item.MotifEcartLib = chaine.ToString();
                }

                if (item.MotifEcart.HasFlag(JustifEcartMvtEnum.InventaireSansDetail))
                {
                    chaine.Append("(4) ");
                    item.MotifEcartLib = chaine.ToString();
                }

                if (item.MotifEcart.HasFlag(JustifEcartMvtEnum.MouvementSuiteInventaireGC))
                {
                    chaine.Append("(8) ");
                    item.MotifEcartLib = chaine.ToString();
                }
                if (item.MotifEcart.HasFlag(JustifEcartMvtEnum.ChampagneAvecRemboursement))
                {
                    chaine.Append("(9) ");
                    item.MotifEcartLib = chaine.ToString();
                }
                // A gap with no identified reason still gets "(-)", so every gap line carries a
                // label.
                if (item.EcartStock)
                {
                    if (StringHelper.IsNullOrEmpty(item.MotifEcartLib))
                    {
                        chaine.Append("(-) ");
                        item.MotifEcartLib = chaine.ToString();
                    }
                }
                if (!br.IsSuccess)
                    break;
                chaine.Clear();
            }

            if (parametres.EcartUniquement)
                iterations.RemoveAll(i => i.EcartStock == false);

            iterations.Sort(ComparerMvt);
            // Same capsule group numbering as the stock report, run only on success.
            if (br.IsSuccess && parametres.TypeProduitRecherche == StockCst.TypeProduitRecherche.Capsule)
            {
                JustifGcComptaMatMvt precedent = iterations.Count > 0 ? iterations[0] : null;
                int index = 0;
                foreach (JustifGcComptaMatMvt iteration in iterations)
                {
                    if (iteration.TypeCapsule != precedent.TypeCapsule ||
                        iteration.CouleurCapsule != precedent.CouleurCapsule ||
                        iteration.Centilisation != precedent.Centilisation)
                    {
                        index++;
                        precedent = iteration;
                    }
                    iteration.VinAlcOrdreTri = index;
                }
            }
        }

        /// <summary>
        /// Fills the product part of a commercial movement line from its stock item: fiscal state,
        /// VA from the family found by code ignoring case, vintage, type, commercialisation,
        /// optional degree, lot and volume. A missing family or VA adds a DonneeIntrouvable error
        /// and returns with the line only partly filled. SensMvt must already be set, since it
        /// picks the entry or exit volume.
        /// </summary>
        private static BusinessResult RenseignerLigneJustifMvtDonneesArticle(JustifGcComptaMatMvt ligne,
                                                                    ImpressionStockIterationARTICLE iterationArticleImpressionStock,
                                                                    List<FamArt> listeFamilles,
                                                                    List<VinAlc> listeVinAlcs,
                                                                    JustifGcComptaMatParametresImpression parametresImpression)
        {
            BusinessResult resultat = new BusinessResult();

            ligne.EtatFiscal = iterationArticleImpressionStock.DonneesEtatAvance.EtatFiscCode;
            FamArt famArt = listeFamilles.FirstOrDefault(f => string.Compare(f.Code, iterationArticleImpressionStock.DonneesEtatAvance.FamArtCode, StringComparison.OrdinalIgnoreCase) == 0);
            if (famArt == null)
            {
                resultat.AddError(BusinessErrorKindsCommon.ErreursGeneriques.DonneeIntrouvable, BusinessErrorResGestionCom.FamArt.Introuvable, iterationArticleImpressionStock.DonneesEtatAvance.FamArtCode);
                return resultat;
            }
            ligne.VinAlcId = famArt.VinAlcId;
            VinAlc va = listeVinAlcs.FirstOrDefault(v => v.Id.IsEqual(ligne.VinAlcId));
            if (va == null)
            {
                resultat.AddError(BusinessErrorKindsCommon.ErreursGeneriques.DonneeIntrouvable, ComptaMat.BusinessErrorResComptaMat.VinAlc.Introuvable, iterationArticleImpressionStock.DonneesEtatAvance.FamVACode);
                return resultat;
            }
            ligne.VinAlcCode = va.Code;
            ligne.VinAlcOrdreTri = va.OrdreTri;

            // The vintage is copied only when the article code is the family code itself.
            if (object.Equals(ligne.ProduitCode, iterationArticleImpressionStock.DonneesEtatAvance.FamArtCode))
            {
                ligne.MillesimeCode = iterationArticleImpressionStock.MillesimeCode;
            }

            ligne.TypeMouvement = ParametreCst.MvtComptaMatType.Produit;
            ligne.TypeCommercialisationComptamatADate = iterationArticleImpressionStock.DonneesEtatAvance.LotTypeCommercialisationComptaMatADate.GetValueOrDefault();

            // Degré RCA
            if (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif &&
                String.Equals(iterationArticleImpressionStock.DonneesEtatAvance.UniteStockCode, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase))
            {
                // récupération de la VA pour vin tranquille ou mousseux
                if (VinAlcRules.EstConcerneParAlcoolPur(va.TypeVinAlcId, va.QualiteAlcId, va.DematLibelleFiscal))
                {
                    // Kept only with the module flag, a Quantite stock unit and a VA concerned by
                    // pure alcohol; va is never null here because a missing VA returned earlier.
                    ligne.DegreRCAAlcool = iterationArticleImpressionStock.DegreMvt.GetValueOrDefault();
                }
            }

            ligne.GcNrLot = iterationArticleImpressionStock.DonneesEtatAvance.LotCode;

            // Same scaling as the stock report: entry or exit volume / 100 in GcVolumeHl for
            // Centiquille and Hectolitre, raw in GcVolumeLAP for LitreAlcoolPur, so an entry of
            // 150 gives 1.5.
            switch (parametresImpression.UniteVolume)
            {
                case StockCst.UnitesVolEnum.Centiquille:
                    if (ligne.SensMvt == ParametreCst.MvtComptaMatSens.Entree)
                    {
                        ligne.GcVolumeHl = iterationArticleImpressionStock.MvtEntreeEnVol / 100;
                    }
                    else
                    {
                        ligne.GcVolumeHl = iterationArticleImpressionStock.MvtSortieEnVol / 100;
                    }
                    break;
                case StockCst.UnitesVolEnum.Hectolitre:
                    if (ligne.SensMvt == ParametreCst.MvtComptaMatSens.Entree)
                    {
                        ligne.GcVolumeHl = iterationArticleImpressionStock.MvtEntreeEnVol / 100;
                    }
                    else
                    {
                        ligne.GcVolumeHl = iterationArticleImpressionStock.MvtSortieEnVol / 100;
                    }
                    break;

                case StockCst.UnitesVolEnum.LitreAlcoolPur:
                    if (ligne.SensMvt == ParametreCst.MvtComptaMatSens.Entree)
                    {
                        ligne.GcVolumeLAP = iterationArticleImpressionStock.MvtEntreeEnVol;
                    }
                    else
                    {
                        ligne.GcVolumeLAP = iterationArticleImpressionStock.MvtSortieEnVol;
                    }
                    break;
            }
            return resultat;
        }

        #endregion
    }
}
