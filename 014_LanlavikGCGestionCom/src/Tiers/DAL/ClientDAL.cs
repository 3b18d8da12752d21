/*
 * Writes client records and the rows linked to a client (sponsor, CE, document forms, taxes,
 * fairs) into the GCGestCom tables. It also reads which client codes use a given mail template.
 * Every method follows the same steps. It builds the SQL text, opens a GCDataAccessSession tied to
 * a fresh BusinessResult, binds values by placeholder name with SetParam and executes. It then
 * calls Complete only if the result still reports success. All statements are scoped by the domain
 * from GCService.RenvoyerDomaine. ModifierClient builds its SET list per non-null sub-object
 * through the AjouterModification helpers and binds values under the same null tests, so the two
 * must stay in step.
 */
using Lanlavik.CFGIP.General.Parametres;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using System;
using System.Collections.Generic;
using System.Text;
using TypeDenomination = Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    /// <summary>
    /// Classe de la référence DAL du client
    /// </summary>
    public static partial class ClientDAL
    {
        /// <summary>
        /// Ajouter un client
        /// </summary>
        /// <param name="client">Client à créer</param>
        /// <returns>Résultat métier BusinessResult</returns>
        public static BusinessResult AjouterClient(ClientSaisie client)
        {
            // Only the client itself is checked. The rest of the method reads
            // InformationsFacturation, InformationsGRC, InformationsAccises,
            // InformationsComptables, InformationsEDI and RegroupementsTransfertsDocuments
            // directly, so callers must supply every sub-object before inserting.
            Requires.NotNull(client, "client");

            // The same result object is handed to the session, and its IsSuccess value later
            // decides whether the session is completed.
            BusinessResult result = new BusinessResult();

            StringBuilder sqlCmd = new StringBuilder();
            // Each column in this list pairs with the placeholder at the same position in the
            // VALUES list. Adding a column therefore needs a column name, a placeholder in the
            // same position and a SetParam call.
            sqlCmd.Append("INSERT INTO GCGestCom.Client ");
            sqlCmd.Append("( DomaineId, Id, TypeFacturationId, TypeRegroupementRSId, TypeRegroupementBLId, EtatSynchroId, ProfilCommercialId, PaysTaxationId, ");
            sqlCmd.Append("TypeRegroupementCMId, DepotId, FamilleTiersId, RepresentantId, IdCentral, RemisePied, RemiseLigne, SituationTva, ModeReglement, ");
            sqlCmd.Append("DelaiReglement, LivrerAAdrFac, DtCreation, DtDernierDocument, NrDernierDocument, AccepteContactsComm, EstDebitantBoissons, ");
            sqlCmd.Append("NrAcciseDeclarant, NrAcciseEntrepot, NrCVIEVV, AutreIdentifiant, ValeursExpedToutesAdrLiv, ConsignesToutesAdrLiv, RemarquesToutesAdrLiv, ");
            sqlCmd.Append("CompteCentralisateur, CompteCentralisateurPrimeur, CategorieTarifaire, EncoursAutorise, Taux, EstSoumisDSAExo, NrUT, NrEORI, DematFactures, GLNFacturation, ");
            sqlCmd.Append("GLNCommande, FormePapierEtiqPalette, NbExemplairesEtiqPalette, FormePapierEtiqColis, NbExemplairesEtiqColis, DtSystemeCreation, ");
            sqlCmd.Append("DtSystemeModification, Actif, TypeStatutMvtAcciseId, MoyenContactPreferentiel, EnvoyerMailDocTPV, estDocCompatibleEDI) ");
            sqlCmd.Append("VALUES (");
            sqlCmd.Append("@DOMAINEID, @ID, @TYPEFACTURATIONID, @TYPEREGROUPEMENTRSID, @TYPEREGROUPEMENTBLID, @ETATSYNCHROID, @PROFILCOMMERCIALID, ");
            sqlCmd.Append("@PAYSTAXATIONID, @TYPEREGROUPEMENTCMID, @DEPOTID, @FAMILLETIERSID, @REPRESENTANTID, @IDCENTRAL, @REMISEPIED, @REMISELIGNE, ");
            sqlCmd.Append("@SITUATIONTVA, @MODEREGLEMENT, @DELAIREGLEMENT, @LIVRERAADRFAC, @DTCREATION, @DTDERNIERDOCUMENT, @NRDERNIERDOCUMENT, ");
            // The placeholder is spelled ESTDEANTBOISSONS while the column is EstDebitantBoissons.
            // The SetParam call for this flag uses the same spelling, so renaming one means
            // renaming the other.
            sqlCmd.Append("@ACCEPTECONTACTSCOMM, @ESTDEANTBOISSONS, @NRACCISEDECLARANT, @NRACCISEENTREPOT, @NRCVIEVV, @AUTREIDENTIFIANT, @VALEURSEXPEDTOUTESADRLIV, ");
            sqlCmd.Append("@CONSIGNESTOUTESADRLIV, @REMARQUESTOUTESADRLIV, @COMPTECENTRALISATEUR, @COMPTECENTRALISATEURPRIMEUR, @CATEGORIETARIFAIRE, @ENCOURSAUTORISE, ");
            sqlCmd.Append("@TAUX, @ESTSOUMISDSAEXO, @NRUT, @NREORI, @DEMATFACTURES, @GLNFACTURATION, @GLNCOMMANDE, @FORMEPAPIERETIQPALETTE, @NBEXEMPLAIRESETIQPALETTE, ");
            sqlCmd.Append("@FORMEPAPIERETIQCOLIS, @NBEXEMPLAIRESETIQCOLIS, @DTSYSTEMECREATION, @DTSYSTEMEMODIFICATION, @ACTIF, @TYPESTATUTMVTACCISEID, @MOYENCONTACTPREFERENTIEL, @ENVOYERMAILDOCTPV, @ESTDOCCOMPATIBLEEDI) ");

            // The session receives the result so that execution outcomes are reflected in it. The
            // command is created from this session and disposed before the session is.
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlCmd.ToString()))
                {
                    // Values are bound by name, so the order of these calls need not follow the
                    // column order. Every row is keyed by the current domain.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // The billing type is stored through GetDataValue rather than as the enum
                    // itself. The accise movement status further down follows the same rule.
                    cmd.SetParam("TYPEFACTURATIONID", client.InformationsFacturation.TypeFacturation.GetDataValue());
                    cmd.SetParam("TYPEREGROUPEMENTRSID", client.RegroupementsTransfertsDocuments.TypeRegroupementRS);
                    cmd.SetParam("TYPEREGROUPEMENTBLID", client.RegroupementsTransfertsDocuments.TypeRegroupementBL);
                    cmd.SetParam("TYPEREGROUPEMENTCMID", client.RegroupementsTransfertsDocuments.TypeRegroupementCM);

                    cmd.SetParam("PROFILCOMMERCIALID", client.InformationsGRC.ProfilCommercialId);
                    cmd.SetParam("MOYENCONTACTPREFERENTIEL", client.InformationsGRC.MoyenContactPreferentiel);
                    cmd.SetParam("PAYSTAXATIONID", client.InformationsFacturation.PaysTaxationId);
                    cmd.SetParam("DEPOTID", client.InformationsFacturation.DepotId);
                    cmd.SetParam("FAMILLETIERSID", client.FamilleTiersId);
                    cmd.SetParam("REPRESENTANTID", client.InformationsFacturation.RepresentantId);
                    cmd.SetParam("REMISEPIED", client.InformationsFacturation.RemisePied);
                    cmd.SetParam("REMISELIGNE", client.InformationsFacturation.RemiseLigne);
                    cmd.SetParam("SITUATIONTVA", client.InformationsFacturation.SituationTVA);
                    cmd.SetParam("MODEREGLEMENT", client.InformationsFacturation.ModeReglement);
                    cmd.SetParam("DELAIREGLEMENT", client.InformationsFacturation.DelaiReglement);
                    // A new client has no last document yet, so both the last document date and
                    // number start as database NULL.
                    cmd.SetParam("DTDERNIERDOCUMENT", DBNull.Value);
                    cmd.SetParam("NRDERNIERDOCUMENT", DBNull.Value);
                    cmd.SetParam("ACCEPTECONTACTSCOMM", client.InformationsGRC.AccepteContactsCommerciaux);
                    cmd.SetParam("ENVOYERMAILDOCTPV", client.InformationsGRC.EnvoyerMailDocTPV);
                    // The EDI compatibility flag is always false on insert, whatever
                    // InformationsEDI contains.
                    cmd.SetParam("ESTDOCCOMPATIBLEEDI", false);
                    cmd.SetParam("ESTDEANTBOISSONS", client.InformationsAccises.EstDebitantBoissons);
                    cmd.SetParam("NRACCISEDECLARANT", client.InformationsAccises.NrAcciseDeclarant);
                    cmd.SetParam("NRACCISEENTREPOT", client.InformationsAccises.NrAcciseEntrepot);
                    cmd.SetParam("NRCVIEVV", client.InformationsAccises.NrCVIEVV);
                    cmd.SetParam("COMPTECENTRALISATEUR", client.InformationsComptables.CompteCentralisateur);
                    cmd.SetParam("COMPTECENTRALISATEURPRIMEUR", client.InformationsComptables.CompteCentralisateurPrimeur);
                    cmd.SetParam("CATEGORIETARIFAIRE", client.InformationsFacturation.CategorieTarifaire);
                    cmd.SetParam("ENCOURSAUTORISE", client.InformationsFacturation.EncoursAutorise);
                    cmd.SetParam("TAUX", client.InformationsFacturation.Taux);
                    cmd.SetParam("ESTSOUMISDSAEXO", client.InformationsAccises.EstSoumisDSAExo);
                    cmd.SetParam("NRUT", client.InformationsAccises.NrUT);
                    cmd.SetParam("NREORI", client.InformationsAccises.NrEORI);
                    cmd.SetParam("DEMATFACTURES", client.InformationsEDI.DematerialisationFactures);
                    cmd.SetParam("GLNFACTURATION", client.InformationsEDI.GLNFacturation);
                    cmd.SetParam("GLNCOMMANDE", client.InformationsEDI.GLNCommande);
                    cmd.SetParam("FORMEPAPIERETIQPALETTE", client.InformationsEDI.FormeEtiquettePalette);
                    cmd.SetParam("NBEXEMPLAIRESETIQPALETTE", client.InformationsEDI.NbExemplairesEtiquettePalette);
                    cmd.SetParam("FORMEPAPIERETIQCOLIS", client.InformationsEDI.FormeEtiquetteColis);
                    cmd.SetParam("NBEXEMPLAIRESETIQCOLIS", client.InformationsEDI.NbExemplairesEtiquetteColis);
                    // Actif is the inverse of Inutilisable. For example, a client flagged
                    // Inutilisable = true is stored with Actif = false.
                    cmd.SetParam("ACTIF", !client.Inutilisable);
                    // LivrerAAdrFac is true only when the enum is AdresseFacturation. Every other
                    // GestionMultiAdressesEnum value stores false.
                    if (client.LivrerAAdresseFact == GestionMultiAdressesEnum.AdresseFacturation)
                    {
                        cmd.SetParam("LIVRERAADRFAC", true);
                    }
                    else
                    {
                        cmd.SetParam("LIVRERAADRFAC", false);
                    }
                    cmd.SetParam("VALEURSEXPEDTOUTESADRLIV", client.ValeursExpedToutesAdrLivr);
                    cmd.SetParam("CONSIGNESTOUTESADRLIV", client.ConsignesToutesAdrLivr);
                    cmd.SetParam("REMARQUESTOUTESADRLIV", client.RemarquesToutesAdrLivr);
                    cmd.SetParam("TYPESTATUTMVTACCISEID", client.InformationsAccises.StatutMvtProduitSoumisAccises.GetDataValue());
                    // DtCreation comes from the GRC information, while the system creation and
                    // modification dates below come from the identity's description.
                    cmd.SetParam("DTCREATION", client.InformationsGRC.DtCreation);

                    // The denomination selects which identity supplies the row Id.
                    // PERSONNE_PHYSIQUE uses PersonnePhysique, and any other value uses
                    // Entreprise, so the selected object must be non-null. Both system dates
                    // receive the same DateDescription, so a new row starts with equal creation
                    // and modification dates.
                    if (client.TypeDenomination == TypeDenomination.PERSONNE_PHYSIQUE)
                    {
                        cmd.SetParam("ID", client.PersonnePhysique.Id);
                        cmd.SetParam("DTSYSTEMECREATION", client.PersonnePhysique.Description.DateDescription);
                        cmd.SetParam("DTSYSTEMEMODIFICATION", client.PersonnePhysique.Description.DateDescription);
                    }
                    else
                    {
                        cmd.SetParam("ID", client.Entreprise.Id);
                        cmd.SetParam("DTSYSTEMECREATION", client.Entreprise.Description.DateDescription);
                        cmd.SetParam("DTSYSTEMEMODIFICATION", client.Entreprise.Description.DateDescription);
                    }

                    // AutreIdentifiant is never set on creation and starts as NULL.
                    cmd.SetParam("AUTREIDENTIFIANT", DBNull.Value);
                    // IdCentral gets a new Guid on every call, so two inserts never share a
                    // central id.
                    cmd.SetParam("IDCENTRAL", Guid.NewGuid());
                    cmd.SetParam("ETATSYNCHROID", client.EtatSynchroId);

                    // Only one row is inserted. The linked rows (sponsor, forms, taxes, fairs) go
                    // through the other methods of this class.
                    cmd.ExecuteNonQuery();
                }

                // Complete is called only if the result still reports success, so a failed insert
                // leaves the session uncompleted.
                if (result.IsSuccess)
                    session.Complete();
            }

            // Callers must inspect the returned result, since the outcome of the insert is
            // reported through it.
            return result;
        }

        /// <summary>
        /// Modifier un client
        /// </summary>
        /// <param name="client">Client à modifier</param>
        /// <param name="estSiteCentral">Présence site central</param>
        /// <returns>Résultat métier BusinessResult</returns>
        public static BusinessResult ModifierClient(ClientSaisie client, bool estSiteCentral)
        {
            // Only the client is checked here. Unlike AjouterClient, each sub-object may be null,
            // in which case its columns are left out of the SET list and stay unchanged in the
            // database.
            Requires.NotNull(client, "client");

            BusinessResult result = new BusinessResult();

            StringBuilder sqlCmd = new StringBuilder();
            // Every fragment appended in this method ends with a comma except the last one, Actif,
            // so any new SET item must be appended before it.
            sqlCmd.Append("UPDATE GCGestCom.Client SET ");

            // FamilleTiersId is always rewritten, whichever sub-objects are present.
            sqlCmd.Append("FamilleTiersId = @FAMILLETIERSID,");

            // Each helper adds the SET clauses of one sub-object only when that sub-object is
            // non-null. The SetParam blocks below repeat the same null tests, so every placeholder
            // added here gets a value and none is bound for an omitted group.
            if (client.RegroupementsTransfertsDocuments != null)
                AjouterModificationRegroupementsTransfertDocument(sqlCmd);

            if (client.InformationsFacturation != null)
                AjouterModificationInformationsFacturation(sqlCmd);

            if (client.InformationsGRC != null)
                AjouterModificationInformationsGRC(sqlCmd);

            if (client.InformationsAccises != null)
                AjouterModificationInformationsAccises(sqlCmd);

            if (client.InformationsComptables != null)
                AjouterModificationInformationsComptable(sqlCmd);

            if (client.InformationsEDI != null)
                AjouterModificationInformationsEDI(sqlCmd);

            // EtatSynchroId is always part of the update, so its value is always bound further
            // down.
            sqlCmd.Append("EtatSynchroId = @ETATSYNCHROID,");

            // The central id is replaced only when estSiteCentral is true, and then with a new
            // Guid. Otherwise the stored IdCentral is kept.
            if (estSiteCentral)
                sqlCmd.Append("IdCentral = @IDCENTRAL,");

            // The delivery-address flag and the three texts shared by all delivery addresses are
            // always rewritten.
            sqlCmd.Append("LivrerAAdrFac = @LIVRERAADRFAC,");
            sqlCmd.Append("ValeursExpedToutesAdrLiv = @VALEURSEXPEDTOUTESADRLIV,");
            sqlCmd.Append("ConsignesToutesAdrLiv = @CONSIGNESTOUTESADRLIV,");
            sqlCmd.Append("RemarquesToutesAdrLiv = @REMARQUESTOUTESADRLIV,");

            sqlCmd.Append("DtSystemeModification = @DTSYSTEMEMODIFICATION,");
            // Actif closes the SET list without a trailing comma, which keeps the generated SQL
            // valid before the WHERE clause.
            sqlCmd.Append("Actif = @ACTIF ");


            // The row is found by domain and identity Id. If nothing matches, no row is changed.
            sqlCmd.Append(" WHERE DomaineId =@DOMAINEID AND Id = @ID ");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlCmd.ToString()))
                {
                    // Values are bound by name, so their order here does not have to match the
                    // order of the SET clauses.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("FAMILLETIERSID", client.FamilleTiersId);
                    cmd.SetParam("ACTIF", !client.Inutilisable);
                    // Same rule as on insert: true only for AdresseFacturation, false for every
                    // other value.
                    if (client.LivrerAAdresseFact == GestionMultiAdressesEnum.AdresseFacturation)
                        cmd.SetParam("LIVRERAADRFAC", true);
                    else
                        cmd.SetParam("LIVRERAADRFAC", false);
                    cmd.SetParam("VALEURSEXPEDTOUTESADRLIV", client.ValeursExpedToutesAdrLivr);
                    cmd.SetParam("CONSIGNESTOUTESADRLIV", client.ConsignesToutesAdrLivr);
                    cmd.SetParam("REMARQUESTOUTESADRLIV", client.RemarquesToutesAdrLivr);

                    // These values are bound only when the matching regroupement clauses were
                    // added to the SET list.
                    if (client.RegroupementsTransfertsDocuments != null)
                    {
                        cmd.SetParam("TYPEREGROUPEMENTRSID", client.RegroupementsTransfertsDocuments.TypeRegroupementRS);
                        cmd.SetParam("TYPEREGROUPEMENTBLID", client.RegroupementsTransfertsDocuments.TypeRegroupementBL);
                        cmd.SetParam("TYPEREGROUPEMENTCMID", client.RegroupementsTransfertsDocuments.TypeRegroupementCM);
                    }

                    // The billing values are bound under the same null test that added their SET
                    // clauses. TypeFacturation is stored through GetDataValue, as it is on insert.
                    if (client.InformationsFacturation != null)
                    {
                        cmd.SetParam("TYPEFACTURATIONID", client.InformationsFacturation.TypeFacturation.GetDataValue());
                        cmd.SetParam("PAYSTAXATIONID", client.InformationsFacturation.PaysTaxationId);
                        cmd.SetParam("DEPOTID", client.InformationsFacturation.DepotId);
                        cmd.SetParam("REPRESENTANTID", client.InformationsFacturation.RepresentantId);
                        cmd.SetParam("REMISEPIED", client.InformationsFacturation.RemisePied);
                        cmd.SetParam("REMISELIGNE", client.InformationsFacturation.RemiseLigne);
                        cmd.SetParam("SITUATIONTVA", client.InformationsFacturation.SituationTVA);
                        cmd.SetParam("MODEREGLEMENT", client.InformationsFacturation.ModeReglement);
                        cmd.SetParam("DELAIREGLEMENT", client.InformationsFacturation.DelaiReglement);
                        cmd.SetParam("CATEGORIETARIFAIRE", client.InformationsFacturation.CategorieTarifaire);
                        cmd.SetParam("ENCOURSAUTORISE", client.InformationsFacturation.EncoursAutorise);
                        cmd.SetParam("TAUX", client.InformationsFacturation.Taux);
                    }
                    // The GRC values are bound only when the GRC fragment was appended to the
                    // statement.
                    if (client.InformationsGRC != null)
                    {
                        cmd.SetParam("PROFILCOMMERCIALID", client.InformationsGRC.ProfilCommercialId);
                        cmd.SetParam("ACCEPTECONTACTSCOMM", client.InformationsGRC.AccepteContactsCommerciaux);
                        cmd.SetParam("MOYENCONTACTPREFERENTIEL", client.InformationsGRC.MoyenContactPreferentiel);
                        cmd.SetParam("DTCREATIONGRC", client.InformationsGRC.DtCreation);
                        cmd.SetParam("ENVOYERMAILDOCTPV", client.InformationsGRC.EnvoyerMailDocTPV);
                    }
                    // The accise values are bound only when InformationsAccises is present. The
                    // movement status is stored through GetDataValue.
                    if (client.InformationsAccises != null)
                    {
                        cmd.SetParam("ESTDEANTBOISSONS", client.InformationsAccises.EstDebitantBoissons);
                        cmd.SetParam("NRACCISEDECLARANT", client.InformationsAccises.NrAcciseDeclarant);
                        cmd.SetParam("NRACCISEENTREPOT", client.InformationsAccises.NrAcciseEntrepot);
                        cmd.SetParam("NRCVIEVV", client.InformationsAccises.NrCVIEVV);
                        cmd.SetParam("ESTSOUMISDSAEXO", client.InformationsAccises.EstSoumisDSAExo);
                        cmd.SetParam("NRUT", client.InformationsAccises.NrUT);
                        cmd.SetParam("NREORI", client.InformationsAccises.NrEORI);
                        cmd.SetParam("TypeStatutMvtAcciseId", client.InformationsAccises.StatutMvtProduitSoumisAccises.GetDataValue());
                    }

                    // The two centralising accounts are bound only when the accounting fragment
                    // was appended.
                    if (client.InformationsComptables != null)
                    {
                        cmd.SetParam("COMPTECENTRALISATEUR", client.InformationsComptables.CompteCentralisateur);
                        cmd.SetParam("COMPTECENTRALISATEURPRIMEUR", client.InformationsComptables.CompteCentralisateurPrimeur);
                    }

                    // The EDI values are bound only when InformationsEDI is present, mirroring the
                    // earlier null test that added their clauses.
                    if (client.InformationsEDI != null)
                    {
                        cmd.SetParam("DEMATFACTURES", client.InformationsEDI.DematerialisationFactures);
                        cmd.SetParam("GLNFACTURATION", client.InformationsEDI.GLNFacturation);
                        cmd.SetParam("GLNCOMMANDE", client.InformationsEDI.GLNCommande);
                        cmd.SetParam("FORMEPAPIERETIQPALETTE", client.InformationsEDI.FormeEtiquettePalette);
                        cmd.SetParam("NBEXEMPLAIRESETIQPALETTE", client.InformationsEDI.NbExemplairesEtiquettePalette);
                        cmd.SetParam("FORMEPAPIERETIQCOLIS", client.InformationsEDI.FormeEtiquetteColis);
                        cmd.SetParam("NBEXEMPLAIRESETIQCOLIS", client.InformationsEDI.NbExemplairesEtiquetteColis);
                    }
                    // The Id that selects the row comes from the identity chosen by the
                    // denomination. PERSONNE_PHYSIQUE uses PersonnePhysique, and every other value
                    // uses Entreprise. DTCREATION and DTSYSTEMEMODIFICATION both take that
                    // identity's DateDescription.
                    if (client.TypeDenomination == TypeDenomination.PERSONNE_PHYSIQUE)
                    {
                        cmd.SetParam("ID", client.PersonnePhysique.Id);
                        cmd.SetParam("DTCREATION", client.PersonnePhysique.Description.DateDescription);
                        cmd.SetParam("DTSYSTEMEMODIFICATION", client.PersonnePhysique.Description.DateDescription);
                    }
                    else
                    {
                        cmd.SetParam("ID", client.Entreprise.Id);
                        cmd.SetParam("DTCREATION", client.Entreprise.Description.DateDescription);
                        cmd.SetParam("DTSYSTEMEMODIFICATION", client.Entreprise.Description.DateDescription);
                    }
                    // The new central id is bound only when the IdCentral clause was appended, so
                    // the statement and its parameters agree.
                    if (estSiteCentral)
                    {
                        cmd.SetParam("IDCENTRAL", Guid.NewGuid());
                    }
                    cmd.SetParam("ETATSYNCHROID", client.EtatSynchroId);

                    cmd.ExecuteNonQuery();
                }
                // Complete is called only if the result still reports success, so a failed update
                // leaves the session uncompleted.
                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Ajouter un parrain
        /// </summary>
        /// <param name="clientOrigineId">Client étant à l'origine de la création du client</param>
        /// <param name="clientDestinationId">Client</param>
        /// <returns>Résultat métier BusinessResult</returns>
        public static BusinessResult AjouterParrainClient(Guid clientOrigineId, Guid clientDestinationId)
        {
            // One ClientParrain row is inserted per call. The two ids are value types, so no null
            // check is needed.
            BusinessResult result = new BusinessResult();
            StringBuilder sqlCmd = new StringBuilder();
            sqlCmd.Append("INSERT INTO GCGestCom.ClientParrain ");
            sqlCmd.Append("( DomaineId, ParrainId, ClientId) ");
            sqlCmd.Append("VALUES (");
            // By position in VALUES, the ParrainId column receives clientDestinationId and the
            // ClientId column receives clientOrigineId.
            sqlCmd.Append("@DOMAINEID, @CLIENTDESTINATIONID, @CLIENTORIGINEID) ");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlCmd.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("CLIENTORIGINEID", clientOrigineId);
                    cmd.SetParam("CLIENTDESTINATIONID", clientDestinationId);

                    cmd.ExecuteNonQuery();
                }

                // The session is completed only if the result still reports success.
                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Ajouter un client CE
        /// </summary>
        /// <param name="clientOrigineId">Client étant à l'origine de la création du client</param>
        /// <param name="clientDestinationId">Client</param>
        /// <returns>Résultat métier BusinessResult</returns>
        public static BusinessResult AjouterCEClient(Guid clientOrigineId, Guid clientDestinationId)
        {
            // One ClientCE row is inserted per call, following the same pattern as
            // AjouterParrainClient.
            BusinessResult result = new BusinessResult();
            StringBuilder sqlCmd = new StringBuilder();
            sqlCmd.Append("INSERT INTO GCGestCom.ClientCE ");
            sqlCmd.Append("( DomaineId, CEId, ClientId) ");
            sqlCmd.Append("VALUES (");
            // By position in VALUES, the CEId column receives clientDestinationId and the ClientId
            // column receives clientOrigineId.
            sqlCmd.Append("@DOMAINEID, @CLIENTDESTINATIONID, @CLIENTORIGINEID) ");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlCmd.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("CLIENTORIGINEID", clientOrigineId);
                    cmd.SetParam("CLIENTDESTINATIONID", clientDestinationId);

                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Ajouter les formes de documents d'un client
        /// </summary>
        /// <param name="clientId">id du client</param>
        /// <param name="formesDocuments">Contient les informations de forme de document</param>
        /// <returns>Résultat métier BusinessResult</returns>
        public static BusinessResult AjouterFormesDocuments(Guid clientId, FormeDocumentTiers formesDocuments)
        {
            // Only formesDocuments is checked. clientId is a Guid and cannot be null.
            Requires.NotNull(formesDocuments, "formesDocuments");

            // Each call inserts a single document-form row, so a client with several document
            // types needs one call per type.
            BusinessResult result = new BusinessResult();

            StringBuilder sqlCmd = new StringBuilder();
            sqlCmd.Append("INSERT INTO GCGestCom.FormeDocumentClient ");
            sqlCmd.Append("( TypeFormeDocumentId, DomaineId, ClientId, FormePapier, NbExemplaires, FormeMail, FormeModeleMailId) ");
            sqlCmd.Append("VALUES (");
            // The last placeholder is spelled FORMMODELEMAILID, the name used by the SetParam call
            // for the mail template id.
            sqlCmd.Append("@TYPEFORMEDOCUMENTID, @DOMAINEID, @CLIENTID, @FORMEPAPIER, @NBEXEMPLAIRES, @FORMEMAIL, @FORMMODELEMAILID ) ");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlCmd.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // The document-form type is stored through GetDataValue rather than as the
                    // enum itself.
                    cmd.SetParam("TYPEFORMEDOCUMENTID", formesDocuments.TypeFormeDocument.GetDataValue());
                    cmd.SetParam("CLIENTID", clientId);
                    cmd.SetParam("FORMEPAPIER", formesDocuments.FormPapier);
                    cmd.SetParam("NBEXEMPLAIRES", formesDocuments.NbExemplaires);
                    cmd.SetParam("FORMEMAIL", formesDocuments.FormMail);
                    cmd.SetParam("FORMMODELEMAILID", formesDocuments.FormModeleMailId);

                    cmd.ExecuteNonQuery();
                }

                // The session is completed only if the result still reports success.
                if (result.IsSuccess)
                    session.Complete();
            }

            return result;

        }

        /// <summary>
        /// Recherches les codes client configuré avec un modèle de mail
        /// </summary>
        /// 
        /// <param name="modeleMailId">Id du modèle de mail</param>
        /// <returns>Une liste de code client</returns>
        public static BusinessResult<List<string>> FormeModeleMailClientUtilise(Guid modeleMailId)
        {
            // Returns the codes of the clients whose document forms point to the given mail
            // template.
            BusinessResult<List<string>> result = new BusinessResult<List<string>>();

            // The list is created before querying, so a template used by no client yields an empty
            // list rather than null.
            result.Value = new List<string>();

            // The join maps the form's ClientId to the client's TiersId in the same domain to
            // fetch its Code. DISTINCT makes a client with several forms on this template appear
            // once.
            const string sql = "SELECT DISTINCT c.Code FROM GCGestCom.FormeDocumentClient fdc INNER JOIN CFGIP.Client c ON c.DomaineId = fdc.DomaineId AND c.TiersId = fdc.ClientId WHERE fdc.DomaineId = @DomaineId AND fdc.FormeModeleMailId = @FORMEMODELEMAILID";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    cmd.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    cmd.SetParam("FORMEMODELEMAILID", modeleMailId);

                    // Each row read adds one code to the list, in the order returned by the
                    // reader.
                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            result.Value.Add(reader.GetStringValue("Code"));
                        }
                    }
                }

                // The read-only query still completes the session on success, matching the pattern
                // of the write methods.
                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }
        /// <summary>
        /// Ajouter des taxes à un client
        /// </summary>
        /// <param name="clientId">Id client</param>
        /// <param name="codeTaxe">Code taxe</param>
        /// <returns>Résultat métier BusinessResult</returns>
        public static BusinessResult AjouterTaxes(Guid clientId, string codeTaxe)
        {
            // One row is inserted per tax code. Unlike AjouterListeClientFoireSalon, there is no
            // existence check, so duplicates are left to the table's own rules.
            BusinessResult result = new BusinessResult();

            StringBuilder sqlCmd = new StringBuilder();
            sqlCmd.Append("INSERT INTO GCGestCom.ClientTaxe ");
            sqlCmd.Append("( DomaineId, ClientId, Taxe) ");
            sqlCmd.Append("VALUES (");
            sqlCmd.Append("@DOMAINEID, @CLIENTID, @TAXE) ");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlCmd.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("CLIENTID", clientId);
                    cmd.SetParam("TAXE", codeTaxe);

                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Ajouter une Foire/salon à un client
        /// </summary>
        /// <param name="clientId">Id client</param>
        /// <param name="foireSalonId">Foire Salon id</param>
        /// <returns>Résultat métier BusinessResult</returns>
        public static BusinessResult AjouterClientFoireSalon(Guid clientId, Guid foireSalonId)
        {
            // A plain insert of one client-fair link, with no existence check.
            // AjouterListeClientFoireSalon is the variant that skips links already present.
            BusinessResult result = new BusinessResult();

            StringBuilder sqlCmd = new StringBuilder();
            sqlCmd.Append("INSERT INTO GCGestCom.ClientFoireSalon ");
            sqlCmd.Append("( DomaineId, ClientId, FoireSalonId) ");
            sqlCmd.Append("VALUES (");
            sqlCmd.Append("@DOMAINEID, @CLIENTID, @FOIRESALONID) ");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlCmd.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("CLIENTID", clientId);
                    cmd.SetParam("FOIRESALONID", foireSalonId);

                    cmd.ExecuteNonQuery();
                }

                // The session is completed only if the result still reports success.
                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Ajouter des Foire/salons à un client
        /// </summary>
        /// <param name="clientId">Id client</param>
        /// <param name="listeFoireSalonId">Liste des Ids Foire Salon</param>
        /// <returns>Résultat métier BusinessResult</returns>
        public static BusinessResult AjouterListeClientFoireSalon(Guid clientId, IEnumerable<Guid> listeFoireSalonId)
        {
            // A null list is rejected, while an empty list runs no statement and succeeds.
            Requires.NotNull(listeFoireSalonId, "listeFoireSalonId");

            BusinessResult result = new BusinessResult();

            StringBuilder sqlCmd = new StringBuilder();

            // IF NOT EXISTS skips links that already exist. For example, with the list {A, B, A}
            // and A already linked, only B is inserted.
            sqlCmd.Append("IF NOT EXISTS ( ");
            sqlCmd.Append(" SELECT FoireSalonId FROM GCGestCom.ClientFoireSalon ");
            sqlCmd.Append("  WHERE DomaineId = @DOMAINEID and ClientId = @CLIENTID and FoireSalonId = @FOIRESALONID ");
            sqlCmd.Append(") ");

            sqlCmd.Append("INSERT INTO GCGestCom.ClientFoireSalon ");
            sqlCmd.Append("( DomaineId, ClientId, FoireSalonId) ");
            sqlCmd.Append("VALUES (");
            sqlCmd.Append("@DOMAINEID, @CLIENTID, @FOIRESALONID) ");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                // A single command is reused for every id in the list, with its parameters rebound
                // on each pass.
                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlCmd.ToString()))
                {
                    foreach (Guid id in listeFoireSalonId)
                    {

                        // The domain and client are bound again on every pass because the
                        // parameters are cleared after each execution.
                        cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        cmd.SetParam("CLIENTID", clientId);
                        cmd.SetParam("FOIRESALONID", id);

                        cmd.ExecuteNonQuery();
                        // Clearing the parameters after each execution lets the next id bind its
                        // own values on the same command.
                        cmd.Parameters.Clear();

                        // The loop stops at the first failure. Because Complete is then skipped,
                        // the rows inserted for earlier ids are not completed either.
                        if (!result.IsSuccess)
                            break;
                    }
                }

                // Complete runs only if every executed id succeeded.
                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }
    }
}
