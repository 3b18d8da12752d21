using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.SynchronisationERP;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.Cuverie.SynchroERP
{
    public static class SynchroERPRules
    {

        /// <summary>
        /// Returns at most one bottle lot. The document case wins over custom work when both are
        /// set, and an empty list means there is nothing to store in a tank. Each call returns a
        /// new list, so callers may change it.
        /// </summary>
        public static List<LotBouteilles> AjouterLotBouteille(SynchroCuveElement synchroCuveElement)
        {
            Requires.NotNull(synchroCuveElement, "synchroCuveElement");

            List<LotBouteilles> listeVide = new List<LotBouteilles>(); //Cas où le lot n'est pas a loger, on retourne une liste vide
            List<LotBouteilles> lotsBouteillesATraiter = new List<LotBouteilles>();
            LotBouteilles lotBouteilles = new LotBouteilles();

            // Vrai si l'appel vient de la méthode RécupererMiseBouteillesSynchronisations
            if (synchroCuveElement.DocumentSynchro != null)
            {
                // C'est le cas de condition loge pour document, il faut donc gérer le logement de la CondiBt
                if(synchroCuveElement.DocumentSynchro.Loge == true)
                {
                    lotBouteilles.CondiBtId = synchroCuveElement.DocumentSynchro.ConditionnementId;
                    lotBouteilles.LotId = synchroCuveElement.DocumentSynchro.LotId;
                    lotsBouteillesATraiter.Add(lotBouteilles);
                    return lotsBouteillesATraiter;
                }
                else // Cas condition non loge, on retourne une liste vide
                {
                    return listeVide;
                }
            }
            // Vrai si l'appel vient de RécupererTravailAFaconSynchronisations
            else if (synchroCuveElement.TravailAFaconSynchro != null)
            {
                // Custom work also needs a packaging product ID, because the cast to Guid below
                // would throw on null.
                if(synchroCuveElement.TravailAFaconSynchro.Loge == true && !GuidHelper.IsNullOrEmpty(synchroCuveElement.TravailAFaconSynchro.CondiProduitId))
                {
                    lotBouteilles.CondiBtId = (Guid)(synchroCuveElement.TravailAFaconSynchro.CondiProduitId);
                    lotBouteilles.LotId = synchroCuveElement.TravailAFaconSynchro.LotId;
                    lotsBouteillesATraiter.Add(lotBouteilles);
                    return lotsBouteillesATraiter;
                }
                else
                {
                    return listeVide;
                }
            }
            return listeVide;
        }

        /// <summary>
        /// Crée un objet intervention de type Assemblage à partir d'un synchroCuveElement.
        /// </summary>
        /// <param name="synchroCuveElement">Le synchroCuveElement.</param>
        /// <returns>L'intervention de type Assemblage.</returns>
        public static Intervention CreerInterventionTypeAssemblageDepuisSynchroCuveElement(SynchroCuveElement synchroCuveElement, DonneesAnnexesIntervention donneesAnnexesIntervention, Dictionary<Guid, decimal> dicRepartition, Dictionary<Guid, Guid> dicContenusIds, List<ContenuListe> listeContenuListe)
        {
            Requires.NotNull(synchroCuveElement, "synchroCuveElement");

            // The assemblage is built first because building it fills donneesAnnexesIntervention
            // with one entry per origin and destination detail. Calling it twice with the same
            // data would throw on a duplicate key when reused IDs come back.
            Assemblage assemblage = CreerAssemblageDepuisSynchroCuveElement(synchroCuveElement, donneesAnnexesIntervention, dicRepartition, dicContenusIds, listeContenuListe);

            Intervention intervention = new Intervention
            {
                Assemblage = assemblage,
                Dt = synchroCuveElement.CoupageSynchro.Dt,
                EntrepriseId = synchroCuveElement.CoupageSynchro.SocieteId,
                Heure = HeureHelper.ConvertirHeureEnDateTime(synchroCuveElement.CoupageSynchro.Dt.TimeOfDay),
                Id = Guid.NewGuid(),
                TypeMvtId = CuverieCst.TypeMvt.Assemblage
            };

            // Locations come only from contents that have a place. Distinct keeps a place shared
            // by several tanks from being listed twice.
            intervention.Lieux.AddRange(listeContenuListe.Where(contenantListe => contenantListe.ContenantListe.LieuId.HasValue)
                .Select(contenantListe => contenantListe.ContenantListe.LieuId.Value).Distinct());

            return intervention;
        }

        /// <summary>
        /// Crée un objet d'assemblage à partir d'un synchroCuveElement.
        /// </summary>
        /// <param name="synchroCuveElement">Le synchroCuveElement.</param>
        /// <returns>L'assemblage.</returns>
        private static Assemblage CreerAssemblageDepuisSynchroCuveElement(SynchroCuveElement synchroCuveElement, DonneesAnnexesIntervention donneesAnnexesIntervention, Dictionary<Guid, decimal> dicRepartition, Dictionary<Guid, Guid> dicContenusIds, List<ContenuListe> listeContenuListe)
        {
            Guid? millesimeId = null;
            // An empty millesime ID is stored as null, so the assemblage never holds Guid.Empty.
            if (!GuidHelper.IsNullOrEmpty(synchroCuveElement.CoupageSynchro.MillesimeId))
            {
                millesimeId = synchroCuveElement.CoupageSynchro.MillesimeId;
            }

            Assemblage assemblage = new Assemblage
            {
                EstRealise = true,
                Id = synchroCuveElement.CoupageSynchro.Id,
                MillesimeId = millesimeId,
                ProduitId = synchroCuveElement.CoupageSynchro.ProduitId
            };

            assemblage.Origines.AddRange(CreerListeMvtDetailOriginesDepuisListeMvtStockDetailContenant(synchroCuveElement.ContenantsDetails, donneesAnnexesIntervention, dicContenusIds, listeContenuListe));

            assemblage.Destinations.AddRange(CreerListeMvtDetailDestinationsDepuisSynchroCuveElement(synchroCuveElement, donneesAnnexesIntervention, synchroCuveElement.CoupageSynchro, dicRepartition, listeContenuListe));

            return assemblage;
        }

        /// <summary>
        /// Crée la liste des mouvement originats d'une intervention à partir de la liste des contenants.
        /// </summary>
        /// <param name="listeMvtStockDetailContenant">La liste des contenants.</param>
        /// <param name="donneesAnnexesIntervention">Le donnée annexe de l'intervention.</param>
        /// <returns>Les mouvements origines.</returns>
        private static List<MvtDetail> CreerListeMvtDetailOriginesDepuisListeMvtStockDetailContenant(List<MvtStockDetailContenant> listeMvtStockDetailContenant, DonneesAnnexesIntervention donneesAnnexesIntervention, Dictionary<Guid, Guid> dicContenusIds, List<ContenuListe> listeContenuListe)
        {
            List<MvtDetail> mvtDetailsOrigines = new List<MvtDetail>();

            // Calcul du volume total du coupage origine.
            decimal volumeTotalOrigines = listeMvtStockDetailContenant.Where(mvtStockDetailContenant => mvtStockDetailContenant.Volume.HasValue)
                .Sum(mvtStockDetailContenant => mvtStockDetailContenant.Volume.Value);

            foreach (MvtStockDetailContenant mvtStockDetailContenant in listeMvtStockDetailContenant)
            {
                MvtDetail mvtDetailOrigine = CreerMvtDetailOriginesDepuisMvtStockDetailContenant(mvtStockDetailContenant, dicContenusIds, volumeTotalOrigines);
                mvtDetailsOrigines.Add(mvtDetailOrigine);

                // Récupération des infos de contenu liste correspondant.
                ContenuListe contenuListe = listeContenuListe.FirstOrDefault(c => GuidHelper.IsEqual(c.Id, mvtDetailOrigine.ContenuAvantMvtId));

                // Création de l'info interv detail origine.
                donneesAnnexesIntervention.DictionnaireInfosIntervention.Add(mvtDetailOrigine.Id, CreerInfosIntervDetailOrigines(mvtDetailOrigine.Id, contenuListe));
            }

            return mvtDetailsOrigines;
        }

        /// <summary>
        /// Crée le mouvement détail pour l'origine d'une intervention depuis le mouvement stock détail contenant.
        /// </summary>
        /// <param name="mvtStockDetailContenant">Le contenant.</param>
        /// <returns>Le mouvement détail origine.</returns>
        private static MvtDetail CreerMvtDetailOriginesDepuisMvtStockDetailContenant(MvtStockDetailContenant mvtStockDetailContenant, Dictionary<Guid, Guid> dicContenusIds, decimal volumeTotalOrigines)
        {
            MvtDetail mvtDetail = new MvtDetail
            {
                ContenuAvantMvtId = dicContenusIds[mvtStockDetailContenant.ContenantId],
                Ecart = new Ecart(),
                Id = GuidHelper.IsNullOrEmpty(mvtStockDetailContenant.MvtStockDetailId) ? Guid.NewGuid() : mvtStockDetailContenant.MvtStockDetailId,
                Pourcentage = mvtStockDetailContenant.Volume.HasValue && volumeTotalOrigines > 0 ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ClassicalRound, mvtStockDetailContenant.Volume.Value * 100 / volumeTotalOrigines, CuverieCst.NbDecimales.POURCENTAGE) : 0,
                Quantite = mvtStockDetailContenant.Volume.GetValueOrDefault(),
                TypeMvtDetail = TypeMvtDetailEnum.Origine
            };

            return mvtDetail;
        }

        /// <summary>
        /// Crée l'objet InfosIntervDetail concernant les détails origines d'un mouvement réel pour l'intervention.
        /// </summary>
        /// <param name="mvtDetailId">Le mouvement détail origine concerné.</param>
        /// <param name="contenuListe">Les infos du contenu liste associé au mouvement détail.</param>
        /// <returns>L'InfosIntervDetail comportant les champs associés.</returns>
        private static InfosIntervDetail CreerInfosIntervDetailOrigines(Guid mvtDetailId, ContenuListe contenuListe)
        {
            InfosIntervDetail infosIntervDetail = new InfosIntervDetail
            {
                InfoIntervDetail = IntervDetailIdEnum.Produit,
                IntervDetailId = mvtDetailId,
                MillesimeId = contenuListe.MillesimeId,
                ModeleBarriqueId = contenuListe.ModeleBarriqueId,
                ProduitId = contenuListe.ProduitId,
                StadeId = contenuListe.StadeId,
                ZoneLibre1Id = contenuListe.ZoneLibre1Id,
                ZoneLibre2Id = contenuListe.ZoneLibre2Id,
                ZoneLibre3Id = contenuListe.ZoneLibre3Id,
                ZoneLibre4Id = contenuListe.ZoneLibre4Id,
                ZoneLibre5Id = contenuListe.ZoneLibre5Id,
            };
            return infosIntervDetail;
        }

        /// <summary>
        /// Crée la liste des mouvements destinations d'une intervention depuis une synchroCuveElement.
        /// </summary>
        /// <param name="synchroCuveElement">Le synchroCuveElement.</param>
        /// <param name="donneesAnnexesIntervention">Les données annexes.</param>
        /// <returns>La liste des mouvements destinations.</returns>
        private static List<MvtDetail> CreerListeMvtDetailDestinationsDepuisSynchroCuveElement(SynchroCuveElement synchroCuveElement, DonneesAnnexesIntervention donneesAnnexesIntervention, CoupageSynchro coupageSynchro, Dictionary<Guid, decimal> dicRepartition, List<ContenuListe> listeContenuListe)
        {
            List<MvtDetail> mvtDetailsDestinations = new List<MvtDetail>();

            // Reads CoupageSynchro from the element rather than the coupageSynchro argument. Each
            // destination content must have an entry in dicRepartition.
            foreach (Guid contenuId in synchroCuveElement.CoupageSynchro.ListeContenusId)
            {
                //creation du mvtdetail destination
                MvtDetail mvtDetailDestination = CreerMvtDetailDestinations(contenuId, dicRepartition);
                mvtDetailsDestinations.Add(mvtDetailDestination);

                // Récupération des infos de contenu liste correspondant.
                ContenuListe contenuListe = listeContenuListe.FirstOrDefault(c => GuidHelper.IsEqual(c.Id, mvtDetailDestination.ContenuAvantMvtId));

                // Création de l'info interv detail destination.
                donneesAnnexesIntervention.DictionnaireInfosIntervention.Add(mvtDetailDestination.Id, 
                    CreerInfosIntervDetailDestinations(mvtDetailDestination.Id, coupageSynchro, contenuListe));
            }

            return mvtDetailsDestinations;
        }


        /// <summary>
        /// Crée le mouvement détail pour la destination d'une intervention.
        /// </summary>
        /// <param name="contenuId">Le contenant destination.</param>
        /// <param name="dicRepartition">Le dictionnaire des repartitions des volumes mis dans chaques ContenuId</param>
        /// <returns>Le mouvement détail destination.</returns>
        private static MvtDetail CreerMvtDetailDestinations(Guid contenuId, Dictionary<Guid, decimal> dicRepartition)
        {
            MvtDetail mvtDetail = new MvtDetail
            {
                ContenuAvantMvtId = contenuId,
                Ecart = new Ecart(),
                Id = Guid.NewGuid(),
                Quantite = dicRepartition[contenuId],
                TypeMvtDetail = TypeMvtDetailEnum.Destination
            };

            return mvtDetail;
        }

        /// <summary>
        /// Crée l'objet InfosIntervDetail concernant les détails destinations d'un mouvement réel depuis un CoupageSynchro pour l'intervention.
        /// </summary>
        /// <param name="mvtDetailId">Le mouvement détail destination concerné.</param>
        /// <param name="coupageSynchro">Le coupage Synchro.</param>
        /// <returns>L'InfosIntervDetail comportant les champs associés.</returns>
        private static InfosIntervDetail CreerInfosIntervDetailDestinations(Guid mvtDetailId, CoupageSynchro coupageSynchro, ContenuListe contenuListe)
        {
            InfosIntervDetail infosIntervDetail = new InfosIntervDetail
            {
                InfoIntervDetail = IntervDetailIdEnum.Produit,
                IntervDetailId = mvtDetailId,
                ModeleBarriqueId = contenuListe.ModeleBarriqueId,
                ProduitId = coupageSynchro.ProduitId,
                StadeId = contenuListe.StadeId,
                ZoneLibre1Id = contenuListe.ZoneLibre1Id,
                ZoneLibre2Id = contenuListe.ZoneLibre2Id,
                ZoneLibre3Id = contenuListe.ZoneLibre3Id,
                ZoneLibre4Id = contenuListe.ZoneLibre4Id,
                ZoneLibre5Id = contenuListe.ZoneLibre5Id
            };

            // Gestion des champs dépendants des paramètres.
            if (!GuidHelper.IsNullOrEmpty(coupageSynchro.MillesimeId))
            {
                infosIntervDetail.MillesimeId = coupageSynchro.MillesimeId;
            }

            return infosIntervDetail;
        }


        /// <summary>
        /// True only for creating an incoming bottle custom-work movement when nothing was found to
        /// store in a tank. TravailAFaconSynchro must not be null once the earlier checks pass.
        /// </summary>
        public static bool DoitSynchroniserTravailAFacon(SynchroCuveElement synchroCuveElement)
        {
            Requires.NotNull(synchroCuveElement, "synchroCuveElement");

            return
                // Si le logement n'a rien renvoyé, cela signifie qu'il n'y a rien à loger (pas de cond'BT loge)
                EnumerableHelper.IsNullOrEmpty(synchroCuveElement.LotBouteilles)
                // On ne synchronise que les opérations de création
                && synchroCuveElement.ActionSynchro == ActionSynchroEnum.Creation
                // Il y a une entrée
                && synchroCuveElement.TypeMouvement == TypeMouvementEnum.Entree
                // La synchronisation concerne un travail à façon
                && synchroCuveElement.TravailAFaconSynchro.TypeTravailAFacon == TypeTravailAFaconEnum.Bouteilles;
        }

        /// <summary>
        /// Renseigne si la synchronisation concerne un mouvement de documents
        /// </summary>
        /// <param name="synchroCuveElement">[in] Le mouvement à synchroniser</param>
        /// <returns></returns>
        public static bool DoitSynchroniserDocument(SynchroCuveElement synchroCuveElement)
        {
            Requires.NotNull(synchroCuveElement, "synchroCuveElement");

            return
                // Si le logement n'a rien renvoyé, cela signifie qu'il n'y a rien à loger (pas de cond'BT loge)
                EnumerableHelper.IsNullOrEmpty(synchroCuveElement.LotBouteilles)
                // correspond au cas ou c'est une sortie de migration mvtStock
                && synchroCuveElement.TypeMouvement == TypeMouvementEnum.ExpeScpUtilisateur
                // On ne synchronise que les opérations de création
                && synchroCuveElement.ActionSynchro == ActionSynchroEnum.Creation
                // Sortie
                && synchroCuveElement.DocumentSynchro.Sens == EntreeSortieEnum.EntreeSortie
                // Volume supérieur a 0
                && synchroCuveElement.DocumentSynchro.Volume > 0;
        }

        /// <summary>
        /// Contrôle dans le cas d'une mise en bouteille que le produit obtenu n'est pas nul.
        /// </summary>
        /// <param name="miseBouteille">La synchro mise en bouteille</param>
        /// <returns>Le BR</returns>
        public static BusinessResult ControlerMiseBouteille(MiseBouteilleSynchro miseBouteille)
        {
            Requires.NotNull(miseBouteille, "miseBouteille");

            BusinessResult br = new BusinessResult();

            // Le produit obtenu doit être renseigné
            if (miseBouteille.ProduitObtenuId.HasValue == false)
            {
                br.AddError(() => miseBouteille.ProduitObtenuId, Lanlavik.GC.Cuverie.BusinessErrorKindsCuverie.SynchroERP.ProduitObtenuObligatoire, Lanlavik.GC.Cuverie.BusinessErrorResCuverie.SynchronisationERPErreur.ProduitObtenuObligatoire);
            }

            return br;
        }
    }
}
