/*
 * Turns documents and synchronisation data into records for other modules.
 * CreerMvtComptaMatDetailArtAssRegistreEsp adds two MvtComptaMatDetail lines for an assembly line
 * whose product carries a VinAlc and whose fiscal warehouse is in Spain: a first line, then a deep
 * copy with another registre. It looks up products, packaging, lots, warehouses and campaigns
 * through the fournisseurDonnees argument and merges conversion errors into gestionErreur.
 * DocumentVersLotBouteille and DocumentVersIntervention build cuverie objects from a
 * SynchroCuveElement, and the intervention gets its EntreeStock from DocumentVersEntreeStock. The
 * last methods build a deleted-document record with length-capped amounts and an operation history
 * entry.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.CuverieCst;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.SynchronisationERP;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;

namespace Lanlavik.GC.GestionCom.Documents
{
    public partial class DocumentTransformation
    {
        #region Methodes

        /// <summary>
        /// Crée le mouvement de compta mat a partir du document détail article assemble
        /// </summary>
        /// <param name="mvtComptaMatARenvoyer">mouvement a remplir</param>
        /// <param name="sensMvtComptaMat">le sens destock</param>
        /// <param name="parentMvtComptaMatDetailId">le détail parent</param>
        /// <param name="docATransformer">document en entrée</param>
        /// <param name="docDetailATransformer">détail en entrée</param>
        /// <param name="docDetailArtAssATransformer">la ligne d'assemblage</param>
        /// <param name="estPourReintegration">indique si c'est pour de la réintégration</param>
        /// <param name="quantite">la quantite de base uti</param>
        /// <param name="fournisseurDonnees">le fournisseur de donnees en cours</param>
        /// <param name="gestionErreur">le resultat cumulé des messages</param>
        private static void CreerMvtComptaMatDetailArtAssRegistreEsp(MvtComptaMat mvtComptaMatARenvoyer
                                                                    , Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatSens sensMvtComptaMat
                                                                    , Guid? parentMvtComptaMatDetailId
                                                                    , Document docATransformer
                                                                    , DocDetail docDetailATransformer
                                                                    , DocDetailArtAss docDetailArtAssATransformer
                                                                    , double quantite
                                                                    , bool estPourReintegration
                                                                    , FournisseurDocumentMvtStockComptaMat fournisseurDonnees
                                                                    , Lanlavik.Data.BusinessResult gestionErreur)
        {

            // The whole body runs only when both the product and its VinAlc are found; otherwise
            // mvtComptaMatARenvoyer gets no detail and gestionErreur is left untouched.
            VinAlc vinAlcUtilise = null;
            Produit produit = fournisseurDonnees.ProduitUtilise(docDetailArtAssATransformer.ProduitId);
            if (produit != null)
            {
                vinAlcUtilise = fournisseurDonnees.VinAlcUtiliseDuProduit(docDetailArtAssATransformer.ProduitId);
                if (vinAlcUtilise != null)
                {
                    // Récup de l'entrepot fiscal
                    EntrFisc entrepotFiscal = null;
                    Campagne campagne = null;
                    // A depot transfer in the Sortie direction records against the destination
                    // depot and company, so DepotDestinationId and SocieteDestinationId must have
                    // values here or .Value throws InvalidOperationException. In this branch the
                    // campaign is looked up even for a previsional document.
                    if ((DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument))
                        && (sensMvtComptaMat == MvtComptaMatSens.Sortie))
                    {
                        entrepotFiscal = fournisseurDonnees.GetEntrepotFiscal(docDetailATransformer.DepotDestinationId.Value, docATransformer.SocieteDestinationId.Value);
                        campagne = fournisseurDonnees.GetCampagneCorrespondante(docDetailATransformer.DepotDestinationId.Value, docATransformer.SocieteDestinationId.Value, docDetailATransformer.DtLivraison);
                    }
                    else
                    {
                        entrepotFiscal = fournisseurDonnees.GetEntrepotFiscal(docDetailATransformer.DepotId, docATransformer.SocieteId);
                        // In all other cases the warehouse comes from the source depot, and a
                        // previsional document never gets a campaign, so campagne stays null for
                        // it.
                        if (!fournisseurDonnees.DocumentPrevisionnel)
                        {
                            campagne = fournisseurDonnees.GetCampagneCorrespondante(docDetailATransformer.DepotId, docATransformer.SocieteId, docDetailATransformer.DtLivraison);
                        }
                    }
                    // Lines are produced only for a fiscal warehouse whose postal address country
                    // equals the Spain entry read under Code_Iso2. A warehouse that is not found
                    // or is in another country yields nothing.
                    if ((entrepotFiscal != null)
                        && (entrepotFiscal.AdressePostale.Pays == CommonCst.Pays.Pays_Espagne[CommonCst.Pays.Code_Iso2]))
                    {
                        // A campaign is required unless the document is previsional. In that case
                        // the detail is built with a null campaign Id.
                        if ((campagne != null)
                            || (fournisseurDonnees.DocumentPrevisionnel))
                        {
                            Conditionnement condiUtilise = fournisseurDonnees.CondiUtilise(produit.CondiProduitId);
                            Emballage emballage = fournisseurDonnees.EmballageUtilise(produit.EmballageId);

                            MvtComptaMatDetail mvtComptaMatDetailReg23 = new MvtComptaMatDetail();
                            // RenseignerMvtComptaMatDetailCommun fills the fields shared with
                            // other movement details. The lines below then override or complete
                            // them for this registre.
                            RenseignerMvtComptaMatDetailCommun(mvtComptaMatDetailReg23, sensMvtComptaMat, parentMvtComptaMatDetailId, docATransformer, docDetailATransformer, entrepotFiscal.Id, campagne != null ? (Guid?)campagne.Id : null, estPourReintegration, fournisseurDonnees, gestionErreur);
                            // Stock-generating document types use Reg23 and the others Reg14. The
                            // same test later picks Reg15/Reg16 or Reg17/Reg18 for the second
                            // line.
                            if (DocumentRules.EstTypeDocumentsGenerantMouvementsStocks(docATransformer.TypeDocument))
                            {
                                mvtComptaMatDetailReg23.RegistreId = EnumHelper.GetDataValue<Lanlavik.GC.ComptaMat.Parametre.ParametreCst.Registre>(Lanlavik.GC.ComptaMat.Parametre.ParametreCst.Registre.Reg23);
                            }
                            else
                            {
                                mvtComptaMatDetailReg23.RegistreId = EnumHelper.GetDataValue<Lanlavik.GC.ComptaMat.Parametre.ParametreCst.Registre>(Lanlavik.GC.ComptaMat.Parametre.ParametreCst.Registre.Reg14);
                            }
                            // Every line built here is held under suspended duty, with no fiscal
                            // state and a physical movement type.
                            mvtComptaMatDetailReg23.DetentionDroitId = DetentionDroitCode.Suspendu;
                            mvtComptaMatDetailReg23.EtatFiscalLogeId = EtatFiscalLogeCode.Aucun;
                            mvtComptaMatDetailReg23.TypeMvtId = EnumHelper.GetDataValue<Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatType>(Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatType.Physique);
                            mvtComptaMatDetailReg23.VinAlcId = vinAlcUtilise.Id;
                            mvtComptaMatDetailReg23.ProduitId = produit.Id;
                            mvtComptaMatDetailReg23.Reference = produit.Code;
                            // When no conditioning is found, Quantite, Volume, Centilisation and
                            // TypeContenantId are not set here and keep what the common fill gave
                            // them.
                            if (condiUtilise != null)
                            {
                                mvtComptaMatDetailReg23.Centilisation = condiUtilise.Volume;
                                mvtComptaMatDetailReg23.TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(condiUtilise);
                                // For a Loge conditioning the count is quantite times the assembly
                                // line quantity, negated for inverse document types. For example 2
                                // × 6 gives 12, or -12 for an inverse type. The line is typed
                                // Capsule and its volume is derived from that count.
                                if (condiUtilise.Loge)
                                {
                                    if (DocumentRules.EstTypeDocumentsInverses(docATransformer.TypeDocument))
                                    {
                                        mvtComptaMatDetailReg23.Quantite = -quantite * docDetailArtAssATransformer.Quantite;
                                    }
                                    else
                                    {
                                        mvtComptaMatDetailReg23.Quantite = quantite * docDetailArtAssATransformer.Quantite;
                                    }
                                    mvtComptaMatDetailReg23.TypeContenantId = EnumHelper.GetDataValue<Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeContenant>(Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeContenant.Capsule);
                                    BusinessResult resultat;
                                    // The count is expressed in the product's stock unit. A
                                    // missing packaging passes a parcel quantity of 0 and a null
                                    // code to the conversion.
                                    mvtComptaMatDetailReg23.Volume = StockRules.ConvQtStockVersVolume(mvtComptaMatDetailReg23.Quantite, produit.UniteStockId, condiUtilise.Volume, condiUtilise.Code, emballage != null ? emballage.QtColis : 0, emballage != null ? emballage.Code : null, out resultat);
                                    gestionErreur.Merge(resultat);

                                    // IsSuccess reflects every message merged so far, not just
                                    // this conversion, so an earlier error also skips the recount.
                                    // When the product is not stocked in the Quantite unit,
                                    // Quantite is recomputed from the volume so that both lines
                                    // hold it in that unit.
                                    if (gestionErreur.IsSuccess)
                                    {
                                        if (!StockCst.UniteStockCode.Quantite.Equals(produit.UniteStockId, StringComparison.Ordinal))
                                        {
                                            mvtComptaMatDetailReg23.Quantite = Convert.ToDouble(StockRules.ConvVolumeVersQtStock(mvtComptaMatDetailReg23.Volume, StockCst.UniteStockCode.Quantite, condiUtilise.Volume, condiUtilise.Code, emballage != null ? emballage.QtColis : 0, emballage != null ? emballage.Code : null, out resultat));
                                            gestionErreur.Merge(resultat);
                                        }
                                    }
                                }
                                else
                                {
                                    // For a non-Loge conditioning the volume comes first: quantite
                                    // × line quantity × conditioning volume, negated for inverse
                                    // types. For example 2 × 6 × 0.75 gives 9. Quantite is then
                                    // derived from it in the Quantite unit, and this conversion
                                    // runs whatever the state of gestionErreur.
                                    if (DocumentRules.EstTypeDocumentsInverses(docATransformer.TypeDocument))
                                    {
                                        mvtComptaMatDetailReg23.Volume = -Convert.ToDecimal(quantite * docDetailArtAssATransformer.Quantite) * condiUtilise.Volume;
                                    }
                                    else
                                    {
                                        mvtComptaMatDetailReg23.Volume = Convert.ToDecimal(quantite * docDetailArtAssATransformer.Quantite) * condiUtilise.Volume;
                                    }

                                    BusinessResult resultat;
                                    mvtComptaMatDetailReg23.Quantite = Convert.ToDouble(StockRules.ConvVolumeVersQtStock(mvtComptaMatDetailReg23.Volume, StockCst.UniteStockCode.Quantite, condiUtilise.Volume, condiUtilise.Code, emballage != null ? emballage.QtColis : 0, emballage != null ? emballage.Code : null, out resultat));
                                    gestionErreur.Merge(resultat);
                                    mvtComptaMatDetailReg23.TypeContenantId = EnumHelper.GetDataValue<Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeContenant>(Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeContenant.Carton);
                                }
                            }

                            // Vintage, lot number, direction and degree are set on the first line
                            // only, and the copy below inherits them.
                            mvtComptaMatDetailReg23.MillesimeId = produit.MillesimeId;
                            // NrLot stays unset when the assembly line's LotId matches no lot.
                            Lot lotUtilise = fournisseurDonnees.LotUtilise(docDetailArtAssATransformer.LotId);
                            if (lotUtilise != null)
                            {
                                mvtComptaMatDetailReg23.NrLot = lotUtilise.NrLot;
                            }
                            mvtComptaMatDetailReg23.MvtComptaMatSensId = EnumHelper.GetDataValue<Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatSens>(sensMvtComptaMat);
                            if (produit.Degre != null)
                            {
                                mvtComptaMatDetailReg23.Degre = (double)produit.Degre;
                            }
                            // The checks run in this order and the first match wins. A document
                            // type that is none of sale, purchase or depot transfer keeps whatever
                            // TypeMvtRegistreId the common fill set.
                            if (DocumentRules.EstTypeDocumentsVente(docATransformer.TypeDocument))
                            {
                                mvtComptaMatDetailReg23.TypeMvtRegistreId = DeclarationCst.TypeMvtRegistreEnum.Vente;
                            }
                            else if (DocumentRules.EstTypeDocumentsAchat(docATransformer.TypeDocument))
                            {
                                mvtComptaMatDetailReg23.TypeMvtRegistreId = DeclarationCst.TypeMvtRegistreEnum.Achat;
                            }
                            else if (DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument))
                            {
                                mvtComptaMatDetailReg23.TypeMvtRegistreId = DeclarationCst.TypeMvtRegistreEnum.ChgtDepot;
                            }


                            // The first line must be complete before it is copied, because the
                            // second line starts as a deep copy of it.
                            mvtComptaMatARenvoyer.Details.Add(mvtComptaMatDetailReg23);

                            // Creation d'une 2eme ligne capsule (registre 15 ou 16)
                            if (Equals(mvtComptaMatDetailReg23.TypeContenantId, EnumHelper.GetDataValue<Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeContenant>(Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeContenant.Capsule)))
                            {
                                MvtComptaMatDetail mvtComptaMatDetailReg15 = new MvtComptaMatDetail();
                                // The copy is added to the list before its Id is replaced. It is
                                // the same instance, so the list holds the new Id and the two
                                // lines never share one.
                                CloneableManager.DeepCopy(mvtComptaMatDetailReg23, mvtComptaMatDetailReg15);
                                mvtComptaMatARenvoyer.Details.Add(mvtComptaMatDetailReg15);
                                mvtComptaMatDetailReg15.Id = Guid.NewGuid();
                                if (DocumentRules.EstTypeDocumentsGenerantMouvementsStocks(docATransformer.TypeDocument))
                                {
                                    mvtComptaMatDetailReg15.RegistreId = EnumHelper.GetDataValue<Lanlavik.GC.ComptaMat.Parametre.ParametreCst.Registre>(Lanlavik.GC.ComptaMat.Parametre.ParametreCst.Registre.Reg15);
                                }
                                else
                                {
                                    mvtComptaMatDetailReg15.RegistreId = EnumHelper.GetDataValue<Lanlavik.GC.ComptaMat.Parametre.ParametreCst.Registre>(Lanlavik.GC.ComptaMat.Parametre.ParametreCst.Registre.Reg16);
                                }
                            }
                            else // Sinon creation d'une 2eme ligne (registre 17 ou 18)
                            {
                                // Same copy-then-new-Id pattern as the capsule branch, here for
                                // Reg17 or Reg18.
                                MvtComptaMatDetail mvtComptaMatDetailReg17 = new MvtComptaMatDetail();
                                CloneableManager.DeepCopy(mvtComptaMatDetailReg23, mvtComptaMatDetailReg17);
                                mvtComptaMatARenvoyer.Details.Add(mvtComptaMatDetailReg17);
                                mvtComptaMatDetailReg17.Id = Guid.NewGuid();
                                if (DocumentRules.EstTypeDocumentsGenerantMouvementsStocks(docATransformer.TypeDocument))
                                {
                                    mvtComptaMatDetailReg17.RegistreId = EnumHelper.GetDataValue<Lanlavik.GC.ComptaMat.Parametre.ParametreCst.Registre>(Lanlavik.GC.ComptaMat.Parametre.ParametreCst.Registre.Reg17);
                                }
                                else
                                {
                                    mvtComptaMatDetailReg17.RegistreId = EnumHelper.GetDataValue<Lanlavik.GC.ComptaMat.Parametre.ParametreCst.Registre>(Lanlavik.GC.ComptaMat.Parametre.ParametreCst.Registre.Reg18);
                                }
                                // For a purchase document only this second line is switched to
                                // Reserve; the first keeps Achat.
                                if (DocumentRules.EstTypeDocumentsAchat(docATransformer.TypeDocument))
                                {
                                    mvtComptaMatDetailReg17.TypeMvtRegistreId = DeclarationCst.TypeMvtRegistreEnum.Reserve;
                                }
                            }
                        }
                    }
                }
            }
            // On ne fait rien si ce n'est pas un produit gére en vin/alcool
        }

        /// <summary>
        /// Convertir un Document Synchronisation en LotBouteille
        /// </summary>
        /// <param name="synchroCuveElement">Synchronisation</param>
        /// <param name="document">Document à convertir en Contenu</param>
        /// <returns>Un LotBouteilles</returns>
        public static LotBouteilles DocumentVersLotBouteille(SynchroCuveElement synchroCuveElement, Document document)
        {
            // Reads LotBouteilles[0], so the synchronisation element must hold at least one bottle
            // lot. Any further entries are ignored.
            Requires.NotNull(synchroCuveElement, "synchroCuveElement");
            Requires.NotNull(document, "document");

            // The company and the first-use date come from the document. The lot, code,
            // conditioning and lot type come from the first bottle lot, and the supplier and
            // capacity come from DocumentSynchro.
            LotBouteilles lotBouteilles = new LotBouteilles()
            {
                Id = Guid.NewGuid(),
                EntrepriseId = document.SocieteId,
                LotId = synchroCuveElement.LotBouteilles[0].LotId,
                Code = synchroCuveElement.LotBouteilles[0].Code,
                CondiBtId = synchroCuveElement.LotBouteilles[0].CondiBtId,
                DtPremUti = document.Dt,
                FournisseurId = synchroCuveElement.DocumentSynchro.TiersId,
                Capacite = synchroCuveElement.DocumentSynchro.Volume,
                TypeLotBouteilles = synchroCuveElement.LotBouteilles[0].TypeLotBouteilles
            };

            // LieuId is assigned only when the origin depot Id is neither null nor empty;
            // otherwise it keeps its default.
            if (!GuidHelper.IsNullOrEmpty(synchroCuveElement.DocumentSynchro.DepotOrignieId))
            {
                lotBouteilles.LieuId = synchroCuveElement.DocumentSynchro.DepotOrignieId.Value;
            }

            return lotBouteilles;
        }

        /// <summary>
        /// Convertir un Document Synchronisation en Intervention
        /// </summary>
        /// <param name="contenuId">L'Id du contenu (lot) avec lequel on crée l'intervention</param>
        /// <param name="synchroCuveElement">Synchronisation</param>
        /// <param name="volume">Volume en cas d'importation WS</param>
        /// <returns>Une intervention sur un lot</returns>
        public static Intervention DocumentVersIntervention(Guid contenuId, SynchroCuveElement synchroCuveElement, decimal? volume)
        {
            // The intervention takes its date and company from DocumentSynchro and is always of
            // type EntreeStock. It wraps the single stock entry built by DocumentVersEntreeStock.
            Requires.NotNull(synchroCuveElement, "synchroCuveElement");

            Intervention intervention = new Intervention()
            {
                Id = Guid.NewGuid(),
                Dt = synchroCuveElement.DocumentSynchro.DateDocument,
                EntrepriseId = synchroCuveElement.DocumentSynchro.SocieteId,
                TypeMvtId = TypeMvt.EntreeStock
            };

            // Same origin-depot rule as for LotBouteilles: LieuId is set only from a non-empty
            // Guid.
            if (!GuidHelper.IsNullOrEmpty(synchroCuveElement.DocumentSynchro.DepotOrignieId))
            {
                intervention.LieuId = synchroCuveElement.DocumentSynchro.DepotOrignieId.Value;
            }

            // DocumentVersEntreeStock does no null check of its own and relies on the check made
            // at the top of this method.
            intervention.EntreeStock = DocumentVersEntreeStock(contenuId, synchroCuveElement, volume);

            return intervention;
        }

        /// <summary>
        /// Convertir un Document Synchronisation en Entree de Stock
        /// </summary>
        /// <param name="contenuId">L'Id du contenu (lot) avec lequel on crée l'entrée de stock</param>
        /// <param name="synchroCuveElement">Synchronisation</param>
        /// <param name="volume">Volume en cas d'importation WS</param>
        /// <returns>EntreeStock</returns>
        private static EntreeStock DocumentVersEntreeStock(Guid contenuId, SynchroCuveElement synchroCuveElement, decimal? volume)
        {
            // The entry links back to the stock movement detail of DocumentSynchro and receives
            // exactly one destination.
            EntreeStock entreeStock = new EntreeStock()
            {
                Id = Guid.NewGuid(),
                MvtStockDetailId = synchroCuveElement.DocumentSynchro.MvtStockDetailId
            };

            // The destination starts from the given contenu with a zero gap. Its quantity is the
            // volume argument when one is supplied, otherwise DocumentSynchro.Volume. For example,
            // a null volume with a synchronised volume of 300 gives 300.
            MvtDetail mvtDetail = new MvtDetail()
            {
                Id = Guid.NewGuid(),
                ContenuAvantMvtId = contenuId,
                TypeMvtDetail = TypeMvtDetailEnum.EntreeStock, // Seule destination permise pour documents synchro
                Ecart = new Ecart()
                {
                    Quantite = decimal.Zero
                },
                Quantite = volume == null ? synchroCuveElement.DocumentSynchro.Volume : volume.Value
            };

            entreeStock.Destinations.Add(mvtDetail);

            return entreeStock;
        }

        /// <summary>
        /// Valoriser les informations de conditionnement de la destination
        /// </summary>
        /// <param name="destination">La destination</param>
        /// <param name="produitId">produitId</param>
        /// <param name="millesimeId">millesimeId</param>
        /// <param name="modeleBarriqueId">modeleBarriqueId</param>
        /// <param name="listeTempsPassage">listeTempsPassage</param>
        /// <returns>InfosIntervDetail</returns>
        public static InfosIntervDetail ValoriserInfosIntervDetailDestination(MvtDetail destination, Guid? produitId, Guid? millesimeId, Guid? modeleBarriqueId, List<TempsPassage> listeTempsPassage)
        {
            // Builds detail info for a destination identified by destination.Id. ModeleBarriqueId
            // is copied as given, even when null.
            Requires.NotNull(destination, "destination");
            Requires.NotNull(listeTempsPassage, "listeTempsPassage");

            InfosIntervDetail infosIntervDetail = new InfosIntervDetail()
            {
                InfoIntervDetail = IntervDetailIdEnum.Destination,
                IntervDetailId = destination.Id,
                ModeleBarriqueId = modeleBarriqueId
            };

            // A null or empty Guid is not copied, so ProduitId and MillesimeId then keep their
            // defaults.
            if (!GuidHelper.IsNullOrEmpty(produitId))
            {
                infosIntervDetail.ProduitId = produitId;
            }

            if (!GuidHelper.IsNullOrEmpty(millesimeId))
            {
                infosIntervDetail.MillesimeId = millesimeId;
            }

            // The passage times are appended to TempsPassagesSaisis, not assigned, so entries
            // already there are kept. An empty list adds nothing.
            if (listeTempsPassage.Count > 0)
            {
                infosIntervDetail.TempsPassagesSaisis.AddRange(listeTempsPassage);
            }

            return infosIntervDetail;
        }



        /// <summary>
        /// Builds a deleted-document record stamped with the current local time. Each amount is
        /// rounded and stripped of trailing zeros, then its invariant text length is compared with
        /// tailleMaximumMontant. A value that is too long is written into Commentaire through a
        /// resource string instead of being stored.
        /// </summary>
        public static DocumentSupprimeListe DocumentListeVersDocumentSupprimeListe(DocumentListe documentListe, Client clientAffecte, string siteCode, bool estDocumentAttente, Guid societeId)
        {
            Requires.NotNull(documentListe, "documentListe");
            Requires.NotNull(clientAffecte, "clientAffecte");

            DocumentSupprimeListe documentSupprimeListe = new DocumentSupprimeListe();

            documentSupprimeListe.Id = Guid.NewGuid();
            documentSupprimeListe.DocumentId = documentListe.Id;
            documentSupprimeListe.DateSuppression = DateTime.Now;
            documentSupprimeListe.DateDocument = documentListe.Dt;

            // The HT total is the sum of the detail lines' MontantHT. With no detail lines
            // MontantHT is not assigned at all.
            if (!EnumerableHelper.IsNullOrEmpty(documentListe.DocumentDetailListe))
            {
                decimal totalHT = MathHelper.RetirerZerosInutilesDecimal(MathHelper.ArrondirDecimal(documentListe.DocumentDetailListe.Sum(x => x.MontantHT)));

                // The length counts the sign and decimal point, so 1234.5 measures 6 and -1234.5
                // measures 7.
                if (totalHT.ToString(CultureInfo.InvariantCulture).Length > tailleMaximumMontant)
                {
                    documentSupprimeListe.MontantTTC = decimal.Zero;
                    documentSupprimeListe.Commentaire += ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieJournalDocumentAttenteSupprimeForm.MontantHTCommentaire", totalHT);
                }
                else
                {
                    // The HT total is stored only when its text fits the length limit; otherwise
                    // it goes to Commentaire.
                    documentSupprimeListe.MontantHT = totalHT;
                }
            }

            // The TTC amount is read from the document itself rather than summed from its lines.
            decimal totalTTC = MathHelper.RetirerZerosInutilesDecimal(MathHelper.ArrondirDecimal(documentListe.MontantTTC));

            if (totalTTC.ToString(CultureInfo.InvariantCulture).Length > tailleMaximumMontant)
            {
                documentSupprimeListe.MontantTTC = decimal.Zero;
                documentSupprimeListe.Commentaire += ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieJournalDocumentAttenteSupprimeForm.MontantTTCCommentaire", totalTTC);
            }
            else
            {
                documentSupprimeListe.MontantTTC = totalTTC;
            }

            // TVA is derived only when both TTC and HT are non-zero; for example 120 - 100 gives
            // 20. If either was too long or missing, MontantTVA keeps its prior value.
            if ((documentSupprimeListe.MontantTTC != decimal.Zero) && (documentSupprimeListe.MontantHT != decimal.Zero))
            {
                documentSupprimeListe.MontantTVA = documentSupprimeListe.MontantTTC - documentSupprimeListe.MontantHT;
            }

            // The TVA text is measured as stored; a value that is too long is reset to zero and
            // reported in Commentaire.
            if (documentSupprimeListe.MontantTVA.ToString(CultureInfo.InvariantCulture).Length > tailleMaximumMontant)
            {
                documentSupprimeListe.MontantTVA = decimal.Zero;
                documentSupprimeListe.Commentaire += ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieJournalDocumentAttenteSupprimeForm.MontantTVACommentaire", MathHelper.RetirerZerosInutilesDecimal(MathHelper.ArrondirDecimal(documentSupprimeListe.MontantTVA)));
            }

            documentSupprimeListe.SiteCode = siteCode;
            documentSupprimeListe.SocieteId = societeId;

            // A waiting document is recorded with number "0", type "TK" and the TPV entry mode.
            // Other documents keep their own number and type, and their mode is not set here.
            if (estDocumentAttente)
            {
                documentSupprimeListe.NrDocument = "0";
                documentSupprimeListe.TypeDocument = "TK";
                documentSupprimeListe.ModeDeSaisie = EnumHelper.GetDataValue<ModeSaisieDocumentSupprimeEnum>(ModeSaisieDocumentSupprimeEnum.TPV);
            }
            else
            {
                documentSupprimeListe.NrDocument = documentListe.NrDocument;
                documentSupprimeListe.TypeDocument = documentListe.TypeDocument;
            }

            // AdresseTiers is built from the title, then " " + full name, " - " + postal code and
            // " " + city, each added only when it is not blank. With a blank title the text starts
            // with the separator. AdrLiv must not be null, since it is dereferenced before any
            // test.
            if (!string.IsNullOrWhiteSpace(clientAffecte.AdrLiv.Titre))
            {
                documentSupprimeListe.AdresseTiers += clientAffecte.AdrLiv.Titre;
            }

            if (!string.IsNullOrWhiteSpace(clientAffecte.NomComplet))
            {
                documentSupprimeListe.AdresseTiers = documentSupprimeListe.AdresseTiers + " " + clientAffecte.NomComplet;
            }

            if (!string.IsNullOrWhiteSpace(clientAffecte.AdrLiv.CodePostal))
            {
                documentSupprimeListe.AdresseTiers = documentSupprimeListe.AdresseTiers + " - " + clientAffecte.AdrLiv.CodePostal;
            }

            if (!string.IsNullOrWhiteSpace(clientAffecte.AdrLiv.Ville))
            {
                documentSupprimeListe.AdresseTiers = documentSupprimeListe.AdresseTiers + " " + clientAffecte.AdrLiv.Ville;
            }

            return documentSupprimeListe;
        }
        /// <summary>
        /// Builds a history entry stamped with the current local time and a new Id. The user code
        /// is the codeVendeur argument.
        /// </summary>
        public static HistoriqueOperationMetaDocument DocumentVersHistoriqueOperationMetaDocument(Document documentATransformer, TypeHistoriqueOperationEnum leTypeOperation, string codeVendeur, string codeSiteFact)
        {
            Requires.NotNull(documentATransformer, "documentATransformer");
            HistoriqueOperationMetaDocument historiqueOperationMetaDocument = new HistoriqueOperationMetaDocument();
            historiqueOperationMetaDocument.CodeUtilisateur = codeVendeur;
            historiqueOperationMetaDocument.DateHeure = DateTime.Now;
            historiqueOperationMetaDocument.Id = Guid.NewGuid();
            historiqueOperationMetaDocument.TypeOperation = leTypeOperation;
            // The nested state record copies the document's identity, discount rate and invoicing
            // company. The client code is set only when a client is attached.
            HistoriqueEtatDocument historiqueDocument = new HistoriqueEtatDocument();
            if (documentATransformer.Client != null)
            {
                historiqueDocument.CodeClient = documentATransformer.Client.Code;
            }
            historiqueDocument.Id = Guid.NewGuid();
            historiqueDocument.DocumentId = documentATransformer.Id;
            historiqueDocument.CodeSiteFact = codeSiteFact;
            historiqueDocument.TauxRemise = documentATransformer.PourcentageRemise;
            historiqueDocument.CodeEntrepriseFacturante = documentATransformer.SocieteCode;
            historiqueDocument.DocumentNr = documentATransformer.NrDocument;
            historiqueDocument.TypeDocument = documentATransformer.TypeDocument;

            historiqueOperationMetaDocument.HistoriqueDocument = historiqueDocument;

            return historiqueOperationMetaDocument;
        }



        #endregion

    }
}
