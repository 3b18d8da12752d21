/*
 * Loads, saves, deletes, synchronises and purges bottling records (MisesBt) and keeps their
 * dependent data in step: the stock movement, the excise accounting movement (MvtComptaMat),
 * business stock details, losses, production orders and, in Cuverie mode, interventions and bottle
 * lots. The public Sauver prunes empty lines and gathers every referenced product, lot, packaging
 * and depot into a FournisseurMisesBtMvtComptaMat through RenseignerFournisseurDonnees. The
 * internal Sauver then picks AjouterMiseBt or ModifierMiseBt inside a session. Steps report into
 * BusinessResult objects that callers merge and check, usually stopping at the first failure, and
 * sessions are completed only on success. SynchroniserMisesBt re-saves a record and rewrites the
 * caller's repartition dictionaries in place.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Linq;

using Lanlavik.Progiciel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.SqlClient;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL.Filters;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Rules;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Obligations.DAL.Criteria;
using Lanlavik.GC.GestionCom.Produits.DAL.Criteria;
using Lanlavik.GC.GestionCom.Produits.DAL.Filters;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Stock.DAL.Criteria;
using Lanlavik.GC.GestionCom.Stock.DAL.Filters;
using GC.ComptaMat.Entities.DAL.Filters;
using GC.ComptaMat.Services;
using GC.ComptaMat.Entities.DAL.Criteria;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.ComptaMat.Entities.DAL;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.ComptaMat.Parametre;
using GC.Cuverie.Entities.Dto;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.SynchronisationERP;
using Lanlavik.GC.ComptaMat.Contracts.Simulation.DonneesEntree;
using Lanlavik.GC.Cuverie.Interventions.Rules;

using System.Transactions;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using Lanlavik.GC.Cuverie.Parametres;
using CuverieCst = Lanlavik.GC.Cuverie.CuverieCst;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Fournit un objet permettant la recherche ou la modification d'une ou plusieurs mise(s) en bouteilles
    /// </summary>	
    public class MisesBtService : ServiceBase, IMisesBtService
    {
        #region Members

        /// <summary>
        /// Created once in the constructor and used by the instance methods to load, save, modify
        /// and delete stock movements; the calls written as MvtStockService.Something elsewhere go
        /// to the type, not to this field.
        /// </summary>
        private MvtStockService _mvtStockService;
        /// <summary>
        /// Backing field for the MvtComptaMatService property, left null until that property is
        /// first read.
        /// </summary>
        private MvtComptaMatService _mvtComptaMatService = null;

        private CampagneService _campagneService = null;

        /// <summary>
        /// Backing field for VinAlcService, created on first use, for instance when
        /// MAJDegreFamVinAlc has a degree to record.
        /// </summary>
        private VinAlcService _vinAlcService;


        // Charge les ordres de fabrication
        private OrdreFabricationService _ordreFabricationService;

        #endregion

        #region Properties

        /// <summary>
        /// Creates the excise movement service on the first read and returns the same instance
        /// afterwards, for the lifetime of this service object.
        /// </summary>
        public MvtComptaMatService MvtComptaMatService
        {
            get
            {
                if (_mvtComptaMatService == null)
                {
                    _mvtComptaMatService = new MvtComptaMatService();
                }
                return _mvtComptaMatService;
            }
        }

        /// <summary>
        /// CampagneService
        /// </summary>
        /// <value>The campagne service.</value>
        public CampagneService CampagneService
        {
            get
            {
                if (_campagneService == null)
                {
                    _campagneService = new CampagneService();
                }
                return _campagneService;
            }
        }

        /// <summary>
        /// VinAlcService
        /// </summary>
        /// <value>The vin alcool service.</value>
        public VinAlcService VinAlcService
        {
            get
            {
                if (_vinAlcService == null)
                {
                    _vinAlcService = new VinAlcService();
                }
                return _vinAlcService;
            }
        }

        /// <summary>
        /// Same lazy pattern as the other properties: the production order service is built on the
        /// first read and reused afterwards.
        /// </summary>
        public OrdreFabricationService OrdreFabricationService
        {
            get
            {
                if (_ordreFabricationService == null)
                {
                    _ordreFabricationService = new OrdreFabricationService();
                }
                return _ordreFabricationService;
            }
        }

        #endregion

        #region Methods (public)

        /// <summary>
        /// Constructeur
        /// </summary>
        public MisesBtService()
        {
            // Only the stock movement service is built eagerly; the other services wait until
            // their properties are read.
            _mvtStockService = new MvtStockService();
        }

        /// <summary>
        /// Charger une mise en bouteille par son id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>		
        public MisesBt ChargerParId(Guid id, out List<ContenuListe> contenusDeLIntervention, out BusinessResult gestionErreurs)
        {
            // Starts from the stored record and layers Cuverie data on it. When an intervention is
            // linked to this id, its hour, collaborators and bottling data are copied in and its
            // contents are returned through the out list; otherwise that list stays null. The
            // record is returned even when a later step fails, so callers must check
            // gestionErreurs before trusting the synchronisation flag or the Cuverie fields.
            gestionErreurs = new BusinessResult();
            contenusDeLIntervention = null;

            MisesBt misesBt = MisesBtDAL.ChargerParId(id, gestionErreurs);

            // A load error or an unknown id ends here, returning whatever the DAL gave (possibly
            // null) with no Cuverie data and a null contents list.
            if (!gestionErreurs.IsSuccess || (misesBt == null))
            {
                return misesBt;
            }

            // Si la CUVERIE est présente alors l'intervention est liée
            List<ContenuListe> contenusDeLiIntervention;
            BusinessResult gestionErreursIntervention;
            // The bottling id serves as the movement id of the intervention; a null intervention
            // simply means none is linked and is not treated as an error.
            Intervention intervention = SharedServiceProviderHelper<IInterventionService>.Instance.ChargerInterventionParMouvementId(id, InterventionInfosAChargerEnum.MiseBouteilleGC, out contenusDeLiIntervention, out gestionErreursIntervention);
            gestionErreurs.Merge(gestionErreursIntervention);

            if (gestionErreurs.IsSuccess && (intervention != null))
            {
                misesBt.Heure = intervention.Heure;
                // Collaborators are appended to the list already on the record, so ids loaded by
                // the DAL are kept alongside them.
                misesBt.ListeCollaborateursId.AddRange(intervention.Collaborateurs);

                contenusDeLIntervention = contenusDeLiIntervention;
                MisesBtTransformation.AlimenterMisesBtGCparMiseBtCuve(misesBt, contenusDeLiIntervention, intervention.MiseBt);
            }

            if (!gestionErreurs.IsSuccess)
            {
                return misesBt;
            }

            // The flag comes from the stock movement and is only written on success; on failure it
            // keeps the value it had after the DAL load.
            Data.BusinessResult<bool> resultatMvtSynchro = MvtStockService.EstMvtStockSynchroniseCuverie(misesBt.MvtStockId);
            gestionErreurs.Merge(resultatMvtSynchro);

            if (gestionErreurs.IsSuccess)
            {
                misesBt.EstMiseSynchroniseeAvecCuve = resultatMvtSynchro.Value;
            }

            return misesBt;
        }

        /// <summary>
        /// Charger une mise en bouteille fictive avec les dernières informations ajoutées
        /// </summary>
        /// <returns></returns>
        public MisesBt ChargerDernier(out BusinessResult gestionErreurs)
        {
            // Passes straight to the DAL with a fresh result; unlike ChargerParId, no intervention
            // or synchronisation data is added.
            gestionErreurs = new BusinessResult();
            return MisesBtDAL.ChargerDernier(gestionErreurs);
        }

        /// <summary>
        /// Treats the list as an ordered set: the id is appended only if it has a value, is not
        /// empty and is not already there. Example: with [A], passing null, Guid.Empty or A leaves
        /// [A], while passing B gives [A, B]. IndexOf makes each call linear in the list length.
        /// </summary>
        public static void AjouterIdDansListe(Guid? id, List<Guid> listeId)
        {
            Requires.NotNull(listeId, "listeId");

            if (!GuidHelper.IsNullOrEmpty(id) && (listeId.IndexOf(id.Value) == -1))
            {
                listeId.Add(id.Value);
            }
        }

        /// <summary>
        /// Gathers the id of every product, packaging, lot, emballage and depot the bottling
        /// touches, plus the derived product kinds it needs, and hands them in one call to
        /// MisesBtVersMvtComptaMatTransformationBDD, which loads them into the supplier object both
        /// transformations later read. Outside standalone Cuverie mode the supplier is then
        /// completed with excise data for the source depot and company. Errors go into
        /// gestionErreurs; intermediate lookups are not checked before the main call, so callers
        /// must inspect the result.
        /// </summary>
        private static FournisseurMisesBtMvtComptaMat RenseignerFournisseurDonnees(MisesBt misesBt, ExoComptaMat exoComptaSocieNegociant, string libEmbouteilleur, bool estCuveAutonome, Guid? produitCuverieObtenuId, BusinessResult gestionErreurs)
        {
            MisesBtVersMvtComptaMatTransformationBDD misesBtVersMvtComptaMatTransformationBDD = new MisesBtVersMvtComptaMatTransformationBDD();
            List<Guid> listePdtId = new List<Guid>();
            List<Guid> listeCondiId = new List<Guid>();
            List<Guid> listeLotId = new List<Guid>();
            List<Guid> listeEmbalId = new List<Guid>();
            List<Guid> listeDepotId = new List<Guid>();
            // The used product always comes first; the obtained product is added only when it is
            // set and differs from it, so the same id is not listed twice here.
            listePdtId.Add(misesBt.ProduitUtiliseId);
            if (misesBt.ProduitObtenuId.HasValue && !GuidHelper.IsEqual(misesBt.ProduitUtiliseId, misesBt.ProduitObtenuId))
            {
                listePdtId.Add(misesBt.ProduitObtenuId.Value);
            }

            if (!GuidHelper.IsNullOrEmpty(misesBt.LotUtiliseId))
            {
                listeLotId.Add(misesBt.LotUtiliseId.Value);
            }

            // Derived kinds depend only on whether lines exist: liqueurs request tirage liqueur
            // generation, additional products request their own generation, and a bottling with
            // both requests both.
            List<ParametreCst.ProduitDerive> listederives = new List<ParametreCst.ProduitDerive>();
            if (misesBt.Liqueurs.Any())
            {
                listederives.Add(ParametreCst.ProduitDerive.GenerationLiqueurTirageMB);
            }
            if (misesBt.ProduitsAdditionnels.Any())
            {
                listederives.Add(ParametreCst.ProduitDerive.GenerationProduitAdditionnel);
            }
            // The obtained-wine depot leads the list; the source depot follows only when it
            // differs, so a same-depot bottling yields a single entry.
            listeDepotId.Add(misesBt.VinObtenuDepotId);
            if (listeDepotId.IndexOf(misesBt.ProduitUtiliseDepotId) == -1)
            {
                listeDepotId.Add(misesBt.ProduitUtiliseDepotId);
            }

            // The bulk packaging is looked up by code and added when found; if it is missing the
            // list simply lacks it and only gestionErreurs tells.
            Conditionnement conditionnementVrac = ProduitDAL.ChargerConditionnementParCode(ProduitCst.CodeCondiCst.Vrac, gestionErreurs);
            if (conditionnementVrac != null)
            {
                listeCondiId.Add(conditionnementVrac.Id);
            }

            // Details and their supplies then extend the same lists in place, with duplicates
            // filtered by RenseignerDonneesMisesDetail.
            RenseignerDonneesMisesDetail(misesBt.Details, listePdtId, listeCondiId, listeLotId, listeEmbalId, listeDepotId);
            foreach (MisesBtEcarts item in misesBt.Ecarts)
            {
                // Each gap whose motif matches the lees code, compared ignoring case, triggers a
                // lookup of the lees product; Contains keeps it to a single entry even when
                // several gaps match.
                if (string.Equals(item.MotifEcartId, MotifEcartCode.Lies, StringComparison.OrdinalIgnoreCase))
                {
                    System.Guid produitLiesCuveId = ProduitDAL.RenvoyerIdTechniqueParCode(ProduitCst.CodeProduitCst.LIES, gestionErreurs);
                    if (!GuidHelper.IsNullOrEmpty(produitLiesCuveId) && !listePdtId.Contains(produitLiesCuveId))
                    {
                        listePdtId.Add(produitLiesCuveId);
                    }
                }
            }

            // Only the lots of additional products are needed here; their products come in through
            // the derived kinds listed above.
            foreach (MisesBtProduitAdditionnel item2 in misesBt.ProduitsAdditionnels)
            {
                AjouterIdDansListe(item2.LotId, listeLotId);
            }

            // The piece reference is formatted with the current piece number; for a new record
            // that number can still be 0, in which case AjouterMiseBt rewrites the reference after
            // allocating the real number.
            string pieceReferenceAsynchrone = string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceMiseBt"), misesBt.NrPiece);
            FournisseurMisesBtMvtComptaMat fournisseurMisesBt = misesBtVersMvtComptaMatTransformationBDD.AlimenterMisesBtFournisseurDonnees(exoComptaSocieNegociant, listePdtId, listederives, listeLotId, listeCondiId, listeEmbalId, listeDepotId, misesBt.ListeContenantId, misesBt.ProduitUtiliseDepotId, misesBt.SocieteId, misesBt.Dt, pieceReferenceAsynchrone, misesBt.ProduitUtiliseId, libEmbouteilleur, produitCuverieObtenuId, gestionErreurs);
            // Excise completion runs only after a successful main load and outside standalone
            // Cuverie mode, using the single pair of source depot and company.
            if (gestionErreurs.IsSuccess && !estCuveAutonome)
            {
                List<DepotSociete> listeDepotSociete = new List<DepotSociete>();
                listeDepotSociete.Add(new DepotSociete
                {
                    DepotId = misesBt.ProduitUtiliseDepotId,
                    SocieteId = misesBt.SocieteId
                });
                misesBtVersMvtComptaMatTransformationBDD.CompleterDonneesComptaMat(fournisseurMisesBt, listeDepotSociete, misesBt.Dt, out var gestionErreursFournisseur);
                gestionErreurs.Merge(gestionErreursFournisseur);
            }

            return fournisseurMisesBt;
        }

        /// <summary>
        /// Adds to the caller's lists in place, skipping ids already present. Detail product ids
        /// and supply depot ids are added without an empty check, whereas packaging, lot and
        /// emballage ids are skipped when null or empty. Example: a detail with product P,
        /// packaging C and lot L, holding one supply with product F and depot D, extends the lists
        /// with P and F, C, L, and D.
        /// </summary>
        public static void RenseignerDonneesMisesDetail(List<MisesBtDetails> listeDetails, List<Guid> listeProduitId, List<Guid> listeCondiId, List<Guid> listeLotId, List<Guid> listeEmbalId, List<Guid> listeDepotId)
        {
            Requires.NotNull(listeDetails, "listeDetails");
            Requires.NotNull(listeProduitId, "listeProduitId");
            Requires.NotNull(listeCondiId, "listeCondiId");
            Requires.NotNull(listeEmbalId, "listeEmbalId");
            Requires.NotNull(listeLotId, "listeLotId");
            Requires.NotNull(listeDepotId, "listeDepotId");
            foreach (MisesBtDetails details in listeDetails)
            {
                if (listeProduitId.IndexOf(details.ProduitId) == -1)
                {
                    listeProduitId.Add(details.ProduitId);
                }

                if (!GuidHelper.IsNullOrEmpty(details.CondiId) && listeCondiId.IndexOf(details.CondiId) == -1)
                {
                    listeCondiId.Add(details.CondiId);
                }

                if (!GuidHelper.IsNullOrEmpty(details.LotId) && listeLotId.IndexOf(details.LotId.Value) == -1)
                {
                    listeLotId.Add(details.LotId.Value);
                }

                if (!GuidHelper.IsNullOrEmpty(details.EmballageId) && listeEmbalId.IndexOf(details.EmballageId.Value) == -1)
                {
                    listeEmbalId.Add(details.EmballageId.Value);
                }

                // Supplies contribute products, lots and depots but no packaging, so packaging ids
                // come only from the details themselves.
                foreach (Lanlavik.GC.GestionCom.Stock.MisesBtFournitures fournitures in details.Fournitures)
                {
                    if (listeProduitId.IndexOf(fournitures.ProduitId) == -1)
                    {
                        listeProduitId.Add(fournitures.ProduitId);
                    }

                    if (!GuidHelper.IsNullOrEmpty(fournitures.LotId) && listeLotId.IndexOf(fournitures.LotId.Value) == -1)
                    {
                        listeLotId.Add(fournitures.LotId.Value);
                    }

                    if (listeDepotId.IndexOf(fournitures.DepotId) == -1)
                    {
                        listeDepotId.Add(fournitures.DepotId);
                    }
                }
            }
        }

        /// <summary>
        /// Sauver une mise en bouteille
        /// </summary>
        /// <param name="misesBt"></param>
        /// <returns></returns>
        public BusinessResult Sauver(MisesBt misesBt, ExoComptaMat exoComptaSocieNegociant, string libEmbouteilleur, out Guid nouvelId, bool estLogicielCuve, Dictionary<Guid, decimal> dicRepartition, bool possedeModuleERPActif, bool estRegistreDeCave, Guid? produitCuverieObtenuId)
        {
            // Mutates the given bottling before saving: zero-quantity details and zero-volume gaps
            // are removed from its lists, so the caller sees the pruned record afterwards.
            // Supplier data are built from the pruned lists, and nouvelId stays Guid.Empty unless
            // the internal save sets it.
            Requires.NotNull(misesBt, "misesBt");

            BusinessResult resultat = new BusinessResult();

            nouvelId = Guid.Empty;

            // Standalone Cuverie mode is derived once from both flags; it decides whether excise
            // completion runs and is passed on to the excise transformation.
            bool estCuveAutonome = ApplicationRules.EstCuveSeule(estLogicielCuve, possedeModuleERPActif);

            // Suppression des détails avec quantité égale à 0
            for (int i = 0; i <= misesBt.Details.Count - 1;)
            {
                // The index advances only when the current item is kept, so consecutive zero lines
                // are all removed. Example: quantities [0, 0, 5] remove at i = 0, then again at i
                // = 0, leaving [5]; i then moves to 1 and the loop ends.
                if (misesBt.Details[i].Quantite == 0)
                {
                    misesBt.Details.Remove(misesBt.Details[i]);
                }
                else
                {
                    i++;
                }
            }

            // Suppression des ecarts avec un volume égale à 0
            for (int i = 0; i <= misesBt.Ecarts.Count - 1;)
            {
                // Same removal scheme as for the details, driven by the gap volume.
                if (misesBt.Ecarts[i].Volume == 0)
                {
                    misesBt.Ecarts.Remove(misesBt.Ecarts[i]);
                }
                else
                {
                    i++;
                }
            }

            // Alimentation des données nécessaires du fournisseur de données
            FournisseurMisesBtMvtComptaMat fournisseurMisesBtMvtComptaMat;
            // The supplier data has to be filled before the save, because both the excise
            // transformation and the stock transformation read products, lots, packagings and
            // depots from it. Errors land in resultat and stop before the save.
            fournisseurMisesBtMvtComptaMat = RenseignerFournisseurDonnees(misesBt, exoComptaSocieNegociant, libEmbouteilleur, estCuveAutonome, produitCuverieObtenuId, resultat);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }
            // Reached only when supplier data loaded cleanly; the id set by the internal save
            // flows back through nouvelId.
            resultat.Merge(Sauver(misesBt, fournisseurMisesBtMvtComptaMat, exoComptaSocieNegociant, out nouvelId, estLogicielCuve, dicRepartition, estCuveAutonome, estRegistreDeCave));
            
            return resultat;
        }

        /// <summary>
        /// Does the actual write once supplier data exist. Checks run first in Cuverie mode, then
        /// each detail's stock instruction is saved, and then, inside one session, the record is
        /// added or modified, the wine-alcohol degree updated and the production order closed. Any
        /// failure returns early, disposing the session without Complete; it is completed only when
        /// every step succeeded. SynchroniserMisesBt reaches this method through the public Sauver.
        /// </summary>
        internal BusinessResult Sauver(MisesBt misesBt, FournisseurMisesBtMvtComptaMat fournisseurMisesBtMvtComptaMat, ExoComptaMat exoComptaSocieNegociant, out Guid nouvelId, bool estLogicielCuve, Dictionary<Guid, decimal> dicRepartition, bool estCuveAutonome, bool estRegistreDeCave)
        {
            BusinessResult resultat = new BusinessResult();

            nouvelId = Guid.Empty;

            // Contrôles en vue de synchroniser cuve avec GC
            if (estLogicielCuve)
            {
                // In Cuverie mode every detail must carry a container code before saving;
                // Controler fills missing ones and may suffix them to keep them apart from
                // existing codes.
                BusinessResult resultatControler = Controler(misesBt, fournisseurMisesBtMvtComptaMat);
                resultat.Merge(resultatControler);
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }
            }

            // Sauvegarde des instructions de mouvement de stock de chaque détail
            foreach (Lanlavik.GC.GestionCom.Stock.MisesBtDetails item in misesBt.Details)
            {
                // These instruction saves happen before the session below is created, one per
                // detail, stopping at the first failure.
                resultat.Merge(MvtStockInstructionService.SauverMvtStockInstruction(item.MvtStockInstruction));
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }
            }

            // Ouvrir une transaction					
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(MisesBtService)))
            {
                // Vérifier l'existence de la mise en bouteille
                bool existe = MisesBtDAL.Exister(misesBt.Id, resultat);
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                // The record's own id decides the path: an id already stored means modification,
                // anything else means a new bottling.
                if (existe)
                {
                    resultat.Merge(ModifierMiseBt(misesBt, fournisseurMisesBtMvtComptaMat, estLogicielCuve, estCuveAutonome, estRegistreDeCave, out nouvelId, exoComptaSocieNegociant));
                }
                else
                {
                    resultat.Merge(AjouterMiseBt(misesBt, fournisseurMisesBtMvtComptaMat, dicRepartition, estLogicielCuve, estCuveAutonome, estRegistreDeCave, out nouvelId, exoComptaSocieNegociant));
                }
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }


                // The degree update relies on the VinAlc entries that RenseignerFournisseurDonnees
                // loaded into the supplier.
                resultat.Merge(MAJDegreFamVinAlc(misesBt, fournisseurMisesBtMvtComptaMat));
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                // Mise à jour de l'ordre de fabrication
                resultat.Merge(ModifieOrdreFabricationAssocieMiseBt(misesBt));
                // Confirmer
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }

        /// <summary>
        /// Met à jour le degré de Vin_Alc d'un produit mono
        /// </summary>
        /// <param name="misesBt"></param>
        /// <param name="fournisseurMisesBtMvtComptaMat"></param>
        /// <returns></returns>
        private BusinessResult MAJDegreFamVinAlc(MisesBt misesBt, FournisseurMisesBtMvtComptaMat fournisseurMisesBtMvtComptaMat)
        {
            // For each VinAlc in the supplier, records the bottling degree as a vintage or
            // non-vintage degree; nothing happens when the dictionary is empty or the degree is 0.
            // A vintage VinAlc reads MillesimeObtenuId.Value, so such entries require an obtained
            // vintage on the bottling. The loop stops at the first failed write.
            BusinessResult resultat = new BusinessResult();

            if (fournisseurMisesBtMvtComptaMat.DicoVinAlc.Count > 0)
            {
                if (misesBt.Degre != 0)
                {
                    foreach (VinAlc vinAlc in fournisseurMisesBtMvtComptaMat.DicoVinAlc.Values)
                    {
                        BusinessResult gestionErreurs;
                        if (vinAlc.Millesime)
                        {
                            VinAlcService.EnregistrerDegreVinAlcMillesime(misesBt.Degre, vinAlc.Id, misesBt.MillesimeObtenuId.Value, false, out gestionErreurs);
                        }
                        else
                        {
                            VinAlcService.EnregistrerDegreVinAlcNonMillesime(misesBt.Degre, vinAlc.Id, false, out gestionErreurs);
                        }

                        resultat.Merge(gestionErreurs);
                        if (!resultat.IsSuccess)
                        {
                            return resultat;
                        }
                    }
                }
            }

            return resultat;
        }

        /// <summary>
        /// Closes the linked production order, if any: it is loaded, its made quantity set from the
        /// first detail and its state set to fully realised, then saved. An unknown order (null
        /// value) is skipped without error, and no order id means nothing is done.
        /// </summary>
        private static BusinessResult ModifieOrdreFabricationAssocieMiseBt(MisesBt misesBt)
        {
            BusinessResult resultat = new BusinessResult();

            if (!GuidHelper.IsNullOrEmpty(misesBt.OrdreFabricationId))
            {
                BusinessResult<OrdreFabrication> gestionErreursOrdreFabrication = OrdreFabricationService.ChargerOrdreFabricationParId(misesBt.OrdreFabricationId.Value);
                resultat.Merge(gestionErreursOrdreFabrication);

                if (resultat.IsSuccess && (gestionErreursOrdreFabrication.Value != null))
                {
                    OrdreFabrication ordreFabrication = gestionErreursOrdreFabrication.Value;
                    // Only the first detail counts, so the bottling must have at least one detail.
                    // Convert.ToInt32 rounds a fractional value to the nearest integer with halves
                    // to even: 1200.4 gives 1200, 12.5 gives 12, 13.5 gives 14.
                    ordreFabrication.QtFabriquee = Convert.ToInt32(misesBt.Details[0].Quantite);
                    ordreFabrication.Etat = StockCst.EtatOrdreFabrication.TotalementRealise;

                    resultat.Merge(OrdreFabricationService.SauverOrdreFabrication(ordreFabrication));
                }
            }

            return resultat;
        }

        /// <summary>
        /// Rewrites an existing bottling by replacing its movements: Cuverie interventions are
        /// updated first, then a new excise entry is written, business stock details are rebuilt
        /// when needed, the stock movement is rewritten, the record updated, losses re-saved, the
        /// old excise entry deleted and stock quantities shifted from the old to the new movement.
        /// nouvelId becomes the existing record id once the Cuverie step succeeds.
        /// </summary>
        private BusinessResult ModifierMiseBt(MisesBt misesBt, FournisseurMisesBtMvtComptaMat fournisseurMisesBtMvtComptaMat, bool estLogicielCuve, bool estCuveAutonome, bool estRegistreDeCave, out Guid nouvelId, ExoComptaMat exoComptaSocieNegociant)
        {
            BusinessResult resultat = new BusinessResult();

            nouvelId = Guid.Empty;

            resultat.Merge(ModifierDonneesLieesCuverie(misesBt, estLogicielCuve));
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            nouvelId = misesBt.Id;

            Guid? mvtStockId;
            Guid? mvtComptaMatId;
            // Both stored movement ids are required: their .Value is read next, so a record
            // without stock or excise movement cannot take this path.
            MisesBtDAL.RenvoyerIdMvt(misesBt.Id, out mvtStockId, out mvtComptaMatId, resultat);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            misesBt.MvtStockId = mvtStockId.Value;
            misesBt.MvtComptaMatId = mvtComptaMatId.Value;

            InventaireServices inventaireServices = new InventaireServices();
            // Runs before any movement changes; the returned flag decides whether
            // GererInventairesPosterieurs runs at the end.
            bool inventaireAPreparer = inventaireServices.PreparerGestionInventairesPosterieurs(misesBt.MvtStockId, misesBt.MvtComptaMatId, InventaireServices.ContexteSaisieEnum.Modification, resultat);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            // Chargement du mouvement de stock actuel
            MvtStock mvtStockAncien;
            BusinessResult gestionErreursQuery;
            // The old stock movement is kept so ModifierMAJStockMiseBt can apply the difference
            // between its details and the new ones.
            mvtStockAncien = _mvtStockService.ChargerMvtStock(misesBt.MvtStockId, out gestionErreursQuery);
            resultat.Merge(gestionErreursQuery);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            MvtComptaMat mvtMat;
            BusinessResult gestionErreurs;
            mvtMat = MisesBtTransformation.MisesBtVersMvtComptaMatTransformation(misesBt, fournisseurMisesBtMvtComptaMat, estCuveAutonome, estRegistreDeCave, out gestionErreurs);
            resultat.Merge(gestionErreurs);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }


            Guid nouveauMvtComptaMatId;
            BusinessResult resultat2;
            // The new excise entry gets a fresh id; the old one (mvtComptaMatId) is removed only
            // after the record has been updated to point to the new entry.
            MvtComptaMatService.AjouterEcriture(mvtMat, out nouveauMvtComptaMatId, out resultat2);
            resultat.Merge(resultat2);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            // Business stock details are rebuilt unless the bottling is both synchronised with the
            // Cuverie and edited in Cuverie mode; the rebuild deletes the old ones, tirage details
            // included, before adding one per detail.
            if (!misesBt.EstMiseSynchroniseeAvecCuve || !estLogicielCuve)
            {
                // Suppression et ajout des mvtStockMetierDetails
                resultat.Merge(SupprimerMvtStockMetierDetail(misesBt, false));
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                resultat.Merge(AjouterMvtStockMetierDetail(misesBt.Details, misesBt.ListeContenantId));
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }
            }

            // The rebuilt stock movement references the new excise entry id, not the old one.
            MvtStock mvtStock = MisesBtTransformation.MisesBtVersMvtStockTransformation(misesBt, fournisseurMisesBtMvtComptaMat, nouveauMvtComptaMatId, resultat, estLogicielCuve);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            misesBt.MvtStockId = mvtStock.MvtStockId;

            // The non-short-circuit | evaluates both flags but gives the same result as ||: a
            // synchronised or Cuverie-driven bottling only gets its header updated, while any
            // other bottling has its full movement, details included, rewritten.
            if (misesBt.EstMiseSynchroniseeAvecCuve | estLogicielCuve)
            {
                resultat.Merge(MvtStockService.ModifierEnteteMvtStock(mvtStock));
            }
            else
            {
                BusinessResult gestionErreursMvtStock;
                _mvtStockService.ModifierMvtStock(mvtStock, out gestionErreursMvtStock);
                resultat.Merge(gestionErreursMvtStock);
            }

            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            // Mise à jour des id des mouvements de stock et de compta mat
            misesBt.MvtStockId = mvtStock.MvtStockId;
            misesBt.MvtComptaMatId = nouveauMvtComptaMatId;


            // Modification des données
            MisesBtDAL.Modifier(misesBt, resultat);


            // PertesIssues équivalent à la suppression puis l'ajout d'une perte issue d'une mise en bouteille
            resultat.Merge(SauverPerteIssueMiseBtGC(misesBt, exoComptaSocieNegociant, estLogicielCuve));


            // Suppression de l'ancien mouvement
            if (resultat.IsSuccess && !GuidHelper.IsNullOrEmpty(mvtComptaMatId))
            {
                BusinessResult gestionErreursSuppression;
                // The old entry is removed only after the record update and loss save succeeded
                // and when an old id existed; the deletion flag is true here, whereas Supprimer
                // passes false.
                MvtComptaMatService.Supprimer(mvtComptaMatId.Value, out gestionErreursSuppression, true);
                resultat.Merge(gestionErreursSuppression);
            }

            if (resultat.IsSuccess)
            {
                // Stock quantities follow the change from the old details to the new ones, only
                // outside Cuverie mode and for a bottling not synchronised.
                resultat.Merge(ModifierMAJStockMiseBt(misesBt, estLogicielCuve, mvtStockAncien, mvtStock));
            }

            if (resultat.IsSuccess && inventaireAPreparer)
            {
                // Later inventories are handled against the new movements, only if the preparation
                // at the start asked for it.
                inventaireServices.GererInventairesPosterieurs(mvtStock, mvtMat, InventaireServices.ContexteSaisieEnum.Modification, resultat, fournisseurMisesBtMvtComptaMat);
            }

            // Ajout de la Mb tirage en même temps que la mb conditionnée
            if (!EnumerableHelper.IsNullOrEmpty(misesBt.Liqueurs) && resultat.IsSuccess && (!estLogicielCuve) && (!misesBt.EstMiseSynchroniseeAvecCuve))
            {
                // Liqueur tirage lines take precedence over additional products. The liqueur
                // branch also needs a non-synchronised bottling while the additional-product
                // branch does not, so a synchronised bottling edited outside Cuverie mode still
                // gets its additional products saved.
                resultat.Merge(SauverMiseBtTirage(nouvelId, misesBt.Liqueurs));
            }
            else if (!EnumerableHelper.IsNullOrEmpty(misesBt.ProduitsAdditionnels) && resultat.IsSuccess && (!estLogicielCuve))
            {
                resultat.Merge(SauverMiseBtTirage(nouvelId, misesBt.ProduitsAdditionnels));
            }

            return resultat;
        }

        private static BusinessResult ModifierMAJStockMiseBt(MisesBt misesBt, bool estLogicielCuve, MvtStock mvtStockAncien, MvtStock mvtMise)
        {
            BusinessResult resultat = new BusinessResult();

            // Si la mise est en tant que telle, faire la MAJ du stock directement sur les détails.
            if (!(estLogicielCuve) && (!(misesBt.EstMiseSynchroniseeAvecCuve)))
            {
                // The null-conditional operators pass a null detail list when a movement is
                // missing; the externally managed stock is adjusted from old to new details only
                // outside Cuverie mode and for a bottling not synchronised.
                StockDAL.ModifierExterne(mvtStockAncien?.MvtStockDetail, mvtMise?.MvtStockDetail, resultat, null);
            }
            return resultat;
        }

        /// <summary>
        /// Creates a new bottling and its movements in dependency order: piece number, excise
        /// entry, business stock details, stock movement referencing the excise entry, the record
        /// itself, losses, stock quantities, later inventories, tirage lines and finally Cuverie
        /// data.
        /// </summary>
        private BusinessResult AjouterMiseBt(MisesBt misesBt, FournisseurMisesBtMvtComptaMat fournisseurMisesBtMvtComptaMat, Dictionary<Guid, decimal> dicRepartition, bool estLogicielCuve, bool estCuveAutonome, bool estRegistreDeCave, out Guid nouvelId, ExoComptaMat exoComptaSocieNegociant)
        {
            BusinessResult resultat = new BusinessResult();

            nouvelId = Guid.Empty;

            // A piece number of 0 means none was allocated yet: one is taken from the stock
            // parameters and the supplier's piece reference is rewritten, since it was formatted
            // with 0. The number is assigned before the error check below.
            if (misesBt.NrPiece == 0)
            {
                misesBt.NrPiece = new ParamStockService().RenvoyerEtIncrementerNrPiece(misesBt.NrPiece, out BusinessResult gestionErreursNrPiece);
                fournisseurMisesBtMvtComptaMat.SetPieceReferenceAsynchrone(ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.RefPieceMiseBt"), misesBt.NrPiece);
                resultat.Merge(gestionErreursNrPiece);
            }
            if (!resultat.IsSuccess)
            { return resultat; }

            MvtComptaMat mvtMat;
            mvtMat = MisesBtTransformation.MisesBtVersMvtComptaMatTransformation(misesBt, fournisseurMisesBtMvtComptaMat, estCuveAutonome, estRegistreDeCave, out BusinessResult gestionErreurs);
            resultat.Merge(gestionErreurs);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            Guid mvtComptaMatId;
            // The excise entry is written first because its id goes into the stock movement built
            // next.
            MvtComptaMatService.AjouterEcriture(mvtMat, out mvtComptaMatId, out BusinessResult resultat2);
            resultat.Merge(resultat2);
            if (resultat.IsSuccess)
            {
                // One business detail per bottling detail is saved, each with a zero-volume link
                // to every container in ListeContenantId.
                resultat.Merge(AjouterMvtStockMetierDetail(misesBt.Details, misesBt.ListeContenantId));
            }

            if (!resultat.IsSuccess)
            {
                return resultat;
            }


            MvtStock mvtStock;
            mvtStock = MisesBtTransformation.MisesBtVersMvtStockTransformation(misesBt, fournisseurMisesBtMvtComptaMat, mvtComptaMatId, resultat, estLogicielCuve);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            // Sauvegarde du mouvement de stock
            Guid mvtStockId;
            BusinessResult resultat3;
            // Both movement ids are stored on the record before the DAL insert so the new row
            // points to them.
            _mvtStockService.SauverMvtStock(mvtStock, out mvtStockId, out resultat3);
            resultat.Merge(resultat3);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            misesBt.MvtStockId = mvtStockId;
            misesBt.MvtComptaMatId = mvtComptaMatId;

            MisesBtDAL.Ajouter(misesBt, out nouvelId, resultat);


            //PertesIssues équivalent à la suppression puis l'ajout d'une perte issue d'une mise en bouteille
            resultat.Merge(SauverPerteIssueMiseBtGC(misesBt, exoComptaSocieNegociant, estLogicielCuve));

            if (resultat.IsSuccess && (mvtStock != null) && (mvtStock.MvtStockDetail != null))
            {
                // Stock quantities are applied from the new movement's details, with the supplier
                // data passed along.
                StockDAL.AjouterExterne(mvtStock.MvtStockDetail, resultat, fournisseurMisesBtMvtComptaMat);
            }

            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            InventaireServices inventaireServices = new InventaireServices();
            // Unlike modification there is no preparation step: later inventories are handled here
            // whenever the earlier steps succeeded.
            inventaireServices.GererInventairesPosterieurs(mvtStock, mvtMat, InventaireServices.ContexteSaisieEnum.Ajout, resultat, fournisseurMisesBtMvtComptaMat);

            // Ajout de la Mb tirage en même temps que le mb conditionnée si le logiciel contenant n'est pas la cuverie
            if (resultat.IsSuccess && (!estLogicielCuve))
            {
                // Liqueurs win: additional products get tirage lines only when the bottling has no
                // liqueur.
                if (!EnumerableHelper.IsNullOrEmpty(misesBt.Liqueurs))
                {
                    resultat.Merge(SauverMiseBtTirage(nouvelId, misesBt.Liqueurs));
                }
                else if (!EnumerableHelper.IsNullOrEmpty(misesBt.ProduitsAdditionnels))
                {
                    resultat.Merge(SauverMiseBtTirage(nouvelId, misesBt.ProduitsAdditionnels));
                }
            }

            // Cuverie data are written last, after the record and its movements exist;
            // SauverDonneesLieesCuverie does nothing outside Cuverie mode.
            if (resultat.IsSuccess)
            {
                // Enregistre les lots de bouteilles et les interventions liés aux contenants
                resultat.Merge(SauverDonneesLieesCuverie(misesBt, fournisseurMisesBtMvtComptaMat, dicRepartition, estLogicielCuve));
            }

            return resultat;
        }

        /// <summary>
        /// All liqueur lines run inside one session through SessionHelper.ForEach, stopping at the
        /// first failure.
        /// </summary>
        private static BusinessResult SauverMiseBtTirage(Guid miseBtId, IEnumerable<MisesBtLiqueur> misesBtLiqueurs)
        {
            return SessionHelper.ForEach<MisesBtLiqueur>(misesBtLiqueurs, (MisesBtLiqueur l) => SauverMiseBtTirage(miseBtId, l));
        }

        /// <summary>
        /// Each liqueur gets a new business detail id: the detail is saved first, then its
        /// container link carrying the liqueur volume when a container is set, then the tirage row
        /// tying the detail to the bottling. The tirage row comes last because it refers to the
        /// detail, the reverse of the order used when deleting.
        /// </summary>
        private static BusinessResult SauverMiseBtTirage(Guid miseBtId, MisesBtLiqueur misesBtLiqueur)
        {
            BusinessResult resultat = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(MisesBtDAL)))
            {
                Guid idDetail = Guid.NewGuid();
                MvtStockMetierService mvtStockMetierService = new MvtStockMetierService();
                MvtStockMetierDetailContenant mvtStockMetierDetailContenant = new MvtStockMetierDetailContenant
                {
                    MvtStockMetierDetailId = idDetail,
                    Volume = misesBtLiqueur.Volume
                };
                if (misesBtLiqueur.ContenantId.HasValue)
                {
                    mvtStockMetierDetailContenant.ContenantId = misesBtLiqueur.ContenantId.Value;
                }

                resultat.Merge(mvtStockMetierService.SauverMvtStockMetierDetail(idDetail));
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                // A liqueur without container leaves ContenantId unset, so no container link is
                // written for it.
                if (!GuidHelper.IsNullOrEmpty(mvtStockMetierDetailContenant.ContenantId))
                {
                    resultat.Merge(mvtStockMetierService.SauverMvtStockMetierDetailContenant(mvtStockMetierDetailContenant));
                }
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                resultat.Merge(MisesBtDAL.SauverMiseBtTirageDetail(idDetail, miseBtId, misesBtLiqueur));
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        private static BusinessResult SauverMiseBtTirage(Guid miseBtId, List<MisesBtProduitAdditionnel> produitsAdditionnels)
        {
            return SessionHelper.ForEach<MisesBtProduitAdditionnel>(produitsAdditionnels, (MisesBtProduitAdditionnel p) => SauverMiseBtTirage(miseBtId, p));
        }

        /// <summary>
        /// Additional products follow the liqueur scheme without a container link: a business
        /// detail, then its tirage row, in their own session.
        /// </summary>
        private static BusinessResult SauverMiseBtTirage(Guid miseBtId, MisesBtProduitAdditionnel misesBtProduitAdditionnel)
        {
            BusinessResult resultat = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(MisesBtDAL)))
            {
                Guid idDetail = Guid.NewGuid();
                MvtStockMetierService mvtStockMetierService = new MvtStockMetierService();
                resultat.Merge(mvtStockMetierService.SauverMvtStockMetierDetail(idDetail));
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                resultat.Merge(MisesBtDAL.SauverMiseBtTirageDetail(idDetail, miseBtId, misesBtProduitAdditionnel));
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Losses are managed here only outside Cuverie mode; in Cuverie mode an empty, successful
        /// result is returned.
        /// </summary>
        private static BusinessResult SauverPerteIssueMiseBtGC(MisesBt misesBt, ExoComptaMat exoComptaSocieNegociant, bool estLogicielCuve)
        {
            if (!estLogicielCuve)
            {
                PerteService perteService = new PerteService();
                return perteService.SauverPerteIssueMiseBt(misesBt, exoComptaSocieNegociant);
            }
            return new BusinessResult();
        }

        // Met à jour les interventions Cuverie liées à la mise en bouteille modifiée
        private BusinessResult ModifierDonneesLieesCuverie(MisesBt misesBt, bool estLogicielCuverie)
        {
            // Works only for Cuverie-driven or synchronised bottlings. It runs before the DAL
            // update in ModifierMiseBt, so ChargerParId here returns the stored state, used as the
            // before-modification version for the date comparisons and the loss ordering.
            BusinessResult resultat = new BusinessResult();

            if (estLogicielCuverie || misesBt.EstMiseSynchroniseeAvecCuve)
            {
                // ChargerParId returns null for an unknown id, in which case nothing is updated
                // here.
                var misesBtAvantModif = ChargerParId(misesBt.Id, out List<ContenuListe> contenusDeLIntervention, out var gestionErreursChargementMiseBt);
                resultat.Merge(gestionErreursChargementMiseBt);
                if (!resultat.IsSuccess || (misesBtAvantModif == null))
                {
                    return resultat;
                }

                // The intervention is loaded again to get its contents list, which replaces the
                // one from ChargerParId; its header is then overwritten with the edited bottling's
                // values.
                Intervention interventionMiseBt = SharedServiceProviderHelper<IInterventionService>.Instance.ChargerInterventionParMouvementId(misesBt.Id, InterventionInfosAChargerEnum.MiseBouteilleGC, out contenusDeLIntervention, out var gestionErreursChargementInter);
                resultat.Merge(gestionErreursChargementInter);
                if (!resultat.IsSuccess)
                { return resultat; }

                MisesBtTransformation.TransfererEnteteMiseBtVersIntervention(interventionMiseBt, misesBt);

                Intervention interventionPerte;

                // An empty id means the bottling has no separate loss intervention; otherwise that
                // intervention is loaded and its header aligned as well.
                var resultatChargerIdPertes = SharedServiceProviderHelper<IInterventionService>.Instance.ChargerInterventionIdParMiseBtId(misesBt.Id);
                resultat.Merge(resultatChargerIdPertes);
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                interventionPerte = null;
                if (!(GuidHelper.IsNullOrEmpty(resultatChargerIdPertes.Value)))
                {
                    interventionPerte = SharedServiceProviderHelper<IInterventionService>.Instance.ChargerInterventionParId(resultatChargerIdPertes.Value, InterventionInfosAChargerEnum.MiseBouteilleGC, out List<ContenuListe> contenusDuPreleve, out var gestionErreurChargementInterPerte);
                    resultat.Merge(gestionErreurChargementInterPerte);
                    if (!resultat.IsSuccess)
                    { return resultat; }

                    if (interventionPerte != null)
                    { MisesBtTransformation.TransfererEnteteMiseBtVersIntervention(interventionPerte, misesBt); }
                }

                // Dates of contents and bottle lots are touched only when the bottling date
                // actually changed.
                if ((!DateHelper.IsEqualTo(misesBt.Dt, misesBtAvantModif.Dt)))
                {
                    // Only bottle containers holding a bottle-deposit content are kept; each
                    // content is reloaded without the intervention data and re-dated.
                    List<ContenuListe> contenusDepotDeBouteilles = contenusDeLIntervention.Where(c => ((c.ContenantListe.TypeContenant == TypeContenantEnum.Bouteille)) && (c.TypeContenu == TypeContenuEnum.DepotDeBouteilles)).ToList();

                    if (!EnumerableHelper.IsNullOrEmpty(contenusDepotDeBouteilles))
                    {
                        foreach (ContenuListe contenuDepotBouteilles in contenusDepotDeBouteilles)
                        {
                            // On recharge sans les infos de l'intervention à mettre à jour
                            var contenuVoulu = SharedServiceProviderHelper<IContenuService>.Instance.ChargerContenuInitial(contenuDepotBouteilles.ContenantId.GetValueOrDefault(), out var gestionErreursRechargementDepot);
                            resultat.Merge(gestionErreursRechargementDepot);
                            if (!resultat.IsSuccess)
                            {
                                return resultat;
                            }

                            // Both the creation and modification dates move to the new bottling
                            // date.
                            contenuVoulu.DtCreation = misesBt.Dt;
                            contenuVoulu.DateModification = misesBt.Dt;

                            SharedServiceProviderHelper<IContenuService>.Instance.ModifierContenu(contenuVoulu, true, out var gestionErreursModifContenu);
                            resultat.Merge(gestionErreursModifContenu);
                            if (!resultat.IsSuccess)
                            {
                                return resultat;
                            }
                        }
                    }

                    resultat.Merge(MettreAJouDatePremiereUtilisationLotsBouteilles(misesBt, misesBtAvantModif));
                }

                // Per-detail intervention infos are copied into the annex data passed with the
                // save.
                Dictionary<Guid, InfosIntervDetail> dictionnaireInfosIntervention = MisesBtTransformation.InterventionMisesBtVersDictionnaireInfosInterv(interventionMiseBt, misesBt, contenusDeLIntervention);
                DonneesAnnexesIntervention donneesAnnexesIntervention = new DonneesAnnexesIntervention();

                foreach (KeyValuePair<Guid, InfosIntervDetail> info in dictionnaireInfosIntervention)
                {
                    donneesAnnexesIntervention.DictionnaireInfosIntervention.Add(info.Key, info.Value);
                }

                // Without a loss intervention only the bottling intervention is saved; with one,
                // both are saved in an order that depends on how the date changed.
                if (interventionPerte == null)
                {
                    var resultatSauverInter = SharedServiceProviderHelper<IInterventionService>.Instance.SauverIntervention(interventionMiseBt, donneesAnnexesIntervention);
                    resultat.Merge(resultatSauverInter);

                    _ = resultat.IsSuccess;
                }
                else
                {
                    DonneesAnnexesIntervention donneesAnnexesInterventionPerte = new DonneesAnnexesIntervention();
                    foreach (KeyValuePair<Guid, InfosIntervDetail> info in MisesBtTransformation.InterventionPertesVersDictionnaireInfosInterv(interventionPerte, contenusDeLIntervention))
                    {
                        donneesAnnexesInterventionPerte.DictionnaireInfosIntervention.Add(info.Key, info.Value);
                    }

                    resultat.Merge(SauverDonneesLieesCuveriePerte(misesBtAvantModif, misesBt, interventionMiseBt, interventionPerte, donneesAnnexesIntervention, donneesAnnexesInterventionPerte));
                }
            }

            return resultat;
        }

        /// <summary>
        /// Recomputes the first-use date of each bottle lot whose code matches a container code on
        /// a detail. All bottlings and all bottle lots are loaded and filtered in memory, and the
        /// other bottlings using a lot give the earliest competing date.
        /// </summary>
        private BusinessResult MettreAJouDatePremiereUtilisationLotsBouteilles(MisesBt misesBt, MisesBt misesBtAvantModif)
        {
            // Méthode permettant de mettre à jour les lots de bouteilles en cas de changement de date de mise en bouteille

            var resultat = new BusinessResult();

            var resultChargementMisesBT = ChargerMisesBt();
            resultat.Merge(resultChargementMisesBT);

            var resultChargementLotsBouteilles = SharedServiceProviderHelper<ILotBouteillesService>.Instance.ChargerLotsBouteilles();
            resultat.Merge(resultChargementLotsBouteilles);

            // On charge les lots de bouteilles utilisées dans la mise en cours de modification
            List<LotBouteilles> lotBouteilles = resultChargementLotsBouteilles.Value.Where(x => misesBt.Details.Exists(y => object.Equals(x.Code, y.CodeContenant))).ToList();

            // Lots are matched to details with object.Equals on codes, so a null code matches only
            // a null code.
            foreach (var lotBouteille in lotBouteilles)
            {
                // On charge toutes les autres mises en bouteilles dans lesquelles on utilise le lot que l'on traite
                var misesEnBouteilleDansLequelLOnAUtiliseLeLot = resultChargementMisesBT.Value.Where(x => x.Details.Exists(y => object.Equals(y.CodeContenant, lotBouteille.Code)) && !GuidHelper.IsEqual(x.Id, misesBt.Id)).ToList();

                DateTime dtPremiereUtilisation;

                // S'il y a d'autres mises en bouteille dans lesquelles on a utilisé le lot, on charge la date de mise en bouteille la plus ancienne
                if (!(EnumerableHelper.IsNullOrEmpty(misesEnBouteilleDansLequelLOnAUtiliseLeLot)))
                {
                    // The earliest date among the other bottlings that used the lot; this bottling
                    // is excluded by id.
                    dtPremiereUtilisation = misesEnBouteilleDansLequelLOnAUtiliseLeLot.OrderBy(x => x.Dt).First().Dt;
                }
                else
                {
                    dtPremiereUtilisation = misesBt.Dt;
                }

                // Si la mise en bouteille modifiée est une mise en bouteille la plus ancienne ou si la mise en bouteille avant modification
                // avait la date la plus ancienne, on met à jour le lot de bouteilles
                if (DateHelper.IsGreaterThan(dtPremiereUtilisation, misesBt.Dt) || !DateHelper.IsGreaterThan(misesBtAvantModif.Dt, dtPremiereUtilisation) || EnumerableHelper.IsNullOrEmpty(misesEnBouteilleDansLequelLOnAUtiliseLeLot))
                {
                    // The lot takes the earlier of the new date and the others' earliest. Examples
                    // with others' earliest on 10 March: old date 5 March, new 20 March updates
                    // the lot to 10 March; old 15 March, new 20 March leaves it untouched; any old
                    // date with new 1 March updates it to 1 March. With no other bottling the lot
                    // takes the new date.
                    lotBouteille.DtPremUti = DateHelper.IsGreaterThan(dtPremiereUtilisation, misesBt.Dt) ? misesBt.Dt : dtPremiereUtilisation;
                    resultat.Merge(SharedServiceProviderHelper<ILotBouteillesService>.Instance.MettreAJourDatePremiereUtilisationLotBouteilles(lotBouteille));
                }
            }

            return resultat;
        }

        /// <summary>
        /// Saves both interventions in a date-dependent order: when the bottling moved later, the
        /// loss intervention is saved first; otherwise the bottling intervention goes first. The
        /// second save runs only if the first succeeded.
        /// </summary>
        private static BusinessResult SauverDonneesLieesCuveriePerte(MisesBt ancienneMise, MisesBt nouvelleMise, Intervention intervention, Intervention interventionPerte, DonneesAnnexesIntervention donneesAnnexesIntervention, DonneesAnnexesIntervention donneesAnnexesInterventionPerte)
        {
            BusinessResult resultat = new BusinessResult();

            if (DateHelper.IsLessThan(ancienneMise.Dt, nouvelleMise.Dt))
            {
                Data.BusinessResult<DonneesRetourIntervention> resultatSauverInter = SharedServiceProviderHelper<IInterventionService>.Instance.SauverIntervention(interventionPerte, donneesAnnexesInterventionPerte);
                resultat.Merge(resultatSauverInter);
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                resultatSauverInter = SharedServiceProviderHelper<IInterventionService>.Instance.SauverIntervention(intervention, donneesAnnexesIntervention);
                resultat.Merge(resultatSauverInter);
                _ = resultat.IsSuccess;
            }
            else
            {
                Data.BusinessResult<DonneesRetourIntervention> resultatSauverInter = SharedServiceProviderHelper<IInterventionService>.Instance.SauverIntervention(intervention, donneesAnnexesIntervention);
                resultat.Merge(resultatSauverInter);
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                resultatSauverInter = SharedServiceProviderHelper<IInterventionService>.Instance.SauverIntervention(interventionPerte, donneesAnnexesInterventionPerte);
                resultat.Merge(resultatSauverInter);
                _ = resultat.IsSuccess;
            }

            return resultat;
        }

        /// <summary>
        /// Re-saves a bottling from Cuverie synchronisation data and hands identifiers back to the
        /// caller. The record is reloaded, container codes and liqueurs are taken from the
        /// synchronisation element, it is saved through the public Sauver and reloaded, and the ids
        /// of its stock movement lines are written into synchroCuveElement. The repartition and
        /// lees dictionaries belong to the caller and are rewritten in place, so they carry state
        /// across several calls.
        /// </summary>
        public BusinessResult SynchroniserMisesBt(SynchroCuveElement synchroCuveElement, Dictionary<Guid, Guid> dictionnaireContenusLiesAUtiliserPourDescendance, Dictionary<Guid, decimal> dicRepartition, Dictionary<Guid, decimal> dicRepartitionLiqueur, bool estLogicielCuve, bool estRegistreDeCave)
        {
            BusinessResult resultat = new BusinessResult();
            var misesBt = ChargerParId(synchroCuveElement.MiseBouteilleSynchro.MiseBtId, out var contenusMiseBt, out var gestionErreurs);
            resultat.Merge(gestionErreurs);

            if (!resultat.IsSuccess || (misesBt == null))
            {
                return resultat;
            }

            // A synchronisation detail overrides the container code of the detail with the same id
            // when its code is not empty.
            AlimenterLotBouteilleAMiseBt(synchroCuveElement, misesBt);

            ExoComptaSocie exoComptaSocieNegociant = EntrepriseFacturanteService.ChargerExoComptaMat(misesBt.SocieteId, misesBt.Dt, out var gestionErreursExoComptaMat);
            resultat.Merge(gestionErreursExoComptaMat);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            BusinessResult gestionErreurRenseignerFournisseurDonnees = new BusinessResult();
            // Standalone mode is false here, so excise completion runs; this supplier serves the
            // container-code check and the Cuverie save below, while Sauver builds its own.
            FournisseurMisesBtMvtComptaMat fournisseurMisesBtMvtComptaMat = RenseignerFournisseurDonnees(misesBt, ExoComptaMatRules.TransformerExoComptaSocie(exoComptaSocieNegociant), "", false, synchroCuveElement.MiseBouteilleSynchro.ProduitObtenuId, gestionErreurRenseignerFournisseurDonnees);
            resultat.Merge(gestionErreurRenseignerFournisseurDonnees);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            // Errors from these two steps stop the synchronisation before the save.
            resultat.Merge(VerifierCoherenceEtAlimenterCodeContenant(misesBt, fournisseurMisesBtMvtComptaMat));
            // Missing container codes are generated before liqueurs are rebuilt from the
            // repartition.
            resultat.Merge(MiseAjourLiqueurSuiteRepartition(misesBt, synchroCuveElement));
            if (!resultat.IsSuccess)
            {
                return resultat;
            }
            // Saved with Cuverie mode off, no ERP module and no obtained Cuverie product, so no
            // Controler step runs and losses and business details go through the GC path;
            // Cuverie-side data are written afterwards by this method.
            resultat.Merge(Sauver(misesBt, ExoComptaMatRules.TransformerExoComptaSocie(exoComptaSocieNegociant), "", out Guid nouvelId, false, dicRepartition, false, estRegistreDeCave, null));
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            // Reloaded so the record carries the movement ids written by the save.
            misesBt = ChargerParId(misesBt.Id, out contenusMiseBt, out gestionErreurs);
            resultat.Merge(gestionErreurs);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            var mvtStockService = new MvtStockService();

            MvtStock mvtStockGc = mvtStockService.ChargerMvtStock(misesBt.MvtStockId, out var gestionErreursMvtStock);
            resultat.Merge(gestionErreursMvtStock);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            // The exit line of the bottled product (PdtId from the synchronisation) is found by
            // product and sense; the first match is reported back to the element.
            MvtStockDetail mvtStockDetailMissonBouteille = mvtStockGc.MvtStockDetail.FirstOrDefault(mvt => GuidHelper.IsEqual(mvt.ProduitId, synchroCuveElement.MiseBouteilleSynchro.PdtId) && string.Equals(mvt.MvtStockSensId, StockCst.MvtStockSensCode.Sortie, StringComparison.Ordinal));
            if (mvtStockDetailMissonBouteille != null)
            {
                synchroCuveElement.MiseBouteilleSynchro.MvtStockDetailId = mvtStockDetailMissonBouteille.Id;
            }

            BusinessResult gestionErreursChargementProduitLIQTIR = new BusinessResult();
            // The tirage liqueur product is loaded by code; its Id is read without a null check,
            // so that product must exist.
            var produitLiqueur = ProduitDAL.ChargerProduitParCode(ProduitCst.CodeProduitCst.LIQTIR, gestionErreursChargementProduitLIQTIR);
            resultat.Merge(gestionErreursChargementProduitLIQTIR);

            MvtStockDetail mvtStockDetailMissonBouteilleLiquerTirage = mvtStockGc.MvtStockDetail.FirstOrDefault(mvt => GuidHelper.IsEqual(mvt.ProduitId, produitLiqueur.Id) && object.Equals(mvt.MvtStockSensId, StockCst.MvtStockSensCode.Sortie));
            if (mvtStockDetailMissonBouteilleLiquerTirage != null)
            {
                synchroCuveElement.MiseBouteilleSynchro.MvtStockDetailLiqueurId = mvtStockDetailMissonBouteilleLiquerTirage.Id;
            }

            // Both dictionaries are re-keyed against the contents found at the bottling date;
            // their errors merge in without stopping the next steps.
            resultat.Merge(MettreAJourdicRepartition(synchroCuveElement, dicRepartition, misesBt));
            resultat.Merge(MettreAJourdicRepartitionLiqueur(synchroCuveElement, dicRepartitionLiqueur, misesBt));

            foreach (var mvtStockDetail in mvtStockGc.MvtStockDetail)
            {
                synchroCuveElement.MiseBouteilleSynchro.ListeMvtStockDetailId.Add(mvtStockDetail.Id);
            }

            // The lees dictionary maps a synchronised lees content id to the id to use. On first
            // sight the key maps to itself, then AlimenterDictionnaireContenusLieApresSauvegarde
            // replaces it with the real content id after the save. Example: key L maps to L for
            // the first bottling and to R afterwards, so a later bottling in the same run gets
            // LiesContenuId = R.
            if (resultat.IsSuccess && !(GuidHelper.IsNullOrEmpty(synchroCuveElement.MiseBouteilleSynchro.LiesContenusId)) && (dictionnaireContenusLiesAUtiliserPourDescendance != null))
            {
                if (!(dictionnaireContenusLiesAUtiliserPourDescendance.ContainsKey(synchroCuveElement.MiseBouteilleSynchro.LiesContenusId)))
                {
                    dictionnaireContenusLiesAUtiliserPourDescendance.Add(synchroCuveElement.MiseBouteilleSynchro.LiesContenusId, synchroCuveElement.MiseBouteilleSynchro.LiesContenusId);
                }

                misesBt.LiesContenuId = dictionnaireContenusLiesAUtiliserPourDescendance[synchroCuveElement.MiseBouteilleSynchro.LiesContenusId];
            }

            resultat.Merge(SauverDonneesLieesCuverie(misesBt, fournisseurMisesBtMvtComptaMat, dicRepartition, estLogicielCuve));

            if (resultat.IsSuccess && !GuidHelper.IsNullOrEmpty(synchroCuveElement.MiseBouteilleSynchro.LiesContenusId))
            {
                resultat.Merge(AlimenterDictionnaireContenusLieApresSauvegarde(synchroCuveElement, misesBt, dictionnaireContenusLiesAUtiliserPourDescendance));
            }

            return resultat;
        }

        /// <summary>
        /// Rebuilds the liqueur lines from the liqueur repartition, only when both lists are
        /// non-empty: existing liqueurs are cleared and one line with a new id is created per
        /// repartition entry, taking its volume and, when found, the container of the content at
        /// the bottling date. Example: one liqueur and two repartition entries give two liqueur
        /// lines. ContenuId is filled later by MettreAJourdicRepartitionLiqueur.
        /// </summary>
        private static BusinessResult MiseAjourLiqueurSuiteRepartition(MisesBt misesBt, SynchroCuveElement synchroCuveElement)
        {
            var resultat = new BusinessResult();

            if (EnumerableHelper.IsNotNullOrEmpty(misesBt.Liqueurs) && EnumerableHelper.IsNotNullOrEmpty(synchroCuveElement.MiseBouteilleSynchro.ListeRepartitionContenuLiqueur))
            {
                misesBt.Liqueurs.Clear();
                foreach (RepartitionContenu repartitionContenu in synchroCuveElement.MiseBouteilleSynchro.ListeRepartitionContenuLiqueur)
                {
                    MisesBtLiqueur misesBtLiqueur = new MisesBtLiqueur();
                    misesBtLiqueur.Id = Guid.NewGuid();
                    misesBtLiqueur.Volume = repartitionContenu.Volume;

                    var contenuLiqueur = SharedServiceProviderHelper<IContenuService>.Instance.ChargerContenu(repartitionContenu.ContenuId, misesBt.Dt, out var erreurs);
                    resultat.Merge(erreurs);

                    if (resultat.IsSuccess && contenuLiqueur != null && (!GuidHelper.IsNullOrEmpty(contenuLiqueur.ContenantId)))
                    {
                        misesBtLiqueur.ContenantId = contenuLiqueur.ContenantId.Value;
                    }

                    misesBt.Liqueurs.Add(misesBtLiqueur);
                }
            }

            return resultat;
        }

        /// <summary>
        /// For each repartition entry, the source content is loaded at the bottling date, its
        /// container added to ListeContenantId if absent, and the content that container holds at
        /// that date added to ListeContenuId without deduplication. When that content differs, its
        /// volume moves to the new key: {S: 120} becomes {R: 120}. The indexer and Add require S
        /// present and R absent, as Dictionary throws otherwise.
        /// </summary>
        private static BusinessResult MettreAJourdicRepartition(SynchroCuveElement synchroCuveElement, Dictionary<Guid, decimal> dicRepartition, MisesBt misesBt)
        {
            var resultat = new BusinessResult();
            foreach (RepartitionContenu repartitionContenu in synchroCuveElement.MiseBouteilleSynchro.ListeRepartitionContenu)
            {
                var contenuSource = SharedServiceProviderHelper<IContenuService>.Instance.ChargerContenu(repartitionContenu.ContenuId, misesBt.Dt, out var erreurs);
                resultat.Merge(erreurs);

                if (resultat.IsSuccess && contenuSource != null && (!GuidHelper.IsNullOrEmpty(contenuSource.ContenantId)))
                {
                    if (!(misesBt.ListeContenantId.Contains(contenuSource.ContenantId.Value)))
                    {
                        misesBt.ListeContenantId.Add(contenuSource.ContenantId.Value);
                    }

                    var contenuReel = SharedServiceProviderHelper<IContenuService>.Instance.ChargerContenuParContenantIdEnDate(contenuSource.ContenantId.Value, misesBt.Dt, out erreurs);
                    resultat.Merge(erreurs);
                    if (resultat.IsSuccess && contenuReel != null)
                    {
                        misesBt.ListeContenuId.Add(contenuReel.Id);

                        if (!(GuidHelper.IsEqual(contenuReel.Id, contenuSource.Id)))
                        {
                            dicRepartition.Add(contenuReel.Id, dicRepartition[contenuSource.Id]);
                            dicRepartition.Remove(contenuSource.Id);
                        }
                    }
                }
            }

            return resultat;
        }

        /// <summary>
        /// Same re-keying as MettreAJourdicRepartition for the liqueur dictionary; the liqueur with
        /// the matching container also receives the current content id, which
        /// SauverInterventionDepuisMiseBt later loads.
        /// </summary>
        private static BusinessResult MettreAJourdicRepartitionLiqueur(SynchroCuveElement synchroCuveElement, Dictionary<Guid, decimal> dicRepartitionLiqueur, MisesBt misesBt)
        {
            var resultat = new BusinessResult();
            foreach (RepartitionContenu repartitionContenu in synchroCuveElement.MiseBouteilleSynchro.ListeRepartitionContenuLiqueur)
            {
                var contenuLiqueurAssocieALaMise = SharedServiceProviderHelper<IContenuService>.Instance.ChargerContenu(repartitionContenu.ContenuId, misesBt.Dt, out var erreurs);
                resultat.Merge(erreurs);

                if (resultat.IsSuccess && contenuLiqueurAssocieALaMise != null && (!GuidHelper.IsNullOrEmpty(contenuLiqueurAssocieALaMise.ContenantId)))
                {
                    var contenuReel = SharedServiceProviderHelper<IContenuService>.Instance.ChargerContenuParContenantIdEnDate(contenuLiqueurAssocieALaMise.ContenantId.Value, misesBt.Dt, out erreurs);
                    resultat.Merge(erreurs);
                    if (resultat.IsSuccess && contenuReel != null)
                    {
                        // Only a liqueur found with that container gets the real content id.
                        var liqueurAssociee = misesBt.Liqueurs.Find(x => object.Equals(x.ContenantId, contenuLiqueurAssocieALaMise.ContenantId.Value));
                        if (liqueurAssociee != null)
                        {
                            liqueurAssociee.ContenuId = contenuReel.Id;
                        }

                        if (!(GuidHelper.IsEqual(contenuReel.Id, contenuLiqueurAssocieALaMise.Id)))
                        {
                            dicRepartitionLiqueur.Add(contenuReel.Id, dicRepartitionLiqueur[contenuLiqueurAssocieALaMise.Id]);
                            dicRepartitionLiqueur.Remove(contenuLiqueurAssocieALaMise.Id);
                        }
                    }
                }
            }

            return resultat;
        }

        /// <summary>
        /// For each detail every synchronisation detail is scanned; when several share the detail
        /// id with a non-empty code, the last one wins.
        /// </summary>
        private static void AlimenterLotBouteilleAMiseBt(SynchroCuveElement synchroCuveElement, MisesBt misesBt)
        {
            foreach (MisesBtDetails misesBtDetail in misesBt.Details)
            {
                foreach (MiseBouteilleDetailSynchro miseBoutDetailSynchro in synchroCuveElement.MiseBouteilleSynchro.MiseBouteilleDetailSynchro)
                {
                    if (GuidHelper.IsEqual(miseBoutDetailSynchro.MiseBouteilleDetailId, misesBtDetail.Id) && !string.IsNullOrEmpty(miseBoutDetailSynchro.CodeContenant))
                    {
                        misesBtDetail.CodeContenant = miseBoutDetailSynchro.CodeContenant;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the real content id for the lees content after the save: the synchronised content
        /// is loaded at the bottling date, then whatever content its container holds at that date.
        /// ContenantId.Value is read directly, so the lees content must have a container.
        /// </summary>
        private static BusinessResult AlimenterDictionnaireContenusLieApresSauvegarde(SynchroCuveElement synchroCuveElement, MisesBt misesBt, Dictionary<Guid, Guid> dictionnaireContenusLiesAUtiliserPourDescendance)
        {
            var resultat = new BusinessResult();
            var contenuLiesDescendant = SharedServiceProviderHelper<IContenuService>.Instance.ChargerContenu(synchroCuveElement.MiseBouteilleSynchro.LiesContenusId, misesBt.Dt, out var erreurs);
            resultat.Merge(erreurs);

            if (resultat.IsSuccess && contenuLiesDescendant != null)
            {
                var contenuLiesReel = SharedServiceProviderHelper<IContenuService>.Instance.ChargerContenuParContenantIdEnDate(contenuLiesDescendant.ContenantId.Value, misesBt.Dt, out erreurs);
                resultat.Merge(erreurs);
                if (resultat.IsSuccess && contenuLiesReel != null)
                {
                    dictionnaireContenusLiesAUtiliserPourDescendance[synchroCuveElement.MiseBouteilleSynchro.LiesContenusId] = contenuLiesReel.Id;
                }
            }
            return resultat;
        }

        /// <summary>
        /// Writes Cuverie data only in Cuverie mode: bottle lots built from the bottling, the
        /// bottling intervention from its contents and liqueurs, then the loss intervention. Before
        /// the loss save the repartition is re-keyed from content id to container id and the
        /// contents are reloaded after the bottling intervention save.
        /// </summary>
        private static BusinessResult SauverDonneesLieesCuverie(MisesBt misesBt, FournisseurMisesBtMvtComptaMat fournisseurMisesBtMvtComptaMat, Dictionary<Guid, decimal> dicRepartition, bool estLogicielCuve)
        {
            BusinessResult resultat = new BusinessResult();

            if (estLogicielCuve)
            {
                List<LotBouteilles> listeLotBouteille = MisesBtTransformation.MisesBtVersListeLotBouteille(misesBt, fournisseurMisesBtMvtComptaMat);

                // The modification check is merged before the lots are saved, and the combined
                // result stops the method after the save if either failed.
                resultat.Merge(ControlerPossibiliteModificationLotBouteilles(listeLotBouteille, misesBt));

                var brLotBouteille = SharedServiceProviderHelper<ILotBouteillesService>.Instance.SauverLotBouteilles(listeLotBouteille, misesBt.Dt);
                resultat.Merge(brLotBouteille);
                if (!resultat.IsSuccess)
                { return resultat; }

                // Errors from loading contents and saving the intervention go into resultat; the
                // contents list comes back regardless.
                List<ContenuListe> contenusDeLIntervention = SauverInterventionDepuisMiseBt(misesBt, fournisseurMisesBtMvtComptaMat, dicRepartition, resultat, brLotBouteille);

                if (resultat.IsSuccess)
                {
                    // Associer chaque contenu de l'intervention à son contenant
                    Dictionary<Guid, Guid> dictionnaireContenusLiesAUtiliserPourDescendance = new Dictionary<Guid, Guid>();
                    foreach (ContenuListe contenu in contenusDeLIntervention)
                    {
                        dictionnaireContenusLiesAUtiliserPourDescendance.Add(contenu.Id, contenu.ContenantId ?? Guid.Empty);
                    }

                    // Récupérer les idContenants pour alimenter les répartitions de volume afin de les identifié via un guid
                    Dictionary<Guid, decimal> dicRepartitionCorrigerContenant = new Dictionary<Guid, decimal>();
                    // Each repartition key is a content id, replaced by its container id. Example:
                    // {C1: 120} with C1 held in container K becomes {K: 120}. Two contents in the
                    // same container would make Add throw.
                    foreach (var contenu in dicRepartition)
                    {
                        var contenuPourLeContenant = SharedServiceProviderHelper<IInventaireService>.Instance.ChargerContenuListe(contenu.Key, null, null, misesBt.Dt, ContenuListeInfosAChargerEnum.ChargementTousLesContenus, ContenantListeInfosAChargerEnum.ContenantId, out var resultatChargementContenuPourLeContenant);
                        resultat.Merge(resultatChargementContenuPourLeContenant);
                        if (resultat.IsSuccess && contenuPourLeContenant != null && (!GuidHelper.IsNullOrEmpty(contenuPourLeContenant.ContenantId)))
                        {
                            dicRepartitionCorrigerContenant.Add(contenuPourLeContenant.ContenantId.Value, contenu.Value);
                        }
                    }

                    // The list is cleared and refilled from each container's content at the
                    // bottling date, now read after the intervention save.
                    contenusDeLIntervention.Clear();

                    resultat.Merge(RechargerListeContenu(misesBt, contenusDeLIntervention));
                    if (resultat.IsSuccess)
                    {
                        resultat.Merge(SauverIntervention(misesBt, dicRepartitionCorrigerContenant, contenusDeLIntervention));
                    }
                }
            }

            return resultat;
        }

        /// <summary>
        /// Asks the lot service whether each lot may change given the bottling vintage, cuvée,
        /// product and date, stopping at the first refusal.
        /// </summary>
        private static BusinessResult ControlerPossibiliteModificationLotBouteilles(List<LotBouteilles> listeLotBouteille, MisesBt misesBt)
        {
            BusinessResult resultat = new BusinessResult();

            foreach (var item in listeLotBouteille)
            {

                resultat.Merge(SharedServiceProviderHelper<ILotBouteillesService>.Instance.ControlerPossibiliteModificationLotBouteilles(item,
                    misesBt.MillesimeId ?? misesBt.MillesimeId, misesBt.CuveeUtiliseId, misesBt.ProduitUtiliseId, misesBt.Dt));

                if (!resultat.IsSuccess)
                { return resultat; }
            }

            return resultat;
        }

        /// <summary>
        /// For each container, takes the content it holds at the bottling date and loads its list
        /// view; containers without content are skipped, and after a failure the remaining
        /// containers add nothing.
        /// </summary>
        private static BusinessResult RechargerListeContenu(MisesBt misesBt, List<ContenuListe> listeContenu)
        {
            BusinessResult resultat = new BusinessResult();
            foreach (Guid item in misesBt.ListeContenantId)
            {
                var contenant = SharedServiceProviderHelper<IContenuService>.Instance.ChargerContenuParContenantIdEnDate(item, misesBt.Dt, out var gestionErreursContenant);
                resultat.Merge(gestionErreursContenant);
                if (resultat.IsSuccess && (contenant != null))
                {
                    var contenu = SharedServiceProviderHelper<IInventaireService>.Instance.ChargerContenuListe(contenant.Id, null, null, misesBt.Dt, ContenuListeInfosAChargerEnum.ChargementTousLesContenus, ContenantListeInfosAChargerEnum.ContenantId, out gestionErreursContenant);
                    resultat.Merge(gestionErreursContenant);
                    if (resultat.IsSuccess && contenu != null)
                    {
                        listeContenu.Add(contenu);
                    }
                }
            }

            return resultat;
        }

        /// <summary>
        /// Builds the loss intervention from the bottling and the container-keyed repartition; it
        /// is saved only when it has at least one origin, so a bottling without losses writes
        /// nothing.
        /// </summary>
        private static BusinessResult SauverIntervention(MisesBt misesBt, Dictionary<Guid, decimal> dicRepartitionContenant, List<ContenuListe> listeContenu)
        {
            BusinessResult resultat = new BusinessResult();
            Dictionary<Guid, InfosIntervDetail> dictionnaireInfosIntervention;

            Intervention interventionPerte = MisesBtTransformation.MisesBtVersPerteEmbouteillage(misesBt, dicRepartitionContenant, out dictionnaireInfosIntervention, listeContenu);
            if (!(EnumerableHelper.IsNullOrEmpty(interventionPerte.Perte.Origines)))
            {
                DonneesAnnexesIntervention donneesAnnexesIntervention = new DonneesAnnexesIntervention();
                foreach (KeyValuePair<Guid, InfosIntervDetail> keyValuePair in dictionnaireInfosIntervention)
                {
                    donneesAnnexesIntervention.DictionnaireInfosIntervention.Add(keyValuePair.Key, keyValuePair.Value);
                }
                Data.BusinessResult<DonneesRetourIntervention> resultatSauverInter = SharedServiceProviderHelper<IInterventionService>.Instance.SauverIntervention(interventionPerte, donneesAnnexesIntervention);
                resultat.Merge(resultatSauverInter);
            }

            return resultat;
        }

        /// <summary>
        /// Loads the list view of every content in ListeContenuId and of each liqueur content, then
        /// saves the bottling intervention only if all loads succeeded. Errors go into br; the main
        /// contents list is returned even after a failure.
        /// </summary>
        private static List<ContenuListe> SauverInterventionDepuisMiseBt(MisesBt misesBt, FournisseurMisesBtMvtComptaMat fournisseurMisesBtMvtComptaMat, Dictionary<Guid, decimal> dicRepartition, BusinessResult br, Data.BusinessResult<Dictionary<Guid, LotBouteilles>> brLotBouteille)
        {
            var contenusDeLIntervention = new List<ContenuListe>();

            foreach (Guid idContenable in misesBt.ListeContenuId)
            {
                var contenuListe = SharedServiceProviderHelper<IInventaireService>.Instance.ChargerContenuListe(idContenable, null, null, misesBt.Dt, (ContenuListeInfosAChargerEnum.ChargementTousLesContenus), (ContenantListeInfosAChargerEnum.ContenantId), out var gestionErreurs);
                br.Merge(gestionErreurs);
                if ((br.IsSuccess) && contenuListe != null)
                {
                    contenusDeLIntervention.Add(contenuListe);
                }
            }

            var contenusDeLiqueur = new List<ContenuListe>();

            foreach (MisesBtLiqueur misesBtLiqueur in misesBt.Liqueurs)
            {
                var contenuListe = SharedServiceProviderHelper<IInventaireService>.Instance.ChargerContenuListe(misesBtLiqueur.ContenuId, null, null, misesBt.Dt, ContenuListeInfosAChargerEnum.ChargementTousLesContenus, ContenantListeInfosAChargerEnum.ContenantId, out var gestionErreurs);
                br.Merge(gestionErreurs);
                if (br.IsSuccess && contenuListe != null)
                {
                    contenusDeLiqueur.Add(contenuListe);
                }
            }
            if (br.IsSuccess)
            {
                var resultatSauverIntervention = SauverInterventionMiseBT(misesBt, fournisseurMisesBtMvtComptaMat, dicRepartition, brLotBouteille.Value, contenusDeLIntervention, contenusDeLiqueur);
                br.Merge(resultatSauverIntervention);
            }

            return contenusDeLIntervention;
        }

        /// <summary>
        /// Turns the bottling into an intervention, then clears the stage on destination entries
        /// carrying the fermentation stage before saving.
        /// </summary>
        private static BusinessResult SauverInterventionMiseBT(MisesBt misesBt, FournisseurMisesBtMvtComptaMat fournisseurMisesBtMvtComptaMat, Dictionary<Guid, decimal> dicRepartition, Dictionary<Guid, LotBouteilles> lotsBouteille, List<ContenuListe> listeContenu, List<ContenuListe> listeContenuLiqueur)
        {
            var resultat = new Data.BusinessResult<DonneesRetourIntervention>();

            Intervention intervention = MisesBtTransformation.MisesBtVersIntervention(misesBt, lotsBouteille, fournisseurMisesBtMvtComptaMat, out var dictionnaireInfosIntervention, listeContenu, listeContenuLiqueur, dicRepartition);

            var stades = SharedServiceProviderHelper<IStadeService>.Instance.ChargerCodesLibelles(out var gestionerreurs);
            resultat.Merge(gestionerreurs);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }
            // FirstOrDefault over Guid? values gives null when no stage has the fermentation
            // system code.
            Guid? stadeIdFermentation = stades.Where(stade => object.Equals(stade.DonneeSystemeId, CuverieCst.Stade.Fermentation))
                .Select(stade => stade.Id)
                .FirstOrDefault();

            DonneesAnnexesIntervention donneesAnnexesIntervention = new DonneesAnnexesIntervention();
            IEnumerable<Guid> idDestinations = intervention.MiseBt.Destinations.Select(mvtDetail => mvtDetail.Id);

            // idDestinations is a lazy projection, enumerated again for each entry.
            foreach (KeyValuePair<Guid, InfosIntervDetail> keyValuePair in dictionnaireInfosIntervention)
            {
                if (idDestinations.Contains(keyValuePair.Key) && GuidHelper.IsEqual(keyValuePair.Value.StadeId, stadeIdFermentation))
                {
                    keyValuePair.Value.StadeId = null;
                }

                donneesAnnexesIntervention.DictionnaireInfosIntervention.Add(keyValuePair.Key, keyValuePair.Value);
            }

            var resultatSauverInter = SharedServiceProviderHelper<IInterventionService>.Instance.SauverIntervention(intervention, donneesAnnexesIntervention);
            resultat.Merge(resultatSauverInter);
            return resultat;
        }

        /// <summary>
        /// Supprimer une mise en bouteille
        /// </summary>
        /// <param name="misesBt"></param>
        /// <returns></returns>	
        public BusinessResult Supprimer(MisesBt misesBt, bool estLogicielCuve, bool estModuleERPActif, out List<Intervention> listeInterventionsASupprimer, bool supprimerIntervention)
        {
            // Deletes the bottling and everything derived from it inside one session, in
            // dependency order: losses, Cuverie data, production order reset, tirage lines, the
            // record, stock instructions, the stock movement, the excise entry, stock quantities,
            // later inventories and business details. Each step runs only while the result is
            // still successful.
            BusinessResult resultat = new BusinessResult();
            listeInterventionsASupprimer = new List<Intervention>();

            // Ouvrir une transaction
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(MisesBtService)))
            {
                if (resultat.IsSuccess)
                {
                    // Récupèration des mouvement de stock et dbo_MvtComptaMat

                    Guid? mvtStockId;
                    Guid? mvtComptaMatId;
                    MisesBtDAL.RenvoyerIdMvt(misesBt.Id, out mvtStockId, out mvtComptaMatId, resultat);

                    // When either movement id is missing nothing is deleted; unless the id lookup
                    // reported an error, the session is completed and success returned.
                    if (!GuidHelper.IsNullOrEmpty(mvtStockId) && !GuidHelper.IsNullOrEmpty(mvtComptaMatId))
                    {
                        misesBt.MvtComptaMatId = mvtComptaMatId.Value;
                        misesBt.MvtStockId = mvtStockId.Value;

                        // With the ERP module and outside Cuverie mode, a bottling whose stock
                        // movement is synchronised with the Cuverie cannot be deleted here; the
                        // error is added and the method returns.
                        if (estModuleERPActif && (!estLogicielCuve))
                        {
                            //On verifie si la MisesBt est synchronisée.
                            Data.BusinessResult<bool> resultatMvtSynchro = MvtStockService.EstMvtStockSynchroniseCuverie(misesBt.MvtStockId);
                            resultat.Merge(resultatMvtSynchro);

                            if (resultatMvtSynchro.Value)
                            {
                                resultat.AddError<MisesBt>(() => misesBt, BusinessErrorKindsGestionCom.MiseBt.SuppressionGcImpossible, BusinessErrorResGestionCom.MiseBt.SuppressionGcImpossible);
                                return resultat;
                            }
                        }

                        //PertesIssues équivalent à la suppression puis l'ajout d'une perte issue d'une mise en bouteille
                        PerteService perteService = new PerteService();
                        // Losses are removed first; a failure stops before any other deletion.
                        resultat.Merge(perteService.SupprimerPertesIssuesMiseBt(misesBt));
                        if (!resultat.IsSuccess)
                        {
                            return resultat;
                        }

                        resultat.Merge(SupprimerDonneesLieesCuve(misesBt, estLogicielCuve, estModuleERPActif, out listeInterventionsASupprimer, supprimerIntervention));

                        // Préparation de la gestion des inventaires postérieurs
                        InventaireServices inventaireServices = new InventaireServices();
                        bool inventaireAPreparer = false;
                        // Preparation runs after the Cuverie data are gone and before any movement
                        // is deleted; its flag gates GererInventairesPosterieurs below.
                        if (resultat.IsSuccess)
                            inventaireAPreparer = inventaireServices.PreparerGestionInventairesPosterieurs(misesBt.MvtStockId, misesBt.MvtComptaMatId, InventaireServices.ContexteSaisieEnum.Suppression, resultat);

                        MvtStock mvtStock = null;
                        if (resultat.IsSuccess)
                        {
                            BusinessResult gestionErreurChargementStock;
                            mvtStock = _mvtStockService.ChargerMvtStock(misesBt.MvtStockId, out gestionErreurChargementStock);
                            resultat.Merge(gestionErreurChargementStock);
                        }

                        // Mise à jour de l'ordre de fabrication
                        if (resultat.IsSuccess && !GuidHelper.IsNullOrEmpty(misesBt.OrdreFabricationId))
                        {
                            resultat.Merge(OrdreFabricationService.ReinitialiserOrdreFabrication(misesBt.OrdreFabricationId.Value));
                        }

                        // Suppression de la mb tirage lié à la mb conditionné s'il y en a
                        if (!EnumerableHelper.IsNullOrEmpty(misesBt.Liqueurs))
                        {
                            // Tirage rows are deleted before the business details of each liqueur,
                            // the same order SupprimerMvtStockMetierDetail keeps.
                            resultat.Merge(MisesBtDAL.SupprimerMiseBtTirageDetails(misesBt.Id));
                            if (resultat.IsSuccess)
                            {
                                var mvtStockMetierService = new MvtStockMetierService();
                                resultat.Merge(SessionHelper.ForEach<MisesBtLiqueur>(misesBt.Liqueurs, (MisesBtLiqueur miseBtTirage) => mvtStockMetierService.SupprimerMvtStockMetierDetail(miseBtTirage.Id, null, true)));
                            }
                        }

                        // Suppression de la MiseBt en premier pour éviter les erreurs de clé étrangère
                        if (resultat.IsSuccess)
                        {
                            MisesBtDAL.Supprimer(misesBt, resultat);
                        }

                        if (resultat.IsSuccess)
                        {
                            foreach (MisesBtDetails details in misesBt.Details)
                            {
                                // Each detail must carry its stock instruction, whose id is read
                                // directly.
                                resultat.Merge(MvtStockInstructionService.SupprimerMvtStockInstruction(details.MvtStockInstruction.Id));
                            }
                        }

                        // Suppression du mouvement de stock
                        if (resultat.IsSuccess)
                        {
                            BusinessResult gestionErreurResultat;
                            _mvtStockService.SupprimerParId(misesBt.MvtStockId, out gestionErreurResultat);
                            resultat.Merge(gestionErreurResultat);
                        }

                        // Suppression du mouvement de compta matière
                        if (resultat.IsSuccess && !GuidHelper.IsNullOrEmpty(misesBt.MvtComptaMatId))
                        {
                            BusinessResult gestionErreurResultat;
                            // The deletion flag is false here, unlike the true passed when
                            // ModifierMiseBt replaces an entry.
                            MvtComptaMatService.Supprimer(misesBt.MvtComptaMatId, out gestionErreurResultat, false);
                            resultat.Merge(gestionErreurResultat);
                        }

                        if (resultat.IsSuccess && (mvtStock != null))
                        {
                            // Stock quantities are reversed from the movement loaded before
                            // SupprimerParId ran.
                            StockDAL.SupprimerExterne(mvtStock.MvtStockDetail, resultat, null);
                        }

                        if (resultat.IsSuccess && inventaireAPreparer)
                            inventaireServices.GererInventairesPosterieurs(null, null, InventaireServices.ContexteSaisieEnum.Suppression, resultat);

                        if (resultat.IsSuccess)
                        {
                            // Supprime les mvtStockMetierDetailContenants et MvtStockMetierDetails
                            resultat.Merge(SupprimerMvtStockMetierDetail(misesBt, true));
                        }

                    }
                }

                // Confirmer
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        // Supprime les interventions et les lots de bouteilles Cuverie liés à la mise en bouteille
        private static BusinessResult SupprimerDonneesLieesCuve(MisesBt misesBt, bool estLogicielCuve, bool estModuleERPActif, out List<Intervention> listeInterventionsASupprimer, bool supprimerIntervention)
        {
            // Acts in Cuverie mode or with the ERP module. When asked, the intervention linked to
            // the bottling is deleted and the service reports further interventions to delete
            // through the out list; if that fails with a non-empty list, the main intervention is
            // appended to it. Bottle lots are then handled detail by detail.
            BusinessResult resultat = new BusinessResult();
            listeInterventionsASupprimer = new List<Intervention>();

            if (estLogicielCuve || estModuleERPActif)
            {
                if (supprimerIntervention)
                {
                    Intervention intervention = SharedServiceProviderHelper<IInterventionService>.Instance.ChargerInterventionParMouvementId(misesBt.Id, InterventionInfosAChargerEnum.ID, out var _, out var gestionErreurIntervention);
                    resultat.Merge(gestionErreurIntervention);
                    if (resultat.IsSuccess && (intervention != null))
                    {
                        // The service fills listeInterventionsASupprimer, which the caller of
                        // Supprimer receives through its own out parameter.
                        SharedServiceProviderHelper<IInterventionService>.Instance.SupprimerInterventionParId(intervention.Id, misesBt.Id, out listeInterventionsASupprimer, out var gestionErreurSuppressionIntervention);
                        resultat.Merge(gestionErreurSuppressionIntervention);
                        if (!resultat.IsSuccess && !EnumerableHelper.IsNullOrEmpty(listeInterventionsASupprimer))
                        {
                            listeInterventionsASupprimer.Add(intervention);
                        }
                    }
                }

                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                foreach (var item in misesBt.Details)
                {

                    if (resultat.IsSuccess && !String.IsNullOrEmpty(item.CodeContenant))
                    {
                        int nombreEnregistrement = 0;
                        int ecart = 0;
                        // The DAL lookup receives the container code and the bottling id; only its
                        // boolean result is used here.
                        var resultatExisterCodeContenant = MisesBtDAL.ExisterCodeContenant(item.CodeContenant, misesBt.Id, out ecart, out nombreEnregistrement);
                        resultat.Merge(resultatExisterCodeContenant);

                        if (!resultat.IsSuccess)
                        { return resultat; }

                        // When the lookup is true and interventions are kept, the lots computed
                        // from the bottling are saved with negated capacity and quantity, e.g.
                        // quantity 600 becomes -600. When it is false, the lot is deleted by code.
                        // When it is true and interventions are being deleted, nothing is done for
                        // that lot.
                        if ((resultatExisterCodeContenant.Value == true) && (supprimerIntervention == false))
                        {
                            var resultatExoCompta = EntrepriseFacturanteService.ChargerExoComptaMat(misesBt.SocieteId, misesBt.Dt, out var gestionErreursExoComptaMat);
                            resultat.Merge(gestionErreursExoComptaMat);
                            if (!resultat.IsSuccess)
                            { return resultat; }

                            BusinessResult resultatFournisseur = new BusinessResult();
                            // Standalone mode here means Cuverie mode without the ERP module;
                            // supplier data are rebuilt for each matching detail.
                            FournisseurMisesBtMvtComptaMat fournisseurMisesBtMvtComptaMat = RenseignerFournisseurDonnees(misesBt, ExoComptaMatRules.TransformerExoComptaSocie(resultatExoCompta), "", (estLogicielCuve && (!(estModuleERPActif))), null, resultatFournisseur);
                            resultat.Merge(resultatFournisseur);
                            if (!resultat.IsSuccess)
                            { return resultat; }

                            var listeLotBouteille = MisesBtTransformation.MisesBtVersListeLotBouteille(misesBt, fournisseurMisesBtMvtComptaMat);

                            foreach (var lotbouteille in listeLotBouteille)
                            {
                                lotbouteille.Capacite = -lotbouteille.Capacite;
                                lotbouteille.Quantite = -lotbouteille.Quantite;
                            }

                            resultat.Merge(SharedServiceProviderHelper<ILotBouteillesService>.Instance.SauverLotBouteilles(listeLotBouteille, misesBt.Dt));
                        }
                        else if (resultatExisterCodeContenant.Value == false)
                        {
                            resultat.Merge(SharedServiceProviderHelper<ILotBouteillesService>.Instance.SupprimerLotBouteillesParCode(item.CodeContenant));
                        }
                    }
                }
            }
            return resultat;
        }

        //   Suppression mbcond et liqueur cuverie uniquement
        public BusinessResult<List<Guid>> SupprimerAvecInterventions(MisesBt misesBt, bool estLogicielCuve, bool estModuleERPActif, List<Guid> listeIdInterventionsASupprimer)
        {

            // Deletes a bottling together with the given interventions in one session: the
            // bottling ids linked to those interventions are loaded and returned as Value, the
            // interventions deleted, then Supprimer runs with intervention deletion on, opening
            // its own session inside this one. The intervention list Supprimer reports is
            // discarded.
            BusinessResult<List<Guid>> resultat = new BusinessResult<List<Guid>>();

            // Ouvrir une transaction
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(MisesBtService)))
            {
                // Loaded first, while the interventions still exist.
                var retour = SharedServiceProviderHelper<IInterventionService>.Instance.ChargerMiseBtIdParInterventionId(listeIdInterventionsASupprimer);
                resultat.Merge(retour);
                resultat.Value = retour.Value;

                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                SharedServiceProviderHelper<IInterventionService>.Instance.SupprimerPlusieursInterventionsParIds(listeIdInterventionsASupprimer, out BusinessResult interventions);
                resultat.Merge(interventions);

                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                // With intervention deletion on, SupprimerDonneesLieesCuve deletes the linked
                // intervention if one remains and never takes the negated-lot branch.
                resultat.Merge(Supprimer(misesBt, estLogicielCuve, estModuleERPActif, out List<Intervention> listeInterventionsASupprimer, true));

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Saves one business detail per bottling detail, keyed by the detail id, and links it to
        /// every container with volume 0. Example: 2 details and 3 containers give 2 details and 6
        /// links. Once a save fails, no further links are written, though the detail saves
        /// continue.
        /// </summary>
        private static BusinessResult AjouterMvtStockMetierDetail(IEnumerable<MisesBtDetails> misesBtDetail, List<Guid> listeContenantId)
        {
            BusinessResult resultat = new BusinessResult();
            MvtStockMetierService mvtStockMetierService = new MvtStockMetierService();
            foreach (var misesBt in misesBtDetail)
            {
                resultat.Merge(mvtStockMetierService.SauverMvtStockMetierDetail(misesBt.Id));
                if (resultat.IsSuccess)
                {
                    foreach (Guid mvtStockContenantId in listeContenantId)
                    {
                        MvtStockMetierDetailContenant mvtStockMetierDetail = new MvtStockMetierDetailContenant
                        {
                            MvtStockMetierDetailId = misesBt.Id,
                            ContenantId = mvtStockContenantId,
                            Volume = 0
                        };
                        resultat.Merge(mvtStockMetierService.SauverMvtStockMetierDetailContenant(mvtStockMetierDetail));
                    }
                }
            }
            return resultat;
        }

        /// <summary>
        /// Removes the business details of each bottling detail for the bottling's stock movement,
        /// then the tirage rows, then the business details those rows referenced. The tirage lists
        /// are loaded before the rows are deleted so their ids are still known; a bottling missing
        /// from a loaded dictionary is skipped by TryGetValue.
        /// </summary>
        private static BusinessResult SupprimerMvtStockMetierDetail(MisesBt uneMiseBt, bool enModeSuppression)
        {
            BusinessResult resultat = new BusinessResult();
            foreach (MisesBtDetails mvtStockDetail in uneMiseBt.Details)
            {
                resultat.Merge(new MvtStockMetierService().SupprimerMvtStockMetierDetail(mvtStockDetail.Id, new Guid?(uneMiseBt.MvtStockId), enModeSuppression));
            }

            var resultatLiqueur = MisesBtDAL.ChargerMiseBtTirageDetailLiqueur(new List<Guid> { uneMiseBt.Id });
            resultat.Merge(resultatLiqueur);
            var resultatPdtAdd = MisesBtDAL.ChargerMiseBtTirageDetailProduitAdditionnel(new List<Guid> { uneMiseBt.Id });
            resultat.Merge(resultatPdtAdd);

            // Suppression des miseBtTirageDetail avant les mvtStockMetierDetail pour éviter les erreurs de clés étrangères
            if (resultat.IsSuccess)
            {
                resultat.Merge(MisesBtDAL.SupprimerMiseBtTirageDetails(uneMiseBt.Id));
            }

            // Liqueur and additional-product business details are deleted in bulk by the ids of
            // the tirage lines loaded above.
            if (resultat.IsSuccess && resultatLiqueur.Value.TryGetValue(uneMiseBt.Id, out List<MisesBtLiqueur> liqueurs) && EnumerableHelper.IsNotNullOrEmpty(liqueurs))
            {
                resultat.Merge(MvtStockMetierService.SupprimerListeMvtStockMetierDetail(liqueurs.Select((MisesBtLiqueur l) => l.Id).ToList(), null, true));
            }

            if (resultat.IsSuccess && resultatPdtAdd.Value.TryGetValue(uneMiseBt.Id, out List<MisesBtProduitAdditionnel> produitsAdditionnels) && EnumerableHelper.IsNotNullOrEmpty(produitsAdditionnels))
            {
                resultat.Merge(MvtStockMetierService.SupprimerListeMvtStockMetierDetail(produitsAdditionnels.Select((MisesBtProduitAdditionnel l) => l.Id).ToList(), null, true));
            }

            return resultat;
        }

        #endregion

        #region Methods (private)

        /// <summary>
        /// Only the container-code check runs here.
        /// </summary>
        private static BusinessResult Controler(MisesBt miseBt, FournisseurMisesBtMvtComptaMat fournisseur)
        {
            BusinessResult resultat = new BusinessResult();
            resultat.Merge(VerifierCoherenceEtAlimenterCodeContenant(miseBt, fournisseur));

            return resultat;
        }

        /// <summary>
        /// Fills the container code of each detail lacking one from its packaging and the bottling
        /// date. When the DAL reports the generated code as existing, ecart + 1 is appended:
        /// generated X with ecart 2 becomes X_3. The suffixed code is used as is, without a second
        /// lookup.
        /// </summary>
        private static BusinessResult VerifierCoherenceEtAlimenterCodeContenant(MisesBt miseBt, FournisseurMisesBtMvtComptaMat fournisseur)
        {
            BusinessResult resultat = new BusinessResult();
            foreach (var item in miseBt.Details)
            {
                if (String.IsNullOrEmpty(item.CodeContenant))
                {
                    Conditionnement conditionnement = fournisseur.CondiUtilise(item.CondiId);
                    item.CodeContenant = MisesBtRules.GenererCodeContenant(conditionnement, miseBt.Dt);

                    var resultatExisterCodeContenant = MisesBtDAL.ExisterCodeContenant(item.CodeContenant, miseBt.Id, out int ecart, out int nombreEnregistrement);
                    resultat.Merge(resultatExisterCodeContenant);

                    if (resultat.IsSuccess && resultatExisterCodeContenant.Value)
                    {
                        item.CodeContenant = item.CodeContenant + "_" + (ecart + 1).ToString();
                    }
                }
            }

            return resultat;
        }

        /// <summary>
        /// Donner la liste des mises en bouteilles utilisant une fourniture et un lot
        /// </summary>
        /// <returns></returns>		
        public BusinessResult<List<MisesBt>> DonnerMisesBtParFournitureIdEtLotId(Guid fournitureId, Guid? lotId)
        {
            // Loads the matching ids, then each record through the DAL alone, so none of the
            // intervention or synchronisation data ChargerParId adds is present. A failure returns
            // the records loaded so far.
            BusinessResult<List<MisesBt>> resultat = new BusinessResult<List<MisesBt>>();
            resultat.Value = new List<MisesBt>();

            BusinessResult<List<Guid>> misesBtIds = MisesBtDAL.DonnerMisesBtIdsParFournitureIdEtLotId(fournitureId, lotId);
            resultat.Merge(misesBtIds);

            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            foreach (var misesId in misesBtIds.Value)
            {
                MisesBt misesBt = MisesBtDAL.ChargerParId(misesId, resultat);
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                resultat.Value.Add(misesBt);
            }


            return resultat;
        }

        /// <summary>
        /// Charger les id des contenants contenu dans une mise en bouteille
        /// </summary>
        /// <returns></returns>
        public BusinessResult<List<Guid>> ChargerContenantsIdParMvtComptaMatId(Guid mvtComptaMatId)
        {
            // Pass-through to the DAL.
            return MisesBtDAL.ChargerContenantsIdParMvtComptaMatId(mvtComptaMatId);
        }

        public BusinessResult<List<MisesBt>> ChargerMisesBt()
        {
            // Loads every bottling through the DAL;
            // MettreAJouDatePremiereUtilisationLotsBouteilles filters this full list in memory.
            return MisesBtDAL.ChargerMisesBt();
        }

        public static BusinessResult<List<MisesBt>> ChargerMisesBtParEntrFiscDate(Guid? entrFiscId, DateTime? dateMin, DateTime? dateMax)
        {
            // Static pass-through; VerifierSiMiseBtAvecMatPremAlcool uses it for its period.
            return MisesBtDAL.ChargerMisesBtParEntrFiscDate(entrFiscId, dateMin, dateMax);
        }

        /// <summary>
        /// Vérifier si au moins une mise en bouteille avec matières premières alcool a été trouvée sur la période donnée.
        /// </summary>
        /// <param name="entrFiscId">Entreprise fiscale</param>
        /// <param name="dateMin">Date min période</param>
        /// <param name="dateMax">Date max période</param>
        /// <returns>Retourne oui ou non</returns>
        public BusinessResult<bool> VerifierSiMiseBtAvecMatPremAlcool(Guid? entrFiscId, DateTime? dateMin, DateTime? dateMax)
        {
            // Walks each bottling's used product to its family, the family to its VinAlc, and
            // tests the VinAlc fiscal label; the first match returns true, otherwise Value keeps
            // its default false. Products without family and families without VinAlc are skipped.
            // Every step loads afresh, with no cache across bottlings, and any load error returns
            // at once.
            BusinessResult<bool> resultat = new BusinessResult<bool>();
            BusinessResult<List<MisesBt>> gestionErreursLesMisesBt = ChargerMisesBtParEntrFiscDate(entrFiscId, dateMin, dateMax);
            resultat.Merge(gestionErreursLesMisesBt);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            foreach (MisesBt leMiseBt in gestionErreursLesMisesBt.Value)
            {
                BusinessResult gestionErreursProduit;
                Produits.Produit leProduit = new ProduitService().ChargerProduitParId(leMiseBt.ProduitUtiliseId, out gestionErreursProduit);
                resultat.Merge(gestionErreursProduit);
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }

                if (leProduit.FamPdtId.HasValue)
                {
                    BusinessResult gestionErreursFamArt;
                    FamArt laFamArt = new FamArtService().ChargerParId(leProduit.FamPdtId.Value, out gestionErreursFamArt);
                    resultat.Merge(gestionErreursFamArt);
                    if (!resultat.IsSuccess)
                    {
                        return resultat;
                    }

                    if (!GuidHelper.IsNullOrEmpty(laFamArt.VinAlcId))
                    {
                        BusinessResult gestionErreursVinAlc;
                        VinAlc vinAlc = new VinAlcService().ChargerParId(laFamArt.VinAlcId, out gestionErreursVinAlc);
                        resultat.Merge(gestionErreursVinAlc);
                        if (!resultat.IsSuccess)
                        {
                            return resultat;
                        }

                        if (VinAlcRules.EstLibelleFiscalMatieresPremieresAlcools(vinAlc.DematLibelleFiscal))
                        {
                            resultat.Value = true;
                            return resultat;
                        }
                    }
                }
            }
            return resultat;
        }

        /// <summary>
        /// Turns each bottling into excise lines on the given miscellaneous movement, caching
        /// excise exercises per company, and stops at the first failure.
        /// </summary>
        public static BusinessResult MisesBtRegulActivationDemat(Divers mvtDivers, List<MisesBt> listeMisesBt)
        {

            Requires.NotNull(listeMisesBt, "listeMisesBt");

            BusinessResult resultat = new BusinessResult();
            List<ExoComptaSocie> listeExoCompta = new List<ExoComptaSocie>();


            foreach (var item in listeMisesBt)
            {
                // A cached exercise matches when the company is the same and DtDebut <= date <
                // DtFin, so a bottling dated exactly on DtFin triggers a new load.
                ExoComptaSocie exoCompta = listeExoCompta.FirstOrDefault(x => GuidHelper.IsEqual(x.SocieteId, item.SocieteId)
                && DateTime.Compare(x.DtDebut, item.Dt) <= 0 && DateTime.Compare(x.DtFin, item.Dt) > 0);
                if (exoCompta == null)
                {
                    exoCompta = EntrepriseFacturanteService.ChargerExoComptaMat(item.SocieteId, item.Dt, out var gestionErreursExoCompta);
                    resultat.Merge(gestionErreursExoCompta);
                    listeExoCompta.Add(exoCompta);
                }

                // Standalone mode is false, so supplier data include excise completion; the
                // bottler name is passed when the bottling has a bottler.
                FournisseurMisesBtMvtComptaMat fournisseurMisesBtMvtComptaMat = RenseignerFournisseurDonnees(item, ExoComptaMatRules.TransformerExoComptaSocie(exoCompta), item.Embouteilleur?.Nom, false, null, resultat);

                resultat.Merge(MisesBtTransformation.MisesBtVersMvtDivers(mvtDivers, item, fournisseurMisesBtMvtComptaMat));
                if (!resultat.IsSuccess)
                {
                    break;
                }
            }

            return resultat;

        }

        /// <summary>
        /// Retourne si oui ou non le mouvement stock associé à la mise est synchronisé cuve. Permet de savoir s'il faut l'effacer ou non lors d'une suppression GC
        /// </summary>
        /// <param name="miseBtId"></param>
        /// <returns></returns>
        public Data.BusinessResult<bool> EstMvtStockMiseBtSynchroniseCuverie(Guid miseBtId)
        {
            // Value stays false when the bottling has no stock movement id; DAL errors are merged
            // into the returned result.
            Data.BusinessResult<bool> councier = new Data.BusinessResult<bool>();

            BusinessResult resultat = new BusinessResult();

            Guid? mvtStockId;
            Guid? mvtComptaMatId;
            MisesBtDAL.RenvoyerIdMvt(miseBtId, out mvtStockId, out mvtComptaMatId, resultat);

            if (resultat.IsSuccess && mvtStockId.HasValue)
            {
                councier = MvtStockService.EstMvtStockSynchroniseCuverie(mvtStockId.Value);
            }
            councier.Merge(resultat);
            return councier;
        }

        /// <summary>
        /// Purge de l'historique des MisesBt pour une entreprise et en fonction d'une date de suppression
        /// </summary>
        /// <param name="dtSuppression">DT max pour la purge</param>
        /// <param name="entrepriseId">Entreprise GC à purger</param>
        /// <returns>Pb survenu ou résultat</returns>
        public static Data.BusinessResult<int> PurgerHistoriqueMisesBt(DateTime dtSuppression, Guid entrepriseId)
        {
            // Purges in child-to-parent order: detail and movement ids are collected before any
            // row goes, then tirage rows, gaps, supplies and details, then business stock data,
            // and finally the bottling headers. Each step runs only after the previous one
            // succeeded, all in one session.
            Data.BusinessResult<int> resultat = new Data.BusinessResult<int>();

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(MisesBtService)))
            {
                List<Guid> listeIdMisesBtDetails = new List<Guid>();
                List<Guid> listeIdMvtStockMvtComptaMat = new List<Guid>();
                resultat.Merge(MisesBtDAL.ChargerMisesBtDetailIdAPurger(dtSuppression, entrepriseId, listeIdMisesBtDetails, listeIdMvtStockMvtComptaMat));

                if (resultat.IsSuccess)
                {
                    resultat.Merge(MisesBtDAL.PurgerHistoriqueMisesBtTirageDetail(dtSuppression, entrepriseId));

                    if (resultat.IsSuccess)
                    {
                        resultat.Merge(MisesBtDAL.PurgerHistoriqueMisesBtEcart(dtSuppression, entrepriseId));

                        if (resultat.IsSuccess)
                        {
                            resultat.Merge(MisesBtDAL.PurgerHistoriqueMisesBtFourniture(dtSuppression, entrepriseId));

                            if (resultat.IsSuccess)
                            {
                                resultat.Merge(MisesBtDAL.PurgerHistoriqueMisesBtDetail(dtSuppression, entrepriseId));

                                if (resultat.IsSuccess)
                                {
                                    resultat.Merge(PurgerHistoriqueMvtStockDetailContenant(listeIdMisesBtDetails, listeIdMvtStockMvtComptaMat));

                                    if (resultat.IsSuccess)
                                    {
                                        // Assigned rather than merged, so the returned count comes
                                        // from the header purge.
                                        resultat = MisesBtDAL.PurgerHistoriqueMisesBt(dtSuppression, entrepriseId);
                                    }

                                }
                            }
                        }
                    }
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Removes business details by detail id, then Cuverie container rows by movement id,
        /// skipping empty lists.
        /// </summary>
        private static BusinessResult PurgerHistoriqueMvtStockDetailContenant(List<Guid> listeDetailsId, List<Guid> listeMvtStockId)
        {
            BusinessResult resultat = new BusinessResult();

            // Suppression des MvtStockMetierDetailContenant
            if (EnumerableHelper.IsNotNullOrEmpty(listeDetailsId))
            {
                resultat.Merge(MvtStockMetierService.SupprimerListeMvtStockMetierDetail(listeDetailsId, null, true));
            }

            if (resultat.IsSuccess && EnumerableHelper.IsNotNullOrEmpty(listeMvtStockId))
            {
                resultat.Merge(MvtStockMetierService.SupprimerListeMvtStockDetailContenantCuverie(listeMvtStockId));
            }

            return resultat;
        }

        public static Data.BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            // Same arguments as the purge, passed straight to the DAL.
            return MisesBtDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }

        #endregion

        /// <summary>
        /// Runs an action for each item inside one DataAccessSession: the first failing item
        /// returns without Complete, and the session is completed once every item succeeded,
        /// including when the list is empty. The per-item tirage saves open their own
        /// GCDataAccessSession inside it.
        /// </summary>
        private static class SessionHelper
        {
            internal static BusinessResult ForEach<T>(IEnumerable<T> list, Func<T, BusinessResult> action)
            {
                BusinessResult result = new BusinessResult();
                using (DataAccessSession session = new DataAccessSession(result))
                {
                    foreach (T item in list)
                    {
                        result.Merge(action(item));
                        if (!result.IsSuccess)
                        {
                            return result;
                        }
                    }
                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
                return result;
            }
        }


    }
}
