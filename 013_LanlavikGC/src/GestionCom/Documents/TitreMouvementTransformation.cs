/*
 * Converts data between the commercial-management exchange objects (InfosTitreMvtInterop) and the
 * excise movement document (TitreMouvement), in both directions. InfosTitreMvtVersTitreMouvement
 * starts from default values. Only when the source document carries its three addresses and its
 * lines does it go on to fill the addresses, one detail per accepted line, the volumes, the excise
 * numbers and the destination type. It reads every reference list from the
 * FournisseurTitreMouvement it is given. TitreMouvementVersInfosTitreMvt goes the other way, from
 * a stored TitreMouvementDocument, and copies a smaller set of address fields. The class holds no
 * state, so the two methods can be called independently and in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.GC.Common.Tiers;
using System.Globalization;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Classe assurant la création et la mise à jour du titre de mouvement d'accise
    /// à partir des informations provenant de la fenêtre de la gestion commerciale
    /// </summary>
    public static class TitreMouvementTransformation
    {
        /// <summary>
        /// Fonction assurant la création du titre de mouvement à partir de l'objet InfosTitreMvtInterop
        /// </summary>
        /// <param name="infosTitreMvt">Objet de transport entre la fenêtre de gestion commerciale et 
        /// la fenêtre de titre de mouvement</param>
        /// <param name="fournisseurTitreMvt">Fournisseur données pour le titre de mouvement</param>
        /// <returns>Retourne un objet de type TitreMouvement</returns>
        public static TitreMouvement InfosTitreMvtVersTitreMouvement(InfosTitreMvtInterop infosTitreMvt, FournisseurTitreMouvement fournisseurTitreMvt)
        {
            // The caller gets back only these defaults when the guard below fails: a fresh Id,
            // TypeGarant "1", pickup now, DureeTransp 2 with duration type Aucun, OrganTransport
            // Aucun, road transport, origin Autre and the GestionCommerciale specific type.
            TitreMouvement unTitreMvtDoc = new TitreMouvement();
            unTitreMvtDoc.Id = Guid.NewGuid();
            unTitreMvtDoc.TypeGarant = "1";
            unTitreMvtDoc.DtEnlev = DateTime.Now;
            unTitreMvtDoc.DureeTransp = 2;
            unTitreMvtDoc.DureeTranspType =
                DocumentCst.TitreMvtDureeTranspType.Aucun;
            // OrganTransport and ModeTransport hold the enum's data value from
            // EnumHelper.GetDataValue, not the enum itself. Such data values are compared as
            // strings further down.
            unTitreMvtDoc.OrganTransport = Lanlavik.Data.EnumHelper.GetDataValue<DocumentCst.OrganTransportEnum>(DocumentCst.OrganTransportEnum.Aucun);
            unTitreMvtDoc.ModeTransport = Lanlavik.Data.EnumHelper.GetDataValue<DocumentCst.ModeTransportEnum>(DocumentCst.ModeTransportEnum.TransportRoutier);
            unTitreMvtDoc.OrigineExpe = ParametreCst.OrigineExpeEnum.Autre;
            unTitreMvtDoc.TypeTitreMvtSpecifique = ParametreCst.TypeTitreMvtSpecifiqueEnum.GestionCommerciale;

            // Every later dereference of the three addresses and of Details relies on this guard.
            // If any of them is missing, the method returns the defaults with no addresses or
            // details filled. TitreMouvementInterop is not part of this test and must be non-null,
            // because it is read below.
            if (infosTitreMvt != null && infosTitreMvt.DocumentInterop != null &&
                infosTitreMvt.DocumentInterop.DestAdresse != null && infosTitreMvt.DocumentInterop.LieuLivrAdresse != null &&
                infosTitreMvt.DocumentInterop.TranspAdresse != null && infosTitreMvt.DocumentInterop.Details != null)
            {
                // TypeDocument arrives as its stored string code and is turned back into the enum
                // so that DocumentRules can classify it.
                DocumentCst.TypeDocumentEnum typeDocument = EnumHelper.GetValueOfEnum<DocumentCst.TypeDocumentEnum>(infosTitreMvt.DocumentInterop.TypeDocument);

                // Purchase documents set the origin to Reception and depot transfers set it to
                // Recolte; anything else keeps Autre. The OrigineExpe set here is read again
                // inside the line loop.
                if (DocumentRules.EstTypeDocumentsAchat(typeDocument))
                    unTitreMvtDoc.OrigineExpe = ParametreCst.OrigineExpeEnum.Reception;
                else if (DocumentRules.EstTypeDocumentsTrfDepot(typeDocument))
                    unTitreMvtDoc.OrigineExpe = ParametreCst.OrigineExpeEnum.Recolte;

                // Cleared here and only given its final value at the end, from the first fiscal
                // warehouse found among the lines.
                unTitreMvtDoc.EntrFiscId = Guid.Empty;
                unTitreMvtDoc.TypeTitreMvtId = infosTitreMvt.TypeTitreMvtId;
                // An Id already held by the interop title is kept, so the result carries the same
                // identity as that title; otherwise the fresh Guid set above stays.
                if (!GuidHelper.IsNullOrEmpty(infosTitreMvt.TitreMouvementInterop.Id))
                    unTitreMvtDoc.Id = infosTitreMvt.TitreMouvementInterop.Id;

                // Affectation de l'adresse du lieu de livraison
                unTitreMvtDoc.LieuLivrAdresse.CodePostal = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Cp;
                unTitreMvtDoc.LieuLivrAdresse.Libelle = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Libelle;
                unTitreMvtDoc.LieuLivrAdresse.Ville = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Commune;
                unTitreMvtDoc.LieuLivrAdresse.Pays = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Pays;
                unTitreMvtDoc.LieuLivrAdresse.Telephone1 = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Telephone1;
                unTitreMvtDoc.LieuLivrAdresse.Telephone2 = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Telephone2;
                unTitreMvtDoc.LieuLivrAdresse.Telephone3 = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Telephone3;
                unTitreMvtDoc.LieuLivrAdresse.Fax1 = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Fax1;
                unTitreMvtDoc.LieuLivrAdresse.Fax2 = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Fax2;
                unTitreMvtDoc.LieuLivrAdresse.EMail = infosTitreMvt.DocumentInterop.LieuLivrAdresse.EMail;
                // Nom, Prenom and Titre go to separate LieuLivr fields on the title rather than
                // onto the address object. Cp and Commune were mapped to CodePostal and Ville
                // above.
                unTitreMvtDoc.LieuLivrNom = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Nom;
                unTitreMvtDoc.LieuLivrPrenom = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Prenom;
                unTitreMvtDoc.LieuLivrTitreCode = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Titre;

                // Affectation des champs non renseignés
                unTitreMvtDoc.EnlevPropriete = infosTitreMvt.DocumentInterop.EstVenteDirecte;
                // DtEnlev is set to the current time again, although the defaults already did so.
                // HeureEnlev records that moment as short time text, formatted with the current
                // culture.
                unTitreMvtDoc.DtDocument = infosTitreMvt.DocumentInterop.Dt;
                unTitreMvtDoc.DtEnlev = DateTime.Now;
                unTitreMvtDoc.HeureEnlev = DateTime.Now.ToShortTimeString();
                // The destination place is the delivery town, not the destination party's town.
                unTitreMvtDoc.LieuDeDestination = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Commune;
                unTitreMvtDoc.LieuDExpedition = infosTitreMvt.TitreMouvementInterop.LieuDExpedition;

                // Affectation de l'adresse du destinataire à partir de l'entrepositaire agréé
                if (DocumentRules.EstTypeDocumentsAchat(typeDocument))
                {
                    if (!GuidHelper.IsNullOrEmpty(infosTitreMvt.DocumentInterop.SocieteId))
                    {
                        // Details.Items is cast to List<DocDetailInterop> and indexed at 0, so a
                        // purchase with a SocieteId needs at least one line. Only that first
                        // line's depot decides the destination.
                        var depotSociete = fournisseurTitreMvt.ListeDepotSociete.Where(
                                ds => GuidHelper.IsEqual(ds.SocieteId, infosTitreMvt.DocumentInterop.SocieteId)).FirstOrDefault(
                                    ds => GuidHelper.IsEqual(ds.DepotId,
                                    ((List<DocDetailInterop>)(infosTitreMvt.DocumentInterop.Details.Items))[0].DepotId));

                        if (depotSociete != null && !GuidHelper.IsNullOrEmpty(depotSociete.EntrFiscId))
                        {
                            // First throws InvalidOperationException when no warehouse in
                            // ListeEntrFisc has this id, so the DepotSociete rows and the
                            // warehouse list must agree.
                            EntrFisc unEntrFisc = fournisseurTitreMvt.ListeEntrFisc.First(
                                                            entr => GuidHelper.IsEqual(entr.Id, depotSociete.EntrFiscId));

                            if (unEntrFisc != null)
                            {
                                // The warehouse's postal address, name and title are copied;
                                // NumEORI is not set on this path.
                                unTitreMvtDoc.DestAdresse.CodePostal = unEntrFisc.AdressePostale.CodePostal;
                                unTitreMvtDoc.DestAdresse.Libelle = unEntrFisc.AdressePostale.Libelle;
                                unTitreMvtDoc.DestAdresse.Ville = unEntrFisc.AdressePostale.Ville;
                                unTitreMvtDoc.DestAdresse.Pays = unEntrFisc.AdressePostale.Pays;
                                unTitreMvtDoc.DestAdresse.Telephone1 = unEntrFisc.AdressePostale.Telephone1;
                                unTitreMvtDoc.DestAdresse.Telephone2 = unEntrFisc.AdressePostale.Telephone2;
                                unTitreMvtDoc.DestAdresse.Telephone3 = unEntrFisc.AdressePostale.Telephone3;
                                unTitreMvtDoc.DestAdresse.Fax1 = unEntrFisc.AdressePostale.Fax1;
                                unTitreMvtDoc.DestAdresse.Fax2 = unEntrFisc.AdressePostale.Fax2;
                                unTitreMvtDoc.DestAdresse.EMail = unEntrFisc.AdressePostale.EMail;
                                unTitreMvtDoc.DestNom = unEntrFisc.AdressePostale.Nom;
                                unTitreMvtDoc.DestPrenom = unEntrFisc.AdressePostale.Prenom;
                                unTitreMvtDoc.DestTitreCode = unEntrFisc.AdressePostale.Titre;
                            }
                        }
                    }
                }
                else
                {
                    // Affectation de l'adresse du destinataire
                    unTitreMvtDoc.DestAdresse.CodePostal = infosTitreMvt.DocumentInterop.DestAdresse.Cp;
                    unTitreMvtDoc.DestAdresse.Libelle = infosTitreMvt.DocumentInterop.DestAdresse.Libelle;
                    unTitreMvtDoc.DestAdresse.Ville = infosTitreMvt.DocumentInterop.DestAdresse.Commune;
                    unTitreMvtDoc.DestAdresse.Pays = infosTitreMvt.DocumentInterop.DestAdresse.Pays;
                    unTitreMvtDoc.DestAdresse.Telephone1 = infosTitreMvt.DocumentInterop.DestAdresse.Telephone1;
                    unTitreMvtDoc.DestAdresse.Telephone2 = infosTitreMvt.DocumentInterop.DestAdresse.Telephone2;
                    unTitreMvtDoc.DestAdresse.Telephone3 = infosTitreMvt.DocumentInterop.DestAdresse.Telephone3;
                    unTitreMvtDoc.DestAdresse.Fax1 = infosTitreMvt.DocumentInterop.DestAdresse.Fax1;
                    unTitreMvtDoc.DestAdresse.Fax2 = infosTitreMvt.DocumentInterop.DestAdresse.Fax2;
                    unTitreMvtDoc.DestAdresse.EMail = infosTitreMvt.DocumentInterop.DestAdresse.EMail;
                    unTitreMvtDoc.DestNom = infosTitreMvt.DocumentInterop.DestAdresse.Nom;
                    unTitreMvtDoc.DestPrenom = infosTitreMvt.DocumentInterop.DestAdresse.Prenom;
                    unTitreMvtDoc.DestTitreCode = infosTitreMvt.DocumentInterop.DestAdresse.Titre;
                    // NumEORI is copied only for non-purchase documents.
                    unTitreMvtDoc.NumEORI = infosTitreMvt.TitreMouvementInterop.NumEORI;
                }
                // Affectation de l'adresse du transport
                unTitreMvtDoc.TranspAdresse.CodePostal = infosTitreMvt.DocumentInterop.TranspAdresse.Cp;
                unTitreMvtDoc.TranspAdresse.Libelle = infosTitreMvt.DocumentInterop.TranspAdresse.Libelle;
                unTitreMvtDoc.TranspAdresse.Ville = infosTitreMvt.DocumentInterop.TranspAdresse.Commune;
                unTitreMvtDoc.TranspAdresse.Pays = infosTitreMvt.DocumentInterop.TranspAdresse.Pays;
                unTitreMvtDoc.TranspAdresse.Telephone1 = infosTitreMvt.DocumentInterop.TranspAdresse.Telephone1;
                unTitreMvtDoc.TranspAdresse.Telephone2 = infosTitreMvt.DocumentInterop.TranspAdresse.Telephone2;
                unTitreMvtDoc.TranspAdresse.Telephone3 = infosTitreMvt.DocumentInterop.TranspAdresse.Telephone3;
                unTitreMvtDoc.TranspAdresse.Fax1 = infosTitreMvt.DocumentInterop.TranspAdresse.Fax1;
                unTitreMvtDoc.TranspAdresse.Fax2 = infosTitreMvt.DocumentInterop.TranspAdresse.Fax2;
                unTitreMvtDoc.TranspAdresse.EMail = infosTitreMvt.DocumentInterop.TranspAdresse.EMail;
                unTitreMvtDoc.TranspNom = infosTitreMvt.DocumentInterop.TranspAdresse.Nom;
                unTitreMvtDoc.TranspPrenom = infosTitreMvt.DocumentInterop.TranspAdresse.Prenom;
                unTitreMvtDoc.TranspTitreCode = infosTitreMvt.DocumentInterop.TranspAdresse.Titre;

                // Affectation des autres champs
                unTitreMvtDoc.RepreFiscId = infosTitreMvt.DocumentInterop.RepreFiscal;
                unTitreMvtDoc.DestNumAccise = infosTitreMvt.TitreMouvementInterop.DestNumAccise;
                unTitreMvtDoc.DestNumTVA = infosTitreMvt.TitreMouvementInterop.DestNumTVA;
                unTitreMvtDoc.TranspNumTVA = infosTitreMvt.TitreMouvementInterop.TranspNumTVA;
                unTitreMvtDoc.LieuLivrNumAccise = infosTitreMvt.TitreMouvementInterop.LieuLivrNumAccise;
                unTitreMvtDoc.LieuLivrNumTVA = infosTitreMvt.TitreMouvementInterop.LieuLivrNumTVA;
                // Header totals start at zero and are built up from the lines in the loop below.
                // Pure alcohol is summed in a local variable and scaled at the end.
                unTitreMvtDoc.Volume = 0;
                unTitreMvtDoc.VolAlcPur = 0;
                // ClientCEE is copied as given and is used again below to choose TypeDestination.
                unTitreMvtDoc.ClientCEE = infosTitreMvt.ClientCEE;

                // Details is emptied so that the result holds only the details built from this
                // document's lines.
                unTitreMvtDoc.Details.Clear();

                // Gestion des détails
                List<EntrFiscNrAccise> listEntrAcc = new List<EntrFiscNrAccise>();
                // listEntrAcc records, for each fiscal warehouse, the excise number in force when
                // its first detail was created. listeMvtCmpMat collects, once each, every depot
                // that produced a detail.
                List<System.Guid> listeMvtCmpMat = new List<Guid>();

                // EntrFiscIdEnTete is set once, from the first line whose depot has a fiscal
                // warehouse, and becomes the header warehouse. EntrFiscIdCourant is the warehouse
                // of the line being processed. It is not reset between lines, so a line whose
                // depot has no match keeps the previous line's warehouse.
                System.Guid EntrFiscIdEnTete = Guid.Empty;
                System.Guid EntrFiscIdCourant = Guid.Empty;
                TitreMouvementDetail titreDetail = null;

                // Sum of degree × volume over the filled details, divided by 100 after the loop.
                decimal volAlcPur = 0;
                // The as-cast yields null if Items is not a List<DocDetailInterop>, and foreach
                // then throws NullReferenceException.
                foreach (DocDetailInterop unDocDetail in (infosTitreMvt.DocumentInterop.Details.Items as List<DocDetailInterop>))
                {
                    DepotSociete depotSociete = null;
                    // Without a SocieteId no depot is looked up, both warehouse ids stay Empty and
                    // no line produces a detail.
                    if (!GuidHelper.IsNullOrEmpty(infosTitreMvt.DocumentInterop.SocieteId))
                    {
                        depotSociete = fournisseurTitreMvt.ListeDepotSociete.Where(
                                ds => GuidHelper.IsEqual(ds.SocieteId, infosTitreMvt.DocumentInterop.SocieteId)).FirstOrDefault(
                                    ds => GuidHelper.IsEqual(ds.DepotId, unDocDetail.DepotId));

                        if (depotSociete != null && !GuidHelper.IsNullOrEmpty(depotSociete.EntrFiscId))
                        {
                            // On purchases (origin Reception), a depot with its own dispatch
                            // excise number overrides LieuLivrNumAccise. When several lines
                            // qualify, the last one wins.
                            if (depotSociete.NrAcciseDifferent && unTitreMvtDoc.OrigineExpe == ParametreCst.OrigineExpeEnum.Reception && !string.IsNullOrEmpty(depotSociete.NrAcciseLieuExpe))
                            {
                                unTitreMvtDoc.LieuLivrNumAccise = depotSociete.NrAcciseLieuExpe;
                            }
                            EntrFiscIdCourant = (Guid)depotSociete.EntrFiscId;
                            // Only the first warehouse found fills EntrFiscIdEnTete; later
                            // warehouses leave it unchanged.
                            if (!GuidHelper.IsNullOrEmpty(depotSociete.EntrFiscId) && GuidHelper.IsNullOrEmpty(EntrFiscIdEnTete))
                            {
                                EntrFiscIdEnTete = (Guid)depotSociete.EntrFiscId;
                            }
                        }
                    }

                    // Cleared for every line, so a non-null value below means this line created a
                    // detail.
                    titreDetail = null;

                    // A line can produce a detail only once a header warehouse exists and the
                    // current warehouse is known.
                    if (!GuidHelper.IsNullOrEmpty(EntrFiscIdEnTete) && !GuidHelper.IsNullOrEmpty(EntrFiscIdCourant))
                    {
                        // This is a deferred query over listEntrAcc. Any evaluates it here, and
                        // the foreach in the else branch evaluates it again against the list as it
                        // stands at that moment.
                        var listeEntrFiscId = from s in listEntrAcc where GuidHelper.IsEqual(s.EntrFiscId, EntrFiscIdCourant) select s;
                        // First line for this warehouse: record the excise number that applies and
                        // create a detail. That number is the depot's NrAcciseLieuExpe when
                        // NrAcciseDifferent is set, otherwise the warehouse's NrAccise. If the
                        // depot is not found again, nothing is recorded and the line gets no
                        // detail.
                        if (!listeEntrFiscId.Any())
                        {
                            EntrFiscNrAccise entrFiscNrAccise = new EntrFiscNrAccise();
                            if (!GuidHelper.IsNullOrEmpty(infosTitreMvt.DocumentInterop.SocieteId))
                            {
                                depotSociete = fournisseurTitreMvt.ListeDepotSociete.Where(
                                        ds => GuidHelper.IsEqual(ds.SocieteId, infosTitreMvt.DocumentInterop.SocieteId)).FirstOrDefault(
                                            ds => GuidHelper.IsEqual(ds.DepotId, unDocDetail.DepotId));
                            }
                            if (depotSociete != null)
                            {
                                entrFiscNrAccise.EntrFiscId = (Guid)depotSociete.EntrFiscId;
                                if (depotSociete.NrAcciseDifferent)
                                {
                                    entrFiscNrAccise.NrAcciseAssocie = depotSociete.NrAcciseLieuExpe;
                                }
                                else
                                {
                                    // Without its own number the depot uses its warehouse's
                                    // NrAccise. If that warehouse is missing from ListeEntrFisc,
                                    // NrAcciseAssocie stays unset, but the entry and the detail
                                    // are still created.
                                    var entr = fournisseurTitreMvt.ListeEntrFisc.FirstOrDefault(e => GuidHelper.IsEqual(e.Id, depotSociete.EntrFiscId.GetValueOrDefault()));
                                    if (entr != null)
                                    {
                                        entrFiscNrAccise.NrAcciseAssocie = entr.NrAccise;
                                    }
                                }
                                // The entry is added before the detail, so the next line for the
                                // same warehouse takes the else branch.
                                listEntrAcc.Add(entrFiscNrAccise);
                                titreDetail = new TitreMouvementDetail();
                                unTitreMvtDoc.Details.Add(titreDetail);
                            }
                        }
                        else
                        {
                            // Warehouse already seen: a detail is created only if this line's
                            // excise number, chosen by the same rule, equals one already recorded.
                            // Only the first line records an entry, so a depot resolving to
                            // another number is skipped. Example: depots A (own number X) and B
                            // (warehouse number Y) belong to warehouse W. A first line from A
                            // records (W, X) and gets a detail; a later line from B compares Y
                            // with X and gets none.
                            if (!GuidHelper.IsNullOrEmpty(infosTitreMvt.DocumentInterop.SocieteId))
                            {
                                depotSociete = fournisseurTitreMvt.ListeDepotSociete.Where(
                                        ds => GuidHelper.IsEqual(ds.SocieteId, infosTitreMvt.DocumentInterop.SocieteId)).FirstOrDefault(
                                            ds => GuidHelper.IsEqual(ds.DepotId, unDocDetail.DepotId));
                            }
                            if (depotSociete != null)
                            {
                                var entr = fournisseurTitreMvt.ListeEntrFisc.FirstOrDefault(e => GuidHelper.IsEqual(e.Id, depotSociete.EntrFiscId.GetValueOrDefault()));
                                // The warehouse must be in ListeEntrFisc for a detail to be
                                // created, even when the depot's own number is the one compared.
                                if (entr != null)
                                {
                                    foreach (var entréeFiscale in listeEntrFiscId)
                                    {
                                        // && binds tighter than ||, so this reads as (own number
                                        // and equal to NrAcciseLieuExpe) or (no own number and
                                        // equal to the warehouse's NrAccise).
                                        if (depotSociete.NrAcciseDifferent && string.Equals(entréeFiscale.NrAcciseAssocie, depotSociete.NrAcciseLieuExpe)
                                            || (!depotSociete.NrAcciseDifferent && string.Equals(entréeFiscale.NrAcciseAssocie, entr.NrAccise)))
                                        {
                                            titreDetail = new TitreMouvementDetail();
                                            unTitreMvtDoc.Details.Add(titreDetail);
                                            // One match is enough; break prevents a second detail
                                            // for the same line.
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // The detail is already in Details at this point. If the check below
                        // fails, it stays there with no values copied.
                        if (titreDetail != null)
                        {
                            // IndexOf returns -1 when the depot is not yet listed, which keeps the
                            // list free of duplicates.
                            if (listeMvtCmpMat.IndexOf(unDocDetail.DepotId) == -1)
                                listeMvtCmpMat.Add(unDocDetail.DepotId);

                            // Values are copied only when ListeReferenceMvtComptaMat has an entry
                            // for this document id and line number whose MvtComptaMatDetailId
                            // GuidHelper.IsNullOrEmpty does not report as empty. The ?. operator
                            // yields null when there is no such entry.
                            if (!GuidHelper.IsNullOrEmpty(fournisseurTitreMvt.ListeReferenceMvtComptaMat.Where(
                                cm => GuidHelper.IsEqual(cm.DocumentId, infosTitreMvt.DocumentInterop.Id)).FirstOrDefault(
                                    cm => cm.NrLigne == unDocDetail.NrLigne)?.MvtComptaMatDetailId))
                            {
                                // The detail is tied to the current line's warehouse, which may
                                // differ from the header warehouse.
                                titreDetail.EntrFiscId = EntrFiscIdCourant;
                                // Degre is converted with the invariant culture, so the result
                                // does not depend on the user's regional settings.
                                titreDetail.Degre = Convert.ToDouble(unDocDetail.Degre, CultureInfo.InvariantCulture);

                                // Quantity, weights and volume are wrapped values. Each is copied
                                // only when EstNull is false; otherwise the detail field keeps its
                                // default.
                                if (!unDocDetail.Quantite.EstNull)
                                    titreDetail.Quantite = unDocDetail.Quantite.Valeur;
                                if (!unDocDetail.PdsNet.EstNull)
                                    titreDetail.PoidsN = Convert.ToDecimal(unDocDetail.PdsNet.Valeur);
                                if (!unDocDetail.PdsBrut.EstNull)
                                    titreDetail.PoidsB = Convert.ToDecimal(unDocDetail.PdsBrut.Valeur);
                                if (!unDocDetail.Volume.EstNull)
                                    titreDetail.Volume = unDocDetail.Volume.Valeur;

                                // A line without a volume adds 0 to the header volume.
                                unTitreMvtDoc.Volume += titreDetail.Volume.GetValueOrDefault();

                                if (titreDetail.Volume.HasValue)
                                {
                                    // Pure alcohol before scaling is degree times volume. Example:
                                    // lines of 1000 at 12.5 and 500 at 10 add 12500 and 5000,
                                    // giving 17500, which the division after the loop turns into
                                    // 175.
                                    volAlcPur += (Convert.ToDecimal(titreDetail.Degre) * titreDetail.Volume.Value);
                                }

                                if (!unDocDetail.NbColis.EstNull)
                                    titreDetail.NbColis = unDocDetail.NbColis.Valeur;
                                titreDetail.TypeCol = unDocDetail.TypeColis;
                                titreDetail.Unite = unDocDetail.Unite;
                                // The detail's country comes from the destination address set
                                // earlier (the warehouse's for purchases, the document's
                                // otherwise), so that assignment must stay before the loop.
                                titreDetail.PaysId = unTitreMvtDoc.DestAdresse.Pays;
                                titreDetail.CodeProduitAccise = unDocDetail.ArticleInterop.CodeProduitAccise;
                                titreDetail.CategProduitVinicole = unDocDetail.ArticleInterop.CategProduitVinicole;
                                // MvtComptaMatDetailId is taken from the document line, not from
                                // the reference entry tested above.
                                titreDetail.MvtComptaMatDetailId = unDocDetail.MvtComptaMatDetailId;
                                titreDetail.DesignationCommerciale = unDocDetail.ArticleInterop.DesignationCommerciale;
                                titreDetail.DepotId = unDocDetail.DepotId;
                                // The provider's AutresInformations is attached only to lines
                                // whose NrLigColComp is above zero.
                                if (unDocDetail.NrLigColComp > 0)
                                    titreDetail.AutresInformations = fournisseurTitreMvt.AutresInformations;
                                // Products are matched by code with an ordinal, case-insensitive
                                // comparison. An unknown code leaves VinAlcId unset.
                                Produit unArticle = fournisseurTitreMvt.ListeProduit.FirstOrDefault(p => string.Compare(p.Code, unDocDetail.ArticleInterop.Code, StringComparison.OrdinalIgnoreCase) == 0);

                                if (unArticle != null)
                                {
                                    // VinAlcId comes from the product's family. The family is
                                    // expected to be present in ListeFamArt whenever the product
                                    // carries a non-empty FamPdtId.
                                    if (unArticle.FamPdtId.HasValue && !GuidHelper.IsEqual(unArticle.FamPdtId, Guid.Empty))
                                    {
                                        FamArt unFamArt = fournisseurTitreMvt.ListeFamArt.FirstOrDefault(f => GuidHelper.IsEqual(f.Id, unArticle.FamPdtId.GetValueOrDefault()));

                                        if (!GuidHelper.IsNullOrEmpty(unFamArt.VinAlcId))
                                        {
                                            titreDetail.VinAlcId = unFamArt.VinAlcId;
                                        }
                                    }
                                }
                                // The provider's fiscal mark is set only on lines whose
                                // EtatFiscalId equals the SousCRD code, compared ordinally.
                                if (!StringHelper.IsNullOrEmpty(unDocDetail.EtatFiscalId) && string.Equals(unDocDetail.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD))
                                {
                                    titreDetail.MarFisc = fournisseurTitreMvt.VPDMarqueFiscal;
                                }
                                // These descriptive fields come from the line's article, whether
                                // or not the product was found in ListeProduit.
                                Article article = unDocDetail.ArticleInterop;
                                titreDetail.DescCommerciale = article.LibLong;
                                titreDetail.ZoneViti = article.ZoneViti;
                                titreDetail.NomenUE = article.NomencUE;
                                // A 12-character NomencUE gives CodeCompl from its last four
                                // characters (index 8 to 11), so "ABCDEFGH1234" gives "1234". Any
                                // other length leaves CodeCompl unset.
                                if (article.NomencUE.Length == 12)
                                    titreDetail.CodeCompl = article.NomencUE.Substring(8, 4);
                            }
                        }
                    }
                }
                unTitreMvtDoc.VolAlcPur = volAlcPur / 100;
                // Header excise numbers are set only when the header warehouse is in ListeEntrFisc
                // and owned by a company in ListeSociete, and at least one detail exists.
                var entreFiscale = fournisseurTitreMvt.ListeEntrFisc.FirstOrDefault(e => GuidHelper.IsEqual(e.Id, EntrFiscIdEnTete));
                if (entreFiscale != null && unTitreMvtDoc.Details.Count > 0 && !GuidHelper.IsNullOrEmpty(EntrFiscIdEnTete))
                {
                    EntrepriseFacturante uneSociete = fournisseurTitreMvt.ListeSociete.FirstOrDefault(s => GuidHelper.IsEqual(s.Id, entreFiscale.SocieteId));
                    if (uneSociete != null)
                    {
                        unTitreMvtDoc.ExpediteurNrAccise = entreFiscale.NrAccise;
                        // The dispatch-place number comes from this company's DepotSociete for the
                        // first detail's depot. It is that row's NrAcciseLieuExpe when
                        // NrAcciseDifferent is set, otherwise the warehouse's NrAccise. When no
                        // such row exists, LieuExpeNrAccise is left unset.
                        var ds = fournisseurTitreMvt.ListeDepotSociete.Where(ds1 => GuidHelper.IsEqual(ds1.SocieteId, uneSociete.Id)).FirstOrDefault(ds2 => GuidHelper.IsEqual(ds2.DepotId, unTitreMvtDoc.Details[0].DepotId));
                        if (ds != null)
                        {
                            if (ds.NrAcciseDifferent)
                            {
                                unTitreMvtDoc.LieuExpeNrAccise = ds.NrAcciseLieuExpe;
                            }
                            else
                            {
                                unTitreMvtDoc.LieuExpeNrAccise = entreFiscale.NrAccise;
                            }
                        }
                    }
                }
                // When the caller gave no type, TitreMouvementRules proposes one through the out
                // parameter. It uses the header warehouse's excise number, or null when that
                // warehouse is unknown. The proposal is read only in the sales fallback below.
                ParametreCst.TypeTitreMvtEnum? typeTitreMvt = null;
                if (StringHelper.IsNullOrEmpty(infosTitreMvt.TypeTitreMvtId))
                {
                    EntrFisc unEntrFisc = fournisseurTitreMvt.ListeEntrFisc.FirstOrDefault(e => GuidHelper.IsEqual(e.Id, EntrFiscIdEnTete));
                    TitreMouvementRules.ProposerTypeTitreMouvement(infosTitreMvt, fournisseurTitreMvt.PaysSocieteCourante, out typeTitreMvt, unEntrFisc?.NrAccise, fournisseurTitreMvt.EstAppliFrance);
                }

                // FactureEsp is tested first, so its rules take precedence over the general sales
                // branch. ExportCeeAcciseEu gives ExportCee. LivraisonHorsFranceHorsCe gives
                // LivraisonHorsFrance when ClientCEE is true, otherwise ExportCeeHorsEurope. Any
                // other type leaves TypeDestination unset. Documents that are neither FactureEsp
                // nor sales get LivraisonHorsFrance.
                if (string.Equals(infosTitreMvt.DocumentInterop.TypeDocument, Lanlavik.Data.EnumHelper.GetDataValue<DocumentCst.TypeDocumentEnum>(DocumentCst.TypeDocumentEnum.FactureEsp), StringComparison.Ordinal))
                {
                    if (string.Equals(infosTitreMvt.TypeTitreMvtId, Lanlavik.Data.EnumHelper.GetDataValue<ParametreCst.TypeTitreMvtEnum>(ParametreCst.TypeTitreMvtEnum.ExportCeeAcciseEu), StringComparison.Ordinal))
                        unTitreMvtDoc.TypeDestination = EnumHelper.GetDataValue<TypeDestinationEnum>(TypeDestinationEnum.ExportCee);
                    else if (string.Equals(infosTitreMvt.TypeTitreMvtId, Lanlavik.Data.EnumHelper.GetDataValue<ParametreCst.TypeTitreMvtEnum>(ParametreCst.TypeTitreMvtEnum.LivraisonHorsFranceHorsCe), StringComparison.Ordinal))
                    {
                        if (infosTitreMvt.ClientCEE)
                            unTitreMvtDoc.TypeDestination = EnumHelper.GetDataValue<TypeDestinationEnum>(TypeDestinationEnum.LivraisonHorsFrance);
                        else
                            unTitreMvtDoc.TypeDestination = EnumHelper.GetDataValue<TypeDestinationEnum>(TypeDestinationEnum.ExportCeeHorsEurope);
                    }
                }
                else if (DocumentRules.EstTypeDocumentsVente(EnumHelper.GetValueOfEnum<DocumentCst.TypeDocumentEnum>(infosTitreMvt.DocumentInterop.TypeDocument)))
                {
                    // For sales, both export excise types map to ExportCee. Any other sales type
                    // falls back to the proposed TypeTitreMvtEnum data value when there is one,
                    // else to the caller's TypeTitreMvtId.
                    if (string.Equals(infosTitreMvt.TypeTitreMvtId, Lanlavik.Data.EnumHelper.GetDataValue<ParametreCst.TypeTitreMvtEnum>(ParametreCst.TypeTitreMvtEnum.ExportCeeAcciseEu), StringComparison.Ordinal) ||
                        string.Equals(infosTitreMvt.TypeTitreMvtId, Lanlavik.Data.EnumHelper.GetDataValue<ParametreCst.TypeTitreMvtEnum>(ParametreCst.TypeTitreMvtEnum.ExportHorsCeeAccise), StringComparison.Ordinal))
                        unTitreMvtDoc.TypeDestination =
EnumHelper.GetDataValue<TypeDestinationEnum>(TypeDestinationEnum.ExportCee);
                    else if (string.Equals(infosTitreMvt.TypeTitreMvtId, Lanlavik.Data.EnumHelper.GetDataValue<ParametreCst.TypeTitreMvtEnum>(ParametreCst.TypeTitreMvtEnum.LivraisonHorsFranceHorsCe), StringComparison.Ordinal))
                    {
                        // With ClientCEE set, StatutMvtAccise chooses between LivraisonHorsFrance,
                        // LivraisonHorsCee and LivraisonHorsTerritoire. Any other status leaves
                        // TypeDestination unset.
                        if (infosTitreMvt.ClientCEE)
                        {
                            if (string.Equals(infosTitreMvt.StatutMvtAccise, EnumHelper.GetDataValue<DocumentCst.StatutMvtAcciseEnum>(DocumentCst.StatutMvtAcciseEnum.Ce), StringComparison.Ordinal))
                                unTitreMvtDoc.TypeDestination = EnumHelper.GetDataValue<TypeDestinationEnum>(TypeDestinationEnum.LivraisonHorsFrance);
                            if (string.Equals(infosTitreMvt.StatutMvtAccise, EnumHelper.GetDataValue<DocumentCst.StatutMvtAcciseEnum>(DocumentCst.StatutMvtAcciseEnum.HorsCe), StringComparison.Ordinal))
                                unTitreMvtDoc.TypeDestination = EnumHelper.GetDataValue<TypeDestinationEnum>(TypeDestinationEnum.LivraisonHorsCee);
                            if (string.Equals(infosTitreMvt.StatutMvtAccise, EnumHelper.GetDataValue<DocumentCst.StatutMvtAcciseEnum>(DocumentCst.StatutMvtAcciseEnum.HorsTerritoire), StringComparison.Ordinal))
                                unTitreMvtDoc.TypeDestination = EnumHelper.GetDataValue<TypeDestinationEnum>(TypeDestinationEnum.LivraisonHorsTerritoire);
                        }
                        else
                            unTitreMvtDoc.TypeDestination = EnumHelper.GetDataValue<TypeDestinationEnum>(TypeDestinationEnum.ExportCeeHorsEurope);
                    }
                    else
                        unTitreMvtDoc.TypeDestination = typeTitreMvt.HasValue ? EnumHelper.GetDataValue<ParametreCst.TypeTitreMvtEnum>(typeTitreMvt.Value) : infosTitreMvt.TypeTitreMvtId;
                }
                else
                    unTitreMvtDoc.TypeDestination = EnumHelper.GetDataValue<TypeDestinationEnum>(TypeDestinationEnum.LivraisonHorsFrance);

                // The document number is the type code followed by the number, and a null part
                // adds nothing: type "XX" and number "123" give "XX123".
                unTitreMvtDoc.NrDocument = (infosTitreMvt.DocumentInterop.TypeDocument != null ? infosTitreMvt.DocumentInterop.TypeDocument : null) + (infosTitreMvt.DocumentInterop.NrDocument != null ? infosTitreMvt.DocumentInterop.NrDocument : null);
                // The header warehouse, or Empty when no line's depot had one.
                unTitreMvtDoc.EntrFiscId = EntrFiscIdEnTete;

                unTitreMvtDoc.NumUT = infosTitreMvt.TitreMouvementInterop.NumUT;
            }
            // Returned whether or not the guard let the mapping run.
            return unTitreMvtDoc;
        }

        /// <summary>
        /// Fonction permettant de créer l'objet de transport entre l'objet TitreMouvementInterop
        /// et l'objet de la gestion commerciale
        /// </summary>
        /// <param name="titreMouvementDocument">Objet du titre de mouvement de document</param>
        /// <param name="listeSociete">Liste des sociétés</param>
        /// <returns>Retourne l'objet de transport entre le titre de mouvement et le 
        /// titre de mouvement de la gestion commerciale</returns>
        public static InfosTitreMvtInterop TitreMouvementVersInfosTitreMvt(TitreMouvementDocument titreMouvementDocument, List<EntrepriseFacturante> listeSociete)
        {
            // Each interop address is created new and filled with only postal code, label, town,
            // country, name, first name and title. The phone, fax and e-mail fields that the other
            // method copies are not included.
            InfosTitreMvtInterop unInfosTitreMvt = new InfosTitreMvtInterop();
            TitreMouvementInterop unTitreMvt = new TitreMouvementInterop();
            AdresseInterop unLieuLivrAdresse = new AdresseInterop();
            AdresseInterop unTranspAdresse = new AdresseInterop();
            AdresseInterop unDestAdresse = new AdresseInterop();
            // The stored Id is carried over, and InfosTitreMvtVersTitreMouvement reuses it when
            // the title is built again.
            unTitreMvt.Id = titreMouvementDocument.TitreMouvement.Id;
            // TypeTitreMvtId is set both on the outer object and, further down, on the interop
            // title.
            unInfosTitreMvt.TypeTitreMvtId = titreMouvementDocument.TitreMouvement.TypeTitreMvtId;
            unInfosTitreMvt.EntrFiscId = titreMouvementDocument.TitreMouvement.EntrFiscId;

            // CodePostal maps back to Cp and Ville to Commune, the reverse of the mapping in the
            // other method.
            unLieuLivrAdresse.Cp = titreMouvementDocument.TitreMouvement.LieuLivrAdresse.CodePostal;
            unLieuLivrAdresse.Libelle = titreMouvementDocument.TitreMouvement.LieuLivrAdresse.Libelle;
            unLieuLivrAdresse.Commune = titreMouvementDocument.TitreMouvement.LieuLivrAdresse.Ville;
            unLieuLivrAdresse.Pays = titreMouvementDocument.TitreMouvement.LieuLivrAdresse.Pays;
            unLieuLivrAdresse.Nom = titreMouvementDocument.TitreMouvement.LieuLivrNom;
            unLieuLivrAdresse.Prenom = titreMouvementDocument.TitreMouvement.LieuLivrPrenom;
            unLieuLivrAdresse.Titre = titreMouvementDocument.TitreMouvement.LieuLivrTitre;
            unTitreMvt.LieuLivrAdresse = unLieuLivrAdresse;

            unDestAdresse.Cp = titreMouvementDocument.TitreMouvement.DestAdresse.CodePostal;
            unDestAdresse.Libelle = titreMouvementDocument.TitreMouvement.DestAdresse.Libelle;
            unDestAdresse.Commune = titreMouvementDocument.TitreMouvement.DestAdresse.Ville;
            unDestAdresse.Pays = titreMouvementDocument.TitreMouvement.DestAdresse.Pays;
            unDestAdresse.Nom = titreMouvementDocument.TitreMouvement.DestNom;
            unDestAdresse.Prenom = titreMouvementDocument.TitreMouvement.DestPrenom;
            unDestAdresse.Titre = titreMouvementDocument.TitreMouvement.DestTitre;
            unTitreMvt.DestAdresse = unDestAdresse;

            unTranspAdresse.Cp = titreMouvementDocument.TitreMouvement.TranspAdresse.CodePostal;
            unTranspAdresse.Libelle = titreMouvementDocument.TitreMouvement.TranspAdresse.Libelle;
            unTranspAdresse.Commune = titreMouvementDocument.TitreMouvement.TranspAdresse.Ville;
            unTranspAdresse.Pays = titreMouvementDocument.TitreMouvement.TranspAdresse.Pays;
            unTranspAdresse.Nom = titreMouvementDocument.TitreMouvement.TranspNom;
            unTranspAdresse.Prenom = titreMouvementDocument.TitreMouvement.TranspPrenom;
            unTranspAdresse.Titre = titreMouvementDocument.TitreMouvement.TranspTitre;
            unTitreMvt.TranspAdresse = unTranspAdresse;

            unTitreMvt.TypeTitreMvtId = titreMouvementDocument.TitreMouvement.TypeTitreMvtId;
            unTitreMvt.DtEnlev = titreMouvementDocument.TitreMouvement.DtEnlev;
            unTitreMvt.LieuDeDestination = titreMouvementDocument.TitreMouvement.LieuDeDestination;
            unTitreMvt.LieuDExpedition = titreMouvementDocument.TitreMouvement.LieuDExpedition;
            unTitreMvt.LieuDeDestinationVia = titreMouvementDocument.TitreMouvement.LieuDeDestinationVia;
            unTitreMvt.NumImmatriculation = titreMouvementDocument.TitreMouvement.NumImmatriculation;
            unTitreMvt.MoyenTransp = titreMouvementDocument.TitreMouvement.MoyenTransp;
            unTitreMvt.DureeTransp = titreMouvementDocument.TitreMouvement.DureeTransp;
            unTitreMvt.Volume = titreMouvementDocument.TitreMouvement.Volume;
            unTitreMvt.VolAlcPur = titreMouvementDocument.TitreMouvement.VolAlcPur;
            // RepreFisc is copied only when the title has a value; otherwise the interop default
            // stays.
            if (titreMouvementDocument.TitreMouvement.RepreFiscId.HasValue)
                unTitreMvt.RepreFisc = titreMouvementDocument.TitreMouvement.RepreFiscId.Value;
            unTitreMvt.DestNumTVA = titreMouvementDocument.TitreMouvement.DestNumTVA;
            unTitreMvt.TranspNumTVA = titreMouvementDocument.TitreMouvement.TranspNumTVA;
            unTitreMvt.DtApurement = titreMouvementDocument.TitreMouvement.DtApurement;
            unTitreMvt.LieuLivrNumAccise = titreMouvementDocument.TitreMouvement.LieuLivrNumAccise;
            unTitreMvt.LieuLivrNumTVA = titreMouvementDocument.TitreMouvement.LieuLivrNumTVA;
            unTitreMvt.TypeGarant = titreMouvementDocument.TitreMouvement.TypeGarant;

            // TypeDestination and UniteTransport are stored as text and converted to int with the
            // invariant culture. Empty text leaves the interop default, and non-numeric text makes
            // Convert.ToInt32 throw FormatException.
            if (!StringHelper.IsNullOrEmpty(titreMouvementDocument.TitreMouvement.TypeDestination))
                unTitreMvt.TypeDestination = Convert.ToInt32(titreMouvementDocument.TitreMouvement.TypeDestination, CultureInfo.InvariantCulture);
            unTitreMvt.ModeTransport = titreMouvementDocument.TitreMouvement.ModeTransport;
            unTitreMvt.OrganTransport = titreMouvementDocument.TitreMouvement.OrganTransport;

            if (!StringHelper.IsNullOrEmpty(titreMouvementDocument.TitreMouvement.UniteTransport))
                unTitreMvt.UniteTransport = Convert.ToInt32(titreMouvementDocument.TitreMouvement.UniteTransport, CultureInfo.InvariantCulture);

            // DocumentTransformation rebuilds the document part, which is then adjusted below.
            unInfosTitreMvt.DocumentInterop = DocumentTransformation.DocumentVersDocumentInterop(titreMouvementDocument.Document);
            // SocieteCode is the Dossier code of the document's company, or null when that company
            // is not in listeSociete.
            unInfosTitreMvt.DocumentInterop.SocieteCode = listeSociete.FirstOrDefault(s => GuidHelper.IsEqual(s.Id, titreMouvementDocument.Document.SocieteId))?.Dossier.Code;
            // SocieteDestinationId is always reset to Empty, whatever the rebuilt document held.
            unInfosTitreMvt.DocumentInterop.SocieteDestinationId = Guid.Empty;
            unInfosTitreMvt.TitreMouvementInterop = unTitreMvt;
            return unInfosTitreMvt;
        }
    }
}
