#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Expeditions.DAL;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.ServiceModel;
#endregion

namespace Lanlavik.GC.GestionCom.Expeditions
{
    #region ExpeditionService

    /// <summary>
    /// Classe contenant les services qui permettent d'effectuer les traitements liés à l'expedition
    /// </summary>
    public class ExpeditionService : Lanlavik.ServiceModel.ServiceBase, IExpeditionService
    {
        #region Methodes

        #region ServiceBase

        /// <summary>
        /// Permet d'initialiser les éléments avant l'enrgistrement du document
        /// </summary>
        public void InitialiserPreEnregistrementDocument()
        {
        }

        /// <summary>
        /// Permet de charger une Expedition avec son id
        /// </summary>
        /// <param name="id">Id de l'expedition ou null si on charge plusieurs documents non expédiées</param>
        /// <param name="listeDocumentId"></param>
        /// <param name="estPaletteMultiDocAvecDocNonSelectionne">indique si la palette de l' expedition est partagée avec un ou plusieurs doc non selectionné </param>
        /// <param name="expeditionChargement">indique comment on charge l'expedition</param>
        /// <param name="br">Objet de type IW_BusinessResult et permettant de connaitre le résultat de l'exécution</param>
        /// <returns>Renvoie une expedition</returns>
        public Expedition ChargerExpeditionParId(Guid id, List<Guid> listeDocumentId, ExpeditionChargementEnum expeditionChargement, out bool estPaletteMultiDocAvecDocNonSelectionne, out BusinessResult br)
        {
            br = new BusinessResult();
            return ExpeditionDAL.ChargerParId(id, listeDocumentId, expeditionChargement, out estPaletteMultiDocAvecDocNonSelectionne, br);
        }

        /// <summary>
        /// Permet de charger une Expedition avec son id
        /// </summary>
        /// <param name="expeId">Id de l'expedition</param>
        /// <param name="br">Objet de type IW_BusinessResult et permettant de connaitre le résultat de l'exécution</param>
        /// <returns>Renvoie une expedition</returns>
        public Expedition ChargerParId(Guid expeId, out BusinessResult br)
        {
            br = new BusinessResult();
            bool estPaletteMultiDocAvecDocNonSelectionne;
            ExpeditionChargementEnum cParam = ExpeditionChargementEnum.sanscolisages;
            return ExpeditionDAL.ChargerParId(expeId, new List<Guid>(), cParam, out estPaletteMultiDocAvecDocNonSelectionne, br);
        }

        /// <summary>
        /// Permet de sauver une expedition.
        /// </summary>
        /// <param name="expedition">Expedition</param>
        /// <param name="validerTransaction">valider la transaction</param>
        /// <param name="fusionExpedition">fusion Expedition</param>
        /// <param name="listeDocumentsSupprimes">la liste des documents supprimés à traiter</param>
        /// <param name="br">Objet de type IW_BusinessResult et permettant de connaitre le résultat de l'exécution</param>
        /// <returns>Renvoie le numéro de l'expédition.</returns>
        public int Sauver(Expedition expedition, bool validerTransaction, bool fusionExpedition, List<DocumentBase> listeDocumentsSupprimes, out BusinessResult br)
        {
            Requires.NotNull(expedition, "expedition");
            Requires.NotNull(listeDocumentsSupprimes, "listeDocumentsSupprimes");

            // on crée une instance d'un objet iBusinessResult pour récupérer un éventuel message d'erreur.
            br = new BusinessResult();
            BusinessResult brLocal = new BusinessResult();
            var numExpedition = 0;

            // All steps below run inside this session; nothing is committed unless the session is
            // completed, so an early failure leaves the database untouched.
            using (var session = new GCDataAccessSession(br, typeof(ExpeditionService)))
            {
                #region Gérer le SSCC

                // Codes are assigned before any delete or save so that the colisages written below
                // already carry them; a failure here skips both the deletions and the save.
                GestionSSCC(expedition, br);
                if (br.IsSuccess)
                {
                    #endregion

                    // suppression des documents "supprimés" de l'' expéditon
                    foreach (var document in listeDocumentsSupprimes)
                    {
                        // Once one deletion fails, the remaining documents are skipped but the
                        // loop still runs to the end without effect.
                        if (br.IsSuccess)
                        {
                            SupprimerDocument(document, expedition.Id, out brLocal);
                            br.Merge(brLocal);
                        }
                    }

                    // on sauvegarde l'expedition
                    numExpedition = ExpeditionDAL.Sauver(expedition,fusionExpedition, brLocal);
                    // The save result is merged even when a deletion failed, but the session below
                    // is then never completed.
                    br.Merge(brLocal);
                }

                //si le système s'est déroulé correctement, on valide les mises à jour faites en base de données
                if (br.IsSuccess & validerTransaction)
                {
                    // on confirme la transaction
                    session.Complete();
                }
            }

            // Zero when the SSCC step or a deletion failed before the save.
            return numExpedition;
        }

        /// <summary>
        /// Permet de mettre à jour le SSCC.
        /// </summary>
        /// <param name="expedition">Expedition</param>
        /// <param name="br">Resultat de l'appel au service</param>
        private void GestionSSCC(Expedition expedition, BusinessResult br)
        {
            var documentService = new DocumentService();
            BusinessResult brDocuments;
            // One batch load of every document of the shipment, used to find the company whose
            // sequence feeds each new code.
            List<DocumentBase> docsExped = documentService.ChargerListeDocumentBaseParId(expedition.DocumentsExpeditions.Select(d => d.DocumentId).ToList(), DocumentChargementEnum.expedition, default(DocumentDetailChargementEnum), out brDocuments);
            br.Merge(brDocuments);

            if (br.IsSuccess)
            {
                foreach (var cl in expedition.Colisages)
                {
                    // Only a colisage whose single identity is empty gets new codes; colisages
                    // with real codes, or with several identities, are left as they are.
                    if (cl.ColisIdentites.Count == 1 && SSCCRules.EstColisIdentiteVide(cl.ColisIdentites.FirstOrDefault()))
                    {
                        // efface le SSCC vide
                        cl.ColisIdentites.Clear();

                        // Pallet codes take priority: parcel codes are generated only when the
                        // colisage is not on a standard pallet with identities.
                        var estSSCCCrees = this.GestionSSCCPourPaletteStd(docsExped, cl);
                        br.Merge(estSSCCCrees);

                        if (br.IsSuccess && !estSSCCCrees.Value)
                        {
                            br.Merge(this.GestionSSCCPourColis(docsExped, cl));
                        }
                    }

                    // Stop at the first failing colisage so no further sequence numbers are
                    // consumed.
                    if (!br.IsSuccess)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Permet de mettre à jour le SSCC des colis.
        /// </summary>
        /// <param name="docsExped">liste des documents</param>
        /// <param name="cl">colis</param>
        /// <returns>Resultat de l'appel au service</returns>
        private BusinessResult GestionSSCCPourColis(List<DocumentBase> docsExped, Colisage cl)
        {
            var result = new BusinessResult();
            // A colisage whose document is not in the loaded list gets no parcel codes and no
            // error.
            var doc = docsExped.Find(de => Lanlavik.GuidHelper.IsEqual(de.Id, cl.DocumentId));

            // Si colis isolé et article de type colis/palette standard
            if (doc != null)
            {
                // One identity per parcel, numbered from NrDebut: NrDebut 5 and NbColis 3 give
                // numbers 5, 6 and 7, each with its own sequence value.
                for (int i = 0; i < cl.NbColis; i++)
                {
                    BusinessResult br;
                    // The value is taken before the result is checked, so a failed call still adds
                    // an identity before the loop stops.
                    var sscc = this.IncrementerNSeqEtRenvoyer(doc.SocieteId, out br).ToString(System.Globalization.CultureInfo.CurrentCulture);
                    cl.ColisIdentites.Add(new ColisIdentite() { ColisageId = cl.Id, Id = Guid.NewGuid(), SSCC = sscc, Nr = cl.NrDebut + i });
                    result.Merge(br);
                    if (!result.IsSuccess)
                    {
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Permet de mettre à jour le SSCC des palettes.
        /// </summary>
        /// <param name="docsExped">liste des documents</param>
        /// <param name="cl">colis</param>
        /// <returns>Resultat de l'appel au service</returns>
        private BusinessResult<bool> GestionSSCCPourPaletteStd(List<DocumentBase> docsExped, Colisage cl)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();

            // The returned flag is true whenever the first pallet detail has identities, even if
            // they all had codes already, so the caller then skips parcel codes.
            var estPaletteStdAvecSSCC = false;

            if (cl.PalettisationDetails.Any())
            {
                PalettisationDetail palDet = cl.PalettisationDetails.First();

                // Si Palette std
                estPaletteStdAvecSSCC = palDet != null && palDet.Palettisation != null && palDet.Palettisation.PalettesIdentites != null && palDet.Palettisation.PalettesIdentites.Any();
                if (estPaletteStdAvecSSCC)
                {
                    foreach (var pal in palDet.Palettisation.PalettesIdentites)
                    {
                        // Only pallets without a code draw a new sequence number; existing codes
                        // are kept.
                        if (string.IsNullOrEmpty(pal.SSCC))
                        {
                            var doc = docsExped.Find(de => Lanlavik.GuidHelper.IsEqual(de.Id, cl.DocumentId));

                            if (doc != null)
                            {
                                BusinessResult br;
                                pal.SSCC = this.IncrementerNSeqEtRenvoyer(doc.SocieteId, out br).ToString(System.Globalization.CultureInfo.CurrentCulture);

                                result.Merge(br);
                                if (!result.IsSuccess)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            result.Value = estPaletteStdAvecSSCC;

            return result;
        }

        /// <summary>
        /// Permet de charger une Expedition avec son numero
        /// </summary>
        /// <param name="numeroExpedition">Numero de l'expedition</param>
        /// <param name="br">Objet de type IW_BusinessResult et permettant de connaitre le résultat de l'exécution</param>
        /// <returns>Renvoie une expedition</returns>
        public Expedition ChargerParNumeroExpedition(int numeroExpedition, out BusinessResult br)
        {
            br = new BusinessResult();
            return ExpeditionDAL.ChargerParNumeroExpedition(numeroExpedition, br);
        }

        /// <summary>
        /// Permet de supprimer un document d'une expédition
        /// </summary>
        /// <param name="document">Document à supprimer</param>
        /// <param name="expeditionId">id de l'expedition</param>
        /// <param name="br">Objet de type IW_BusinessResult et permettant de connaitre le résultat de l'exécution</param>
        public void SupprimerDocument(DocumentBase document, Guid expeditionId, out BusinessResult br)
        {
            br = new BusinessResult();
            ExpeditionDAL.SupprimerDocument(document, expeditionId, br);
        }

        /// <summary>
        /// Permet de supprimer un document de toutes les expéditions
        /// </summary>
        /// <param name="documentId">documentId</param>
        /// <param name="br">Objet de type IW_BusinessResult et permettant de connaitre le résultat de l'exécution</param>
        public void SupprimerDocumentToutesExpeditions(Guid documentId, out BusinessResult br)
        {
            br = new BusinessResult();
            ExpeditionDAL.SupprimerDocument(documentId, br);
        }

        /// <summary>
        /// Permet de charger la liste des expedition
        /// </summary>
        /// <param name="listeDocumentId">listeDocumentId</param>
        /// <param name="chargerTout">chargerTout</param>
        /// <param name="br">Objet de type IW_BusinessResult et permettant de connaitre le résultat de l'exécution</param>
        /// <returns>renvoi une liste d'expedition</returns>
        public List<ExpeditionListe> ChargerListeExpeditionLookup(List<Guid> listeDocumentId, bool chargerTout, out BusinessResult br)
        {
            br = new BusinessResult();

            return ExpeditionDAL.ChargerListeExpeditionLookup(listeDocumentId, chargerTout, br);
        }

        /// <summary>
        /// Permet de charger la liste des colis présents dans les expéditions de la liste de documents selectionnés
        /// </summary>
        /// <param name="listeDocumentId">liste de document</param>
        /// <param name="br">Objet de type IW_BusinessResult et permettant de connaitre le résultat de l'exécution</param>
        /// <returns>renvoi une liste d'expedition</returns>
        public List<Colisage> ChargerListeColisageSuivantDocuments(List<Guid> listeDocumentId, out BusinessResult br)
        {
            return ExpeditionDAL.ChargerListeColisageSuivantDocuments(listeDocumentId, out br);
        }

        /// <summary>
        /// RenseignerFournisseurColisageDonnees
        /// </summary>
        /// <param name="produits">produits</param>
        /// <param name="emballages">emballages</param>
        /// <param name="conditionnements">conditionnements</param>
        /// <param name="br">Objet de type IW_BusinessResult et permettant de connaitre le résultat de l'exécution</param>
        /// <returns>FournisseurColisage</returns>
        public FournisseurColisage RenseignerFournisseurColisageDonnees(List<Guid> produits, List<Guid> emballages, List<Guid> conditionnements, out BusinessResult br)
        {
            FournisseurColisage fc = new FournisseurColisage();

            br = new BusinessResult();

            // Produits
            BusinessResult brProduit;
            // Deleted products are loaded too, so lines pointing at them still resolve.
            var listeProduit = new ProduitBaseService().ChargerListeProduitBaseParId(produits, ProduitBaseChargementEnum.ChargeCompletMemeSupprime, null, out brProduit);
            br.Merge(brProduit);
            if (!brProduit.IsSuccess)
            {
                return null;
            }

            fc.Produits.AddRange(listeProduit);
            // The set removes repeated families, so each family is requested once.
            var listeFamillesId = new HashSet<Guid>();
            foreach (var p in fc.Produits)
            {
                if (p.ProduitCaracteristique.FamilleId.HasValue)
                {
                    listeFamillesId.Add(p.ProduitCaracteristique.FamilleId.Value);
                }
            }

            // Conditionnements
            if (conditionnements != null)
            {
                BusinessResult brConditionnement;
                var listeConditionnement = new ProduitService().ChargerListeConditionnementParId(conditionnements, out brConditionnement);
                br.Merge(brConditionnement);
                if (!br.IsSuccess)
                {
                    return null;
                }

                fc.Conditionnements.AddRange(listeConditionnement);
            }

            // FamArts
            if (listeFamillesId.Any())
            {
                BusinessResult brFamArt;
                var listeFamArt = new FamArtService().ChargerListeParIds(listeFamillesId.ToList(), out brFamArt);
                br.Merge(brFamArt);
                if (!br.IsSuccess)
                {
                    return null;
                }

                fc.FamArts.AddRange(listeFamArt);
            }

            // Emballage
            if (emballages != null)
            {
                BusinessResult brEmballage;
                var listeEmb = ProduitService.ChargerListeEmballage(emballages, out brEmballage);
                br.Merge(brEmballage);
                if (!br.IsSuccess)
                {
                    return null;
                }

                fc.Emballages.AddRange(listeEmb);
            }

            return fc;
        }

        /// <summary>
        /// Permet de charger la liste de Nr des colis selon la liste des id des colis.
        /// </summary>
        /// <param name="listeId">La liste d'id des colis</param>
        /// <param name="br">Objet de type BusinessResult et permettant de connaitre le résultat de l'exécution</param>
        /// <returns>La liste d'id des colis.</returns>
        public List<int> ChargerListeNrParId(List<Guid> listeId, out BusinessResult br)
        {
            br = new BusinessResult();
            return ExpeditionDAL.ChargerListeNrParId(listeId, br);
        }

        /// <summary>
        /// Méthode permettant de générer les colis à partir d'un document
        /// </summary>
        /// <param name="document">Document à colisé</param>
        /// <param name="garderColisageManuel">Indique si on souhaite garder le colisage manuel</param>
        /// <param name="enregistrerColisage">Indique si on doit enregistrer le colisage</param>
        /// <param name="br">Résultat de l'appel au service</param>
        /// <returns>La liste des colis</returns>
        public List<Colisage> ColiserUnDocument(
            DocumentBase document,
            bool garderColisageManuel,
            bool enregistrerColisage,
            out BusinessResult br)
        {

            #region basique init

            br = new BusinessResult();
            var expService = new ExpeditionService();
            var paramExpedSrv = new ParamExpedService();

            var fcIds = new List<Guid>();
            var fcConditionnementIds = new List<Guid>();
            var fcEmballageIds = new List<Guid>();

            ColisageRules.RenseignerListePourFournisseurColisage(fcIds, fcEmballageIds, fcConditionnementIds, new List<DocumentBase> { document });

            #endregion basique init

            #region Récupérer le FournisseurColisage

            BusinessResult brFc;

            var fc = RenseignerFournisseurColisageDonnees(fcIds, fcEmballageIds, fcConditionnementIds, out brFc);
            br.Merge(brFc);
            if (!br.IsSuccess)
            {
                return null;
            }

            #endregion Récupérer le FournisseurColisage

            #region Récupérer le paramètrage Expéditions

            BusinessResult brParamExped;

            ParamExped paramExped = paramExpedSrv.Charger(out brParamExped);

            br.Merge(brParamExped);
            if (!br.IsSuccess)
            {
                return null;
            }
            #endregion Récupérer le paramètrage Expéditions

            // Runs before the automatic packing so the document lines already exclude quantity,
            // volume and weights held in manual colisages; otherwise those goods would be packed
            // twice. It changes the document passed in.
            RecuperationColisageManuel(document, garderColisageManuel, fc);

            #region Initialiser l'Expedition

            var expedition = new Expedition();
            var brChargerExpeditionIdParDocumentId = new BusinessResult();
            var expeditionId = ExpeditionDAL.DonnerUneExpeditionIdParDocumentId(document.Id, brChargerExpeditionIdParDocumentId);

            br.Merge(brChargerExpeditionIdParDocumentId);
            if (!br.IsSuccess)
            {
                return null;
            }

            // No shipment holds the document yet: a new one is built in memory with all print and
            // shipped flags cleared.
            if (Lanlavik.GuidHelper.IsNullOrEmpty(expeditionId))
            {
                expedition.Id = expeditionId = Guid.NewGuid();
                expedition.Nr = null;
                expedition.DtExpedition = document.DocumentInformation.DtLivraison;
                expedition.DocumentsExpeditions.Add(new DocumentExpedition
                {
                    DocumentId = document.Id,
                    EstBordereauExpeditionEditee = false,
                    EstDAADSAEditee = false,
                    EstEtiquetteColisEditee = false,
                    EstEtiquettePaletteEditee = false,
                    EstExpedie = false,
                    EstPackingListEditee = false,
                    EstAvisExpeditionEditee = false,
                    EstPreparationProduitsEditee = false,
                    EstPropositionColisageEditee = false,
                    ExpeditionId = expedition.Id,
                    TransporteurId = document.DocumentTiers.TransporteurId,
                    DtLivraison = document.DocumentInformation.DtLivraison
                });
                expedition.ListeDocId.Add(document.Id);
            }
            else
            {
                var brChargerExpedition = new BusinessResult();
                var expParam = ExpeditionChargementEnum.collection | ExpeditionChargementEnum.documentExpeditionBase | ExpeditionChargementEnum.palettes | ExpeditionChargementEnum.palettesidentite | ExpeditionChargementEnum.packinglist;
                bool estPaletteMultiDocAvecDocNonSelectionne;
                expedition = ExpeditionDAL.ChargerParId(expeditionId, new List<Guid>(), expParam, out estPaletteMultiDocAvecDocNonSelectionne, brChargerExpedition);

                br.Merge(brChargerExpedition);
                if (!br.IsSuccess)
                {
                    return null;
                }
                // The loaded shipment is assumed to contain this document, since its id came from
                // the document lookup; the flags are reset because the packing is about to change.
                var doc = expedition.DocumentsExpeditions.Find(d => Lanlavik.GuidHelper.IsEqual(d.DocumentId, document.Id));

                doc.EstBordereauExpeditionEditee = false;
                doc.EstDAADSAEditee = false;
                doc.EstEtiquetteColisEditee = false;
                doc.EstEtiquettePaletteEditee = false;
                doc.EstExpedie = false;
                doc.EstPackingListEditee = false;
                doc.EstAvisExpeditionEditee = false;
                doc.EstPreparationProduitsEditee = false;
                doc.EstPropositionColisageEditee = false;
            }

            #endregion

            #region Générer les colis selon le document et le paramètrage

            // The shipment id passed here is the existing one or the one just created.
            var colisages = ColisageRules.ColiserDocument(document, fc, paramExped, expeditionId);

            #endregion Générer les colis selon le document et le paramètrage

            #region Récupérer les "Si pas pris en compte expéditions" et les colisages manuels, puis les rajouter

            var listeFinale = new List<Colisage>();

            if (garderColisageManuel)
            {
                // fill the existing list of Colisage only if the colisage is EstManuel
                BusinessResult brListeColisageSuivantDocuments;
                // A failed load stops here, before anything is saved.
                var listeColisageSuivantDocuments = ExpeditionDAL.ChargerListeColisageSuivantDocuments(new List<Guid> { document.Id }, out brListeColisageSuivantDocuments);
                br.Merge(brListeColisageSuivantDocuments);
                if (!br.IsSuccess)
                {
                    return null;
                }

                listeFinale.AddRange(listeColisageSuivantDocuments.FindAll(cc => cc.EstColisageManuel));

                // Renumbering happens only when the document already had colisages; with none, the
                // generated numbers are kept.
                if (listeColisageSuivantDocuments.Any())
                {
                    var nbColisManuels = listeFinale.Count;
                    // Automatic parcels continue after the highest manual number: manual up to 4,
                    // then colisages of 2 and 3 parcels get 5–6 and 7–9. Without manual ones they
                    // start at 1.
                    var maxNrFin = nbColisManuels > 0 ? listeFinale.Max(col => col.NrFin) : 0;

                    // for each "automatique" colisage, recalculate the nrDebut according to maxNrFin in the manuels colis
                    foreach (var colisage in colisages)
                    {
                        colisage.NrDebut = ++maxNrFin;
                        colisage.NrFin = colisage.NrDebut + colisage.NbColis - 1;
                        maxNrFin = colisage.NrFin;
                    }
                }
            }

            listeFinale.AddRange(colisages);

            #endregion Récupérer les "Si pas pris en compte expéditions" et les colisages manuels, puis les rajouter

            #region Enregistrer le colisage

            if (enregistrerColisage)
            {
                // The shipment's colisages are replaced by the final list before saving, and the
                // save commits its own transaction.
                expedition.Colisages.Clear();
                expedition.Colisages.AddRange(listeFinale);
                BusinessResult brExpedition;
                expService.Sauver(expedition, true, false, new List<DocumentBase>(), out brExpedition);
                br.Merge(brExpedition);
                // After saving, an empty list is returned rather than the colisages that were
                // saved.
                return new List<Colisage>();
            }
            else
            {
                ColisageRules.TrierColisage(listeFinale);
                return listeFinale;
            }

            #endregion Enregistrer le colisage
        }

        /// <summary>
        /// Takes from each document line what manual colisages already hold: quantity QtParColis ×
        /// NbColis, plus proportional volume, net weight and gross weight, with the tare counted
        /// per parcel.
        /// </summary>
        private static void RecuperationColisageManuel(DocumentBase document, bool garderColisageManuel, FournisseurColisage fc)
        {
            if (garderColisageManuel)
            {
                var idString = new List<Guid> { document.Id };
                BusinessResult br1;
                var listeColisageSuivantDocuments = ExpeditionDAL.ChargerListeColisageSuivantDocuments(idString, out br1);
                foreach (var cl in listeColisageSuivantDocuments)
                {
                    if (cl.EstColisageManuel)
                    {
                        foreach (var da in document.Lignes)
                        {
                            // Lines with zero or negative quantity are skipped, which also keeps
                            // the per-unit divisions below off zero.
                            if (da.DocumentDetailInformation != null && da.DocumentDetailInformation.Quantite > 0)
                            {
                                foreach (var cd in cl.Details)
                                {
                                    if (Lanlavik.GuidHelper.IsEqual(da.Id, cd.DocDetailId))
                                    {
                                        if (da.DocumentDetailInformation.Volume != null)
                                        {
                                            // Volume per unit, e.g. volume 20 for 10 units gives
                                            // 2; a manual colisage of 2 parcels × 3 units then
                                            // removes 12.
                                            var pvq = da.DocumentDetailInformation.Volume.Value / Convert.ToDecimal(da.DocumentDetailInformation.Quantite);
                                            da.DocumentDetailInformation.Volume -= Convert.ToDecimal(cd.QtParColis * cl.NbColis) * pvq;
                                        }

                                        ProduitBase pb = null;
                                        if (da.DocumentDetailInformation.EmballageId != null)
                                        {
                                            pb = ColisageRules.RecupererProduitDepuisListe(fc.Produits, da.DocumentDetailInformation.EmballageId.Value);
                                        }

                                        var tareColis = default(decimal);

                                        if (pb != null)
                                        {
                                            tareColis = pb.ProduitInfos.Tare * da.DocumentDetailInformation.NbColis;
                                        }

                                        // Gross weight is split into goods and tare so the goods
                                        // part is reduced pro rata and only the tare of the
                                        // removed parcels is taken off.
                                        var poidsBrutSansTare = da.DocumentDetailInformation.PoidsBrut - Convert.ToDouble(tareColis);
                                        var tareColisMoinsCelle = pb != null ? tareColis - (pb.ProduitInfos.Tare * cl.NbColis) : tareColis;
                                        var pu = poidsBrutSansTare / da.DocumentDetailInformation.Quantite;
                                        poidsBrutSansTare -= pu * (cd.QtParColis * cl.NbColis);

                                        da.DocumentDetailInformation.PoidsBrut = poidsBrutSansTare + Convert.ToDouble(tareColisMoinsCelle);
                                        // Net weight is computed from the quantity before it is
                                        // reduced on the next line, so this order must stay.
                                        da.DocumentDetailInformation.PoidsNet -= da.DocumentDetailInformation.PoidsNet / da.DocumentDetailInformation.Quantite * (cd.QtParColis * cl.NbColis);
                                        da.DocumentDetailInformation.Quantite -= cd.QtParColis * cl.NbColis;
                                        da.DocumentDetailInformation.NbColis -= cl.NbColis;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Permet de supprimer un colisage d'un document
        /// </summary>
        /// <param name="documentId">documentId</param>
        /// <param name="br">Objet de type IW_BusinessResult et permettant de connaitre le résultat de l'exécution</param>
        public void SupprimerColisageParDocument(Guid documentId, out BusinessResult br)
        {
            br = new BusinessResult();
            ExpeditionDAL.SupprimerColisageParDocument(documentId, br);
        }

        /// <summary>
        /// Permet de dupliquer un colisage
        /// </summary>
        /// <param name="documentOrigineId">id du document d'origine</param>
        /// <param name="documentDestination">documentDestination</param>
        /// <param name="infosLieesDocDetail">liste d'infos liees du document detail</param>
        /// <param name="brExpedition">Objet de type IW_BusinessResult et permettant de connaitre le résultat de l'exécution</param>
        /// <returns>boolean</returns>
        public bool DupliquerColisageDocument(Guid documentOrigineId, Document documentDestination, List<InfosLieesDocDetail> infosLieesDocDetail, out BusinessResult brExpedition)
        {
            brExpedition = new BusinessResult();
            ExpeditionDAL.DupliquerColisageDocument(documentOrigineId, documentDestination.Id, documentDestination.DtLivraison, infosLieesDocDetail, brExpedition);
            return brExpedition.IsSuccess;
        }

        /// <summary>
        /// Permet de remonter la liste des id des expeditions associé au document
        /// </summary>
        /// <param name="listeDocumentsId">Contient la liste des documentbase id.</param>
        /// <param name="br">Objet de type IW_BusinessResult et permettant de connaitre le résultat de l'exécution</param>
        /// <returns>Expedition id</returns>
        public List<Guid> ChargerExpeditionsIdParDocumentsId(List<Guid> listeDocumentsId, out BusinessResult br)
        {
            br = new BusinessResult();
            return ExpeditionDAL.ChargerExpeditionsIdParDocumentsId(listeDocumentsId, br);
        }

        /// <summary>
        /// Permet d'incrémenter le numéro de séquence et envoyer le resultat.
        /// </summary>
        /// <param name="societeId">societeId</param>
        /// <param name="br">Objet de type IW_BusinessResult et permettant de connaitre le résultat de l'exécution</param>
        /// <returns>incrémenter nseq</returns>
        public int IncrementerNSeqEtRenvoyer(Guid societeId, out BusinessResult br)
        {
            br = new BusinessResult();
            return ExpeditionDAL.IncrementerNSeqEtRenvoyer(societeId, br);
        }

        /// <summary>
        ///  Permet de charger le type document selon l'id de l'expedition
        /// </summary>
        /// <param name="listeExpeditionsId">liste des expeditions</param>
        /// <param name="br">Objet de type IW_BusinessResult et permettant de connaitre le résultat de l'exécution</param>
        /// <returns>Renvoi une liste de CommunCST.TypeDocument</returns>
        public List<DocumentCst.TypeDocumentEnum> ChargerTypeDocumentExpeditions(List<Guid> listeExpeditionsId, out BusinessResult br)
        {
            br = new BusinessResult();
            return ExpeditionDAL.ChargerTypeDocumentExpeditions(listeExpeditionsId, br);
        }

        /// <summary>
        ///  Permet de verifier si un SSCC est déjà utilisé.
        /// </summary>
        /// <param name="nrSeq">nrSeq</param>
        /// <param name="br">Objet de type IW_BusinessResult et permettant de connaitre le résultat de l'exécution</param>
        /// <returns>ruturn true si le SSCC est déjà utilisé </returns>
        public bool VerifierUtilisationSSCC(string nrSeq, out BusinessResult br)
        {
            br = new BusinessResult();
            return ExpeditionDAL.VerifierUtilisationSSCC(nrSeq, br);
        }

        /// <summary>
        /// Permet de charger une liste d'Expedition avec son id
        /// </summary>
        /// <param name="dicExpeditionIdDocuments">Dictionnare d'Id de l'expedition et linste des documents d'une expedition if null chargment entier des expeditions</param>
        /// <param name="expeditionChargement">indique comment on charge l'expedition</param>
        /// <param name="br">Objet de type IW_BusinessResult et permettant de connaitre le résultat de l'exécution</param>
        /// <param name="estPaletteMultiDocAvecDocNonSelectionne">indique si la palette de l' expedition est partagée avec un ou plusieurs doc non selectionné </param>
        /// <returns>Renvoie une liste d' Expeditions</returns>
        public List<Expedition> ChargerListeExpeditionParId(Dictionary<Guid, List<Guid>> dicExpeditionIdDocuments, ExpeditionChargementEnum expeditionChargement, out bool estPaletteMultiDocAvecDocNonSelectionne, out BusinessResult br)
        {
            br = new BusinessResult();
            // Holds the flag of the last shipment loaded, not of all of them.
            estPaletteMultiDocAvecDocNonSelectionne = false;
            Expedition expedition = null;
            var listeExpedition = new List<Expedition>();

            foreach (var d in dicExpeditionIdDocuments)
            {
                BusinessResult brDocSel;
                expedition = ChargerExpeditionParId(d.Key, d.Value, expeditionChargement, out estPaletteMultiDocAvecDocNonSelectionne, out brDocSel);
                br.Merge(brDocSel);
                // A shipment that loads as null without an error is skipped; the first error stops
                // the loop and returns what has been loaded so far.
                if (br.IsSuccess && expedition != null)
                {
                    listeExpedition.Add(expedition);
                }
                else if (!br.IsSuccess)
                {
                    break;
                }
            }

            return listeExpedition;
        }

        #endregion ServiceBase

        #region Asynchrone

        /// <summary>
        /// Permet de charger la liste de expeditions selon un filtre.
        /// </summary>
        /// <param name="filtre">Le filtre.</param>
        /// <param name="br">Objet de type BusinessResult et permettant de connaitre le résultat de l'exécution</param>
        /// <returns>La liste de expeditions.</returns>
        public List<ExpeditionListe> ChargerListeExpeditionLookupFiltre(ExpeditionLookupFilter filtre, out BusinessResult br)
        {
            br = new BusinessResult();
            return ExpeditionDAL.ChargerListeExpeditionLookup(filtre, br);
        }

        #endregion

        #endregion Methodes
    }

    #endregion ExpeditionService
}
