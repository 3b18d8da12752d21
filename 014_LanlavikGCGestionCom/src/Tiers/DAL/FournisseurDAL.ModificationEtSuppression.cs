/*
 * Writes supplier (Fournisseur) data in the GCGestCom schema. It inserts a free-zone value into
 * the table that matches its type, updates the Fournisseur row with only the sections that are
 * present, deactivates a supplier, deletes its dependent rows and then the row itself, and checks
 * whether a supplier code exists in a perimeter-filtered view. Each entry point builds its SQL in
 * a StringBuilder, opens its own GCDataAccessSession bound to a BusinessResult, binds named
 * parameters, executes, and calls Complete only while the result is still a success. Every
 * statement is scoped by the domain returned from GCService.RenvoyerDomaine.
 * SupprimerFournisseurParId runs the delete helpers in a fixed order before it removes the main
 * row.
 */
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using System;
using System.Data.Common;
using System.Text;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    /// <summary>
    /// Helper permettant d'acceder aux tables des fournisseurs de la base de donnees de GestionCom
    /// </summary>
    public static partial class FournisseurDAL
    {
        #region Zone libre
        /// <summary>
        /// Ajoute une valeur de zone libre à un fournisseur
        /// </summary>
        /// <param name="fournisseurId">Id du fournisseur</param>
        /// <param name="zoneLibreTiers">Zone libre saisie pour un fournisseur</param>
        internal static BusinessResult AjoutValeurZoneLibre(Guid fournisseurId, ValeurZoneLibreTiers zoneLibreTiers)
        {
            // The same BusinessResult is handed to the session and then returned, so the caller
            // sees whatever the session records on it while the insert runs.
            BusinessResult resultat = new BusinessResult();

            StringBuilder requete = new StringBuilder();
            // Only the verb is written here; ConstruireRequeteSuivantTypeZoneLibre appends the
            // target table, column list and VALUES clause according to TypeZoneLibre, so it must
            // be called after this Append.
            requete.Append("INSERT INTO ");
            ConstruireRequeteSuivantTypeZoneLibre(zoneLibreTiers, requete);

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FournisseurDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete.ToString()))
                {
                    // DOMAINEID, FOURNISSEURID and TIERSZONELIBREID are bound for every type
                    // because all four insert shapes built for the typed tables use them.
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("FOURNISSEURID", fournisseurId);
                    command.SetParam("TIERSZONELIBREID", zoneLibreTiers.ZoneLibreId);
                    // This switch must match the one that built the SQL. A Liste zone fills the
                    // @VALEURID placeholder with ValeurListeId, while Alpha, Num and Date share
                    // the @VALEUR placeholder and bind the text, numeric or date property
                    // respectively. For example, a Num zone inserts into
                    // FournisseurZoneLibreNumerique with ValeurNumerique as Valeur. None and
                    // unlisted types bind no value parameter, which matches the SQL built for
                    // them.
                    switch (zoneLibreTiers.TypeZoneLibre)
                    {
                        case TypeZoneLibreTiersEnum.Liste:
                            command.SetParam("VALEURID", zoneLibreTiers.ValeurListeId);
                            break;
                        case TypeZoneLibreTiersEnum.Alpha:
                            command.SetParam("VALEUR", zoneLibreTiers.ValeurTexte);
                            break;
                        case TypeZoneLibreTiersEnum.Num:
                            command.SetParam("VALEUR", zoneLibreTiers.ValeurNumerique);
                            break;
                        case TypeZoneLibreTiersEnum.Date:
                            command.SetParam("VALEUR", zoneLibreTiers.ValeurDate);
                            break;
                        case TypeZoneLibreTiersEnum.None:
                            break;
                        default:
                            break;
                    }

                    // The command is executed and disposed before the success check below, so the
                    // check sees the outcome of the insert.
                    command.ExecuteNonQuery();
                }
                // Complete is reached only while resultat reports success; otherwise the session
                // is disposed without it.
                if (resultat.IsSuccess) session.Complete();
            }
            return resultat;
        }

        /// <summary>
        /// Appends the target table and the column/value lists for one free-zone value, chosen by
        /// TypeZoneLibre. Liste goes to FournisseurZoneLibreListe with a ValeurId column; Alpha,
        /// Num and Date go to the Texte, Numerique and Date tables with a Valeur column. It writes
        /// into the caller's StringBuilder, right after the "INSERT INTO " text. None and any other
        /// value append nothing.
        /// </summary>
        private static void ConstruireRequeteSuivantTypeZoneLibre(ValeurZoneLibreTiers zoneLibreTiers,
                                                                 StringBuilder requete)
        {
            switch (zoneLibreTiers.TypeZoneLibre)
            {
                case TypeZoneLibreTiersEnum.Liste:
                    requete.Append(" GCGestCom.FournisseurZoneLibreListe ");
                    requete.Append("( DomaineId, FournisseurId, TiersZoneLibreId, ValeurId) ");
                    requete.Append("VALUES ");
                    requete.Append("( @DOMAINEID, @FOURNISSEURID, @TIERSZONELIBREID, @VALEURID) ");
                    break;

                case TypeZoneLibreTiersEnum.Alpha:
                    requete.Append(" GCGestCom.FournisseurZoneLibreTexte ");
                    requete.Append("( DomaineId, FournisseurId, TiersZoneLibreId, Valeur) ");
                    requete.Append("VALUES ");
                    requete.Append("( @DOMAINEID, @FOURNISSEURID, @TIERSZONELIBREID, @VALEUR) ");
                    break;

                case TypeZoneLibreTiersEnum.Num:
                    requete.Append(" GCGestCom.FournisseurZoneLibreNumerique ");
                    requete.Append("( DomaineId, FournisseurId, TiersZoneLibreId, Valeur) ");
                    requete.Append("VALUES ");
                    requete.Append("( @DOMAINEID, @FOURNISSEURID, @TIERSZONELIBREID, @VALEUR) ");
                    break;

                case TypeZoneLibreTiersEnum.Date:
                    requete.Append(" GCGestCom.FournisseurZoneLibreDate ");
                    requete.Append("( DomaineId, FournisseurId, TiersZoneLibreId, Valeur) ");
                    requete.Append("VALUES ");
                    requete.Append("( @DOMAINEID, @FOURNISSEURID, @TIERSZONELIBREID, @VALEUR) ");
                    break;

                case TypeZoneLibreTiersEnum.None:
                    break;

                default:
                    break;
            }
        }

        #endregion Zone libre

        #region Update

        /// <summary>
        /// Met à jour un fournisseur
        /// </summary>
        /// <param name="fournisseurASauver">informations du fournisseur à sauver</param>
        /// <returns>resultat metier</returns>
        internal static BusinessResult ModifierFournisseur(FournisseurSaisie fournisseurASauver)
        {
            BusinessResult resultat = new BusinessResult();
            StringBuilder requete = new StringBuilder();
            // The SET list is built as a chain of "Column = @PARAM," fragments. FamilleTiersId
            // comes first, then the optional sections, then the fixed columns. Actif is last and
            // is the only column without a trailing comma before the WHERE clause.
            requete.Append("UPDATE GCGestCom.Fournisseur SET ");
            requete.Append("FamilleTiersId = @FAMILLETIERSID,");

            // Each optional section is appended only when its object is non-null, so a missing
            // section leaves those columns untouched in the row. Every helper ends its fragment
            // with a comma, which is why the helpers must stay between FamilleTiersId and the
            // fixed columns.
            if (fournisseurASauver.RegroupementsTransfertsDocuments != null)
                AjouterModificationRegroupementsTransfertDocument(requete);

            if (fournisseurASauver.InformationsFacturation != null)
                AjouterModificationInformationsFacturation(requete);

            if (fournisseurASauver.InformationsGRC != null)
                AjouterModificationInformationsGRC(requete);

            if (fournisseurASauver.InformationsAccises != null)
                AjouterModificationInformationsAccises(requete);

            if (fournisseurASauver.InformationsComptables != null)
                AjouterModificationInformationsComptable(requete);

            // The fixed columns below are written on every update, whatever sections are present.
            requete.Append("EtatSynchroId = @ETATSYNCHROID,");
            requete.Append("IdCentral = @IDCENTRAL,");
            requete.Append("LivrerAAdrFac = @LIVRERAADRFAC,");
            requete.Append("ValeursExpedToutesAdrLiv = @VALEURSEXPEDTOUTESADRLIV,");
            requete.Append("RemarquesToutesAdrLiv = @REMARQUESTOUTESADRLIV,");
            requete.Append("DtSystemeModification = @DTSYSTEMEMODIFICATION,");
            requete.Append("Actif = @ACTIF ");

            // The WHERE clause limits the update to one supplier within the current domain. ID is
            // bound further down from either the PersonnePhysique or the Entreprise part.
            requete.Append(" WHERE DomaineId =@DOMAINEID AND Id = @ID ");

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FournisseurDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("FAMILLETIERSID", fournisseurASauver.FamilleTiersId);
                    // Actif is the inverse of Inutilisable: a supplier saved with Inutilisable =
                    // true gets Actif = false, and one with Inutilisable = false gets Actif =
                    // true.
                    command.SetParam("ACTIF", !fournisseurASauver.Inutilisable);
                    // Only the AdresseFacturation value sets LivrerAAdrFac to true. Every other
                    // GestionMultiAdressesEnum value writes false.
                    if (fournisseurASauver.LivrerAAdresseFact == GestionMultiAdressesEnum.AdresseFacturation)
                        command.SetParam("LIVRERAADRFAC", true);
                    else
                        command.SetParam("LIVRERAADRFAC", false);

                    command.SetParam("VALEURSEXPEDTOUTESADRLIV", fournisseurASauver.ValeursExpedToutesAdrLivr);
                    command.SetParam("REMARQUESTOUTESADRLIV", fournisseurASauver.RemarquesToutesAdrLivr);


                    // Parameters for each optional section are bound under the same null test that
                    // added its columns, which keeps the placeholders in the SQL and the bound
                    // values in step.
                    if (fournisseurASauver.RegroupementsTransfertsDocuments != null)
                    {
                        command.SetParam("TYPEREGROUPEMENTBLID",
                                         fournisseurASauver.RegroupementsTransfertsDocuments.TypeRegroupementBL);
                        command.SetParam("TYPEREGROUPEMENTCMID",
                                         fournisseurASauver.RegroupementsTransfertsDocuments.TypeRegroupementCM);
                    }

                    if (fournisseurASauver.InformationsFacturation != null)
                    {
                        // TypeFacturation is an enum and goes through EnumHelper.GetDataValue
                        // before binding; the other facturation fields are bound as they are.
                        command.SetParam("TYPEFACTURATIONID",
                                         EnumHelper.GetDataValue(fournisseurASauver.InformationsFacturation.TypeFacturation));
                        command.SetParam("PAYSTAXATIONID", fournisseurASauver.InformationsFacturation.PaysTaxationId);
                        command.SetParam("DEPOTID", fournisseurASauver.InformationsFacturation.DepotId);
                        // RemisePied and RemiseLigne are passed through unchanged; no range is
                        // checked at this level.
                        command.SetParam("REMISEPIED", fournisseurASauver.InformationsFacturation.RemisePied);
                        command.SetParam("REMISELIGNE", fournisseurASauver.InformationsFacturation.RemiseLigne);
                        command.SetParam("SITUATIONTVA", fournisseurASauver.InformationsFacturation.SituationTVA);
                        command.SetParam("MODEREGLEMENT", fournisseurASauver.InformationsFacturation.ModeReglement);
                        command.SetParam("DELAIREGLEMENT", fournisseurASauver.InformationsFacturation.DelaiReglement);
                    }

                    if (fournisseurASauver.InformationsGRC != null)
                    {
                        command.SetParam("ACCEPTECONTACTSCOMM",
                                         fournisseurASauver.InformationsGRC.AccepteContactsCommerciaux);
                        command.SetParam("MOYENCONTACTPREFERENTIEL",
                                         fournisseurASauver.InformationsGRC.MoyenContactPreferentiel);
                        // The GRC creation date is bound as DTCREATIONGRC and written to the
                        // DtCreation column by the GRC fragment.
                        command.SetParam("DTCREATIONGRC", fournisseurASauver.InformationsGRC.DtCreation);
                    }

                    if (fournisseurASauver.InformationsAccises != null)
                    {
                        command.SetParam("ESTDEANTBOISSONS", fournisseurASauver.InformationsAccises.EstDebitantBoissons);
                        command.SetParam("NRACCISEDECLARANT", fournisseurASauver.InformationsAccises.NrAcciseDeclarant);
                        command.SetParam("NRACCISEENTREPOT", fournisseurASauver.InformationsAccises.NrAcciseEntrepot);
                        command.SetParam("NRCVIEVV", fournisseurASauver.InformationsAccises.NrCVIEVV);
                        // StatutMvtProduitSoumisAccises is converted through
                        // EnumHelper.GetDataValue, like TypeFacturation, before binding.
                        command.SetParam("TypeStatutMvtAcciseId", EnumHelper.GetDataValue(fournisseurASauver.InformationsAccises.StatutMvtProduitSoumisAccises));
                    }

                    if (fournisseurASauver.InformationsComptables != null)
                    {
                        command.SetParam("COMPTECENTRALISATEUR",
                                         fournisseurASauver.InformationsComptables.CompteCentralisateur);
                        command.SetParam("AUTOLIQUIDATION",
                                         fournisseurASauver.InformationsComptables.AutoLiquidation);
                    }

                    // The supplier's identity comes from whichever denomination it has.
                    // PersonnePhysique supplies ID, and its Description.DateDescription becomes
                    // the modification date. Any other TypeDenomination reads Entreprise instead,
                    // so that object must be set in that case.
                    if (fournisseurASauver.TypeDenomination == TypeDenomination.PersonnePhysique)
                    {
                        command.SetParam("ID", fournisseurASauver.PersonnePhysique.Id);
                        command.SetParam("DTCREATION", fournisseurASauver.PersonnePhysique.Description.DateDescription);
                        command.SetParam("DTSYSTEMEMODIFICATION",
                                         fournisseurASauver.PersonnePhysique.Description.DateDescription);
                    }
                    else
                    {
                        command.SetParam("ID", fournisseurASauver.Entreprise.Id);
                        command.SetParam("DTSYSTEMEMODIFICATION",
                                         fournisseurASauver.Entreprise.Description.DateDescription);
                    }

                    // Every update writes a new IdCentral Guid and resets EtatSynchroId to "N", so
                    // these two columns change on each save even when no other value does.
                    command.SetParam("IDCENTRAL", Guid.NewGuid());
                    command.SetParam("ETATSYNCHROID", "N");

                    command.ExecuteNonQuery();
                }
                if (resultat.IsSuccess) session.Complete();
            }
            return resultat;
        }

        /// <summary>
        /// Adds the accounting columns. Like every fragment helper, it ends with a comma because
        /// ModifierFournisseur appends fixed columns after it.
        /// </summary>
        private static void AjouterModificationInformationsComptable(StringBuilder requete)
        {
            requete.Append("CompteCentralisateur = @COMPTECENTRALISATEUR,");
            requete.Append("AutoLiquidation = @AUTOLIQUIDATION,");
        }

        /// <summary>
        /// Adds the five excise columns, each fragment ending with a comma.
        /// </summary>
        private static void AjouterModificationInformationsAccises(StringBuilder requete)
        {
            requete.Append("EstDebitantBoissons = @ESTDEANTBOISSONS, ");
            requete.Append("NrAcciseDeclarant = @NRACCISEDECLARANT,");
            requete.Append(" NrAcciseEntrepot =@NRACCISEENTREPOT,");
            requete.Append("NrCVIEVV =@NRCVIEVV,");
            requete.Append("TypeStatutMvtAcciseId = @TYPESTATUTMVTACCISEID,");
        }

        /// <summary>
        /// Adds the GRC columns and maps the DTCREATIONGRC parameter onto the DtCreation column.
        /// </summary>
        private static void AjouterModificationInformationsGRC(StringBuilder requete)
        {
            requete.Append("AccepteContactsComm = @ACCEPTECONTACTSCOMM,");
            requete.Append("DtCreation = @DTCREATIONGRC,");
            requete.Append("MoyenContactPreferentiel = @MOYENCONTACTPREFERENTIEL,");
        }

        /// <summary>
        /// Adds the eight facturation columns that ModifierFournisseur binds when
        /// InformationsFacturation is present.
        /// </summary>
        private static void AjouterModificationInformationsFacturation(StringBuilder requete)
        {
            requete.Append("TypeFacturationId = @TYPEFACTURATIONID,");
            requete.Append("PaysTaxationId = @PAYSTAXATIONID,");
            requete.Append("DepotId = @DEPOTID,");
            requete.Append("RemisePied = @REMISEPIED,");
            requete.Append("RemiseLigne = @REMISELIGNE,");
            requete.Append("SituationTva = @SITUATIONTVA,");
            requete.Append("ModeReglement = @MODEREGLEMENT,");
            requete.Append("DelaiReglement = @DELAIREGLEMENT,");
        }

        /// <summary>
        /// Adds the TypeRegroupementBLId and TypeRegroupementCMId columns, bound from
        /// RegroupementsTransfertsDocuments.
        /// </summary>
        private static void AjouterModificationRegroupementsTransfertDocument(StringBuilder requete)
        {
            requete.Append("TypeRegroupementBLId=@TYPEREGROUPEMENTBLID,");
            requete.Append("TypeRegroupementCMId = @TYPEREGROUPEMENTCMID,");
        }

        #endregion Update

        #region Delete

        /// <summary>
        /// Supprime les foires-salons liées à un fournisseur.
        /// </summary>
        /// <param name="fournisseurId">L'identifiant du fournisseur dont on veut supprimer les foires-salons liées.</param>
        /// <returns>Le résultat métier de la procédure.</returns>
        internal static BusinessResult SupprimerFoireSalon(Guid fournisseurId)
        {
            BusinessResult resultat = new BusinessResult();
            StringBuilder requete = new StringBuilder();
            // Removes every foire-salon link of the supplier in the current domain; when no row
            // matches, the statement still runs and the result stays a success unless the session
            // records a failure.
            requete.Append("DELETE FROM GCGestCom.FournisseurFoireSalon ");
            requete.Append("WHERE DomaineId = @DOMAINEID ");
            requete.Append("AND FournisseurId = @FOURNISSEURID ");

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FournisseurDAL)))
            {
                // A GCDataAccessSessionDelete is created around the command with the schema, table
                // and supplier id. It is disposed right after ExecuteNonQuery, before Complete is
                // considered; the other delete helpers follow the same pattern.
                using (DataAccessCommand command = session.CreateSqlCommand(requete.ToString()))
                using (GCDataAccessSessionDelete sauvegardeSession = new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.FournisseurFoireSalon, fournisseurId))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("FOURNISSEURID", fournisseurId);
                    command.ExecuteNonQuery();
                }
                if (resultat.IsSuccess) session.Complete();
            }

            return resultat;
        }

        /// <summary>
        /// Supprime les zone libres d'un fournisseur à partir de son Id
        /// </summary>
        /// <param name="fournisseurId">Id du fournisseur</param>
        internal static BusinessResult SupprimerZoneLibre(Guid fournisseurId)
        {
            // The four free-zone tables are emptied one after another (Liste, Texte, Numerique,
            // Date), each through its own session. The first failure returns at once; for example,
            // a failed Texte delete leaves the Numerique and Date rows in place. Later results are
            // merged into the first one so their messages accumulate.
            BusinessResult resultat = SupprimerZoneLibre(fournisseurId, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.FournisseurZoneLibreListe);
            if (!resultat.IsSuccess) return resultat;

            resultat.Merge(SupprimerZoneLibre(fournisseurId, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.FournisseurZoneLibreTexte));
            if (!resultat.IsSuccess) return resultat;

            resultat.Merge(SupprimerZoneLibre(fournisseurId, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.FournisseurZoneLibreNumerique));
            if (!resultat.IsSuccess) return resultat;

            // The Date result is merged and returned without a further check, since no step
            // follows it.
            resultat.Merge(SupprimerZoneLibre(fournisseurId, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.FournisseurZoneLibreDate));
            return resultat;
        }

        /// <summary>
        /// Supprime les zone libres en fonction du dataset
        /// </summary>
        /// <param name="fournisseurId">Id du fournisseur</param>
        /// <param name="schemaTable">Schéma dans lequel se trouve la table</param>
        /// <param name="nomTable">Table de la base de donnée</param>
        private static BusinessResult SupprimerZoneLibre(Guid fournisseurId, string schemaTable, string nomTable)
        {
            BusinessResult resultat = new BusinessResult();
            StringBuilder requete = new StringBuilder();
            requete.Append("DELETE ");
            // The table is named by concatenating the two arguments. For example, schema S and
            // table T give "DELETE S.T WHERE ...". SQL Server's optional FROM keyword is left out
            // here.
            requete.Append(schemaTable + "." + nomTable);
            // Rows are matched on the FournisseurId column, bound through the parameter named ID.
            requete.Append(" WHERE DomaineId=@DOMAINEID AND FournisseurId = @ID");

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FournisseurDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete.ToString()))
                using (GCDataAccessSessionDelete sauvegardeSession = new GCDataAccessSessionDelete(session, command, schemaTable, nomTable, fournisseurId))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", fournisseurId);
                    command.ExecuteNonQuery();
                }
                if (resultat.IsSuccess) session.Complete();
            }

            return resultat;
        }

        /// <summary>
        /// Supprime les taxes de port d'un fournisseur à partir de son id
        /// </summary>
        /// <param name="fournisseurId">Id du fournisseur</param>
        internal static BusinessResult SupprimerTaxes(Guid fournisseurId)
        {
            BusinessResult resultat = new BusinessResult();
            StringBuilder requete = new StringBuilder();
            // FournisseurTaxe rows are matched on the FournisseurID column through @ID, within the
            // current domain.
            requete.Append("DELETE GCGestCom.FournisseurTaxe WHERE DomaineId=@DOMAINEID AND FournisseurID = @ID");

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FournisseurDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete.ToString()))
                using (GCDataAccessSessionDelete sauvegardeSession = new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.FournisseurTaxe, fournisseurId))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", fournisseurId);
                    command.ExecuteNonQuery();
                }
                if (resultat.IsSuccess) session.Complete();
            }

            return resultat;
        }

        /// <summary>
        /// Supprime la forme de documents d'un fournisseur à partir de son id
        /// </summary>
        /// <param name="fournisseurId">Id du fournisseur</param>
        internal static BusinessResult SupprimerFormes(Guid fournisseurId)
        {
            BusinessResult resultat = new BusinessResult();
            StringBuilder requete = new StringBuilder();
            // Removes the supplier's rows in FormeDocumentFournisseur, matched on FournisseurId
            // through @ID.
            requete.Append("DELETE GCGestCom.FormeDocumentFournisseur WHERE");
            requete.Append(" DomaineId=@DOMAINEID AND FournisseurId = @ID");

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FournisseurDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete.ToString()))
                using (GCDataAccessSessionDelete sauvegardeSession = new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.FormeDocumentFournisseur, fournisseurId))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", fournisseurId);
                    command.ExecuteNonQuery();
                }
                if (resultat.IsSuccess) session.Complete();
            }

            return resultat;
        }

        /// <summary>
        /// Rend un fournisseur inutilisable
        /// </summary>
        /// <param name="fournisseurId">Id du fournisseur</param>
        internal static BusinessResult RendreInutilisable(Guid fournisseurId)
        {
            // Only Actif is set to 0; the row and its dependent rows stay in place. A later
            // ModifierFournisseur call writes Actif again from Inutilisable.
            BusinessResult<InformationsComptables> resultat = new BusinessResult<InformationsComptables>();

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FournisseurDAL)))
            {
                StringBuilder requete = new StringBuilder();
                requete.Append("UPDATE GCGestCom.Fournisseur SET Actif =0 WHERE DomaineId = @DOMAINEID AND Id=@ID ");

                using (DataAccessCommand commande = session.CreateSqlCommand(requete.ToString()))
                {
                    commande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    commande.SetParam("ID", fournisseurId);
                    commande.ExecuteNonQuery();

                    // Complete is called inside the command's using block here, after
                    // ExecuteNonQuery, on the same success condition as the other methods.
                    if (resultat.IsSuccess) session.Complete();
                }
            }
            return resultat;
        }

        /// <summary>
        /// Supprime le fournisseur à partir de l'id
        /// </summary>
        /// <param name="fournisseurId">Id du fournisseur</param>
        internal static BusinessResult SupprimerFournisseurParId(Guid fournisseurId)
        {
            BusinessResult resultat = new BusinessResult();

            // The outer session stays open while each helper below opens its own session. Every
            // helper runs and is merged even if an earlier one failed, unlike SupprimerZoneLibre,
            // which stops at the first failure.
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FournisseurDAL)))
            {
                BusinessResult resultatCommentaire = SupprimerFournisseurCommentaire(fournisseurId);
                resultat.Merge(resultatCommentaire);

                BusinessResult resultatZoneLibre = SupprimerZoneLibre(fournisseurId);
                resultat.Merge(resultatZoneLibre);

                BusinessResult resultatFacturerA = SupprimerFactureA(fournisseurId);
                resultat.Merge(resultatFacturerA);

                BusinessResult resultatTaxes = SupprimerTaxes(fournisseurId);
                resultat.Merge(resultatTaxes);

                BusinessResult resultatFoires = SupprimerFoireSalon(fournisseurId);
                resultat.Merge(resultatFoires);

                BusinessResult resultatFormes = SupprimerFormes(fournisseurId);
                resultat.Merge(resultatFormes);

                // Connector history is removed through TiersDAL; it is the only step here that is
                // not a FournisseurDAL method.
                BusinessResult resultatConnector = TiersDAL.SupprimerHistoriqueConnecteur(fournisseurId);
                resultat.Merge(resultatConnector);

                // The Fournisseur row itself is deleted only when all seven dependent deletes
                // succeeded. For example, a failed tax delete leaves the main row in place and
                // skips Complete on the outer session.
                if (resultat.IsSuccess)
                {
                    StringBuilder requete = new StringBuilder();
                    requete.Append("DELETE FROM GCGestCom.Fournisseur ");
                    requete.Append("WHERE DomaineId = @DOMAINEID ");
                    // The main row is matched on its Id column, whereas the dependent tables were
                    // matched on FournisseurId or FournisseurOrigineId.
                    requete.Append("AND Id = @FOURNISSEURID ");

                    using (DataAccessCommand command = session.CreateSqlCommand(requete.ToString()))
                    using (GCDataAccessSessionDelete sauvegardeSession = new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.Fournisseur, fournisseurId))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("FOURNISSEURID", fournisseurId);
                        command.ExecuteNonQuery();
                    }
                }

                // Complete on the outer session depends on the merged result, so it reflects every
                // helper as well as the main delete.
                if (resultat.IsSuccess) session.Complete();
            }

            return resultat;
        }

        /// <summary>  Suppresion des factures à du fournisseur </summary>
        /// <param name="fournisseurId">Id du fournisseur</param>
        private static BusinessResult SupprimerFactureA(Guid fournisseurId)
        {
            BusinessResult resultat = new BusinessResult();
            StringBuilder requete = new StringBuilder();
            requete.Append("DELETE FROM GCGestCom.FournisseurFacturerA ");
            requete.Append("WHERE DomaineId = @DOMAINEID ");
            // FournisseurFacturerA rows are matched on FournisseurOrigineId, so only the links
            // where this supplier is the origin are removed.
            requete.Append("AND FournisseurOrigineId = @FOURNISSEURORIGINEID ");

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FournisseurDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete.ToString()))
                using (GCDataAccessSessionDelete sauvegardeSession = new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.FournisseurFacturerA, fournisseurId))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("FOURNISSEURORIGINEID", fournisseurId);
                    command.ExecuteNonQuery();
                }
                if (resultat.IsSuccess) session.Complete();
            }

            return resultat;
        }

        /// <summary>  Suppresion des commentaires du fournisseur </summary>
        /// <param name="fournisseurId">Id du fournisseur</param>
        private static BusinessResult SupprimerFournisseurCommentaire(Guid fournisseurId)
        {
            BusinessResult resultat = new BusinessResult();
            StringBuilder requete = new StringBuilder();
            // Removes all comment rows of the supplier in the current domain; this is the first
            // step run by SupprimerFournisseurParId.
            requete.Append("DELETE FROM GCGestCom.FournisseurCommentaire ");
            requete.Append("WHERE DomaineId = @DOMAINEID ");
            requete.Append("AND FournisseurId = @FOURNISSEURID ");

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FournisseurDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete.ToString()))
                using (GCDataAccessSessionDelete sauvegardeSession = new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.FournisseurCommentaire, fournisseurId))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("FOURNISSEURID", fournisseurId);
                    command.ExecuteNonQuery();
                }
                if (resultat.IsSuccess) session.Complete();
            }

            return resultat;
        }

        #endregion Delete

        /// <summary>
        /// VerifierPresenceTiersEnCompta
        /// </summary>
        public static BusinessResult<bool> VerifierPresenceTiersEnCompta(string code)
        {
            BusinessResult<bool> resultat = new BusinessResult<bool>();

            StringBuilder requete = new StringBuilder();
            // Returns true when at least one supplier with this code exists in
            // CFGIP.VueFournisseur and its perimeter in VuePerimetre has TypePerimetreId 2. TOP 1
            // is enough because only the presence of a row is read.
            requete.Append("SELECT TOP 1(F.Code) FROM CFGIP.VueFournisseur F ");
            requete.Append("INNER JOIN CFGIP.VuePerimetre p ON F.DomaineId = p.DomaineId AND F.PerimetreId = P.Id ");
            requete.Append("WHERE F.DomaineId = @DOMAINEID AND F.Code = @CODEFOURNISSEUR AND p.TypePerimetreId =2 ");

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FournisseurDAL)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand(requete.ToString()))
                {
                    commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    commande.SetParam("@CODEFOURNISSEUR", code);
                    using (DataAccessReaderResult dataReader = commande.ExecuteReader())
                    {
                        // Value is set from whether a first row exists; the Code column itself is
                        // never read. For example, a code with no match in a type-2 perimeter
                        // gives false.
                        if (dataReader.Read())
                            resultat.Value = true;
                        else
                            resultat.Value = false;
                    }

                    // Complete is called even though this method only reads, on the same success
                    // condition as the writes.
                    if (resultat.IsSuccess)
                        session.Complete();
                }
            }

            return resultat;
        }


    }
}
