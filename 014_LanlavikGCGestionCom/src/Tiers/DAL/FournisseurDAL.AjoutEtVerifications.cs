/*
 * Reads and writes supplier data in the current domain: it looks up a supplier's id by code,
 * checks whether an id, a code or an accounting account is already taken, inserts a supplier row
 * and its document forms, taxes and trade-fair links, updates its language, and maps reader rows
 * into the parts of a supplier. Every public or internal method follows the same shape: it creates
 * a BusinessResult, opens a GCDataAccessSession bound to that result, runs one parameterized SQL
 * command filtered or stamped with GCService.RenvoyerDomaine(), then calls Complete on the session
 * only if the result still reports success. The private Creation…APartirdeReader methods take a
 * reader already positioned on a row and each build one part of a supplier from its columns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lanlavik.CFGIP.Common;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    public static partial class FournisseurDAL
    {
        /// <summary>
        /// Finds the TiersId of the supplier with this code in the current domain, keeping only
        /// rows whose perimeter is of type Fournisseur.
        /// </summary>
        internal static BusinessResult<Guid> ChargerIdFournisseurParCode(string code)
        {
            BusinessResult<Guid> resultat = new BusinessResult<Guid>();
            // The result object is handed to the session, and its IsSuccess flag is read after the
            // command runs to decide whether the session is completed.
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FournisseurDAL)))
            {
                StringBuilder requete = new StringBuilder();
                requete.Append("SELECT V.TiersId ");
                requete.Append("FROM CFGIP.VueFournisseur V ");
                requete.Append("INNER JOIN CFGIP.VuePerimetre p ON V.DomaineId = p.DomaineId AND V.PerimetreId = P.Id ");
                // The join on both DomaineId and PerimetreId restricts matches to codes defined in
                // a supplier perimeter, so a code that exists only under another perimeter type
                // returns no row.
                requete.Append("WHERE V.DomaineId = @DOMAINEID AND V.Code = @CODE AND p.TypePerimetreId = @PERIMETREID ");
                using (DataAccessCommand commande = session.CreateSqlCommand(requete.ToString()))
                {
                    commande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    commande.SetParam("CODE", code);
                    commande.SetParam("PERIMETREID", TypePerimetre.Fournisseur);
                    using (DataAccessReaderResult reader = commande.ExecuteReader())
                    {
                        // Only the first row is read; if no row matches, Value keeps whatever the
                        // BusinessResult constructor gave it, so callers cannot tell "not found"
                        // from the result alone without checking that value.
                        if (reader.Read())
                        {
                            resultat.Value = DataReaderHelper.GetGuidValue(reader, "TiersId");
                        }
                    }
                    // Completion depends on success, so a failure recorded in the result leaves
                    // the session uncompleted.
                    if (resultat.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return resultat;
        }

        /// <summary>
        /// Returns true in Value when a row with this Id exists in GCGestCom.Fournisseur for the
        /// current domain, and false otherwise.
        /// </summary>
        internal static BusinessResult<bool> VerifierExistenceId(Guid id)
        {
            BusinessResult<bool> resultat = new BusinessResult<bool>();
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FournisseurDAL)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand("SELECT Id FROM GCGestCom.Fournisseur WHERE DOMAINEID = @DomaineId AND Id = @ID"))
                {
                    commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    commande.SetParam("@ID", id);
                    using (DataAccessReaderResult reader = commande.ExecuteReader())
                    {
                        // Read() returns true as soon as one row exists, so the value is a plain
                        // existence flag and the Id column itself is never read.
                        resultat.Value = reader.Read();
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
        /// Returns true when the code is already used by a supplier in the current domain, looked
        /// up through CFGIP.VueFournisseur without any perimeter filter, unlike
        /// ChargerIdFournisseurParCode.
        /// </summary>
        internal static BusinessResult<bool> VerifierExistenceCode(string code)
        {
            BusinessResult<bool> resultat = new BusinessResult<bool>();
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ClientDAL)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand("SELECT TiersId FROM CFGIP.VueFournisseur WHERE DOMAINEID = @DomaineId AND Code = @CODE"))
                {
                    commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    commande.SetParam("@CODE", code);
                    using (DataAccessReaderResult reader = commande.ExecuteReader())
                    {
                        // As in VerifierExistenceId, the flag is just whether the query returned
                        // at least one row.
                        resultat.Value = reader.Read();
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
        /// Returns true when another supplier in the current domain already uses this account
        /// number; the supplier passed in is excluded, so re-saving a supplier with its own account
        /// yields false.
        /// </summary>
        internal static BusinessResult<bool> VerifierSiCompteComptableDejaUtilise(string compteComptable, Guid fournisseurId)
        {
            BusinessResult<bool> resultat = new BusinessResult<bool>();
            StringBuilder requete = new StringBuilder();
            requete.Append("SELECT NumeroCompte FROM CFGIP.VueFournisseurCompte ");
            // The @CLIENTID parameter is bound to fournisseurId below. Example: if supplier A
            // holds account 401000, checking 401000 for A gives false, while checking it for
            // supplier B gives true.
            requete.Append("WHERE DomaineId = @DOMAINEID AND NumeroCompte = @COMPTE AND FournisseurTiersId <> @CLIENTID");
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FournisseurDAL)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand(requete.ToString()))
                {
                    commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    commande.SetParam("@CLIENTID", fournisseurId);
                    commande.SetParam("@COMPTE", compteComptable);
                    using (DataAccessReaderResult reader = commande.ExecuteReader())
                    {
                        // True means at least one other supplier row holds the account.
                        resultat.Value = reader.Read();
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
        /// Inserts one row into GCGestCom.Fournisseur built from the entry object; the id comes
        /// from either the natural-person or the company part, depending on the denomination type.
        /// </summary>
        internal static BusinessResult AjouterFournisseur(FournisseurSaisie fournisseurASauver)
        {
            BusinessResult resultat = new BusinessResult();
            StringBuilder requete = new StringBuilder();
            requete.Append("INSERT INTO GCGestCom.Fournisseur ");
            requete.Append("(DomaineId, Id, TypeRegroupementCMId, TypeFacturationId, PaysTaxationId , FamilleTiersId, ");
            requete.Append("TypeRegroupementBLId, DepotId, EtatSynchroId, IdCentral, SituationTva, RemisePied, RemiseLigne, ModeReglement, DelaiReglement, ");
            requete.Append("LivrerAAdrFac, DtCreation, DtDernierDocument, NrDernierDocument, AccepteContactsComm, EstDebitantBoissons, NrAcciseDeclarant, ");
            requete.Append("NrAcciseEntrepot, NrCVIEVV, AutreIdentifiant, ValeursExpedToutesAdrLiv, RemarquesToutesAdrLiv, CompteCentralisateur, ");
            requete.Append("DtSystemeCreation, DtSystemeModification, Actif, AutoLiquidation, ConsignesToutesAdrLiv, TypeStatutMvtAcciseId, MoyenContactPreferentiel) ");
            requete.Append("VALUES (");
            requete.Append("@DOMAINEID, @ID, @TYPEREGROUPEMENTCMID, @TYPEFACTURATIONID, @PAYSTAXATIONID, @FAMILLETIERSID, @TYPEREGROUPEMENTBLID, @DEPOTID, @ETATSYNCHROID, ");
            requete.Append("@IDCENTRAL, @SITUATIONTVA, @REMISEPIED, @REMISELIGNE, @MODEREGLEMENT, @DELAIREGLEMENT, @LIVRERAADRFAC, @DTCREATION, @DTDERNIERDOCUMENT, ");
            requete.Append("@NRDERNIERDOCUMENT, @ACCEPTECONTACTSCOMM, @ESTDEANTBOISSONS, @NRACCISEDECLARANT, @NRACCISEENTREPOT, @NRCVIEVV, @AUTREIDENTIFIANT, ");
            requete.Append("@VALEURSEXPEDTOUTESADRLIV, @REMARQUESTOUTESADRLIV, @COMPTECENTRALISATEUR, @DTSYSTEMECREATION, @DTSYSTEMEMODIFICATION, @ACTIF, @AUTOLIQUIDATION, @CONSIGNESTOUTESADRLIV, @TYPESTATUTMVTACCISEID, @MOYENCONTACTPREFERENTIEL) ");
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FournisseurDAL)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand(requete.ToString()))
                {
                    // Parameters are bound by name, so the order of these calls does not have to
                    // follow the order of the column list, but each placeholder in the VALUES
                    // clause needs exactly one matching SetParam.
                    commande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    commande.SetParam("TYPEREGROUPEMENTCMID", fournisseurASauver.RegroupementsTransfertsDocuments.TypeRegroupementCM);
                    commande.SetParam("TYPEREGROUPEMENTBLID", fournisseurASauver.RegroupementsTransfertsDocuments.TypeRegroupementBL);
                    // Enum values are turned into their stored code with EnumHelper.GetDataValue;
                    // the reader mappers below use GetValueOfEnum to turn that code back into the
                    // enum.
                    commande.SetParam("TYPEFACTURATIONID", EnumHelper.GetDataValue<TiersCst.TypeFacturationEnum>(fournisseurASauver.InformationsFacturation.TypeFacturation));
                    commande.SetParam("PAYSTAXATIONID", fournisseurASauver.InformationsFacturation.PaysTaxationId);
                    commande.SetParam("FAMILLETIERSID", fournisseurASauver.FamilleTiersId);
                    commande.SetParam("DEPOTID", fournisseurASauver.InformationsFacturation.DepotId);
                    commande.SetParam("SITUATIONTVA", fournisseurASauver.InformationsFacturation.SituationTVA);
                    commande.SetParam("REMISEPIED", fournisseurASauver.InformationsFacturation.RemisePied);
                    commande.SetParam("REMISELIGNE", fournisseurASauver.InformationsFacturation.RemiseLigne);
                    commande.SetParam("MODEREGLEMENT", fournisseurASauver.InformationsFacturation.ModeReglement);
                    commande.SetParam("DELAIREGLEMENT", fournisseurASauver.InformationsFacturation.DelaiReglement);
                    // A new supplier starts with no last document, so both columns are stored as
                    // database NULL.
                    commande.SetParam("DTDERNIERDOCUMENT", DBNull.Value);
                    commande.SetParam("NRDERNIERDOCUMENT", DBNull.Value);
                    commande.SetParam("ACCEPTECONTACTSCOMM", fournisseurASauver.InformationsGRC.AccepteContactsCommerciaux);
                    commande.SetParam("ESTDEANTBOISSONS", fournisseurASauver.InformationsAccises.EstDebitantBoissons);
                    commande.SetParam("NRACCISEDECLARANT", fournisseurASauver.InformationsAccises.NrAcciseDeclarant);
                    commande.SetParam("NRACCISEENTREPOT", fournisseurASauver.InformationsAccises.NrAcciseEntrepot);
                    commande.SetParam("NRCVIEVV", fournisseurASauver.InformationsAccises.NrCVIEVV);
                    commande.SetParam("COMPTECENTRALISATEUR", fournisseurASauver.InformationsComptables.CompteCentralisateur);
                    // The database stores an Actif flag, the inverse of Inutilisable;
                    // CreationFournisseurAPartirdeReader negates it again on read.
                    commande.SetParam("ACTIF", !fournisseurASauver.Inutilisable);
                    commande.SetParam("AUTOLIQUIDATION", fournisseurASauver.InformationsComptables.AutoLiquidation);
                    commande.SetParam("CONSIGNESTOUTESADRLIV", fournisseurASauver.ConsignesToutesAdrLivr);
                    // The column is a bit: only AdresseFacturation maps to true,
                    // and every other value, including any added later, is stored as false.
                    if (fournisseurASauver.LivrerAAdresseFact == GestionMultiAdressesEnum.AdresseFacturation)
                    {
                        commande.SetParam("LIVRERAADRFAC", true);
                    }
                    else
                    {
                        commande.SetParam("LIVRERAADRFAC", false);
                    }
                    commande.SetParam("VALEURSEXPEDTOUTESADRLIV", fournisseurASauver.ValeursExpedToutesAdrLivr);
                    commande.SetParam("REMARQUESTOUTESADRLIV", fournisseurASauver.RemarquesToutesAdrLivr);
                    // The excise movement status is stored as its data code, read back in
                    // CreationInformationsAccisesAPartirdeReader.
                    commande.SetParam("TYPESTATUTMVTACCISEID", EnumHelper.GetDataValue<StatutMvtProduitSoumisAccisesEnum>(fournisseurASauver.InformationsAccises.StatutMvtProduitSoumisAccises));
                    commande.SetParam("DTCREATION", fournisseurASauver.InformationsGRC.DtCreation);
                    commande.SetParam("MOYENCONTACTPREFERENTIEL", fournisseurASauver.InformationsGRC.MoyenContactPreferentiel);
                    // Any denomination type other than PersonnePhysique takes the Entreprise
                    // branch, so that part must be filled for every non-person supplier or the
                    // access to its Id and Description fails.
                    if (fournisseurASauver.TypeDenomination == TypeDenomination.PersonnePhysique)
                    {
                        commande.SetParam("ID", fournisseurASauver.PersonnePhysique.Id);
                        // Creation and modification timestamps both receive the description date,
                        // so a freshly inserted row shows identical values in the two columns.
                        commande.SetParam("DTSYSTEMECREATION", fournisseurASauver.PersonnePhysique.Description.DateDescription);
                        commande.SetParam("DTSYSTEMEMODIFICATION", fournisseurASauver.PersonnePhysique.Description.DateDescription);
                    }
                    else
                    {
                        commande.SetParam("ID", fournisseurASauver.Entreprise.Id);
                        commande.SetParam("DTSYSTEMECREATION", fournisseurASauver.Entreprise.Description.DateDescription);
                        commande.SetParam("DTSYSTEMEMODIFICATION", fournisseurASauver.Entreprise.Description.DateDescription);
                    }
                    commande.SetParam("AUTREIDENTIFIANT", fournisseurASauver.AutreIdentification);
                    // A new Guid is generated for IdCentral on every call, so inserting the same
                    // entry twice gives two different central ids.
                    commande.SetParam("IDCENTRAL", Guid.NewGuid());
                    // Each new row gets the fixed synchronisation state literal "E".
                    commande.SetParam("ETATSYNCHROID", "E");
                    // The affected-row count is not read; success or failure is judged only
                    // through resultat.IsSuccess below.
                    commande.ExecuteNonQuery();
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }

        /// <summary>
        /// Builds a FournisseurSaisie from the current row, filling only its identity, family,
        /// visibility and delivery flags; the reader must already be positioned on a row with the
        /// columns named here.
        /// </summary>
        private static FournisseurSaisie CreationFournisseurAPartirdeReader(DataAccessReaderResult dataReader)
        {
            FournisseurSaisie fournisseur = new FournisseurSaisie();
            // Both the PersonnePhysique and Entreprise parts are created, so neither is null
            // afterwards, but only PersonnePhysique receives an id from this row.
            fournisseur.PersonnePhysique = new PersonnePhysique();
            fournisseur.Entreprise = new Entreprise();
            fournisseur.Id = dataReader.GetGuidValue("Id");
            fournisseur.Code = DataReaderHelper.GetStringValue(dataReader, "Code");
            // Negating Actif restores the Inutilisable meaning that AjouterFournisseur inverted on
            // insert.
            fournisseur.Inutilisable = !DataReaderHelper.GetValue<bool>(dataReader, "Actif");
            // The same Id column fills both the supplier Id and the natural-person Id.
            fournisseur.PersonnePhysique.Id = DataReaderHelper.GetGuidValue(dataReader, "Id");
            fournisseur.FamilleTiersId = DataReaderHelper.GetGuidValue(dataReader, "FamilleTiersId");
            fournisseur.Visibilite = DataReaderHelper.GetValue<bool>(dataReader, "VisibleDansLesListes");
            // The reverse of the insert mapping: a true bit becomes AdresseFacturation and false GestionMultiAdresses, so
            // a value other than these two never survives a round trip.
            if (DataReaderHelper.GetValue<bool>(dataReader, "LivrerAAdrFac"))
            {
                fournisseur.LivrerAAdresseFact = GestionMultiAdressesEnum.AdresseFacturation;
            }
            else
            {
                fournisseur.LivrerAAdresseFact = GestionMultiAdressesEnum.GestionMultiAdresses;
            }
            fournisseur.ValeursExpedToutesAdrLivr = DataReaderHelper.GetValue<bool>(dataReader, "ValeursExpedToutesAdrLiv");
            fournisseur.RemarquesToutesAdrLivr = DataReaderHelper.GetValue<bool>(dataReader, "RemarquesToutesAdrLiv");
            return fournisseur;
        }

        /// <summary>
        /// Builds the billing part of a supplier from the current row; the type of billing is
        /// parsed from its stored code back into TiersCst.TypeFacturationEnum.
        /// </summary>
        private static InformationsFacturation CreationInformationFacturationAPartirdeReader(DataAccessReaderResult dataReader)
        {
            // DepotId is read as a nullable Guid, so a supplier with no depot keeps null, while
            // both discount columns are read with 0m passed as the fallback value.
            return new InformationsFacturation
            {
                TypeFacturation = EnumHelper.GetValueOfEnum<TiersCst.TypeFacturationEnum>(dataReader.GetStringValue("TypeFacturationId")),
                PaysTaxationId = DataReaderHelper.GetStringValue(dataReader, "PaysTaxationId"),
                DepotId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "DepotId"),
                RemisePied = DataReaderHelper.GetValue<decimal>(dataReader, "RemisePied", 0m),
                RemiseLigne = DataReaderHelper.GetValue<decimal>(dataReader, "RemiseLigne", 0m),
                SituationTVA = DataReaderHelper.GetStringValue(dataReader, "SituationTva"),
                ModeReglement = DataReaderHelper.GetStringValue(dataReader, "ModeReglement"),
                DelaiReglement = DataReaderHelper.GetStringValue(dataReader, "DelaiReglement")
            };
        }

        /// <summary>
        /// Builds the excise part of a supplier from the current row, the reverse of the excise
        /// parameters bound in AjouterFournisseur.
        /// </summary>
        private static InformationsAccises CreationInformationsAccisesAPartirdeReader(DataAccessReaderResult dataReader)
        {
            return new InformationsAccises
            {
                EstDebitantBoissons = DataReaderHelper.GetValue<bool>(dataReader, "EstDebitantBoissons"),
                NrAcciseDeclarant = DataReaderHelper.GetStringValue(dataReader, "NrAcciseDeclarant"),
                NrAcciseEntrepot = DataReaderHelper.GetStringValue(dataReader, "NrAcciseEntrepot"),
                NrCVIEVV = DataReaderHelper.GetStringValue(dataReader, "NrCVIEVV"),
                StatutMvtProduitSoumisAccises = EnumHelper.GetValueOfEnum<StatutMvtProduitSoumisAccisesEnum>(DataReaderHelper.GetStringValue(dataReader, "TypeStatutMvtAcciseId"))
            };
        }

        /// <summary>
        /// Builds the accounting part of a supplier; CompteComptable comes from a NumeroCompte
        /// column, so the row must come from a query exposing that column, such as one over
        /// CFGIP.VueFournisseurCompte.
        /// </summary>
        private static InformationsComptables CreationInformationsComptablesAPartirdeReader(DataAccessReaderResult dataReader)
        {
            return new InformationsComptables
            {
                AutoLiquidation = DataReaderHelper.GetValue<bool>(dataReader, "AutoLiquidation"),
                CompteComptable = DataReaderHelper.GetStringValue(dataReader, "NumeroCompte"),
                CompteCentralisateur = DataReaderHelper.GetStringValue(dataReader, "CompteCentralisateur")
            };
        }

        /// <summary>
        /// Builds the document grouping part of a supplier from the two grouping type columns, kept
        /// as strings as on insert.
        /// </summary>
        private static RegroupementsTransfertsDocuments CreationInformationsRegroupementsTransfertsDocumentsAPartirdeReader(DataAccessReaderResult dataReader)
        {
            return new RegroupementsTransfertsDocuments
            {
                TypeRegroupementBL = DataReaderHelper.GetStringValue(dataReader, "TypeRegroupementBLId"),
                TypeRegroupementCM = DataReaderHelper.GetStringValue(dataReader, "TypeRegroupementCMId")
            };
        }

        /// <summary>
        /// Builds the customer-relation part of a supplier; the last-document and last-invoice
        /// columns are read as nullable or string values because a supplier may not have any yet,
        /// which matches the NULLs written on insert.
        /// </summary>
        private static InformationsGRC CreationInformationsGRCAPartirdeReader(DataAccessReaderResult dataReader)
        {
            return new InformationsGRC
            {
                AccepteContactsCommerciaux = DataReaderHelper.GetValue<bool>(dataReader, "AccepteContactsComm"),
                DtCreation = DataReaderHelper.GetValue<DateTime>(dataReader, "DtCreation"),
                MoyenContactPreferentiel = DataReaderHelper.GetStringValue(dataReader, "MoyenContactPreferentiel"),
                DernierDocEntrepriseId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "DernierDocEntrepriseId"),
                DerniereFactEntrepriseId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "DerniereFactEntrepriseId"),
                DtDernierDocument = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "DtDernierDocument"),
                DerniereFactTypeDocument = DataReaderHelper.GetStringValue(dataReader, "DerniereFactTypeDocument"),
                NrDernierDocument = DataReaderHelper.GetStringValue(dataReader, "NrDernierDocument"),
                DtDerniereFacture = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "DtDerniereFacture")
            };
        }

        /// <summary>
        /// Loads the ids of all trade fairs linked to a supplier in the current domain.
        /// </summary>
        private static BusinessResult<List<Guid>> ChargerListeFournisseurFoireSalon(Guid fournisseurId)
        {
            // Value starts as an empty list, so a supplier with no linked fair gives an empty list
            // rather than null.
            BusinessResult<List<Guid>> resultat = new BusinessResult<List<Guid>> { Value = new List<Guid>() };
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FournisseurDAL)))
            {
                StringBuilder requete = new StringBuilder();
                requete.Append("SELECT FoireSalonId ");
                requete.Append("FROM GCGestCom.FournisseurFoireSalon ");
                requete.Append("WHERE DomaineId = @DOMAINEID AND FournisseurId = @ID");
                using (DataAccessCommand commande = session.CreateSqlCommand(requete.ToString()))
                {
                    commande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    commande.SetParam("ID", fournisseurId);
                    using (DataAccessReaderResult reader = commande.ExecuteReader())
                    {
                        // Every returned row is added, in the order the database returns them.
                        while (reader.Read())
                        {
                            resultat.Value.Add(DataReaderHelper.GetGuidValue(reader, "FoireSalonId"));
                        }
                    }
                    if (resultat.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return resultat;
        }

        /// <summary>
        /// Builds one document form entry from the current row, parsing its type code back into
        /// TiersCst.TypeFormeDocumentEnum; FormModeleMailId stays null when no mail template is
        /// set.
        /// </summary>
        private static FormeDocumentTiers CreationListeFormeDocumentsAPartirdeReader(DataAccessReaderResult dataReader)
        {
            return new FormeDocumentTiers
            {
                TypeFormeDocument = EnumHelper.GetValueOfEnum<TiersCst.TypeFormeDocumentEnum>(DataReaderHelper.GetStringValue(dataReader, "TypeFormeDocumentId")),
                FormMail = DataReaderHelper.GetStringValue(dataReader, "FormeMail"),
                FormPapier = DataReaderHelper.GetStringValue(dataReader, "FormePapier"),
                FormModeleMailId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "FormeModeleMailId"),
                NbExemplaires = DataReaderHelper.GetValue<int>(dataReader, "NbExemplaires")
            };
        }

        /// <summary>
        /// Sets the LanguageId of one supplier in the current domain.
        /// </summary>
        internal static BusinessResult SauverLangage(Guid fournisseurId, string languageId)
        {
            BusinessResult resultat = new BusinessResult();
            StringBuilder requete = new StringBuilder();
            requete.Append("UPDATE GCGestCom.Fournisseur ");
            requete.Append("SET LanguageId = @LANGUE ");
            requete.Append("WHERE DOMAINEID = @DOMAINEID AND Id = @FOURNISSEURID ");
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FournisseurDAL)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand(requete.ToString()))
                {
                    commande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    commande.SetParam("FOURNISSEURID", fournisseurId);
                    commande.SetParam("LANGUE", languageId);
                    // The affected-row count is not checked, so an id that matches no supplier
                    // updates nothing and still leaves the result unchanged.
                    commande.ExecuteNonQuery();
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }

        /// <summary>
        /// Inserts a single document form row for the supplier; each call adds one row, so several
        /// forms need several calls.
        /// </summary>
        internal static BusinessResult AjouterFormesDocuments(Guid fournisseurId, FormeDocumentTiers forme)
        {
            BusinessResult resultat = new BusinessResult();
            StringBuilder requete = new StringBuilder();
            requete.Append("INSERT INTO GCGestCom.FormeDocumentFournisseur ");
            requete.Append("( TypeFormeDocumentId, DomaineId, FournisseurId, FormePapier, NbExemplaires, FormeMail, FormeModeleMailId) ");
            requete.Append("VALUES (");
            requete.Append("@TYPEFORMEDOCUMENTID, @DOMAINEID, @FOURNISSEURID, @FORMEPAPIER, @NBEXEMPLAIRES, @FORMEMAIL, @FORMEMODELEMAILID ) ");
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FournisseurDAL)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand(requete.ToString()))
                {
                    commande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // The form type is stored as its data code, the value
                    // CreationListeFormeDocumentsAPartirdeReader parses back.
                    commande.SetParam("TYPEFORMEDOCUMENTID", EnumHelper.GetDataValue<TiersCst.TypeFormeDocumentEnum>(forme.TypeFormeDocument));
                    commande.SetParam("FOURNISSEURID", fournisseurId);
                    commande.SetParam("FORMEPAPIER", forme.FormPapier);
                    commande.SetParam("NBEXEMPLAIRES", forme.NbExemplaires);
                    commande.SetParam("FORMEMAIL", forme.FormMail);
                    commande.SetParam("FORMEMODELEMAILID", forme.FormModeleMailId);
                    commande.ExecuteNonQuery();
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }

        /// <summary>
        /// Lists the distinct codes of suppliers in the current domain whose document forms
        /// reference the given mail template; an empty list means no supplier uses it.
        /// </summary>
        public static BusinessResult<List<string>> FormeModeleMailFournisseurUtilise(Guid modeleMailId)
        {
            BusinessResult<List<string>> resultat = new BusinessResult<List<string>>();
            resultat.Value = new List<string>();
            // DISTINCT keeps each supplier code once even when several of its forms point to the
            // same template.
            string requete = "SELECT DISTINCT f.Code FROM GCGestCom.FormeDocumentFournisseur fdf INNER JOIN CFGIP.Fournisseur f ON f.DomaineId = fdf.DomaineId AND f.TiersId = fdf.FournisseurId WHERE fdf.DomaineId = @DomaineId AND fdf.FormeModeleMailId = @FORMEMODELEMAILID";
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FournisseurDAL)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand(requete))
                {
                    commande.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    commande.SetParam("FORMEMODELEMAILID", modeleMailId);
                    using (DataAccessReaderResult reader = commande.ExecuteReader())
                    {
                        // Value was set to an empty list before the session opened, so it is never
                        // null here and rows are simply appended.
                        while (reader.Read())
                        {
                            resultat.Value.Add(reader.GetStringValue("Code"));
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
        /// Inserts one tax code row for the supplier in the current domain; the method does not
        /// check whether the pair is already there.
        /// </summary>
        internal static BusinessResult AjouterTaxes(Guid fournisseurId, string codeTaxe)
        {
            BusinessResult resultat = new BusinessResult();
            StringBuilder requete = new StringBuilder();
            requete.Append("INSERT INTO GCGestCom.FournisseurTaxe ");
            requete.Append("( DomaineId, FournisseurId, Taxe) ");
            requete.Append("VALUES (");
            requete.Append("@DOMAINEID, @FOURNISSEURID, @TAXE) ");
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FournisseurDAL)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand(requete.ToString()))
                {
                    commande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    commande.SetParam("FOURNISSEURID", fournisseurId);
                    commande.SetParam("TAXE", codeTaxe);
                    commande.ExecuteNonQuery();
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }

        /// <summary>
        /// Inserts one link between the supplier and a trade fair in the current domain, the rows
        /// that ChargerListeFournisseurFoireSalon reads back.
        /// </summary>
        internal static BusinessResult AjouterFournisseurFoireSalon(Guid fournisseurId, Guid foireId)
        {
            BusinessResult resultat = new BusinessResult();
            StringBuilder requete = new StringBuilder();
            requete.Append("INSERT INTO GCGestCom.FournisseurFoireSalon ");
            requete.Append("( DomaineId, FournisseurId, FoireSalonId) ");
            requete.Append("VALUES (");
            requete.Append("@DOMAINEID, @FOURNISSEURID, @FOIRESALONID) ");
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(FournisseurDAL)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand(requete.ToString()))
                {
                    commande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    commande.SetParam("FOURNISSEURID", fournisseurId);
                    commande.SetParam("FOIRESALONID", foireId);
                    commande.ExecuteNonQuery();
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }
    }
}
