/*
 * Maps the current row of a DataAccessReaderResult into client list transport objects (weekdays,
 * EDI, bank, grouping, accounting, excise and connector data), and runs the SQL that navigates,
 * deactivates, checks and deletes clients. Every query is filtered on the domain from
 * GCService.RenvoyerDomaine. Each public operation opens a GCDataAccessSession bound to a
 * BusinessResult and calls Complete only on success. SupprimerClientParId first runs the per-table
 * Supprimer helpers, each with its own session and result, merges their results, and deletes the
 * Client row only if all of them succeeded. The two presence checks report a still-referenced
 * client as an error.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Entities;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    public static partial class ClientDAL
    {
        #region methodes privées
        #region mapping

        /// <summary>
        /// Création de ClientFournisseurListeTransport à partir d'un dataReader
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        /// <returns>Transport des informations de la liste</returns>
        private static ClientFournisseurListeTransport CreationClientFournisseurListeInfosTransportAPartirDataReader(DataAccessReaderResult dataReader)
        {
            // The reader must already be positioned on a row, since this method never calls Read.
            // The EmballageParDefautId column feeds the EmballageDefautId property, so a rename on
            // either side must keep that pairing.
            var transport = new ClientFournisseurListeTransport
            {
                ConsignesPreparation = DataReaderHelper.GetStringValue(dataReader, "ConsignesPreparation"),
                EmballageDefautId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "EmballageParDefautId"),
                RemarquesLivraison = DataReaderHelper.GetStringValue(dataReader, "RemarquesLivraison"),
                TransporteurId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "TransporteurId"),
                TypeFacturationPortId = DataReaderHelper.GetStringValue(dataReader, "TypeFacturationPortId"),
            };
            // Day names come from the current UI culture, so the same row yields different text
            // per user: a Jour1 of 1 gives "Monday" under en-US and "lundi" under fr-FR.
            // JoursSemaineListe therefore holds display strings, not day numbers.
            var cultureInfo = CultureInfo.CurrentUICulture;
            // Each of the seven JourN columns is read the same way. A null column adds nothing, so
            // the list holds zero to seven names. They come in column order, Jour1 to Jour7,
            // rather than weekday order, and duplicates are kept if two columns hold the same
            // value.
            var jour1 = DataReaderHelper.GetNullableValue<Byte>(dataReader, "Jour1");
            if (jour1.HasValue)
            {
                // The byte is cast to DayOfWeek, where 0 is Sunday and 6 is Saturday. GetDayName
                // throws ArgumentOutOfRangeException for a value outside 0 to 6, so any stored
                // value of 7 or more stops the mapping instead of being skipped. JoursSemaineListe
                // is used without being created here, so the transport object has to supply the
                // list.
                transport.JoursSemaineListe.Add(cultureInfo.DateTimeFormat.GetDayName((DayOfWeek)jour1.Value));
            }
            var jour2 = DataReaderHelper.GetNullableValue<Byte>(dataReader, "Jour2");
            if (jour2.HasValue)
            {
                transport.JoursSemaineListe.Add(cultureInfo.DateTimeFormat.GetDayName((DayOfWeek)jour2.Value));
            }
            var jour3 = DataReaderHelper.GetNullableValue<Byte>(dataReader, "Jour3");
            if (jour3.HasValue)
            {
                transport.JoursSemaineListe.Add(cultureInfo.DateTimeFormat.GetDayName((DayOfWeek)jour3.Value));
            }
            var jour4 = DataReaderHelper.GetNullableValue<Byte>(dataReader, "Jour4");
            if (jour4.HasValue)
            {
                transport.JoursSemaineListe.Add(cultureInfo.DateTimeFormat.GetDayName((DayOfWeek)jour4.Value));
            }
            var jour5 = DataReaderHelper.GetNullableValue<Byte>(dataReader, "Jour5");
            if (jour5.HasValue)
            {
                transport.JoursSemaineListe.Add(cultureInfo.DateTimeFormat.GetDayName((DayOfWeek)jour5.Value));
            }
            var jour6 = DataReaderHelper.GetNullableValue<Byte>(dataReader, "Jour6");
            if (jour6.HasValue)
            {
                transport.JoursSemaineListe.Add(cultureInfo.DateTimeFormat.GetDayName((DayOfWeek)jour6.Value));
            }
            var jour7 = DataReaderHelper.GetNullableValue<Byte>(dataReader, "Jour7");
            if (jour7.HasValue)
            {
                transport.JoursSemaineListe.Add(cultureInfo.DateTimeFormat.GetDayName((DayOfWeek)jour7.Value));
            }
            return transport;
        }
        
        /// <summary>
        /// Création de InformationsEDI à partir d'un datareader".
        /// </summary>
        /// <param name="dataReader">DataReader.</param>
        /// <returns>InformationsEDI.</returns>
        private static InformationsEDI CreationClientFournisseurListeInformationsEDIAPartirDataReader(
            DataAccessReaderResult dataReader)
        {
            // Copies the EDI settings from the row: label forms and copy counts for parcels and
            // pallets, the three GLN columns, and the invoice dematerialisation flag. The
            // Etiq-abbreviated column names map to the Etiquette properties. The copy counts are
            // read as nullable Int32, while DematFactures is read as a non-nullable Boolean.
            var informationsEDI = new InformationsEDI
            {
                FormeEtiquetteColis = DataReaderHelper.GetStringValue(dataReader, "FormePapierEtiqColis"),
                FormeEtiquettePalette = DataReaderHelper.GetStringValue(dataReader, "FormePapierEtiqPalette"),
                GLNCommande = DataReaderHelper.GetStringValue(dataReader, "GLNCommande"),
                GLNFacturation = DataReaderHelper.GetStringValue(dataReader, "GLNFacturation"),
                GLNLivraison = DataReaderHelper.GetStringValue(dataReader, "GLNLivraison"),
                DematerialisationFactures = DataReaderHelper.GetValue<Boolean>(dataReader, "DematFactures"),
                NbExemplairesEtiquetteColis = DataReaderHelper.GetNullableValue<Int32>(dataReader, "NbExemplairesEtiqColis"),
                NbExemplairesEtiquettePalette = DataReaderHelper.GetNullableValue<Int32>(dataReader, "NbExemplairesEtiqPalette"),
            };
            return informationsEDI;
        }

        /// <summary>
        /// Création de CoordonnéesBancaires à partir d'un dataReader
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        /// <returns>Transport des coordonnées bancaires par défaut pour la liste</returns>
        private static ClientFournisseurListeCoordonneesBancaires CreationClientFournisseurListeCoordonneesBancairesAPartirDataReader(DataAccessReaderResult dataReader)
        {
            // Only one BIC and one IBAN are read per row, from the CodeBic and Iban columns, and
            // they are stored in the Defaut properties of the list transport.
            var transport = new ClientFournisseurListeCoordonneesBancaires
            {
                BicDefaut = DataReaderHelper.GetStringValue(dataReader, "CodeBic"),
                IbanDefaut = DataReaderHelper.GetStringValue(dataReader, "Iban")
            };
            return transport;
        }

        /// <summary>
        /// Création de RegroupementsTransfertsDocuments à partir d'un DataReader.
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        /// <returns>RegroupementsTransfertsDocuments.</returns>
        private static RegroupementsTransfertsDocuments CreationClientListesRegroupementsTransfertsDocumentsAPartirDataReader(DataAccessReaderResult dataReader)
        {
            // The BL, CM and RS grouping types are read from the columns ending in Id and are kept
            // as plain strings. Nothing here converts them to enums.
            var regroupementsTransfertsDocuments = new RegroupementsTransfertsDocuments
            {
                TypeRegroupementBL = DataReaderHelper.GetStringValue(dataReader, "TypeRegroupementBLId"),
                TypeRegroupementCM = DataReaderHelper.GetStringValue(dataReader, "TypeRegroupementCMId"),
                TypeRegroupementRS = DataReaderHelper.GetStringValue(dataReader, "TypeRegroupementRSId"),
            };
            return regroupementsTransfertsDocuments;
        }

        /// <summary>
        /// Création de InformationsComptables à partir d'un dataReader
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        /// <returns>Transport des informations comptables</returns>
        private static InformationsComptables CreationClientListesInformationsComptablesAPartirDataReader(DataAccessReaderResult dataReader)
        {
            // The NumeroCompte column feeds CompteComptable. The two centraliser accounts keep the
            // same names as their columns.
            var transport = new InformationsComptables
            {
                CompteCentralisateur = DataReaderHelper.GetStringValue(dataReader, "CompteCentralisateur"),
                CompteCentralisateurPrimeur = DataReaderHelper.GetStringValue(dataReader, "CompteCentralisateurPrimeur"),
                CompteComptable = DataReaderHelper.GetStringValue(dataReader, "NumeroCompte"),
            };
            return transport;
        }

        /// <summary>
        /// Création de InformationsAccises à partir d'un dataReader
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        /// <returns>Transport des informations Accises</returns>
        private static InformationsAccises CreationClientListesInformationsAccisesAPartirDataReader(DataAccessReaderResult dataReader)
        {
            // The excise numbers are copied as strings. The TypeStatutMvtAcciseId string is
            // converted to StatutMvtProduitSoumisAccisesEnum through EnumHelper.GetValueOfEnum.
            // The debitant and DSA exemption flags are read as non-nullable Booleans.
            var transport = new InformationsAccises
            {
                NrAcciseDeclarant = DataReaderHelper.GetStringValue(dataReader, "NrAcciseDeclarant"),
                NrAcciseEntrepot = DataReaderHelper.GetStringValue(dataReader, "NrAcciseEntrepot"),
                NrCVIEVV = DataReaderHelper.GetStringValue(dataReader, "NrCVIEVV"),
                StatutMvtProduitSoumisAccises = EnumHelper.GetValueOfEnum<StatutMvtProduitSoumisAccisesEnum>(DataReaderHelper.GetStringValue(dataReader, "TypeStatutMvtAcciseId")),
                EstDebitantBoissons = DataReaderHelper.GetValue<Boolean>(dataReader, "EstDebitantBoissons"),
                EstSoumisDSAExo = DataReaderHelper.GetValue<Boolean>(dataReader, "EstSoumisDSAExo"),
                NrUT = DataReaderHelper.GetStringValue(dataReader, "NrUT"),
                NrEORI = DataReaderHelper.GetStringValue(dataReader, "NrEORI"),
            };
            return transport;
        }
        
        /// <summary>
        /// Creation de informations sur le client pour les documents entrant des connecteurs
        /// </summary>
        /// <param name="dataReader">Le dataReader</param>
        /// <returns>Les informations client</returns>
        private static InfosClientDocumentConnecteur CreationInfosClientDocumentConnecteurAPartirDataReader(DataAccessReaderResult dataReader)
        {
            // Builds the client summary used for documents that come in from connectors. The
            // Identifiant column gives ClientId, and the NomTiers and PrenomTiers columns give the
            // client's names.
            var result = new InfosClientDocumentConnecteur
                             {
                                 CategorieTarifaire = DataReaderHelper.GetStringValue(dataReader, "CategorieTarifaire"),
                                 CodeClient = DataReaderHelper.GetStringValue(dataReader, "CodeClient"),
                                 ModeReglement = DataReaderHelper.GetStringValue(dataReader, "ModeReglement"),
                                 SituationTVA = DataReaderHelper.GetStringValue(dataReader, "SituationTVA"),
                                 ClientId = DataReaderHelper.GetGuidValue(dataReader, "Identifiant"),
                                 NomClient = DataReaderHelper.GetStringValue(dataReader, "NomTiers"),
                                 PrenomClient = DataReaderHelper.GetStringValue(dataReader, "PrenomTiers"),
                             };
            
            return result;
        }
        #endregion
        #endregion

        #region methodes publiques

        /// <summary>
        /// Récupère l'id du client
        /// en fonction du code du client et du sens de navigation
        /// </summary>
        /// <param name="codeClient">le code client</param>        
        /// <param name="navigationSensEnum">navigationSensEnum 
        ///     si Suivant: récupère le client suivant le prochain
        ///     si Precedent: récupère le client suivant le précedent
        ///     si Premier: récupère le premier client par ordre alphabétique
        ///     si Dernier: récupère le dernier client par ordre alphabétique
        /// </param>
        /// <returns>L'id du client</returns>
        public static BusinessResult<Guid> DonnerIdClient(string codeClient, GcNavigationSensEnum navigationSensEnum)
        {
            // The value starts as Guid.Empty, and callers get that value when no client lies in
            // the requested direction, for example when asking for Suivant from the last code.
            var result = new BusinessResult<Guid>();

            using (var session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                var tiersId = Guid.Empty;
                var sb = new StringBuilder();
                // Candidates come from the CFGIP.VueClient view joined to GCGestCom.Client on both
                // domain and id, so only tiers with a Client row in the same domain qualify. Every
                // branch also requires Actif = 1 and VisibleDansLesListes = 1, which hides clients
                // deactivated by RendreInutilisable.
                sb.Append("SELECT TOP 1 TiersId FROM CFGIP.VueClient CFGIP ");
                sb.Append("INNER JOIN GCGestCom.Client Client ON Client.DomaineId = CFGIP.DomaineId AND CFGIP.TiersId = Client.Id ");
                // The direction picks both the comparison and the sort, so that TOP 1 lands next
                // to the current code. With codes A01, B02 and C03 and a current code of B02:
                // Suivant keeps codes above B02 sorted ascending and returns C03, Precedent keeps
                // codes below it sorted descending and returns A01, Premier returns A01 and
                // Dernier returns C03. Comparison and order follow the database ordering of Code.
                switch (navigationSensEnum)
                {
                    case GcNavigationSensEnum.Suivant:
                        sb.Append("WHERE CFGIP.DomaineId = @DOMAINEID  AND Code > @CODECLIENT AND Client.Actif = 1 AND VisibleDansLesListes = 1 ORDER BY Code ASC ");
                        break;
                    case GcNavigationSensEnum.Precedent:
                        sb.Append("WHERE CFGIP.DomaineId = @DOMAINEID  AND Code < @CODECLIENT AND Client.Actif = 1 AND VisibleDansLesListes = 1 ORDER BY Code DESC ");
                        break;
                    case GcNavigationSensEnum.Premier:
                        sb.Append("WHERE CFGIP.DomaineId = @DOMAINEID AND Client.Actif = 1 AND VisibleDansLesListes = 1 ORDER BY Code ASC ");
                        break;
                    case GcNavigationSensEnum.Dernier:
                        sb.Append("WHERE CFGIP.DomaineId = @DOMAINEID AND Client.Actif = 1 AND VisibleDansLesListes = 1 ORDER BY Code DESC ");
                        break;
                }

                using (var command = session.CreateSqlCommand(sb.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // Only the Suivant and Precedent texts reference @CODECLIENT, so the parameter
                    // is bound only for them. For Premier and Dernier, codeClient plays no part.
                    if (navigationSensEnum != GcNavigationSensEnum.Dernier && navigationSensEnum != GcNavigationSensEnum.Premier)
                    {
                        command.SetParam("CODECLIENT", codeClient);
                    }

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // TOP 1 returns at most one row. If Read returns false, tiersId keeps
                        // Guid.Empty.
                        if (dataReader.Read())
                        {
                            tiersId = DataReaderHelper.GetGuidValue(dataReader, "TiersId");
                        }
                    }

                    // The value is assigned whatever the read produced, and IsSuccess alone then
                    // decides whether the session is completed.
                    result.Value = tiersId;

                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Opération pour rendre un client inutilisable
        /// </summary>
        /// <param name="clientId">Id du client</param>        
        /// <returns>Bussiness result contenant les erreurs</returns>
        public static BusinessResult RendreInutilisable(Guid clientId)
        {
            // The client is deactivated, not deleted: Actif is set to 0 and the row stays, so
            // queries that require Actif = 1, such as DonnerIdClient, stop returning it. The
            // affected row count is not read, so an id with no matching row in the domain updates
            // nothing and still returns a successful result.
            var result = new BusinessResult<InformationsComptables>();
            using (var session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                var sb = new StringBuilder();
                sb.Append("UPDATE GCGestCom.Client SET Actif =0 WHERE DomaineId = @DOMAINEID AND Id=@ID ");
                using (var command = session.CreateSqlCommand(sb.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", clientId);
                    command.ExecuteNonQuery();
                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Opération pour vérifier qu'un client n'est plus présent dans la table des tickets en attente
        /// </summary>
        /// <param name="clientId">Id du client</param>        
        /// <returns>Bussiness result contenant les erreurs</returns>
        public static BusinessResult ClientEstPresentDansTicketsEnAttente(Guid clientId)
        {
            // Success means the client has no row in GCGestCom.DocumentAttente for the current
            // domain. The method name reads as a question, but the answer is carried by the
            // errors, while the string value stays empty.
            var result = new BusinessResult<string>();
            result.Value = string.Empty;
            using (var session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                const string sb = "SELECT TOP 1 ClientId FROM GCGestCom.DocumentAttente WHERE DomaineId = @DOMAINEID AND clientId = @ID ";
                using (var command = session.CreateSqlCommand(sb))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", clientId);

                    // CommandResult is null when TOP 1 finds no row. Any number of waiting
                    // documents for this client, one or many, becomes a single error of kind
                    // RendreTiersInutilisableNonAutorisee with the localised
                    // ClientDansDocumentsEnAttente message.
                    if (command.ExecuteScalar().CommandResult != null)
                    {
                        result.AddError(Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.Tiers.RendreTiersInutilisableNonAutorisee, ApplicationResources.Instance.GetString("GestionCom.Tiers.Erreur.ClientFournisseur.ClientDansDocumentsEnAttente"));
                    }

                    // Once the error has been added, IsSuccess is false and Complete is skipped
                    // for this read-only session.
                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Opération pour vérifier qu'un client n'est plus le client de passage défini dans la configuration TPV
        /// </summary>
        /// <param name="clientId">Id du client</param>        
        /// <returns>Bussiness result contenant les erreurs</returns>
        public static BusinessResult ClientEstClientDePassageTPV(Guid clientId)
        {
            // Follows the same pattern as the waiting-documents check, but against
            // GCGestCom.TPVParamGenCaisse. The client fails the check when it is the tiersId
            // stored in any till configuration row of the domain.
            var result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                const string sb = "SELECT TOP 1 tiersId FROM GCGestCom.TPVParamGenCaisse WHERE DomaineId = @DOMAINEID AND tiersId = @ID ";
                using (var command = session.CreateSqlCommand(sb))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", clientId);

                    // A non-null scalar means a matching row exists. The error has the same
                    // RendreTiersInutilisableNonAutorisee kind as the waiting-documents check, so
                    // only the message tells the two apart.
                    if (command.ExecuteScalar().CommandResult != null)
                    {
                        result.AddError(Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.Tiers.RendreTiersInutilisableNonAutorisee, ApplicationResources.Instance.GetString("GestionCom.Tiers.Erreur.ClientFournisseur.ClientEstClientDePassage"));
                    }

                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Supprime les données liées au client 
        /// </summary>
        /// <param name="clientId">Id du client</param>
        public static BusinessResult SupprimerClientParId(Guid clientId)
        {
            // Dependent rows are removed first, each by a helper that opens its own session and
            // returns its own result. Results are merged but not tested between calls, so every
            // helper runs even after an earlier one failed, and one call can report several
            // errors.
            var result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                //parrain
                var parrainResult = SupprimerParrain(clientId);
                result.Merge(parrainResult);
                //ce
                var ceResult = SupprimerCE(clientId);
                result.Merge(ceResult);
                //ClientCommentaire
                var commentaireResult = SupprimerClientCommentaire(clientId);
                result.Merge(commentaireResult);
                //ZoneLibre
                var zoneLibreResult = SupprimerZoneLibre(clientId);
                result.Merge(zoneLibreResult);
                //FactureA
                var factureAResult = SupprimerFactureA(clientId);
                result.Merge(factureAResult);
                //Taxes
                var taxesResult = SupprimerTaxes(clientId);
                result.Merge(taxesResult);
                //FoireSalon
                var foireSalonResult = SupprimerFoireSalon(clientId);
                result.Merge(foireSalonResult);
                //Formes
                var formeResult = SupprimerFormes(clientId);
                result.Merge(formeResult);
                //Historique connecteur
                var histoResult = TiersDAL.SupprimerHistoriqueConnecteur(clientId);
                result.Merge(histoResult);

                // The Client row itself is deleted only when every dependent deletion left the
                // merged result successful. Otherwise the merged errors are returned and the
                // Client row stays in place.
                if (result.IsSuccess)
                {
                    var sb = new StringBuilder();
                    sb.Append("DELETE FROM GCGestCom.Client ");
                    sb.Append("WHERE DomaineId = @DOMAINEID ");
                    sb.Append("AND Id = @CLIENTID ");

                    using (var command = session.CreateSqlCommand(sb.ToString()))
                    {
                        // The delete runs inside a GCDataAccessSessionDelete scope built from the
                        // session, the command, the GCGestCom schema, the Client table constant
                        // and the client id. Every helper below uses the same scope pattern for
                        // its own table.
                        using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.Client, clientId))
                        {
                            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                            command.SetParam("CLIENTID", clientId);
                            command.ExecuteNonQuery();
                        }
                    }
                }

                // Complete is reached only when both the dependent deletions and the Client delete
                // left the merged result successful.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Supprime les parrains liées aux client 
        /// </summary>
        /// <param name="clientId">Id du client</param>
        /// <returns>résultats de la requête</returns>
        public static BusinessResult SupprimerParrain(Guid clientId)
        {
            // Removes every ClientParrain row whose ClientId is this client in the current domain.
            // Finding no matching rows is a normal outcome and still returns success.
            var result = new BusinessResult();
            var sb = new StringBuilder();

            // The parameter is named CLIENTORIGINEID, but it is compared with the ClientId column.
            sb.Append("DELETE GCGestCom.ClientParrain WHERE DomaineId=@DOMAINEID AND ClientId = @CLIENTORIGINEID");

            using (var session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                using (var command = session.CreateSqlCommand(sb.ToString()))
                {
                    using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.ClientParrain, clientId))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("CLIENTORIGINEID", clientId);
                        command.ExecuteNonQuery();
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Supprime les ce liées aux client 
        /// </summary>
        /// <param name="clientId">Id du client</param>
        /// <returns>résultats de la requête</returns>
        public static BusinessResult SupprimerCE(Guid clientId)
        {
            // Has the same shape as SupprimerParrain, for GCGestCom.ClientCE: all of this client's
            // rows in the domain are deleted, and deleting none still counts as success.
            var result = new BusinessResult();
            var sb = new StringBuilder();

            sb.Append("DELETE GCGestCom.ClientCE WHERE DomaineId=@DOMAINEID AND ClientId = @CLIENTORIGINEID");

            using (var session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                using (var command = session.CreateSqlCommand(sb.ToString()))
                {
                    using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.ClientCE, clientId))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("CLIENTORIGINEID", clientId);
                        command.ExecuteNonQuery();
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Supprime les formes liées au client 
        /// </summary>
        /// <param name="clientId">Id du client</param>
        /// <returns>résultats de la requête</returns>
        public static BusinessResult SupprimerFormes(Guid clientId)
        {
            // Removes the client's document forms from FormeDocumentClient. The table constant
            // given to the delete scope names the same table as the SQL text, as in every helper
            // here, so a change to one must be made to both.
            var result = new BusinessResult();
            var sb = new StringBuilder();

            sb.Append("DELETE GCGestCom.FormeDocumentClient WHERE DomaineId=@DOMAINEID AND ClientId = @ID");

            using (var session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                using (var command = session.CreateSqlCommand(sb.ToString()))
                {
                    using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.FormeDocumentClient, clientId))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("ID", clientId);
                        command.ExecuteNonQuery();
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Supprime les taxes liées au client 
        /// </summary>
        /// <param name="clientId">Id du client</param>
        /// <returns>résultats de la requête</returns>
        public static BusinessResult SupprimerTaxes(Guid clientId)
        {
            // Removes the client's ClientTaxe rows in the current domain, with the same session,
            // delete scope and completion steps as the other helpers.
            var result = new BusinessResult();
            var sb = new StringBuilder();

            sb.Append("DELETE GCGestCom.ClientTaxe WHERE DomaineId=@DOMAINEID AND ClientId = @ID");

            using (var session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                using (var command = session.CreateSqlCommand(sb.ToString()))
                {
                    using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.ClientTaxe, clientId))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("ID", clientId);
                        command.ExecuteNonQuery();
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }
        
        /// <summary>
        /// Clears the four free-zone tables in a fixed order: list, text, numeric, then date, each
        /// through its own call. The first failure returns at once, so later tables are not
        /// touched. The result of the first call is the object that collects the others through
        /// Merge.
        /// </summary>
        public static BusinessResult SupprimerZoneLibre(Guid clientId)
        {
            var result = SupprimerZoneLibre(clientId, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.ClientZoneLibreListe);
            if (!result.IsSuccess)
            {
                return result;
            }
            result.Merge(SupprimerZoneLibre(clientId, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.ClientZoneLibreTexte));
            if (!result.IsSuccess)
            {
                return result;
            }
            result.Merge(SupprimerZoneLibre(clientId, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.ClientZoneLibreNumerique));
            if (!result.IsSuccess)
            {
                return result;
            }
            result.Merge(SupprimerZoneLibre(clientId, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.ClientZoneLibreDate));
            return result;
        }

        /// <summary>
        /// Builds the DELETE by joining schemaTable and nomTable with a dot, for example GCGestCom
        /// and ClientZoneLibreTexte. Table names cannot be SQL parameters, so they are
        /// concatenated, and the public overload passes only CommonCst constants. Each target table
        /// needs DomaineId and ClientId columns for the filter to work.
        /// </summary>
        private static BusinessResult SupprimerZoneLibre(Guid clientId, string schemaTable, string nomTable)
        {
            var result = new BusinessResult();
            var sb = new StringBuilder();

            sb.Append("DELETE ");
            sb.Append(schemaTable + "." + nomTable);
            sb.Append(" WHERE DomaineId=@DOMAINEID AND ClientId = @ID");

            using (var session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                using (var command = session.CreateSqlCommand(sb.ToString()))
                {
                    // The delete scope receives the same schema and table as the SQL text, so it
                    // refers to the table this call actually deletes from.
                    using (new GCDataAccessSessionDelete(session, command, schemaTable, nomTable, clientId))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("ID", clientId);
                        command.ExecuteNonQuery();
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Called from SupprimerClientParId, it removes every ClientCommentaire row of the client
        /// in the current domain and returns a fresh result for the caller to merge.
        /// </summary>
        private static BusinessResult SupprimerClientCommentaire(Guid clientId)
        {
            var result = new BusinessResult();
            var sb = new StringBuilder();

            sb.Append("DELETE FROM GCGestCom.ClientCommentaire ");
            sb.Append("WHERE DomaineId = @DOMAINEID ");
            sb.Append("AND ClientId = @CLIENTID ");

            using (var session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                using (var command = session.CreateSqlCommand(sb.ToString()))
                {
                    using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.ClientCommentaire, clientId))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("CLIENTID", clientId);
                        command.ExecuteNonQuery();
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Rows are matched on ClientOrigineId only, and the delete scope receives that same id.
        /// The caller passes the client id being deleted.
        /// </summary>
        private static BusinessResult SupprimerFactureA(Guid clientOrigineId)
        {
            var result = new BusinessResult();
            var sb = new StringBuilder();

            sb.Append("DELETE FROM GCGestCom.ClientFacturerA ");
            sb.Append("WHERE DomaineId = @DOMAINEID ");
            sb.Append("AND ClientOrigineId = @CLIENTORIGINEID ");

            using (var session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                using (var command = session.CreateSqlCommand(sb.ToString()))
                {
                    using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.ClientFacturerA, clientOrigineId))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("CLIENTORIGINEID", clientOrigineId);
                        command.ExecuteNonQuery();
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Supprime les foires salons du client 
        /// </summary>
        /// <param name="clientId">Id du client</param>
        /// <returns>résultats de la requête</returns>
        public static BusinessResult SupprimerFoireSalon(Guid clientId)
        {
            // Removes the client's ClientFoireSalon rows in the current domain. Like the other
            // helpers, it returns a fresh result that SupprimerClientParId merges.
            var result = new BusinessResult();
            var sb = new StringBuilder();

            sb.Append("DELETE FROM GCGestCom.ClientFoireSalon ");
            sb.Append("WHERE DomaineId = @DOMAINEID ");
            sb.Append("AND ClientId = @CLIENTID ");

            using (var session = new GCDataAccessSession(result, typeof(ClientDAL)))
            {
                using (var command = session.CreateSqlCommand(sb.ToString()))
                {
                    using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.ClientFoireSalon, clientId))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("CLIENTID", clientId);
                        command.ExecuteNonQuery();
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }
        #endregion
    }
}
