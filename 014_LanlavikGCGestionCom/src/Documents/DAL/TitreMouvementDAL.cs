/*
 * Reads and writes movement titles held across GCComptaMat.TitreMvt, its GCGestCom.TitreMvt
 * companion row, detail rows, manipulation rows and postal addresses, with most queries limited to
 * the domain from GCService.RenvoyerDomaine. Loading fills the header through
 * RenseignerTitreMouvement, then loads addresses, the linked document id, the details and their
 * manipulations. Saving writes the addresses first, then the header, then replaces the companion
 * row, then inserts each detail; each detail adds its manipulations, links its MvtComptaMatDetail
 * and may stamp a customs counter. Each method opens a GCDataAccessSession on a BusinessResult and
 * calls Complete only while that result is successful. Removal either deletes rows or sets
 * EstAnnule to 1.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.DAL;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Documents.DAL
{
    /// <summary>
    /// Classe de DAL pour la table Titre Mouvement des tables Paramètre et Titre
    /// </summary>
    public static class TitreMouvementDAL
    {
        /// <summary>
        /// Loads one active title (EstAnnule 0 or NULL) of the current domain by id. It also loads
        /// the title's optional addresses, the id of the document reached through its details, the
        /// details themselves and each detail's manipulation codes. When no header row matches,
        /// Value stays null, none of the follow-up loads run and the result is still successful, so
        /// callers must test Value as well as IsSuccess. The first failed follow-up returns at
        /// once, and the session is disposed without Complete.
        /// </summary>
        public static BusinessResult<TitreMouvement> ChargerTitreMouvementSuivantId(Guid titreMvtId)
        {
            BusinessResult<TitreMouvement> titreMouvementBR = new BusinessResult<TitreMouvement>();
            // The session receives titreMouvementBR and every command below goes through it;
            // Complete is called only at the end, and only when the merged result is still
            // successful.
            using (GCDataAccessSession gcSession = new GCDataAccessSession(titreMouvementBR, typeof(TitreMouvementDAL)))
            {
                StringBuilder sb = new StringBuilder();
                // The reader fetches columns by name, so the order here does not matter. Every
                // alias, such as DestTitreCode or TranspTitreId, must match the name read in
                // RenseignerTitreMouvement.
                sb.Append("SELECT C.Id, TypeTitreMvtId, DestAdresseId, ");
                sb.Append("LieuLivrAdresseId , TranspAdresseId , Certificat1 , Certificat2 , Certificat3 , DtApurement , DtEnlev , ");
                sb.Append("DureeTransp , DureeTranspType , HeureEnlev , LieuDeDestination , LieuDeDestinationVia , LieuDExpedition , ");
                sb.Append("NrAchat , NrBordereau , NrImmat , VolAlcPur , Volume , TypeTitreMvtSpecifique , ModeTransport , ");
                sb.Append("ModeTranspInfosCompl, TypeGarant , OrganTransport , UniteTransport , TypeDestination , LieuLivrTitre , ");
                sb.Append("LieuLivrNom , LieuLivrPrenom , LieuLivrNrAccise , LieuLivrNrTVA , DestTitre , DestNom , DestPrenom , ");
                sb.Append("DestNrAccise , DestNrTVA , TranspTitre , TranspNom , TranspPrenom , TranspNrTVA , NrTitreMvt , MoyenTransp , ");
                sb.Append("OrigineExpe , NrDocument , EntrFiscId, G.AutoriteCompId, G.BureauDouaneId, G.RepreFiscalId, G.NrBureauDouane, ");
                sb.Append("EstClientCEE, DtDocument, NrProcSecours, NrCRA, EstEnlevPropriete, LieuExpeNrAccise, ExpediteurNrAccise, NumUT, NumEORI, ");
                sb.Append("TitreDest.Code as DestTitreCode, TitreDest.Id as DestTitreId, TitreTrans.Code as TranspTitreCode, TitreTrans.Id as TranspTitreId, ");
                sb.Append("TitreLivr.Code as LieuLivrTitreCode, TitreLivr.Id as LieuLivrTitreId ");
                sb.Append("FROM GCComptaMat.TitreMvt as C ");
                // This is an INNER JOIN, so a header with no GCGestCom.TitreMvt row for the same
                // domain and id is not found at all. AjouterTitreMouvement and
                // ModifierTitreMouvement both rewrite that companion row through
                // AjouterTitreMouvementTiers.
                sb.Append("INNER JOIN GCGestCom.TitreMvt as G ON C.DomaineId = G.DomaineId and C.Id = G.TitreMvtId ");
                
                //Code GC.Gestion.Commerciale 16/05/2013 pour l'alimentation du Payload
                sb.Append("LEFT JOIN CFGIP.VueTitre TitreDest on TitreDest.DomaineId = C.DomaineId AND TitreDest.Libelle = C.DestTitre ");
                // Each VueTitre join matches on the stored label text (Libelle equals DestTitre,
                // TranspTitre or LieuLivrTitre), not on an id. When no label matches, the code and
                // id columns come back NULL and are read as null and Guid.Empty. If several
                // VueTitre rows share a label, the header row is repeated and only the first one
                // is read below.
                sb.Append("LEFT JOIN CFGIP.VueTitre TitreTrans on TitreTrans.DomaineId = C.DomaineId AND TitreTrans.Libelle = C.TranspTitre ");
                sb.Append("LEFT JOIN CFGIP.VueTitre TitreLivr on TitreLivr.DomaineId = C.DomaineId AND TitreLivr.Libelle = C.LieuLivrTitre ");

				// Both 0 and NULL in EstAnnule count as not cancelled. A title flagged by
				// AnnulerTitreMouvement (EstAnnule = 1) therefore loads as not found.
				sb.Append("WHERE C.DomaineId = @DOMAINEID and C.Id=@TITREMVTID and (EstAnnule = 0 or EstAnnule is null) ");

                using (DataAccessCommand command = gcSession.CreateSqlCommand(sb.ToString()))
                {

                    // The parameter names come from the ParametresSQL constant classes and must
                    // equal the @DOMAINEID and @TITREMVTID placeholders in the text. The domain
                    // comes from GCService.RenvoyerDomaine, not from the caller.
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    command.SetParam(ParametresSQLDocument.TitreMouvement.TitreMvtId.ParameterName, titreMvtId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // At most one header row becomes an object; any further rows produced by
                        // the VueTitre joins are ignored.
                        if (reader.Read())
                        {
                            titreMouvementBR.Value = RenseignerTitreMouvement(reader);
                        }
                    }
                }

                // Nothing more is loaded for an unknown or cancelled id, so the method returns a
                // successful result with a null Value.
                if (titreMouvementBR.Value != null)
                {
                    // An empty address id means there is no address row, so the matching address
                    // property is left unset. AdresseDAL.Charger reports into titreMouvementBR,
                    // and the result is first tested only after the document id has been merged.
                    if (!titreMouvementBR.Value.TranspAdresseId.IsNullOrEmpty())
                    {
                        titreMouvementBR.Value.TranspAdresse = AdresseDAL.Charger(titreMouvementBR.Value.TranspAdresseId, titreMouvementBR);
                    }

                    if (!titreMouvementBR.Value.LieuLivrAdresseId.IsNullOrEmpty())
                    {
                        titreMouvementBR.Value.LieuLivrAdresse = AdresseDAL.Charger(titreMouvementBR.Value.LieuLivrAdresseId, titreMouvementBR);
                    }

                    if (!titreMouvementBR.Value.DestAdresseId.IsNullOrEmpty())
                    {
                        titreMouvementBR.Value.DestAdresse = AdresseDAL.Charger(titreMouvementBR.Value.DestAdresseId, titreMouvementBR);
                    }

                    // The document id is found through the chain Document, DocDetail,
                    // MvtComptaMatDetail, TitreMvtDetail, TitreMvt. It is Guid.Empty when none of
                    // the title's details is linked to a document line.
                    BusinessResult<Guid> documentIdBr = DonnerDocumentIdSuivantTitreMvt(titreMouvementBR.Value.Id);
                    titreMouvementBR.Merge(documentIdBr);
                    // Returning here skips Complete. The header object is still returned inside
                    // the failed result, but its Details list has not been filled.
                    if (!titreMouvementBR.IsSuccess)
                    {
                        return titreMouvementBR;
                    }

                    titreMouvementBR.Value.DocumentId = documentIdBr.Value;
                    // Only detail rows with TD.EstAnnule = 0 are read. The MvtComptaMat join
                    // carries mcm.EstAnnule = 0 in its ON clause, and the WHERE requires
                    // mcm.EstAnnule IS NOT null. Together these keep only details whose
                    // MvtComptaMatDetail belongs to a non-cancelled MvtComptaMat, so unlinked
                    // details are dropped. Volume and EntrFiscId come from MvtComptaMatDetail, not
                    // TitreMvtDetail, and a movement line with several DocDetail rows yields one
                    // row per DocDetail.
                    using (DataAccessCommand command = gcSession.CreateSqlCommand(" SELECT TD.Id , TD.CountryId , TitreMvtId , NomenUE , DescriptionCommerciale , CodeProduitAccise , TD.Quantite , TypeColis , NbColis , PoidsBrut , PoidsNet , TD.Degre , Unite , ZoneViticole , CodeComplementaire , MarqueFiscale, TD.VinAlcId, MD.Volume, MD.Id as MvtComptaMatDetailId, CategProduitVinicole, DesignationCommerciale, AutresInformations, MD.EntrFiscId, DD.DepotOrigineId, IndicationOrigine, DD.Id as DocDetailId, MD.ProduitId FROM GCComptaMat.TitreMvtDetail as TD "
                        + " LEFT JOIN GCComptaMat.MvtComptaMatDetail as MD ON TD.DomaineId=MD.DomaineId AND TD.Id = MD.TitreMvtDetailId "
                        + " LEFT JOIN GCComptaMat.MvtComptaMat mcm ON mcm.DomaineId = MD.DomaineId AND mcm.Id = MD.MvtComptaMatId AND mcm.EstAnnule = 0 "
                        + " LEFT JOIN GCGestCom.DocDetail as DD on DD.DomaineId=MD.DomaineId AND DD.MvtComptaMatDetailId = MD.Id "
						+ " WHERE TD.DomaineId=@DOMAINEID AND TitreMvtId=@TITREMVTID And TD.EstAnnule = 0 AND mcm.EstAnnule IS NOT null"))
                    {
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                        command.SetParam(ParametresSQLDocument.TitreMouvement.TitreMvtId.ParameterName, titreMvtId);

                        using (DataAccessReaderResult reader = command.ExecuteReader())
                        {
                            // Each row becomes a detail appended to Details, in the order the
                            // server returns them, since the query has no ORDER BY.
                            while (reader.Read())
                            {
                                titreMouvementBR.Value.Details.Add(RenseignerTitreMouvementDetail(reader));
                            }
                        }
                    }

                    // Manipulation codes are loaded with one query per detail. The list is
                    // assigned even when it is empty, so each detail processed before any failure
                    // gets a non-null Manipulation.
                    foreach (TitreMouvementDetail detail in titreMouvementBR.Value.Details)
                    {

                        BusinessResult<List<String>> manipulationBR = ChargerListeManipulationSuivantDetailId(detail.Id);
                        titreMouvementBR.Merge(manipulationBR);
                        if (!titreMouvementBR.IsSuccess)
                        {
                            return titreMouvementBR;
                        }

                        detail.Manipulation = manipulationBR.Value;
                    }
                }

                // A result that already failed during the address loads still reaches this point,
                // and the session is then left without Complete.
                if (titreMouvementBR.IsSuccess)
                {
                    gcSession.Complete();
                }
            }

            return titreMouvementBR;
        }

        /// <summary>
        /// Permet de donner le document suivant un titre de mouvement.
        /// </summary>
        /// <param name="titreMvtId"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public static Document DonnerDocumentSuivantTitreMvt(Guid titreMvtId, BusinessResult businessResult)
        {
            // Returns the full document linked to the title. It returns null when no detail of the
            // title is linked to a document line, or when businessResult holds or receives an
            // error. Errors from both the id lookup and DocumentDAL.Charger are merged into
            // businessResult.
            Requires.NotNull(businessResult, "businessResult");
            Document document = null;
            BusinessResult<Guid> br = DonnerDocumentIdSuivantTitreMvt(titreMvtId);
            businessResult.Merge(br);
            // IsSuccess also covers errors already present before the call, so a caller passing an
            // already failed result gets null without any document load.
            if (businessResult.IsSuccess && !br.Value.IsNullOrEmpty())
            {
                document = DocumentDAL.Charger(br.Value, businessResult);
            }
            return document;
        }

        /// <summary>
        /// Permet de charger l'ID du document suivant un titre de mouvement.
        /// </summary>
        /// <param name="titreMvtId"></param>
        /// <returns></returns>
        private static BusinessResult<Guid> DonnerDocumentIdSuivantTitreMvt(Guid titreMvtId)
        {
            // Value starts as the default Guid, which is Guid.Empty, and stays so when no document
            // line links to the title; callers treat Empty as no document.
            BusinessResult<Guid> documentIdBR = new BusinessResult<Guid>();
            using (GCDataAccessSession gcSession = new GCDataAccessSession(documentIdBR, typeof(TitreMouvementDAL)))
            {
                // No EstAnnule test is applied here, so cancelled details or titles still lead to
                // their document. The joins produce one row per linked detail line.
                using (DataAccessCommand command = gcSession.CreateSqlCommand(" select D.Id from GCGestCom.Document as D "
                    + " INNER JOIN GCGestCom.DocDetail as DD ON DD.DomaineId=D.DomaineId AND DD.DocumentId = D.Id "
                    + " INNER JOIN GCComptaMat.MvtComptaMatDetail as MD ON MD.DomaineId=DD.DomaineId AND MD.Id = DD.MvtComptaMatDetailId "
                    + " INNER JOIN GCComptaMat.TitreMvtDetail as TD ON TD.DomaineId=MD.DomaineId AND MD.TitreMvtDetailId = TD.Id "
                    + " INNER JOIN GCComptaMat.TitreMvt as T ON TD.DomaineId=T.DomaineId AND T.Id = TD.TitreMvtId "
                    + " WHERE D.DomaineId=@DOMAINEID AND T.Id=@TITREMVTID "))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    command.SetParam(ParametresSQLDocument.TitreMouvement.TitreMvtId.ParameterName, titreMvtId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // The loop keeps the id from the last row read. When the title's details
                        // point to lines of different documents, which one is returned depends on
                        // server row order, because the query has no ORDER BY.
                        while (reader.Read())
                        {
                            documentIdBR.Value = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "Id", System.Guid.Empty);
                        }
                    }
                }

                if (documentIdBR.IsSuccess)
                {
                    gcSession.Complete();
                }
            }
            return documentIdBR;
        }

        /// <summary>
        /// Returns the id of one DocDetail whose MvtComptaMatDetail is linked to the given title
        /// detail, or Guid.Empty when there is none. With several matching DocDetail rows, TOP 1
        /// without ORDER BY leaves the choice to the server. Errors are recorded in the caller's
        /// br.
        /// </summary>
        public static Guid DonnerDocDetailIdSuivantTitreMvtDetail(Guid titreMvtDetailId, BusinessResult br)
        {
            Requires.NotNull(br, "br");

            Guid docDetailId = Guid.Empty;

            using (GCDataAccessSession gcSession = new GCDataAccessSession(br, typeof(TitreMouvementDAL)))
            {
                using (DataAccessCommand command = gcSession.CreateSqlCommand(" SELECT TOP 1 DD.Id FROM GCGestCom.DocDetail DD "
                                                                            + " INNER JOIN GCComptaMat.MvtComptaMatDetail MD ON MD.DomaineId=DD.DomaineId AND MD.Id = DD.MvtComptaMatDetailId "
                                                                            + " WHERE DD.DomaineId=@DOMAINEID AND MD.TitreMvtDetailId=@ID"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    // The generic Commun.Id parameter name carries the detail id, so it must match
                    // the @ID placeholder.
                    command.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, titreMvtDetailId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            docDetailId = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "Id", System.Guid.Empty);
                        }
                    }
                }

                // Complete depends on the caller's br as a whole. A result that had failed before
                // this call therefore leaves the session uncompleted, even if the query itself
                // ran.
                if (br.IsSuccess)
                {
                    gcSession.Complete();
                }
            }

            return docDetailId;
        }

        /// <summary>
        /// Enregistrement d'un titre de mouvement
        /// </summary>
        /// <param name="titreMouvement"></param>
        /// <returns></returns>
        public static BusinessResult<Guid> AjouterTitreMouvement(TitreMouvement titreMouvement)
        {
            // Inserts a new title in this order: the three addresses, the GCComptaMat header, the
            // GCGestCom companion row, then the details whose fiscal entity matches the header.
            // Value holds the title id on success. The passed object is changed in place: empty
            // addresses may be created, address ids and a new Id may be filled in, and each saved
            // detail gets a new Id and its TitreMvtId.
            Requires.NotNull(titreMouvement, "titreMouvement");

            // Value stays Guid.Empty until the header INSERT has run, so a failure before that
            // point returns Empty.
            BusinessResult<Guid> br = new BusinessResult<Guid>() { Value = Guid.Empty };

            Guid idLieuLivr, idDest, idTransp;

            using (GCDataAccessSession gcSession = new GCDataAccessSession(br, typeof(TitreMouvementDAL)))
            {
                // A missing address is replaced by an empty AdressePostale before saving. This way
                // each of the three address ids in the header refers to a saved address row, even
                // when the caller supplied none. The addresses are saved before the INSERT because
                // the header stores their ids.
                if (titreMouvement.LieuLivrAdresse == null)
                {
                    titreMouvement.LieuLivrAdresse = new GC.Common.AdressePostale();
                }

                // Sauver hands back the saved row's id through the out parameter, and the id is
                // copied onto the title right away.
                AdresseDAL.Sauver(titreMouvement.LieuLivrAdresse, out idLieuLivr, br);
                titreMouvement.LieuLivrAdresseId = idLieuLivr;

                if (titreMouvement.DestAdresse == null)
                {
                    titreMouvement.DestAdresse = new GC.Common.AdressePostale();
                }

                AdresseDAL.Sauver(titreMouvement.DestAdresse, out idDest, br);
                titreMouvement.DestAdresseId = idDest;

                if (titreMouvement.TranspAdresse == null)
                {
                    titreMouvement.TranspAdresse = new GC.Common.AdressePostale();
                }

                AdresseDAL.Sauver(titreMouvement.TranspAdresse, out idTransp, br);
                titreMouvement.TranspAdresseId = idTransp;

                using (DataAccessCommand command = gcSession.CreateSqlCommand("INSERT INTO GCComptaMat.TitreMvt "
                   + "( Id,TypeTitreMvtId,DestAdresseId,LieuLivrAdresseId,DomaineId,TranspAdresseId,Certificat1,Certificat2,Certificat3,DtEnlev,DureeTransp,DureeTranspType,HeureEnlev,LieuDeDestination,LieuDeDestinationVia,LieuDExpedition,NrAchat,NrBordereau,NrImmat,VolAlcPur,Volume,TypeTitreMvtSpecifique,ModeTransport,ModeTranspInfosCompl,TypeGarant,OrganTransport,UniteTransport,TypeDestination,LieuLivrNom,LieuLivrPrenom,LieuLivrNrAccise,LieuLivrNrTVA,DestNom,DestPrenom,DestNrAccise,DestNrTVA,TranspNom,TranspPrenom,TranspNrTVA,NrTitreMvt,MoyenTransp,LieuLivrTitre,DestTitre,TranspTitre,OrigineExpe, NrDocument, EntrFiscId, EstClientCEE, DtDocument, NrProcSecours, NrCRA, EstEnlevPropriete, LieuExpeNrAccise, ExpediteurNrAccise, NumUT, NumEORI ) "
                   + " VALUES (@TITREMVTID,@TYPETITREMVTID,@DESTADRESSEID,@LIEULIVRADRESSEID,@DOMAINEID,@TRANSPADRESSEID,@CERTIFICAT1,@CERTIFICAT2,@CERTIFICAT3,@DTENLEV,@DUREETRANSP,@DUREETRANSPTYPE,@HEUREENLEV,@LIEUDEDESTINATION,@LIEUDEDESTINATIONVIA,@LIEUDEXPEDITION,@NRACHAT,@NRBORDEREAU,@NRIMMAT,@VOLALCPUR,@VOLUME,@TYPETITREMVTSPECIFIQUE,@MODETRANSPORT,@MODETRANSPINFOSCOMPL,@TYPEGARANT,@ORGANTRANSPORT,@UNITETRANSPORT,@TYPEDESTINATION,@LIEULIVRNOM,@LIEULIVRPRENOM,@LIEULIVRNRACCISE,@LIEULIVRNRTVA,@DESTNOM,@DESTPRENOM,@DESTNRACCISE,@DESTNRTVA,@TRANSPNOM,@TRANSPPRENOM,@TRANSPNRTVA,@NRTITREMVT,@MOYENTRANSP,@LIEULIVRTITRE,@DESTTITRE,@TRANSPTITRE,@ORIGINEEXPE, @NRDOCUMENT, @ENTRFISCID, @ESTCLIENTCEE, @DTDOCUMENT, @NRPROCSECOURS, @NRCRA, @ESTENLEVPROPRIETE, @LIEUEXPENRACCISE, @EXPEDITEURNRACCISE, @NUMUT, @NUMEORI ) "))
                {
                    // An id supplied by the caller is kept, and only an empty Guid is replaced by
                    // a new one. The id is written back onto the object, which the detail loop
                    // below uses as the parent key.
                    if (titreMouvement.Id.IsNullOrEmpty())
                    {
                        titreMouvement.Id = Guid.NewGuid();
                    }
                    // RenseignerParametre is shared with the UPDATE in ModifierTitreMouvement. A
                    // column added to either statement needs its parameter filled there and its
                    // placeholder written in the SQL text.
                    RenseignerParametre(command, titreMouvement);

                    command.ExecuteNonQuery();
                    br.Value = titreMouvement.Id;
                }

                // Modification des tiers
                br.Merge(SupprimerTitreMouvementTiers(titreMouvement));
                if (!br.IsSuccess)
                {
                    return br;
                }

                // The companion row is deleted just before this insert, so the insert does not add
                // a second row for a TitreMvtId that already had one. For a brand new title, the
                // delete simply affects nothing.
                br.Merge(AjouterTitreMouvementTiers(titreMouvement));
                if (!br.IsSuccess)
                {
                    return br;
                }

                // Only details whose EntrFiscId equals the header's are saved; the others are
                // skipped without an error. Example: a header with fiscal entity A and details A,
                // A and B gives two TitreMvtDetail rows, while the B detail keeps its old Id and
                // TitreMvtId.
                foreach (TitreMouvementDetail detail in titreMouvement.Details)
                {
                    if (detail.EntrFiscId.IsEqual(titreMouvement.EntrFiscId))
                    {
                        // TitreMvtId must be set before the insert, because
                        // RenseignerParametreDetail writes it as the detail's parent key.
                        detail.TitreMvtId = titreMouvement.Id;
                        br.Merge(AjouterTitreMouvementDetail(detail));
                        if (!br.IsSuccess)
                        {
                            return br;
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    gcSession.Complete();
                }
            }
            return br;
        }

        /// <summary>
        /// Ajouter les détails (vin alc) du titre de mouvement dans la base de données, en mettant à jour le produitId des MvtComptaMatDetail
        /// </summary>
        /// <param name="titreMouvementDetail"></param>
        /// <returns></returns>
        private static BusinessResult AjouterTitreMouvementDetail(TitreMouvementDetail titreMouvementDetail)
        {
            // Inserts one detail row and its manipulation rows, then links the detail to its
            // MvtComptaMatDetail, and that link step may assign a customs counter. It stops at the
            // first failed manipulation insert without calling Complete.
            BusinessResult br = new BusinessResult();

            using (GCDataAccessSession gcSession = new GCDataAccessSession(br, typeof(TitreMouvementDAL)))
            {
                using (DataAccessCommand command = gcSession.CreateSqlCommand("INSERT INTO GCComptaMat.TitreMvtDetail "
                                    + " ( Id,DomaineId,CountryId,TitreMvtId,NomenUE,DescriptionCommerciale,CodeProduitAccise,Quantite,TypeColis,NbColis,PoidsBrut,PoidsNet,Degre,Unite,ZoneViticole,CodeComplementaire,MarqueFiscale,VinAlcId, Volume, CategProduitVinicole, DesignationCommerciale, AutresInformations, IndicationOrigine ) "
                                    + " VALUES (@TITREMVTDETAILID, @DOMAINEID, @PAYSID, @TITREMVTID, @NOMENUE, @DESCCOMMERCIALE, @CODEPRODUITACCISE, @QUANTITE, @TYPECOL, @NBCOL, @POIDSB, @POIDSN, @DEGRE, @UNITE, @ZONEVITI, @CODECOMPL, @MARFISC, @VINALCID, @VOLUME, @CATEGPRODUITVINICOLE, @DESIGNATIONCOMMERCIALE, @AUTRESINFORMATIONS, @INDICATIONORIGINE) "))
                {
                    // A fresh Id is generated on every call, overwriting any Id already on the
                    // object. Reloading a saved title therefore returns detail ids that differ
                    // from those it had before the save. The manipulation rows and the
                    // movement-line link below both use this new Id.
                    titreMouvementDetail.Id = Guid.NewGuid();
                    RenseignerParametreDetail(command, titreMouvementDetail);

                    command.ExecuteNonQuery();
                }

                // A null Manipulation list adds nothing. Each code in the list becomes one
                // TitreMvtDetailManip row, so a code listed twice is inserted twice.
                if (titreMouvementDetail.Manipulation != null)
                {
                    foreach (String manipulation in titreMouvementDetail.Manipulation)
                    {

                        br.Merge(AjouterManipulation(titreMouvementDetail.Id, manipulation));
                        if (!br.IsSuccess)
                            return br;
                    }
                }

                // The link is made only after the detail row exists, because the UPDATE stores
                // this detail's new Id on the MvtComptaMatDetail row.
                br.Merge(RelierTitreMvtDetailMvtComptaMatDetail(titreMouvementDetail.Id, titreMouvementDetail.MvtComptaMatDetailId));

                if (br.IsSuccess)
                {
                    gcSession.Complete();
                }
            }
            return br;

        }

        /// <summary>
        /// Relier les détails des titres de mouvement aux détails des MvtComptaMat correspondant
        /// </summary>
        /// <param name="titreMouvementDetailId"></param>
        /// <param name="mvtComptaMatDetailId"></param>
        /// <returns></returns>
        private static BusinessResult RelierTitreMvtDetailMvtComptaMatDetail(Guid titreMouvementDetailId, Guid mvtComptaMatDetailId)
        {
            // Stores the title detail id on the given MvtComptaMatDetail row, then asks
            // InscrireCompteurDouane to number the line when needed. With an empty
            // mvtComptaMatDetailId no UPDATE runs. InscrireCompteurDouane is still called, but it
            // returns at once for an empty id.
            BusinessResult br = new BusinessResult();

            if (!mvtComptaMatDetailId.IsNullOrEmpty())
            {

                using (GCDataAccessSession gcSession = new GCDataAccessSession(br, typeof(TitreMouvementDAL)))
                {
                    using (DataAccessCommand command = gcSession.CreateSqlCommand(" UPDATE GCComptaMat.MvtComptaMatDetail Set TitreMvtDetailId = @TITREMVTDETAILID "
                        + " WHERE DomaineId=@DOMAINEID AND Id = @MVTCOMPTAMATDETAILID "))
                    {
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                        command.SetParam(ParametresSQLDocument.TitreMouvement.TitreMvtDetailId.ParameterName, titreMouvementDetailId);

                        command.SetParam(ParametresSQLDocument.TitreMvtDetail.MvtComptaMatDetailId.ParameterName, mvtComptaMatDetailId);

                        command.ExecuteNonQuery();
                    }

                    if (br.IsSuccess)
                    {
                        gcSession.Complete();
                    }
                }
            }

            // The counter step must follow the UPDATE: InscrireCompteurDouane reads
            // MD.TitreMvtDetailId back and does nothing while that value is empty.
            if (br.IsSuccess)
            {
                br.Merge(InscrireCompteurDouane(mvtComptaMatDetailId));
            }

            return br;
        }

        //Regroupement des appels pour utilisation ailleurs lors de l'édition
        //=======================================================================
        /// <summary>
        /// Mettre à jour le compteur de douane du mouvement de compta mat détail, s'il s'agit pour un document exporté par exemple.
        /// Même appel dans Reeditable: InscrireCompteurDouaneSiBesoins
        /// </summary>
        /// <param name="mvtComptaMatDetailId"></param>
        /// <returns></returns>
        public static BusinessResult InscrireCompteurDouane(Guid mvtComptaMatDetailId)
        {
            // Gives a MvtComptaMatDetail row its customs counter when it has none yet. It reads
            // the fiscal entity, campaign, register and document type of the document holding the
            // movement line. It writes the next counter from
            // MvtComptaMatDAL.RenvoyerEtIncrementeCompteurDouane only when every condition below
            // holds. The method is public so other editing code can run the same step, and an
            // empty id returns an empty successful result.
            BusinessResult br = new BusinessResult();

            // Every value starts empty or false. When the query finds no row, for a line not on
            // any document, the condition below fails and nothing is written.
            Guid entrFiscId = Guid.Empty, campagneId = Guid.Empty, titreMvtDetailId = Guid.Empty;
            string typeDocument = string.Empty, registreId = string.Empty; bool sansCompteurDouane = false;

            if (!mvtComptaMatDetailId.IsNullOrEmpty())
            {
                using (GCDataAccessSession gcSession = new GCDataAccessSession(br, typeof(TitreMouvementDAL)))
                {

                    // The GROUP BY merges repeated rows when the movement line appears on several
                    // DocDetail rows with the same grouped values. If those rows differ in any
                    // grouped column, several rows come back and only the first is read.
                    using (DataAccessCommand command = gcSession.CreateSqlCommand(" SELECT EntrFiscId, CampagneId, RegistreId, TypeDocument, CompteurDouane, MD.TitreMvtDetailId"
                                                                            + " FROM GCComptaMat.MvtComptaMatDetail as MD"
                                                                            + " INNER JOIN GCGestCom.DocDetail as DD ON DD.DomaineId=MD.DomaineId AND DD.MvtComptaMatDetailId = MD.Id"
                                                                            + " INNER JOIN GCGestCom.Document as D ON DD.DomaineId=D.DomaineId AND D.Id = DD.DocumentId"
                                                                            + " WHERE MD.DomaineId=@DOMAINEID AND MD.Id = @MVTCOMPTAMATDETAILID"
                                                                            + " GROUP BY EntrFiscId, CampagneId, RegistreId, TypeDocument, CompteurDouane, MD.TitreMvtDetailId"))
                    {
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                        command.SetParam(ParametresSQLDocument.TitreMvtDetail.MvtComptaMatDetailId.ParameterName, mvtComptaMatDetailId);

                        command.ExecuteNonQuery();

                        using (DataAccessReaderResult reader = command.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                entrFiscId = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "EntrFiscId", System.Guid.Empty);
                                campagneId = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "CampagneId", System.Guid.Empty);
                                registreId = LectureEtConversionDonnees.LitDataReader<String>(reader, "RegistreId", null);
                                typeDocument = LectureEtConversionDonnees.LitDataReader<String>(reader, "TypeDocument", null);
                                // sansCompteurDouane is true when CompteurDouane is 0 or NULL,
                                // since NULL is read as 0. Example: a line already numbered 17
                                // gives false, so it keeps 17 and the fiscal entity's counter is
                                // not advanced again.
                                sansCompteurDouane = LectureEtConversionDonnees.LitDataReader<int>(reader, "CompteurDouane", 0) == 0;
                                titreMvtDetailId = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "TitreMvtDetailId", System.Guid.Empty);
                            }
                        }

                    }
                    
                    // Numbering needs all of the following: an unnumbered line; a document type
                    // that is set and differs, case-insensitively, from the four export and EU
                    // shipment types; and a non-empty fiscal entity, campaign, register and linked
                    // title detail. Example: an Exportation document never receives a counter
                    // here, whatever its other values.
                    if (  sansCompteurDouane
                        && !typeDocument.IsNullOrEmpty()
                        && !typeDocument.Equals(DocumentCst.TypeDocumentEnum.Exportation.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                        && !typeDocument.Equals(DocumentCst.TypeDocumentEnum.ExportationUE.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                        && !typeDocument.Equals(DocumentCst.TypeDocumentEnum.ExpeditionReceptionDestUE.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                        && !typeDocument.Equals(DocumentCst.TypeDocumentEnum.ExpeditionReceptionDestUEAvecAcq.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                        && !entrFiscId.IsNullOrEmpty()
                        && !campagneId.IsNullOrEmpty()
                        && !registreId.IsNullOrEmpty()
                        && !titreMvtDetailId.IsNullOrEmpty())
                    {
                        // Calcul du compteurDouane à partir du compteur de l'EntrFisc _ Incrementé dans la même méthode,
                        int compteurDouane = MvtComptaMatDAL.RenvoyerEtIncrementeCompteurDouane(entrFiscId, campagneId, registreId, br);
                        // RenvoyerEtIncrementeCompteurDouane both returns the counter and advances
                        // it. On failure, the method returns before writing anything, and the
                        // session is left without Complete.
                        if (!br.IsSuccess)
                        {
                            return br;
                        }

                        // The counter is written onto the movement line itself. This makes
                        // sansCompteurDouane false on any later call, so repeated calls do not
                        // renumber the line.
                        using (DataAccessCommand command = gcSession.CreateSqlCommand(" UPDATE GCComptaMat.MvtComptaMatDetail Set CompteurDouane = @COMPTEURDOUANE "
                            + " WHERE DomaineId=@DOMAINEID AND Id = @MVTCOMPTAMATDETAILID "))
                        {
                            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                            command.SetParam(ParametresSQLDocument.TitreMvtDetail.MvtComptaMatDetailId.ParameterName, mvtComptaMatDetailId);
                            command.SetParam(ParametresSQLDeclarations.MvtComptaMatDetail.CompteurDouane.ParameterName, compteurDouane);
                            command.ExecuteNonQuery();
                        }
                    }

                    if (br.IsSuccess)
                    {
                        gcSession.Complete();
                    }
                }
            }

            return br;
        }
        //=======================================================================
        // Fin de la fonction appelée par l'Edition
        //=======================================================================

        /// <summary>
        /// Ajouter le tiers du titre de mouvement dans la base de données
        /// </summary>
        /// <param name="titreMouvement"></param>
        /// <returns></returns>
        private static BusinessResult AjouterTitreMouvementTiers(TitreMouvement titreMouvement)
        {
            // Inserts the GCGestCom.TitreMvt companion row, which holds the customs office, the
            // fiscal representative and the competent authority of the title. Callers first delete
            // any existing row through SupprimerTitreMouvementTiers.
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession gcSession = new GCDataAccessSession(br, typeof(TitreMouvementDAL)))
            {
                using (DataAccessCommand command = gcSession.CreateSqlCommand(" INSERT INTO GCGestCom.TitreMvt "
                                    + "(TitreMvtId, DomaineId, BureauDouaneId, RepreFiscalId, AutoriteCompId, NrBureauDouane) "
                                    + " VALUES (@TITREMVTID, @DOMAINEID, @BUREAUDOUANEID, @REPREFISCID, @AUTORITECOMPID, @NRBUREAUDOUANE) "))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.TitreMvtId.ParameterName, titreMouvement.Id));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));

                    // An authority id that is null or Guid.Empty is stored as NULL through a typed
                    // (Guid?)null. Example: AutoriteCompId equal to Guid.Empty gives a NULL
                    // column.
                    if (!titreMouvement.AutoriteCompId.IsNullOrEmpty())
                    {
                        command.SetParam(ParametresSQLDocument.TitreMouvement.AutoriteCompId.ParameterName, titreMouvement.AutoriteCompId.Value);
                    }
                    else
                    {
                        command.SetParam(ParametresSQLDocument.TitreMouvement.AutoriteCompId.ParameterName, (Guid?)null);
                    }

                    // BureauDouaneId and NrBureauDouane are passed as they are, without the
                    // empty-to-NULL step used for the two ids around them.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.BureauDouaneId.ParameterName, titreMouvement.BureauDouaneId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.NrBureauDouane.ParameterName, titreMouvement.NrBureauDouane));

                    // The same rule as for the authority applies: a null or empty representative
                    // id becomes NULL.
                    if (!titreMouvement.RepreFiscId.IsNullOrEmpty())
                    {
                        command.SetParam(ParametresSQLDocument.TitreMouvement.RepreFiscId.ParameterName, titreMouvement.RepreFiscId.Value);
                    }
                    else
                    {
                        command.SetParam(ParametresSQLDocument.TitreMouvement.RepreFiscId.ParameterName, (Guid?)null);
                    }

                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    gcSession.Complete();
                }
            }
            return br;
        }

        /// <summary>
        /// Saves the delivery and destination addresses unconditionally, and the transport address
        /// only when it is present; each returned id is copied onto the title. It returns at the
        /// first failure, so later addresses are not saved. Unlike AjouterTitreMouvement, no empty
        /// address object is created here. When TranspAdresse is null, TranspAdresseId keeps
        /// whatever value it already had, and the UPDATE writes that value unchanged.
        /// </summary>
        private static BusinessResult ModifierTitreMouvementAdresse(TitreMouvement titreMouvement)
        {
            BusinessResult br = new BusinessResult();

            Guid idLieuLivr;
            AdresseDAL.Sauver(titreMouvement.LieuLivrAdresse, out idLieuLivr, br);
            if (!br.IsSuccess)
            {
                return br;
            }
            titreMouvement.LieuLivrAdresseId = idLieuLivr;

            Guid idDest;
            AdresseDAL.Sauver(titreMouvement.DestAdresse, out idDest, br);
            if (!br.IsSuccess)
            {
                return br;
            }
            titreMouvement.DestAdresseId = idDest;

            Guid idTransp;
            if (titreMouvement.TranspAdresse != null)
            {
                AdresseDAL.Sauver(titreMouvement.TranspAdresse, out idTransp, br);
                if (!br.IsSuccess)
                {
                    return br;
                }
                titreMouvement.TranspAdresseId = idTransp;
            }
            return br;
        }

        /// <summary>
        /// Modifier un titre de mouvement
        /// </summary>
        /// <param name="titreMouvement"></param>
        /// <returns></returns>
        internal static BusinessResult ModifierTitreMouvement(TitreMouvement titreMouvement)
        {
            // Rewrites an existing active title in this order: check the accounting movement
            // state, save the addresses, update the header, replace the companion row, then delete
            // and reinsert every detail. A null title throws ArgumentNullException. A title with
            // no details returns success without writing anything, header included.
            BusinessResult br = new BusinessResult();

            if (titreMouvement == null)
            {
                throw new ArgumentNullException("titreMouvement");
            }
            if (titreMouvement.Details.IsNullOrEmpty())
            {
                return br;
            }

            using (GCDataAccessSession gcSession = new GCDataAccessSession(br, typeof(TitreMouvementDAL)))
            {
                // Only the movement line linked to the first detail is looked up. When one exists,
                // DeterminerEtatMvt is called on its movement. Its return value is not used here;
                // only errors it adds to br stop the update.
                BusinessResult<Guid> mvCompataMatDetailBR = DonnerMvtComptaMatDetailId(titreMouvement);
                br.Merge(mvCompataMatDetailBR);
                if (!br.IsSuccess)
                {
                    return br;
                }
                if (!mvCompataMatDetailBR.Value.IsNullOrEmpty())
                {
                    // The RCA module flag from ProtectionService is passed to DeterminerEtatMvt,
                    // and an error while obtaining it stops the update.
                    BusinessResult<bool> concerneRCA = ProtectionService.EstConcerneParModuleRCA();
                    br.Merge(concerneRCA);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }

                    Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailMvt = MvtComptaMatDAL.ChargerMvtComptaMatDetail(mvCompataMatDetailBR.Value, br);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }

                    MvtComptaMatDAL.DeterminerEtatMvt(detailMvt.MvtComptaMatId, concerneRCA.Value, br);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                }
                br.Merge(ModifierTitreMouvementAdresse(titreMouvement));
                if (!br.IsSuccess)
                {
                    return br;
                }

                // The WHERE keeps the EstAnnule filter, so a cancelled title's header row is not
                // changed, while the steps that follow still run. DtApurement and EstClientCEE are
                // not in the SET list and keep their stored values.
                string sql = " UPDATE GCComptaMat.TitreMvt SET TypeTitreMvtId=@TYPETITREMVTID,DestAdresseId=@DESTADRESSEID,"
                    + " LieuLivrAdresseId=@LIEULIVRADRESSEID,TranspAdresseId=@TRANSPADRESSEID,Certificat1=@CERTIFICAT1,Certificat2=@CERTIFICAT2,Certificat3=@CERTIFICAT3,"
                    + " DtEnlev=@DTENLEV, DtDocument=@DTDOCUMENT, DureeTransp=@DUREETRANSP,DureeTranspType=@DUREETRANSPTYPE,HeureEnlev=@HEUREENLEV,LieuDeDestination=@LIEUDEDESTINATION,LieuDeDestinationVia=@LIEUDEDESTINATIONVIA,LieuDExpedition=@LIEUDEXPEDITION,"
                    + " NrAchat=@NRACHAT,NrBordereau=@NRBORDEREAU,NrImmat=@NRIMMAT,VolAlcPur=@VOLALCPUR,Volume=@VOLUME,TypeTitreMvtSpecifique=@TYPETITREMVTSPECIFIQUE,"
                    + " ModeTransport=@MODETRANSPORT,ModeTranspInfosCompl=@MODETRANSPINFOSCOMPL,TypeGarant=@TYPEGARANT,OrganTransport=@ORGANTRANSPORT,UniteTransport=@UNITETRANSPORT,"
                    + " TypeDestination=@TYPEDESTINATION,LieuLivrNom=@LIEULIVRNOM,LieuLivrPrenom=@LIEULIVRPRENOM,LieuLivrNrAccise=@LIEULIVRNRACCISE,LieuLivrNrTVA=@LIEULIVRNRTVA,"
                    + " DestNom=@DESTNOM,DestPrenom=@DESTPRENOM,DestNrAccise=@DESTNRACCISE,DestNrTVA=@DESTNRTVA,TranspNom=@TRANSPNOM,TranspPrenom=@TRANSPPRENOM,TranspNrTVA=@TRANSPNRTVA,"
                    + " MoyenTransp=@MOYENTRANSP,LieuLivrTitre=@LIEULIVRTITRE,DestTitre=@DESTTITRE,TranspTitre=@TRANSPTITRE, OrigineExpe=@ORIGINEEXPE, NrDocument=@NRDOCUMENT, EntrFiscId=@ENTRFISCID, NrProcSecours=@NRPROCSECOURS, EstEnlevPropriete=@ESTENLEVPROPRIETE, LieuExpeNrAccise=@LIEUEXPENRACCISE, ExpediteurNrAccise=@EXPEDITEURNRACCISE, NumUT=@NUMUT, NumEORI=@NUMEORI ";

                // NrTitreMvt and NrCRA are appended to the SET list, and their parameters come
                // from RenseignerParametre like all the others.
                sql += ",NrTitreMvt=@NRTITREMVT,NrCRA=@NRCRA ";

                sql += " WHERE DomaineId=@DOMAINEID AND Id= @TITREMVTID And (EstAnnule = 0 or EstAnnule is null)";

                using (DataAccessCommand command = gcSession.CreateSqlCommand(sql))
                {
                    RenseignerParametre(command, titreMouvement);

                    command.ExecuteNonQuery();

                }

                // Modification des tiers
                br.Merge(SupprimerTitreMouvementTiers(titreMouvement));
                if (!br.IsSuccess)
                {
                    return br;
                }

                br.Merge(AjouterTitreMouvementTiers(titreMouvement));
                if (!br.IsSuccess)
                {
                    return br;
                }

                // on recalcul le id du titre de mvt :
                // ConvertirDStrucEtPGDetails recalcul le TitreMvtDetail.id alors que dans base il est resté le même,
                // par sécurité on supprime les details puis on les remet (si les données qui y sont sauvegardées ont changé)
                br.Merge(SupprimerTitreMouvementDetail(titreMouvement));
                if (!br.IsSuccess)
                {
                    return br;
                }

                // Unlike AjouterTitreMouvement, every detail is reinserted here, whatever its
                // EntrFiscId. Example: with three details, the step above runs three manipulation
                // deletes, three unlinks and one bulk delete; this loop then runs three inserts
                // with new Ids, each relinked to its movement line. InscrireCompteurDouane leaves
                // already numbered lines untouched, because their counter is non-zero.
                foreach (TitreMouvementDetail detail in titreMouvement.Details)
                {
                    detail.TitreMvtId = titreMouvement.Id;
                    br.Merge(AjouterTitreMouvementDetail(detail));
                    if (!br.IsSuccess)
                    {
                        return br;
                    }
                }

                if (br.IsSuccess)
                {
                    gcSession.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Supprimer un titre de mouvement
        /// </summary>
        /// <param name="titreMouvementId"></param>
        /// <returns></returns>
        internal static BusinessResult SupprimerLogiquementTitreMouvement(Guid titreMouvementId)
        {
            // Removes a title either physically or by flagging it cancelled, depending on its
            // accounting movement. The title is reloaded first through
            // ChargerTitreMouvementSuivantId, so a missing or already cancelled id returns success
            // with no change. With no loaded details the title is cancelled. It is deleted when
            // the first detail has no movement line, or when that line cannot be loaded. Otherwise
            // DeterminerEtatMvt decides.
            BusinessResult br = new BusinessResult();

            BusinessResult<TitreMouvement> titreMouvementBR = ChargerTitreMouvementSuivantId(titreMouvementId);
            br.Merge(titreMouvementBR);
            if (!br.IsSuccess || titreMouvementBR.Value == null)
            {
                return br;
            }

            MvtComptaMatDAL.MvtAModifier modifierOuAnnuler;

            // Details here are only those ChargerTitreMouvementSuivantId returns, which are the
            // ones linked to a non-cancelled movement. A title whose details are all unlinked
            // therefore takes the Annuler branch.
            if (!titreMouvementBR.Value.Details.IsNullOrEmpty())
            {
                BusinessResult<Guid> mvCompataMatDetailBR = DonnerMvtComptaMatDetailId(titreMouvementBR.Value);
                br.Merge(mvCompataMatDetailBR);

                if (!br.IsSuccess)
                {
                    return br;
                }

                if (!mvCompataMatDetailBR.Value.IsNullOrEmpty())
                {
                    BusinessResult<bool> concerneRCA = ProtectionService.EstConcerneParModuleRCA();
                    br.Merge(concerneRCA);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }

                    Lanlavik.GC.ComptaMat.Declarations.MvtComptaMatDetail detailMvt = MvtComptaMatDAL.ChargerMvtComptaMatDetail(mvCompataMatDetailBR.Value, br);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }

                    if (detailMvt != null)
                    {
                        // Any value other than Supprimer returned here leads to
                        // AnnulerTitreMouvement below.
                        modifierOuAnnuler = MvtComptaMatDAL.DeterminerEtatMvt(detailMvt.MvtComptaMatId, concerneRCA.Value, br);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }
                    }
                    else
                    {
                        // A movement line id was found but its row was not loaded, so the title is
                        // deleted physically.
                        modifierOuAnnuler = MvtComptaMatDAL.MvtAModifier.Supprimer;
                    }
                }
                else
                {
                    // No movement line is linked to the first detail, so the title is deleted
                    // physically.
                    modifierOuAnnuler = MvtComptaMatDAL.MvtAModifier.Supprimer;
                }
            }
            else
            {
                // With no loaded details there is no movement to test, so the title is flagged
                // cancelled rather than deleted.
                modifierOuAnnuler = MvtComptaMatDAL.MvtAModifier.Annuler;
            }

            if (MvtComptaMatDAL.MvtAModifier.Supprimer == modifierOuAnnuler)
            {
                br.Merge(SupprimerTitreMouvement(titreMouvementBR.Value));
            }
            else
            {
                br.Merge(AnnulerTitreMouvement(titreMouvementBR.Value));
            }

            return br;
        }

        /// <summary>
        /// Supprime le titre de mouvment
        /// </summary>
        /// <param name="titreMouvement"></param>
        /// <returns></returns>
        private static BusinessResult SupprimerTitreMouvement(TitreMouvement titreMouvement)
        {
            // Deletes the children before the header: manipulations, movement-line links and
            // detail rows first, then the companion GCGestCom row, and the GCComptaMat.TitreMvt
            // row last. No detail or companion row is left pointing to a removed header. A failed
            // step returns without Complete.
            BusinessResult br = new BusinessResult();

            using (GCDataAccessSession gcSession = new GCDataAccessSession(br, typeof(TitreMouvementDAL)))
            {
                br.Merge(SupprimerTitreMouvementDetail(titreMouvement));
                if (!br.IsSuccess)
                {
                    return br;
                }
                br.Merge(SupprimerTitreMouvementTiers(titreMouvement));
                if (!br.IsSuccess)
                {
                    return br;
                }

                using (DataAccessCommand command = gcSession.CreateSqlCommand(" DELETE GCComptaMat.TitreMvt WHERE DomaineId=@DOMAINEID AND Id = @TITREMVTID "))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    command.SetParam(ParametresSQLDocument.TitreMouvement.TitreMvtId.ParameterName, titreMouvement.Id);

                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    gcSession.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Supprime les détails du titre de mouvement
        /// </summary>
        /// <param name="titreMouvement"></param>
        /// <returns></returns>
        private static BusinessResult SupprimerTitreMouvementDetail(TitreMouvement titreMouvement)
        {
            // Manipulations and movement-line links are cleared for each detail Id held in the
            // object. Detail rows are deleted by TitreMvtId, which covers every detail row of the
            // title in the database. A null title does nothing and succeeds.
            BusinessResult br = new BusinessResult();

            using (GCDataAccessSession gcSession = new GCDataAccessSession(br, typeof(AdresseDAL)))
            {
                if (titreMouvement != null)
                {
                    // All manipulation deletes run before any unlink, and the first failure
                    // returns, leaving the later details untouched.
                    foreach (TitreMouvementDetail detail in titreMouvement.Details)
                    {
                        br.Merge(SupprimerManipulations(detail.Id));
                        if (!br.IsSuccess)
                            return br;
                    }

                    foreach (TitreMouvementDetail detail in titreMouvement.Details)
                    {
                        // Clearing TitreMvtDetailId stops the movement line from referring to a
                        // detail row about to be deleted; the movement line itself stays.
                        using (DataAccessCommand command = gcSession.CreateSqlCommand(" Update GCComptaMat.MvtComptaMatDetail Set TitreMvtDetailId = Null "
                            + " WHERE DomaineId=@DOMAINEID AND TitreMvtDetailId= @TITREMVTDETAILID"))
                        {
                            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                            command.SetParam(ParametresSQLDocument.TitreMouvement.TitreMvtDetailId.ParameterName, detail.Id);

                            command.ExecuteNonQuery();
                        }
                    }

                    using (DataAccessCommand command = gcSession.CreateSqlCommand(" DELETE GCComptaMat.TitreMvtDetail "
                        + " WHERE DomaineId=@DOMAINEID AND TitreMvtId= @TITREMVTID"))
                    {
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                        command.SetParam(ParametresSQLDocument.TitreMouvement.TitreMvtId.ParameterName, titreMouvement.Id);

                        command.ExecuteNonQuery();
                    }
                }

                if (br.IsSuccess)
                {
                    gcSession.Complete();
                }

            }

            return br;
        }

        /// <summary>
        /// Annule le titre de mouvement
        /// </summary>
        /// <param name="titreMouvement"></param>
        /// <returns></returns>
        private static BusinessResult AnnulerTitreMouvement(TitreMouvement titreMouvement)
        {
            // Cancels instead of deleting: the details and the header get EstAnnule = 1 and stay
            // in their tables. Manipulation rows, movement-line links and the companion GCGestCom
            // row are physically removed. Loading queries then no longer return the title.
            BusinessResult br = new BusinessResult();

            using (GCDataAccessSession gcSession = new GCDataAccessSession(br, typeof(TitreMouvementDAL)))
            {
                br.Merge(AnnulerTitreMouvementDetail(titreMouvement));
                if (!br.IsSuccess)
                {
                    return br;
                }
                br.Merge(SupprimerTitreMouvementTiers(titreMouvement));
                if (!br.IsSuccess)
                {
                    return br;
                }

                // The header is flagged last, after its details and companion row have been
                // handled.
                using (DataAccessCommand command = gcSession.CreateSqlCommand(" Update GCComptaMat.TitreMvt set EstAnnule = 1 WHERE DomaineId=@DOMAINEID AND Id = @TITREMVTID "))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    command.SetParam(ParametresSQLDocument.TitreMouvement.TitreMvtId.ParameterName, titreMouvement.Id);

                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    gcSession.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Annule le détail du titre de mouvement
        /// </summary>
        /// <param name="titreMouvement"></param>
        /// <returns></returns>
        private static BusinessResult AnnulerTitreMouvementDetail(TitreMouvement titreMouvement)
        {
            BusinessResult br = new BusinessResult();

            using (GCDataAccessSession gcSession = new GCDataAccessSession(br, typeof(TitreMouvementDAL)))
            {

                if (titreMouvement != null)
                {

                    foreach (TitreMouvementDetail detail in titreMouvement.Details)
                    {
                        br.Merge(SupprimerManipulations(detail.Id));
                        if (!br.IsSuccess)
                            return br;
                    }

                    foreach (TitreMouvementDetail detail in titreMouvement.Details)
                    {
                        using (DataAccessCommand command = gcSession.CreateSqlCommand(" Update GCComptaMat.MvtComptaMatDetail Set TitreMvtDetailId = Null "
                            + " WHERE DomaineId=@DOMAINEID AND TitreMvtDetailId= @TITREMVTDETAILID"))
                        {
                            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                            command.SetParam(ParametresSQLDocument.TitreMouvement.TitreMvtDetailId.ParameterName, detail.Id);

                            command.ExecuteNonQuery();
                        }
                    }

                    // Every detail row of the title is flagged by TitreMvtId, including rows not
                    // present in the object's Details list.
                    using (DataAccessCommand command = gcSession.CreateSqlCommand(" UPDATE GCComptaMat.TitreMvtDetail set EstAnnule = 1 WHERE DomaineId=@DOMAINEID AND TitreMvtId= @TITREMVTID"))
                    {
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                        command.SetParam(ParametresSQLDocument.TitreMouvement.TitreMvtId.ParameterName, titreMouvement.Id);

                        command.ExecuteNonQuery();
                    }

                }

                if (br.IsSuccess)
                {
                    gcSession.Complete();
                }

            }

            return br;
        }

        /// <summary>
        /// Supprimer le TitreMvt GC
        /// </summary>
        /// <param name="titreMouvement"></param>
        /// <returns></returns>
        private static BusinessResult SupprimerTitreMouvementTiers(TitreMouvement titreMouvement)
        {
            // Deletes the companion row by domain and title id. Deleting zero rows, as happens for
            // a new title, is not an error.
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession gcSession = new GCDataAccessSession(br, typeof(TitreMouvementDAL)))
            {
                using (DataAccessCommand command = gcSession.CreateSqlCommand(" DELETE GCGestCom.TitreMvt WHERE DomaineId=@DOMAINEID AND TitreMvtId= @TITREMVTID"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    command.SetParam(ParametresSQLDocument.TitreMouvement.TitreMvtId.ParameterName, titreMouvement.Id);

                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    gcSession.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Permet de récupérer la listedes manipulations ratachées à un détail d'un titre mouvement
        /// </summary>
        /// <param name="titreMouvementDetailId"></param>
        /// <returns></returns>
        private static BusinessResult<List<string>> ChargerListeManipulationSuivantDetailId(Guid titreMouvementDetailId)
        {
            // Value is set to an empty list before the query, so a detail without manipulations
            // yields an empty list rather than null. Rows whose ManipulationId is NULL are
            // skipped, and codes come back in server order.
            BusinessResult<List<String>> manipulationBR = new BusinessResult<List<String>>();
            manipulationBR.Value = new List<string>();
            using (GCDataAccessSession gcSession = new GCDataAccessSession(manipulationBR, typeof(TitreMouvementDAL)))
            {
                using (DataAccessCommand command = gcSession.CreateSqlCommand(" SELECT ManipulationId FROM GCComptaMat.TitreMvtDetailManip WHERE DomaineId=@DOMAINEID AND TitreMvtDetailId=@TITREMVTDETAILID"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    command.SetParam(ParametresSQLDocument.TitreMvtDetail.TitreMvtDetailId.ParameterName, titreMouvementDetailId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            if (LectureEtConversionDonnees.LitDataReader<string>(reader, "ManipulationId", null) != null)
                            {
                                manipulationBR.Value.Add(LectureEtConversionDonnees.LitDataReader<string>(reader, "ManipulationId", null));
                            }
                        }
                    }
                }

                if (manipulationBR.IsSuccess)
                {
                    gcSession.Complete();
                }
            }
            return manipulationBR;
        }

        /// <summary>
        /// Permet d'ajouter une manipulation
        /// </summary>
        /// <param name="titreMouvementDetailId"></param>
        /// <param name="manipulationId"></param>
        private static BusinessResult AjouterManipulation(Guid titreMouvementDetailId, string manipulationId)
        {

            // Inserts one TitreMvtDetailManip row in the current domain. The three parameter names
            // must match the placeholders in the INSERT.
            BusinessResult businessResult = new BusinessResult();

            using (GCDataAccessSession gcSession = new GCDataAccessSession(businessResult, typeof(TitreMouvementDAL)))
            {
                using (DataAccessCommand command = gcSession.CreateSqlCommand(" INSERT INTO GCComptaMat.TitreMvtDetailManip "
                    + " ( TitreMvtDetailId, ManipulationId, DomaineId) "
                    + " VALUES (@TITREMVTDETAILID, @MANIPULATIONID, @DOMAINEID) "))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMvtDetail.TitreMvtDetailId.ParameterName, titreMouvementDetailId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.Manipulation.ManipulationId.ParameterName, manipulationId));

                    command.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    gcSession.Complete();
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Permet de supprimer les manipulations de titre de mouvement correspondant à un titre de mouvement detail
        /// </summary>
        /// <param name="titreMouvementDetailId"></param>
        private static BusinessResult SupprimerManipulations(Guid titreMouvementDetailId)
        {
            // Removes every manipulation row of one detail; finding zero rows is not an error.
            BusinessResult businessResult = new BusinessResult();

            using (GCDataAccessSession gcSession = new GCDataAccessSession(businessResult, typeof(AdresseDAL)))
            {
                using (DataAccessCommand command = gcSession.CreateSqlCommand("DELETE GCComptaMat.TitreMvtDetailManip WHERE DomaineId=@DOMAINEID AND TitreMvtDetailId= @TITREMVTDETAILID"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    command.SetParam(ParametresSQLDocument.TitreMouvement.TitreMvtDetailId.ParameterName, titreMouvementDetailId);

                    command.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    gcSession.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Permet de vérifier si le titre de mouvement existe
        /// </summary>
        /// <param name="idAVerifier"></param>
        /// <param name="gestionErreur"></param>
        /// <returns></returns>
        public static bool ExisterTitreMouvement(Guid idAVerifier, BusinessResult gestionErreur)
        {
            // Delegates to AdministrationBDD.ExisterElementDansTable with a query that has no
            // EstAnnule test, so cancelled titles are found as well.
            return AdministrationBDD.ExisterElementDansTable(idAVerifier, ParametresSQLDocument.TitreMouvement.TitreMvtId, "SELECT Id "
                              + " FROM GCComptaMat.TitreMvt WHERE DomaineId=@DOMAINEID AND Id=@TITREMVTID "
                              , gestionErreur);
        }

        #region Méthodes capitalisées

        /// <summary>
        /// Returns the id of the movement line linked to the first detail only, or Guid.Empty when
        /// none is linked. Details must not be empty; both callers test that before calling.
        /// </summary>
        private static BusinessResult<Guid> DonnerMvtComptaMatDetailId(TitreMouvement titreMouvement)
        {
            BusinessResult<Guid> result = new BusinessResult<Guid>();
            using (GCDataAccessSession gcSession = new GCDataAccessSession(result, typeof(TitreMouvementDAL)))
            {
                string sql = "SELECT Id FROM GCComptaMat.MvtComptaMatDetail WHERE DomaineId=@DOMAINEID AND TitreMvtDetailId=@TITREMVTDETAILID";
                using (DataAccessCommand command = gcSession.CreateSqlCommand(sql))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    // The parameter name is written literally here instead of taken from a
                    // constant, so it must stay equal to the placeholder in sql.
                    command.SetParam("@TITREMVTDETAILID", titreMouvement.Details[0].Id);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {

                        if (reader.Read())
                        {
                            result.Value = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "Id", System.Guid.Empty);
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    gcSession.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Fills every header parameter used by the INSERT in AjouterTitreMouvement and by the
        /// UPDATE in ModifierTitreMouvement. Several properties map to differently named columns:
        /// NumAchat to NrAchat, NumImmatriculation to NrImmat, EnlevPropriete to EstEnlevPropriete
        /// and ClientCEE to EstClientCEE.
        /// </summary>
        private static void RenseignerParametre(DataAccessCommand command, TitreMouvement titreMouvement)
        {
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.TitreMvtId.ParameterName, titreMouvement.Id));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.TypeTitreMvtId.ParameterName, titreMouvement.TypeTitreMvtId));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.DestAdresseId.ParameterName, titreMouvement.DestAdresseId));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.LieuLivrAdresseId.ParameterName, titreMouvement.LieuLivrAdresseId));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.TranspAdresseId.ParameterName, titreMouvement.TranspAdresseId));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.Certificat1.ParameterName, titreMouvement.Certificat1));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.Certificat2.ParameterName, titreMouvement.Certificat2));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.Certificat3.ParameterName, titreMouvement.Certificat3));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.DtEnlev.ParameterName, titreMouvement.DtEnlev));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.DtDocument.ParameterName, titreMouvement.DtDocument));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.DureeTransp.ParameterName, titreMouvement.DureeTransp));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.NrProcSecours.ParameterName, titreMouvement.NrProcSecours));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.EstEnlevPropriete.ParameterName, titreMouvement.EnlevPropriete));
            // Enum properties are written through GetDataValue as their stored codes.
            // RenseignerTitreMouvement maps the DureeTranspType code back by comparing it with J
            // and H.
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.DureeTranspType.ParameterName, titreMouvement.DureeTranspType.GetDataValue()));
            DateTime date;
            // HeureEnlev is held as text and parsed with DateTime.TryParse under the current
            // culture. Text that does not parse, including null or empty, is replaced by
            // DateTime.Now. Example: 14:30 is stored as today's date at 14:30, while an empty
            // value stores the current date and time.
            if (DateTime.TryParse(titreMouvement.HeureEnlev, out date))
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.HeureEnlev.ParameterName, date));
            }
            else
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.HeureEnlev.ParameterName, DateTime.Now));
            }
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.LieuDeDestination.ParameterName, titreMouvement.LieuDeDestination));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.LieuDeDestinationVia.ParameterName, titreMouvement.LieuDeDestinationVia));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.LieuDExpedition.ParameterName, titreMouvement.LieuDExpedition));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.NrAchat.ParameterName, titreMouvement.NumAchat));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.NrBordereau.ParameterName, titreMouvement.NumBordereau));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.NrImmat.ParameterName, titreMouvement.NumImmatriculation));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.VolAlcPur.ParameterName, titreMouvement.VolAlcPur));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.Volume.ParameterName, titreMouvement.Volume));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.TypeTitreMvtSpecifique.ParameterName, titreMouvement.TypeTitreMvtSpecifique.GetDataValue()));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.ModeTransport.ParameterName, titreMouvement.ModeTransport));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.ModeTranspInfosCompl.ParameterName, titreMouvement.ModeTransportInfosCompl));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.TypeGarant.ParameterName, titreMouvement.TypeGarant));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.OrganTransport.ParameterName, titreMouvement.OrganTransport));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.UniteTransport.ParameterName, titreMouvement.UniteTransport));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.TypeDestination.ParameterName, titreMouvement.TypeDestination));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.LieuLivrNom.ParameterName, titreMouvement.LieuLivrNom));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.LieuLivrPrenom.ParameterName, titreMouvement.LieuLivrPrenom));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.LieuLivrNrAccise.ParameterName, titreMouvement.LieuLivrNumAccise));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.LieuLivrNrTVA.ParameterName, titreMouvement.LieuLivrNumTVA));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.DestNom.ParameterName, titreMouvement.DestNom));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.DestPrenom.ParameterName, titreMouvement.DestPrenom));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.DestNrAccise.ParameterName, titreMouvement.DestNumAccise));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.DestNrTVA.ParameterName, titreMouvement.DestNumTVA));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.TranspNom.ParameterName, titreMouvement.TranspNom));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.TranspPrenom.ParameterName, titreMouvement.TranspPrenom));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.TranspNrTVA.ParameterName, titreMouvement.TranspNumTVA));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.MoyenTransp.ParameterName, titreMouvement.MoyenTransp));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.LieuLivrTitre.ParameterName, titreMouvement.LieuLivrTitre));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.DestTitre.ParameterName, titreMouvement.DestTitre));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.TranspTitre.ParameterName, titreMouvement.TranspTitre));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.OrigineExpe.ParameterName, titreMouvement.OrigineExpe.GetDataValue()));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.NrDocument.ParameterName, titreMouvement.NrDocument));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.EntrFiscId.ParameterName, titreMouvement.EntrFiscId));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.EstClientCEE.ParameterName, titreMouvement.ClientCEE));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.NrTitreMvt.ParameterName, titreMouvement.NrTitreMvt));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.NrCRA.ParameterName, titreMouvement.NrCRA));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.LieuExpeNrAccise.ParameterName, titreMouvement.LieuExpeNrAccise));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.ExpediteurNrAccise.ParameterName, titreMouvement.ExpediteurNrAccise));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.NumUT.ParameterName, titreMouvement.NumUT));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.NumEORI.ParameterName, titreMouvement.NumEORI));
        }

        /// <summary>
        /// Fills the parameters of the detail INSERT; Quantite and Degre go through SetParam, while
        /// the others are added directly. The detail's Volume is written to TitreMvtDetail.Volume,
        /// whereas ChargerTitreMouvementSuivantId reads Volume back from MvtComptaMatDetail.
        /// </summary>
        private static void RenseignerParametreDetail(DataAccessCommand command, TitreMouvementDetail titreMouvementDetail)
        {
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMvtDetail.TitreMvtDetailId.ParameterName, titreMouvementDetail.Id));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Pays.PaysId.ParameterName, titreMouvementDetail.PaysId));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.TitreMvtId.ParameterName, titreMouvementDetail.TitreMvtId));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMvtDetail.NomenUE.ParameterName, titreMouvementDetail.NomenUE));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMvtDetail.DescCommerciale.ParameterName, titreMouvementDetail.DescCommerciale));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMvtDetail.CodeProduitAccise.ParameterName, titreMouvementDetail.CodeProduitAccise));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMvtDetail.CategProduitVinicole.ParameterName, titreMouvementDetail.CategProduitVinicole));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMvtDetail.DesignationCommerciale.ParameterName, titreMouvementDetail.DesignationCommerciale));
            command.SetParam(ParametresSQLCommun.Commun.Quantite.ParameterName, titreMouvementDetail.Quantite);
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMvtDetail.TypeCol.ParameterName, titreMouvementDetail.TypeCol));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMvtDetail.NbCol.ParameterName, titreMouvementDetail.NbColis));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMvtDetail.PoidsB.ParameterName, titreMouvementDetail.PoidsB));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMvtDetail.PoidsN.ParameterName, titreMouvementDetail.PoidsN));
            command.SetParam(ParametresSQLCommun.Commun.Degre.ParameterName, titreMouvementDetail.Degre);
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMvtDetail.Unite.ParameterName, titreMouvementDetail.Unite));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMvtDetail.ZoneViti.ParameterName, titreMouvementDetail.ZoneViti));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMvtDetail.CodeCompl.ParameterName, titreMouvementDetail.CodeCompl));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMvtDetail.MarFisc.ParameterName, titreMouvementDetail.MarFisc));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMvtDetail.VinAlcId.ParameterName, titreMouvementDetail.VinAlcId));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMvtDetail.Volume.ParameterName, titreMouvementDetail.Volume));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMvtDetail.AutresInformations.ParameterName, titreMouvementDetail.AutresInformations));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMvtDetail.IndicationOrigine.ParameterName, titreMouvementDetail.IndicationOrigine));
        }

        /// <summary>
        /// Builds the header from the current reader row. NULL columns fall back to null for text,
        /// Guid.Empty for ids, zero for numbers and false for flags. Dates fall back to
        /// DateTime.Now, so a missing DtApurement comes back as the load time. AutoriteCompId,
        /// BureauDouaneId and RepreFiscId stay null, and NULL enum columns become
        /// GestionCommerciale and GuideAccompagnementVRAC. HeureEnlev is turned back into text with
        /// ToShortTimeString, so only the time of day survives a load and save.
        /// </summary>
        private static TitreMouvement RenseignerTitreMouvement(DataAccessReaderResult dataReader)
        {
            TitreMouvement titreMouvement = new TitreMouvement()
            {
                Id = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", System.Guid.Empty),
                TypeTitreMvtId = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "TypeTitreMvtId", null),
                DestAdresseId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "DestAdresseId", System.Guid.Empty),
                LieuLivrAdresseId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "LieuLivrAdresseId", System.Guid.Empty),
                TranspAdresseId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "TranspAdresseId", System.Guid.Empty),
                Certificat1 = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Certificat1", null),
                Certificat2 = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Certificat2", null),
                Certificat3 = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Certificat3", null),
                DtApurement = LectureEtConversionDonnees.LitDataReader<DateTime>(dataReader, "DtApurement", DateTime.Now),
                DtEnlev = LectureEtConversionDonnees.LitDataReader<DateTime>(dataReader, "DtEnlev", DateTime.Now),
                DtDocument = LectureEtConversionDonnees.LitDataReader<DateTime>(dataReader, "DtDocument", DateTime.Now),
                DureeTransp = LectureEtConversionDonnees.LitDataReader<int>(dataReader, "DureeTransp", 0),
                HeureEnlev = LectureEtConversionDonnees.LitDataReader<DateTime>(dataReader, "HeureEnlev", DateTime.Now).ToShortTimeString(),
                LieuDeDestination = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "LieuDeDestination", null),
                LieuDeDestinationVia = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "LieuDeDestinationVia", null),
                LieuDExpedition = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "LieuDExpedition", null),
                NumAchat = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "NrAchat", null),
                NumBordereau = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "NrBordereau", null),
                NumImmatriculation = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "NrImmat", null),
                VolAlcPur = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolAlcPur", decimal.Zero),
                Volume = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "Volume", decimal.Zero),
                TypeTitreMvtSpecifique = LectureEtConversionDonnees.LitDataReaderEnum<ParametreCst.TypeTitreMvtSpecifiqueEnum>(dataReader, "TypeTitreMvtSpecifique", ParametreCst.TypeTitreMvtSpecifiqueEnum.GestionCommerciale),
                ModeTransport = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "ModeTransport", null),
                ModeTransportInfosCompl = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "ModeTranspInfosCompl", null),
                TypeGarant = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "TypeGarant", null),
                OrganTransport = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "OrganTransport", null),
                UniteTransport = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "UniteTransport", null),
                TypeDestination = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "TypeDestination", null),
                LieuLivrTitre = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "LieuLivrTitre", null),
                LieuLivrNom = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "LieuLivrNom", null),
                LieuLivrPrenom = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "LieuLivrPrenom", null),
                LieuLivrNumAccise = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "LieuLivrNrAccise", null),
                LieuLivrNumTVA = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "LieuLivrNrTVA", null),
                DestTitre = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "DestTitre", null),
                DestNom = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "DestNom", null),
                DestPrenom = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "DestPrenom", null),
                DestNumAccise = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "DestNrAccise", null),
                DestNumTVA = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "DestNrTVA", null),
                TranspTitre = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "TranspTitre", null),
                TranspNom = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "TranspNom", null),
                TranspPrenom = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "TranspPrenom", null),
                TranspNumTVA = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "TranspNrTVA", null),
                NrTitreMvt = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "NrTitreMvt", null),
                MoyenTransp = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "MoyenTransp", null),
                OrigineExpe = LectureEtConversionDonnees.LitDataReaderEnum<ParametreCst.OrigineExpeEnum>(dataReader, "OrigineExpe", ParametreCst.OrigineExpeEnum.GuideAccompagnementVRAC),
                NrDocument = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "NrDocument", null),
                EntrFiscId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "EntrFiscId", System.Guid.Empty),
                AutoriteCompId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "AutoriteCompId", null),
                BureauDouaneId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "BureauDouaneId", null),
                NrBureauDouane = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "NrBureauDouane", null),
                RepreFiscId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "RepreFiscalId", null),
                ClientCEE = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "EstClientCEE", false),
                NrProcSecours = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "NrProcSecours", null),
                EnlevPropriete = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "EstEnlevPropriete", false),
                NrCRA = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "NrCRA", null),
                LieuExpeNrAccise = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "LieuExpeNrAccise", null),
                ExpediteurNrAccise = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "ExpediteurNrAccise", null),
                NumUT = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "NumUT", null),
                NumEORI = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "NumEORI", null),

                //code GC.Gestion.Commerciale 16/05/2013 Pour préparer l'alimentation du Payload
                DestTitreCode = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "DestTitreCode", null),
                DestTitreId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "DestTitreId", System.Guid.Empty),
                TranspTitreCode = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "TranspTitreCode", null),
                TranspTitreId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "TranspTitreId", System.Guid.Empty),
                LieuLivrTitreCode = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "LieuLivrTitreCode", null),
                LieuLivrTitreId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "LieuLivrTitreId", System.Guid.Empty),
            };

            // The code J maps to Jour and H maps to Heure, case-insensitively. NULL is read as A,
            // and any other code matches neither branch, so the property keeps the value the
            // TitreMouvement object was initialised with.
            if (string.Equals(LectureEtConversionDonnees.LitDataReader<string>(dataReader, "DureeTranspType", "A"), "J", StringComparison.OrdinalIgnoreCase))
            {
                titreMouvement.DureeTranspType = DocumentCst.TitreMvtDureeTranspType.Jour;
            }
            else if (string.Equals(LectureEtConversionDonnees.LitDataReader<string>(dataReader, "DureeTranspType", "A"), "H", StringComparison.OrdinalIgnoreCase))
            {
                titreMouvement.DureeTranspType = DocumentCst.TitreMvtDureeTranspType.Heure;
            }

            return titreMouvement;
        }

        /// <summary>
        /// Builds one detail from a row of the detail query in ChargerTitreMouvementSuivantId.
        /// Volume and EntrFiscId are therefore the MvtComptaMatDetail values, and DepotId is the
        /// origin depot of the document line. ProduiId and DocDetailId use GetNullableValue and
        /// stay null for NULL columns, unlike the other ids, which fall back to Guid.Empty.
        /// </summary>
        private static TitreMouvementDetail RenseignerTitreMouvementDetail(DataAccessReaderResult dataReader)
        {
            return new TitreMouvementDetail()
            {
                Id = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", System.Guid.Empty),
                PaysId = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "CountryId", null),
                TitreMvtId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "TitreMvtId", System.Guid.Empty),
                NomenUE = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "NomenUE", null),
                DescCommerciale = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "DescriptionCommerciale", null),
                CodeProduitAccise = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "CodeProduitAccise", null),
                CategProduitVinicole = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "CategProduitVinicole", null),
                DesignationCommerciale = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "DesignationCommerciale", null),
                AutresInformations = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "AutresInformations", null),
                Quantite = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "Quantite", Convert.ToDouble(0)),
                TypeCol = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "TypeColis", null),
                NbColis = LectureEtConversionDonnees.LitDataReader<int>(dataReader, "NbColis", 0),
                PoidsB = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "PoidsBrut", decimal.Zero),
                PoidsN = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "PoidsNet", decimal.Zero),
                Degre = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "Degre", Convert.ToDouble(0)),
                Unite = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Unite", null),
                ZoneViti = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "ZoneViticole", null),
                CodeCompl = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "CodeComplementaire", null),
                MarFisc = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "MarqueFiscale", null),
                VinAlcId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "VinAlcId", System.Guid.Empty),
                MvtComptaMatDetailId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "MvtComptaMatDetailId", System.Guid.Empty),
                Volume = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "Volume", decimal.Zero),
                EntrFiscId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "EntrFiscId", System.Guid.Empty),
                DepotId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "DepotOrigineId", System.Guid.Empty),
                IndicationOrigine = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "IndicationOrigine", null),
                ProduiId = dataReader.GetNullableValue<Guid>("ProduitId"),
                DocDetailId = dataReader.GetNullableValue<Guid>("DocDetailId")
            };

        }

        /// <summary>
        /// Obtenir le TitreMvtId à partir d'un MvtComptaMatDetailId
        /// </summary>
        /// <param name="mvtComptaMatDetailId"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public static Guid? ObtenirTitreMvtIdSuivantMvtComptaMatDetailId(Guid mvtComptaMatDetailId, BusinessResult businessResult)
        {
            // Returns the id of the title whose detail is linked to the given movement line. It
            // returns null when no such link exists, or when either the title or the detail is
            // cancelled. A found row always gives a Guid, since the inner joins make its Id
            // non-NULL.
            Requires.NotNull(businessResult, "businessResult");

            Guid? result = null;
            using (GCDataAccessSession gcSession = new GCDataAccessSession(businessResult, typeof(TitreMouvementDAL)))
            {
                using (DataAccessCommand command = gcSession.CreateSqlCommand(" SELECT TitreMvt.Id FROM GCComptaMat.TitreMvt "
                    + " INNER JOIN GCComptaMat.TitreMvtDetail ON TitreMvt.DomaineId=TitreMvtDetail.DomaineId AND TitreMvt.Id=TitreMvtDetail.TitreMvtId "
                    + " INNER JOIN GCComptaMat.MvtComptaMatDetail ON MvtComptaMatDetail.DomaineId=TitreMvtDetail.DomaineId AND TitreMvtDetail.Id=MvtComptaMatDetail.TitreMvtDetailId "
                    + " WHERE MvtComptaMatDetail.DomaineId=@DOMAINEID AND MvtComptaMatDetail.Id=@MVTCOMPTAMATDETAILID AND (TitreMvt.EstAnnule=0 OR TitreMvt.EstAnnule IS NULL) AND (TitreMvtDetail.EstAnnule=0 OR TitreMvtDetail.EstAnnule IS NULL)"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLDeclarations.MvtComptaMatDetail.MvtComptaMatDetailId.ParameterName, mvtComptaMatDetailId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            result = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "Id", Guid.Empty);
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    gcSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Obtenir le TitreMvtDetailId à partir d'un MvtComptaMatDetailId
        /// </summary>
        /// <param name="mvtComptaMatDetailId"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public static Guid? ObtenirTitreMvtDetailIdSuivantMvtComptaMatDetailId(Guid mvtComptaMatDetailId, BusinessResult businessResult)
        {
            // Runs the same lookup one level down and returns the detail id linked to the movement
            // line, or null when there is none or the detail is cancelled. Unlike the lookup
            // above, the title's own EstAnnule is not tested.
            Requires.NotNull(businessResult, "businessResult");

            Guid? result = null;

            using (GCDataAccessSession gcSession = new GCDataAccessSession(businessResult, typeof(TitreMouvementDAL)))
            {
                using (DataAccessCommand command = gcSession.CreateSqlCommand(" SELECT TitreMvtDetail.Id FROM GCComptaMat.TitreMvtDetail "
                    + " INNER JOIN GCComptaMat.MvtComptaMatDetail ON TitreMvtDetail.DomaineId = MvtComptaMatDetail.DomaineId AND TitreMvtDetail.Id=MvtComptaMatDetail.TitreMvtDetailId "
                    + " WHERE MvtComptaMatDetail.DomaineId=@DOMAINEID AND (TitreMvtDetail.EstAnnule=0 OR TitreMvtDetail.EstAnnule IS NULL) AND MvtComptaMatDetail.Id=@MVTCOMPTAMATDETAILID "))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLDeclarations.MvtComptaMatDetail.MvtComptaMatDetailId.ParameterName, mvtComptaMatDetailId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            result = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "Id", Guid.Empty);
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    gcSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Permet de savoir si un titre de mouvement est cloturé.
        /// </summary>
        /// <param name="titreMvtId"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public static bool EstTitreMouvementCloture(Guid titreMvtId, BusinessResult businessResult)
        {
            // The query returns a row only for an active title whose DrmId is set. A cancelled or
            // unknown title yields no row.
            return AdministrationBDD.ExisterElementDansTable(titreMvtId, Lanlavik.GC.ComptaMat.Declarations.ParametresSQLDeclarations.TitreMvt.TitreMvtId, " SELECT TitreMvt.DrmId FROM GCComptaMat.TitreMvt WHERE TitreMvt.DomaineId = @DOMAINEID AND TitreMvt.Id=@TITREMVTID AND (TitreMvt.EstAnnule=0 OR TitreMvt.EstAnnule IS NULL) AND TitreMvt.DrmId IS NOT NULL", businessResult);
        }

        /// <summary>
        /// Collects the distinct title ids reachable from the given documents through DocDetail,
        /// MvtComptaMatDetail and TitreMvtDetail. The document ids are passed as a table-valued
        /// parameter joined on d.Id. With an empty list that join is not added, so the query is not
        /// narrowed to any document. Example: documents A and B whose lines both lead to title T
        /// return T once.
        /// </summary>
        public static List<Guid> ChargerTitresMvtIdParDocumentsId(List<Guid> listeDocumentId, BusinessResult br)
        {
            Requires.NotNull(br, "br");
            Requires.NotNull(listeDocumentId, "listeDocumentId");

            List<Guid> result = new List<Guid>();

            using (GCDataAccessSession gcSession = new GCDataAccessSession(br, typeof(TitreMouvementDAL)))
            {
                string sql = "SELECT td.TitreMvtId AS TitreMouvementId FROM GCGestCom.Document d"
                           + " INNER JOIN GCGestCom.DocDetail dd on dd.DomaineId = d.DomaineId AND dd.DocumentId=d.Id"
                           + " INNER JOIN GCComptaMat.MvtComptaMatDetail cm on cm.DomaineId = dd.DomaineId AND cm.Id=dd.MvtComptaMatDetailId"
                           + " INNER JOIN GCComptaMat.TitreMvtDetail td on td.DomaineId = cm.DomaineId AND td.Id=cm.TitreMvtDetailId ";

                if (listeDocumentId.Count > 0)
                {
                    sql += " INNER JOIN @DOCSIDS DOCSIDS ON DOCSIDS.Id = d.Id ";
                }

                using (DataAccessCommand command = gcSession.CreateSqlCommand(sql))
                {
                    if (listeDocumentId.Count > 0)
                    {
                        // SQLHelperGC builds the @DOCSIDS table parameter from the ids, and its
                        // name must match the one used in the join text.
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(listeDocumentId, command, "@DOCSIDS", false);
                    }
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Guid id = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "TitreMouvementId", System.Guid.Empty);
                            // Empty ids are skipped, and duplicates are removed with a linear
                            // Exists scan that keeps first-seen order.
                            if (!id.IsNullOrEmpty() && !result.Exists(l => l.IsEqual(id)))
                            {
                                result.Add(id);
                            }
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    gcSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charger la liste des Types de titres de mouvement
        /// </summary>
        /// <param name="gestionErreur"></param>
        /// <returns></returns>
        public static List<TypeTitreMouvement> ChargerListeTypeTitreMvt(BusinessResult gestionErreur)
        {
            // Returns the title types, with labels resolved by Commun.RenvoyerLibelle for the
            // client country and language, sorted by that label. The list is created on the first
            // row, so no rows gives null rather than an empty list, and callers must test for
            // null.
            Requires.NotNull(gestionErreur, "gestionErreur");

            List<TypeTitreMouvement> listeTypeTitreMvt = null;

            using (GCDataAccessSession gcSession = new GCDataAccessSession(gestionErreur, typeof(TitreMouvementDAL)))
            {
                using (DataAccessCommand command = gcSession.CreateSqlCommand(" SELECT Id, ResourceId, "
                                        + " Commun.RenvoyerLibelle(T.ResourceId, @PAYSID, @LANGUEID) as Lib "
                                        + " FROM GCComptaMat.TypeTitreMvt T ORDER BY Lib"))
                {
                    command.SetParam(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, GCService.RenvoyerPaysClient());
                    command.SetParam(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, GCService.RenvoyerLangueClient());

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            if (listeTypeTitreMvt == null)
                            {
                                listeTypeTitreMvt = new List<TypeTitreMouvement>();
                            }

                            TypeTitreMouvement typeMvt = new TypeTitreMouvement();

                            typeMvt.Id = LectureEtConversionDonnees.LitDataReaderCodeInterne(reader, "Id", string.Empty);
                            // A missing label is read as an empty string.
                            typeMvt.Libelle = LectureEtConversionDonnees.LitDataReader<string>(reader, "Lib", "");

                            listeTypeTitreMvt.Add(typeMvt);
                        }
                    }
                }

                if (gestionErreur.IsSuccess)
                {
                    gcSession.Complete();
                }
            }

            return listeTypeTitreMvt;
        }

        /// <summary>
        /// Lists every active title of the domain with its id, type code, document number and a
        /// date. The date is DtEnlev, or DtApurement when DtEnlev is NULL, or the load time when
        /// both are NULL. Example: DtEnlev NULL with DtApurement set gives the DtApurement date.
        /// Rows are sorted on DtEnlev then NrDocument, so in SQL Server rows with a NULL DtEnlev
        /// come first. Value is never null on return.
        /// </summary>
        public static BusinessResult<List<TitreMouvementListe>> ChargerListeTitreMouvementListe()
        {
            BusinessResult<List<TitreMouvementListe>> resultBr = new BusinessResult<List<TitreMouvementListe>>() { Value = new List<TitreMouvementListe>() };
            using (GCDataAccessSession gcSession = new GCDataAccessSession(resultBr, typeof(TitreMouvementDAL)))
            {
                using (DataAccessCommand command = gcSession.CreateSqlCommand("SELECT Id , TypeTitreMvtId , ISNULL(DtEnlev, DtApurement) as Dt, NrDocument "
                                                                            + " FROM GCComptaMat.TitreMvt "
                                                                            + " WHERE DomaineId = @DOMAINEID and (EstAnnule = 0 or EstAnnule is null) order by DtEnlev, NrDocument"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLCommun.Pays.PaysId.ParameterName, GCService.RenvoyerPaysClient());

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            TitreMouvementListe titreMouvementListe = new TitreMouvementListe();
                            titreMouvementListe.Id = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "Id", System.Guid.Empty);
                            titreMouvementListe.Date = LectureEtConversionDonnees.LitDataReader<DateTime>(reader, "Dt", DateTime.Now);
                            titreMouvementListe.TypeTitreMvt = LectureEtConversionDonnees.LitDataReader<string>(reader, "TypeTitreMvtId", "");
                            titreMouvementListe.NrDocument = LectureEtConversionDonnees.LitDataReader<string>(reader, "NrDocument", "");
                            resultBr.Value.Add(titreMouvementListe);
                        }
                    }
                }


                if (resultBr.IsSuccess)
                {
                    gcSession.Complete();
                }
            }
            return resultBr;
        }

        #endregion

        #region Méthodes non capitalisées

        /// <summary>
        /// Permet de modifier les éléments du titre de mouvement ( Destinataire )
        /// </summary>
        /// <param name="titreMouvement"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public static void ModifierInfosDestination(TitreMouvement titreMouvement, BusinessResult businessResult)
        {
            // Updates only the destination part of an active title: its address, destination type,
            // name, first name, excise and VAT numbers and title. It runs only when the first
            // detail exists and has an Id; otherwise nothing is written and no error is added. The
            // address is saved into a local result that is merged into businessResult, so Complete
            // is skipped when that save failed.
            Requires.NotNull(titreMouvement, "titreMouvement");
            Requires.NotNull(businessResult, "businessResult");

            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession gcSession = new GCDataAccessSession(businessResult, typeof(TitreMouvementDAL)))
            {
                Guid idDest;

                if (titreMouvement.Details.Count > 0 && titreMouvement.Details[0] != null && !titreMouvement.Details[0].Id.IsNullOrEmpty())
                {
                    // Modification Destinataire
                    AdresseDAL.Sauver(titreMouvement.DestAdresse, out idDest, br);
                    businessResult.Merge(br);
                    titreMouvement.DestAdresseId = idDest;

                    // The EstAnnule filter leaves a cancelled title's header unchanged, while the
                    // destination address above has still been saved.
                    string strSql = "UPDATE GCComptaMat.TitreMvt SET DestAdresseId=@DESTADRESSEID,TypeDestination=@TYPEDESTINATION,DestNom=@DESTNOM,DestPrenom=@DESTPRENOM,DestNrAccise=@DESTNRACCISE,DestNrTVA=@DESTNRTVA,DestTitre=@DESTTITRE ";
                    strSql += " WHERE DomaineId=@DOMAINEID AND Id= @TITREMVTID And (EstAnnule = 0 or EstAnnule is null)";

                    using (DataAccessCommand command = gcSession.CreateSqlCommand(strSql))
                    {
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.TitreMvtId.ParameterName, titreMouvement.Id));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.DestAdresseId.ParameterName, titreMouvement.DestAdresseId));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.TypeDestination.ParameterName, titreMouvement.TypeDestination));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.DestNom.ParameterName, titreMouvement.DestNom));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.DestPrenom.ParameterName, titreMouvement.DestPrenom));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.DestNrAccise.ParameterName, titreMouvement.DestNumAccise));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.DestNrTVA.ParameterName, titreMouvement.DestNumTVA));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDocument.TitreMouvement.DestTitre.ParameterName, titreMouvement.DestTitre));

                        command.ExecuteNonQuery();
                    }
                }

                if (businessResult.IsSuccess)
                {
                    gcSession.Complete();
                }
            }
        }

        #endregion

    }
}
