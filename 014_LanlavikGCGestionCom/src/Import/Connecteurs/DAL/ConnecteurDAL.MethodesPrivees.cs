/*
 * Private helpers of the connector DAL turn rows from a DataAccessReaderResult into connector
 * parameter objects and history entries. Enum columns are read as strings and converted through
 * EnumHelper. Some fields are read only under conditions such as the connector type, a null
 * selection or a module flag. The file also holds EstFiltreArticleUtilise, which checks inside its
 * own session whether an article filter is already used by any connector of the current domain.
 */
using System;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.Data.Common;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.DAL
{
    public static partial class ConnecteurDAL
    {

        #region Méthodes privées

        /// <summary>
        /// Always replaces ParamEnvoiClients, so a connector never keeps send settings from an
        /// earlier row.
        /// </summary>
        private static void ConstruireParamEnvoiClients(DataAccessReaderResult reader, Connecteur connecteur)
        {

            connecteur.ParamEnvoiClients = new ParamEnvoiClientsConnecteur();

			// The selection type decides whether the other send columns are read at all.
			TypeSelectionEnvoiConnecteurEnum? typeSelectionClientEnvoi = EnumHelper.GetValueOfEnum<TypeSelectionEnvoiConnecteurEnum?>(reader.GetStringValue("TypeSelectionClientEnvoi"));

            // Si aucun choix n'a été fait au niveau paramétrage, on ne transfère rien ...
            if (typeSelectionClientEnvoi == null)
            {
                // With no selection, the method leaves contacts, filter id and filter code at
                // their defaults and returns early.
                connecteur.ParamEnvoiClients.SelectionClient = TypeSelectionEnvoiConnecteurEnum.Aucun;
                return;
            }
            // Envoi des contacts ?
            connecteur.ParamEnvoiClients.EnvoyerContacts = reader.GetValue<bool>("EnvoyerContacts", false);
            // Sélection
            connecteur.ParamEnvoiClients.IdFiltre = reader.GetNullableValue<Guid>("EtatFenetreId");
            // The filter is kept both as the EtatFenetreId Guid and as its code.
            connecteur.ParamEnvoiClients.CodeFiltre = reader.GetStringValue("CodeFiltre");
            connecteur.ParamEnvoiClients.SelectionClient = typeSelectionClientEnvoi;

        }

        /// <summary>
        /// Fills ParamReceptionDocuments from the row. The generated document type decides whether
        /// the site, transport, company and depot columns are read.
        /// </summary>
        private static void ConstruireParamReceptionDocuments(DataAccessReaderResult reader, Connecteur connecteur)
        {

            connecteur.ParamReceptionDocuments = new ParamReceptionDocumentsConnecteur();
            // GenererReglement is read before the type check, so it is set in both branches, with
            // false as the fallback passed to GetValue.
            connecteur.ParamReceptionDocuments.GenererReglement = reader.GetValue<bool>("GenererReglement", false);

            // The type uses Documents.DocumentCst.TypeDocumentEnum, a different enum from the one
            // ConstruireHistoriqueReception uses.
            Documents.DocumentCst.TypeDocumentEnum? typeDocumentGenere = EnumHelper.GetValueOfEnum<Documents.DocumentCst.TypeDocumentEnum?>(reader.GetStringValue("TypeDocument"));

            if (typeDocumentGenere == null)
            {
                // With no stored type, an Ecommerce connector defaults to Commande and every other
                // type to Facture; the site, depot and related ids are then not read.
                if (connecteur.TypeConnecteur == TypeConnecteurEnum.Ecommerce)
                {
                    connecteur.ParamReceptionDocuments.TypeDocumentGenere = Documents.DocumentCst.TypeDocumentEnum.Commande;
                }
                else
                {
                    connecteur.ParamReceptionDocuments.TypeDocumentGenere = Documents.DocumentCst.TypeDocumentEnum.Facture;
                }
            }
            else
            {
                // The site, company and depot are read as non-nullable Guids, while the transport
                // id may be null.
                connecteur.ParamReceptionDocuments.TypeDocumentGenere = typeDocumentGenere.Value;
                connecteur.ParamReceptionDocuments.SiteAffecteId = reader.GetValue<Guid>("SiteId");
                connecteur.ParamReceptionDocuments.TransporteurId = reader.GetNullableValue<Guid>("TransporteurId");
                connecteur.ParamReceptionDocuments.EntrepriseAffecteeId = reader.GetValue<Guid>("SocieteId");
                connecteur.ParamReceptionDocuments.DepotAffecteId = reader.GetValue<Guid>("DepotReceptionId");
                if (connecteur.TypeConnecteur == TypeConnecteurEnum.Marketplace)
                {
                    // The state assigned to integrated external documents is read only for
                    // Marketplace connectors.
                    connecteur.ParamReceptionDocuments.EtatAffecte = reader.GetNullableValue<Guid>("EtatDocExterneIntegresId");
                }
            }

        }

        /// <summary>
        /// Fills ParamReceptionTiers. The supplier family is tied to the presence of a client
        /// family.
        /// </summary>
        private static void ConstruireParamReceptionTiers(DataAccessReaderResult reader, Connecteur connecteur)
        {

            connecteur.ParamReceptionTiers = new ParamReceptionTiersConnecteur();
			
			// true is the fallback passed to GetValue for this flag.
			connecteur.ParamReceptionTiers.ReceptionnerTousLesClients = reader.GetValue<bool>("ReceptionnerTousClients", true);

            Guid? familleClientId = reader.GetNullableValue<Guid>("FamilleClientId");
            // When GuidHelper reports the client family as null or empty, both family ids keep
            // their defaults.
            if (!GuidHelper.IsNullOrEmpty(familleClientId))
            {
                connecteur.ParamReceptionTiers.FamilleClientId = familleClientId.Value;
                connecteur.ParamReceptionTiers.FamilleFournisseurId = reader.GetNullableValue<Guid>("FamilleFournisseurId");
            }
           
        }

        /// <summary>
        /// Builds one article property mapping. The external property may be null, and
        /// EstSelectionnee falls back to true.
        /// </summary>
        private static CorrespondanceProprieteArticleConnecteur ConstruireCorrespondanceProprieteArticleConnecteur(DataAccessReaderResult reader)
        {
            return new CorrespondanceProprieteArticleConnecteur
            {
                ProprieteArticleConnecteur = EnumHelper.GetValueOfEnum<ProprieteArticleConnecteurEnum>(reader.GetStringValue("ProprieteArticleConnecteurId")),
                ProprieteArticleExterneConnecteur = EnumHelper.GetValueOfEnum<ProprieteArticleExterneConnecteurEnum?>(reader.GetStringValue("ProprieteArticleExterneConnecteurId")),
                EstSelectionnee = reader.GetValue<bool>("EstSelectionnee", true),
            };
        }

        /// <summary>
        /// Maps one external document state row to its id, code, label and owning connector.
        /// </summary>
        private static EtatDocumentExterneConnecteur ConstruireEtatDocumentExterneConnecteur(DataAccessReaderResult reader)
        {
            return new EtatDocumentExterneConnecteur
            {
                Id = reader.GetValue<Guid>("Id"),
                Code = reader.GetStringValue("Code"),
                Libelle = reader.GetStringValue("Libelle"),
                ConnecteurId = reader.GetValue<Guid>("ConnecteurId")
            };
        }

        /// <summary>
        /// Maps one reception history row. The flag controls whether the generated document's
        /// number and type are read.
        /// </summary>
        private static HistoriqueReceptionConnecteur ConstruireHistoriqueReception(DataAccessReaderResult reader, bool possedeModuleConnecteurComplet)
        {
            HistoriqueReceptionConnecteur entite = new HistoriqueReceptionConnecteur();
            entite.Id = reader.GetValue<Guid>("Id");
            entite.ConnecteurId = reader.GetValue<Guid>("ConnecteurId");
            entite.CodeConnecteur = reader.GetStringValue("CodeConnecteur");
            entite.CodeTiers = reader.GetStringValue("CodeTiers");
            entite.CodeTiersExterne = reader.GetStringValue("CodeTiersExterne");
            entite.NomTiers = reader.GetStringValue("Prenom");
            entite.PrenomTiers = reader.GetStringValue("Nom");
            entite.DtAchat = reader.GetNullableValue<DateTime>("DtAchat");
            entite.DtIntegration = reader.GetValue<DateTime>("DtIntegration");
            entite.DocumentId = reader.GetNullableValue<Guid>("DocumentId");
            entite.TiersId = reader.GetNullableValue<Guid>("TiersId");
            entite.EtatDocumentExterneId = reader.GetNullableValue<Guid>("EtatDocumentExterneConnecteurId");
            entite.NrDocumentExterne = reader.GetStringValue("NrDocumentExterne");
            entite.TypeDonneeSynchroConnecteur = EnumHelper.GetValueOfEnum<TypeDonneesSynchroConnecteurEnum>(reader.GetStringValue("TypeDonneesSynchroConnecteurId"));
            // NrDocument and TypeDocumentGenere are read only when the full connector module is
            // present, so the query is expected to supply those columns only in that case.
            if (possedeModuleConnecteurComplet)
            {
                entite.NrDocument = reader.GetStringValue("NrDocument");
                entite.TypeDocumentGenere = EnumHelper.GetValueOfEnum<Common.CommonCst.TypeDocumentEnum>(reader.GetStringValue("TypeDocument"));
            }
            // The payment number comes from the Reglt column.
            entite.NrReglement = reader.GetStringValue("Reglt");
            return entite;
        }

        /// <summary>
        /// Maps one send history row. The data type and selection type are converted from their
        /// string ids.
        /// </summary>
        private static HistoriqueEnvoiConnecteur ConstruireHistoriqueEnvoi(DataAccessReaderResult reader)
        {
            return new HistoriqueEnvoiConnecteur
            {
                Id = reader.GetValue<Guid>("Id"),
                ConnecteurId = reader.GetValue<Guid>("ConnecteurId"),
                CodeConnecteur = reader.GetStringValue("CodeConnecteur"),
                DetailEnvoi = reader.GetStringValue("Detail"),
                DtEnvoi = reader.GetValue<DateTime>("DtEnvoi"),
                TypeDonneeSynchroConnecteur = EnumHelper.GetValueOfEnum<TypeDonneesSynchroConnecteurEnum>(reader.GetStringValue("TypeDonneesSynchroConnecteurId")),
                TypeSelectionEnvoiConnecteur = EnumHelper.GetValueOfEnum<TypeSelectionEnvoiConnecteurEnum>(reader.GetStringValue("TypeSelectionEnvoiConnecteurId"))
            };
        }

        /// <summary>
        /// Maps one error history row, including the sync, data and error kinds. DtTraitementManuel
        /// stays null until a manual handling date is stored.
        /// </summary>
        private static HistoriqueErreurConnecteur ConstruireHistoriqueErreur(DataAccessReaderResult reader)
        {
            return new HistoriqueErreurConnecteur
            {
                Id = reader.GetValue<Guid>("Id"),
                ConnecteurId = reader.GetValue<Guid>("ConnecteurId"),
                CodeConnecteur = reader.GetStringValue("CodeConnecteur"),
                DetailErreur = reader.GetStringValue("Detail"),
                DtErreur = reader.GetValue<DateTime>("DtErreur"),
                NomExterne = reader.GetStringValue("NomExterne"),
                NrDocumentExterne = reader.GetStringValue("NrDocumentExterne"),
                TypeDonneeSynchroConnecteur = EnumHelper.GetValueOfEnum<TypeDonneesSynchroConnecteurEnum>(reader.GetStringValue("TypeDonneesSynchroConnecteurId")),
                TypeErreurSynchroConnecteur = EnumHelper.GetValueOfEnum<TypeErreurSynchroConnecteurEnum>(reader.GetStringValue("TypeErreurSynchroConnecteurId")),
                TypeSynchroConnecteur = EnumHelper.GetValueOfEnum<TypeSynchroConnecteurEnum>(reader.GetStringValue("TypeSynchroConnecteurId")),
                Justification = reader.GetStringValue("Justification"),
                DtTraitementManuel = reader.GetNullableValue<DateTime>("DtTraitementManuel"),
                CodeTiersExterne = reader.GetStringValue("CodeTiersExterne")
            };
        }

        /// <summary>
        /// Méthode permettant de vérifier si le filtre spécifié est utilisé en tant que filtre travaux articles dans la table GCGestCom.ParamEnvoiArticlesConnecteur.
        /// </summary>
        /// <param name="filtreTravauxArticle">Filtre à vérifier</param>
        public static BusinessResult<bool> EstFiltreArticleUtilise(string filtreTravauxArticle)
        {
            // The default result is returned as is for an empty filter, with no session opened.
            BusinessResult<bool> résultat = new BusinessResult<bool>();

            if (string.IsNullOrEmpty(filtreTravauxArticle))
            {
                return résultat;
            }

            // The session is tied to the ConnecteurDAL type, and it is completed below only on
            // success.
            using (GCDataAccessSession session = new GCDataAccessSession(résultat, typeof(ConnecteurDAL)))
            {

                // TOP 1 is enough because only the presence of a row matters, not how many
                // connectors use the filter.
                string commandeSql = "SELECT TOP 1 ConnecteurId FROM GCGestCom.ParamEnvoiArticlesConnecteur WHERE DomaineId=@DomaineId and FiltreTravauxArticle=@FILTRETRAVAUXARTICLE";

                using (DataAccessCommand command = session.CreateSqlCommand(commandeSql))
                {
                    // The search is limited to the current domain returned by
                    // GCService.RenvoyerDomaine.
                    command.SetParam("DOMAINEID", Lanlavik.GC.Common.GCService.RenvoyerDomaine());
                    command.SetParam("FILTRETRAVAUXARTICLE", filtreTravauxArticle);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Read() returns true when at least one row matches, so Value says whether
                        // the filter is in use.
                        résultat.Value = reader.Read();
                    }
                }

                if (résultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return résultat;
        }

        #endregion

    }

}
