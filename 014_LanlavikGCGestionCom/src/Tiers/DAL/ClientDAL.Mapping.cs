/*
 * Turns the current row of a DataAccessReaderResult into client (tiers) objects, and builds an
 * optional SQL filter fragment for the client/supplier list. Each mapper reads columns by name
 * through DataReaderHelper or reader extension methods and returns a new object. None of them
 * calls Read, so the calling query method moves the reader and calls the right mapper once per
 * row. The methods share no state. The only side effect is that
 * ConstruireClauseWhereClientFournisseurListe appends SQL parameters to a list the caller owns. In
 * the list DTOs, nullable decimal columns are converted to nullable doubles, and a null column
 * stays null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Lanlavik.CFGIP.Common;
using Lanlavik.CFGIP.General.CarteBancaire.Contrats;
using Lanlavik.CFGIP.General.Exceptions;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.CFGIP.Services.ModeleMessage;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.Services;
using Lanlavik.GC.Cuverie.Param.DAL.CapaciteCuve;
using Lanlavik.GC.Cuverie.Param.DAL.CapaciteCuve.SqlProvider;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Lanlavik.GC.GestionCom.Parametre.Entities;
using Lanlavik.GC.GestionCom.Parametres.Document.DAL;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Tiers.DAL.FichePaie.SqlProvider;
using Lanlavik.GC.GestionCom.Tiers.Entities;
using System.Data.Common;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    /// <summary>
    /// Classe permettant de récupérer les informations des clients
    /// au sein de la couche DAL
    /// </summary>
    public static partial class ClientDAL
    {

        #region Informations accises

        /// <summary>
        /// Permet de créer les informations accises à partir du reader
        /// </summary>
        /// <param name="p_DataReader">
        /// p_DataReader
        /// </param>
        /// <returns>
        /// Informations accises remplies en fonction du reader
        /// </returns>
        private static InformationsAccises CreationInformationsAccisesAPartirdeReader(DataAccessReaderResult p_DataReader)
        {
            // Each property is read by column name from the current row, so the query feeding this
            // mapper must return every column named here. The movement status comes back as a
            // string in TypeStatutMvtAcciseId and is converted to
            // StatutMvtProduitSoumisAccisesEnum by EnumHelper. The column's text must therefore
            // match a name the helper can resolve for that enum.
            return new InformationsAccises()
                       {
                           EstDebitantBoissons = DataReaderHelper.GetValue<bool>(p_DataReader, "EstDebitantBoissons"),
                           NrAcciseDeclarant = DataReaderHelper.GetStringValue(p_DataReader, "NrAcciseDeclarant"),
                           NrAcciseEntrepot = DataReaderHelper.GetStringValue(p_DataReader, "NrAcciseEntrepot"),
                           NrCVIEVV = DataReaderHelper.GetStringValue(p_DataReader, "NrCVIEVV"),
                           EstSoumisDSAExo = DataReaderHelper.GetValue<bool>(p_DataReader, "EstSoumisDSAExo"),
                           NrUT = DataReaderHelper.GetStringValue(p_DataReader, "NrUT"),
                           NrEORI = DataReaderHelper.GetStringValue(p_DataReader, "NrEORI"),
                           StatutMvtProduitSoumisAccises =
                               EnumHelper.GetValueOfEnum<StatutMvtProduitSoumisAccisesEnum>(
                               DataReaderHelper.GetStringValue(p_DataReader,
                                                               "TypeStatutMvtAcciseId"))
                       };
        }

        #endregion

        #region Informations facturation


        /// <summary>
        /// Permet de créer les informations de facturation à partir du reader
        /// </summary>
        /// <param name="p_DataReader">
        /// p_DataReader
        /// </param>
        /// <returns>
        /// Informations de facturation remplies en fonction du reader
        /// </returns>
        private static InformationsFacturation CreationInformationFacturationAPartirdeReader(DataAccessReaderResult p_DataReader)
        {
            // The three discount-like amounts (RemisePied, RemiseLigne) and EncoursAutorise and
            // Taux pass Convert.ToDecimal(0) as the helper's default argument, so this entity
            // holds plain decimals rather than nullable ones.
            // CreationClientListeFacturationAPartirDataReader reads the same columns as nullable
            // values and keeps null as null. The two mappers can therefore disagree on an empty
            // column. DepotId and RepresentantId are nullable Guids here but non-nullable Guids in
            // the list mapper.
            return new InformationsFacturation()
                       {
                           TypeFacturation = EnumHelper.GetValueOfEnum<TiersCst.TypeFacturationEnum>(p_DataReader.GetStringValue("TypeFacturationId")),
                           PaysTaxationId = DataReaderHelper.GetStringValue(p_DataReader, "PaysTaxationId"),
                           DepotId = DataReaderHelper.GetNullableValue<Guid>(p_DataReader, "DepotId"),
                           RepresentantId = DataReaderHelper.GetNullableValue<Guid>(p_DataReader, "RepresentantId"),
                           RemisePied = DataReaderHelper.GetValue<decimal>(p_DataReader, "RemisePied", Convert.ToDecimal(0)),
                           RemiseLigne = DataReaderHelper.GetValue<decimal>(p_DataReader, "RemiseLigne", Convert.ToDecimal(0)),
                           SituationTVA = DataReaderHelper.GetStringValue(p_DataReader, "SituationTva"),
                           ModeReglement = DataReaderHelper.GetStringValue(p_DataReader, "ModeReglement"),
                           DelaiReglement = DataReaderHelper.GetStringValue(p_DataReader, "DelaiReglement"),
                           CategorieTarifaire = DataReaderHelper.GetStringValue(p_DataReader, "CategorieTarifaire"),
                           EncoursAutorise = DataReaderHelper.GetValue<decimal>(p_DataReader, "EncoursAutorise", Convert.ToDecimal(0)),
                           Taux = DataReaderHelper.GetValue<decimal>(p_DataReader, "Taux", Convert.ToDecimal(0))
                       };
        }


        #endregion

        #region Coordonnées banquaires

        /// <summary>
        /// Permet de créer un objet ClientSaisie à partir du requête
        /// </summary>
        /// <param name="p_DataReader">le résultat de la requête</param>
        /// <returns>un objet ClientSaisie créé à partir du résultat de la requête</returns>
        private static ClientSaisie CreationClientAPartirdeReader(DataAccessReaderResult p_DataReader)
        {
            // The PersonnePhysique and Entreprise sub-objects are created empty before any column
            // is read, so callers can fill them later without null checks. Only the person's Id is
            // set in this method.
            var client = new ClientSaisie();
            client.PersonnePhysique = new PersonnePhysique();
            client.Entreprise = new Entreprise();

            // Id is assigned before ClientChorusPro is built at the end of the method, because
            // that object copies client.Id. If this assignment moved below that line,
            // ClientChorusPro.ClientId would keep the default Guid.
            client.Id = p_DataReader.GetGuidValue("Id");
            client.Code = DataReaderHelper.GetStringValue(p_DataReader, "Code");
            // The database stores an active flag, and the entity stores its opposite. An Actif
            // value of true gives Inutilisable = false, and false gives Inutilisable = true.
            client.Inutilisable = !DataReaderHelper.GetValue<bool>(p_DataReader, "Actif");

            // The person is given the same value as the client itself, read again from the "Id"
            // column, so client and natural person share one identifier.
            client.PersonnePhysique.Id = DataReaderHelper.GetGuidValue(p_DataReader, "Id");
            client.FamilleTiersId = DataReaderHelper.GetGuidValue(p_DataReader, "FamilleTiersId");
            client.Visibilite = DataReaderHelper.GetValue<bool>(p_DataReader, "VisibleDansLesListes");
            // Parrain and comité d'entreprise links are optional, so they are read as nullable
            // Guids. A client with no sponsor or works council keeps null rather than an empty
            // Guid.
            client.ParrainId = DataReaderHelper.GetNullableValue<Guid>(p_DataReader, "ParrainId");
            client.ComiteEntrepriseId = DataReaderHelper.GetNullableValue<Guid>(p_DataReader, "ComiteEntrepriseId");
            // The boolean column is turned into the two-value address management mode: true means
            // delivery goes to the billing address (AdresseFacturation), false means each delivery address is
            // handled on its own (GestionMultiAdresses).
            if (DataReaderHelper.GetValue<bool>(p_DataReader, "LivrerAAdrFac"))
            {
                client.LivrerAAdresseFact = GestionMultiAdressesEnum.AdresseFacturation;
            }
            else
            {
                client.LivrerAAdresseFact = GestionMultiAdressesEnum.GestionMultiAdresses;
            }

            // These three flags say whether shipping values, instructions and remarks apply to
            // every delivery address of the client. The column names end in "Liv" while the
            // properties end in "Livr", so a rename on either side must keep this mapping aligned.
            client.ValeursExpedToutesAdrLivr = DataReaderHelper.GetValue<bool>(p_DataReader, "ValeursExpedToutesAdrLiv");
            client.ConsignesToutesAdrLivr = DataReaderHelper.GetValue<bool>(p_DataReader, "ConsignesToutesAdrLiv");
            client.RemarquesToutesAdrLivr = DataReaderHelper.GetValue<bool>(p_DataReader, "RemarquesToutesAdrLiv");

            // Only the client id is filled on the Chorus Pro object; its other data is not read
            // from this row.
            client.ClientChorusPro = new ClientChorusPro() { ClientId = client.Id };
            return client;
        }
        #endregion

        #region Documents


        /// <summary>
        /// Maps one row describing how one document type is output for a tiers. It holds the e-mail
        /// form name, the paper form name, an optional e-mail template id and a copy count. The
        /// type arrives as the string column TypeFormeDocumentId and is converted with EnumHelper.
        /// A caller reading several document types gets one object per row.
        /// </summary>
        private static FormeDocumentTiers CreationListeFormeDocumentsAPartirdeReader(DataAccessReaderResult p_DataReader)
        {
            // NbExemplaires is read as a non-nullable int, unlike the per-type copy counts in
            // CreationClientListeDocumentsAPartirDataReader, which are nullable. The column names
            // FormeMail and FormePapier feed properties named FormMail and FormPapier.
            return new FormeDocumentTiers()
                       {
                           TypeFormeDocument = EnumHelper.GetValueOfEnum<TiersCst.TypeFormeDocumentEnum>(DataReaderHelper.GetStringValue(p_DataReader, "TypeFormeDocumentId")),
                           FormMail = DataReaderHelper.GetStringValue(p_DataReader, "FormeMail"),
                           FormPapier = DataReaderHelper.GetStringValue(p_DataReader, "FormePapier"),
                           FormModeleMailId = DataReaderHelper.GetNullableValue<Guid>(p_DataReader, "FormeModeleMailId"),
                           NbExemplaires = DataReaderHelper.GetValue<int>(p_DataReader, "NbExemplaires")
                       };
        }

        #endregion

        #region Zones libres

        /// <summary>
        /// Méthode utilisée par les différentes méthodes
        /// pour la création des objets ZoneLibre à partir d'un DataReader
        /// </summary>
        /// <param name="reader">DataReader executé</param>
        /// <param name="typeZoneLibreTiersEnum">Type du champ récupéré</param>
        /// <returns></returns>
        private static ValeurZoneLibreTiers CreationZoneLibreAPartirDataReader(DataAccessReaderResult reader, TypeZoneLibreTiersEnum typeZoneLibreTiersEnum)
        {
            // The caller chooses the free-field type and passes it in; this method does not read
            // it from the row. The caller's query must therefore return a Valeur column whose SQL
            // type matches that choice.
            var zoneLibreDansTiers = new ValeurZoneLibreTiers();
            zoneLibreDansTiers.ZoneLibreId = DataReaderHelper.GetGuidValue(reader, "TiersZoneLibreId");
            zoneLibreDansTiers.TypeZoneLibre = typeZoneLibreTiersEnum;

            // Only one value property is filled, chosen by type. For example, a Num field whose
            // Valeur is 12.5 sets ValeurNumerique to 12.5 and leaves ValeurTexte, ValeurDate and
            // ValeurListeId at their defaults. An enum value not listed in the switch sets only
            // ZoneLibreId and TypeZoneLibre.
            switch (typeZoneLibreTiersEnum)
            {
                // List-type fields store the id of the chosen list entry in a separate ValeurId
                // column, not in Valeur.
                case TypeZoneLibreTiersEnum.Liste:
                    zoneLibreDansTiers.ValeurListeId = DataReaderHelper.GetGuidValue(reader, "ValeurId");
                    break;
                
                case TypeZoneLibreTiersEnum.Alpha:
                    zoneLibreDansTiers.ValeurTexte = DataReaderHelper.GetStringValue(reader, "Valeur");
                    break;
                
                // Numeric and date values are read as nullable, so an empty free field gives null
                // instead of zero or DateTime.MinValue.
                case TypeZoneLibreTiersEnum.Num:
                    zoneLibreDansTiers.ValeurNumerique = DataReaderHelper.GetNullableValue<decimal>(reader, "Valeur");
                    break;

                case TypeZoneLibreTiersEnum.Date:
                    zoneLibreDansTiers.ValeurDate = DataReaderHelper.GetNullableValue<DateTime>(reader, "Valeur");
                    break;
            }

            // The same object type is returned for every free-field type. Consumers tell the cases
            // apart with TypeZoneLibre rather than by checking which value property is set.
            return zoneLibreDansTiers;
        }


        #endregion

        #region ClientFournisseurListe

        /// <summary>
        /// Construire la clause where qui sera utilisé pur la récupération de la liste des clients/fournisseurs
        /// </summary>
        /// <param name="filtre">
        /// filte de recherche recu de la presentation
        /// </param>
        /// <param name="parametresSQLWhere">
        /// list des parametres 
        /// </param>
        /// <returns>
        /// objet stringbuilder conetnant la clause where
        /// </returns>
        private static StringBuilder ConstruireClauseWhereClientFournisseurListe(ClientFournisseurLookupFilter filtre, List<SqlParameter> parametresSQLWhere)
        {
            // Each fragment starts with " AND ", so the caller must place the result after a WHERE
            // clause that already has at least one condition. The fragments use the aliases CL and
            // C, which must exist in the caller's query.
            var sbWhereAdditionnelle = new StringBuilder();

            // With a null filter, nothing is appended and no parameter is added. The caller then
            // gets an empty builder, and the list includes unusable and hidden rows.
            if (filtre != null)
            {
                // Hiding unusable tiers means keeping only rows whose CL.Actif equals true. For
                // example, with AfficherInutilisables = false and AfficherNonVisibles = true, the
                // result is " AND (CL.Actif = @AFFICHEINUTILISABLE)" with one parameter set to
                // true.
                if (!filtre.AfficherInutilisables)
                {
                    // The value is passed as a SQL parameter rather than written into the text.
                    // The parameter added on the next line must keep the same name as the
                    // placeholder here.
                    sbWhereAdditionnelle.Append(" AND (CL.Actif = @AFFICHEINUTILISABLE)");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter("AFFICHEINUTILISABLE", true));
                }

                // Same pattern as the active filter, on C.VisibleDansLesListes. When both flags
                // are false, both fragments are appended in this order and two parameters are
                // added.
                if (!filtre.AfficherNonVisibles)
                {
                    sbWhereAdditionnelle.Append(" AND (C.VisibleDansLesListes = @AFFICHENONVISIBLE)");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter("AFFICHENONVISIBLE", true));
                }
            }

            // The parameters are not returned; they were added to the list passed in. The caller
            // must give that same list to the command that runs the final query, or the
            // placeholders will have no values.
            return sbWhereAdditionnelle;
        }

        /// <summary>
        /// Créer une liste Clients à destination du lookup de recherche depuis un DataReader
        /// </summary>
        /// <param name="dataReader"> objet dataReader envoyé sur lequel s'effectue la lecture </param>
        /// <returns> objet tiers client </returns>
        private static ClientListe CreationClientListeAPartirDataReader(DataAccessReaderResult dataReader)
        {
            // Maps one row of the search lookup into a ClientListe. The tiers identifier comes
            // from the TiersId column, Inutilisable is the negation of Actif, and the display
            // title comes from LibelleTitre alongside its TitreId. TypeTiers is converted from the
            // TypeDenomination string with EnumHelper, so that column's text must match a
            // TypeDenomination name.
            return new ClientListe
               {
                   Code = DataReaderHelper.GetStringValue(dataReader, "Code"),
                   CodePostal = DataReaderHelper.GetStringValue(dataReader, "CodePostal"),
                   Commune = DataReaderHelper.GetStringValue(dataReader, "Commune"),
                   Province = DataReaderHelper.GetStringValue(dataReader, "Id"),
                   CouleurProfilCommercial = DataReaderHelper.GetStringValue(dataReader, "Couleur"),
                   Adresse = DataReaderHelper.GetStringValue(dataReader, "Adresse"),
                   Complement = DataReaderHelper.GetStringValue(dataReader, "Complement"),
                   Pays = DataReaderHelper.GetStringValue(dataReader, "CountryId"),
                   FamilleLibelle = DataReaderHelper.GetStringValue(dataReader, "LibelleFamille"),
                   FamilleTiersId = DataReaderHelper.GetGuidValue(dataReader, "FamilleTiersId"),
                   Id = DataReaderHelper.GetGuidValue(dataReader, "TiersId"),
                   Inutilisable = !DataReaderHelper.GetValue<bool>(dataReader, "Actif"),
                   Nom = DataReaderHelper.GetStringValue(dataReader, "Nom"),
                   Prenom = DataReaderHelper.GetStringValue(dataReader, "Prenom"),
                   Tel1 = DataReaderHelper.GetStringValue(dataReader, "TelephoneFixe"),
                   Email = DataReaderHelper.GetStringValue(dataReader, "Email"),
                   Titre = DataReaderHelper.GetStringValue(dataReader, "LibelleTitre"),
                   TitreId = DataReaderHelper.GetGuidValue(dataReader, "TitreId"),
                   Visible = DataReaderHelper.GetValue<bool>(dataReader, "VisibleDansLesListes"),
                   TypeTiers = EnumHelper.GetValueOfEnum<TypeDenomination>(DataReaderHelper.GetStringValue(dataReader, "TypeDenomination")),
                   NrIdentification = DataReaderHelper.GetStringValue(dataReader, "NumeroIdentification")
               };
        }

        /// <summary>
        /// Créer un objet ClientFournisseurListeCoordonnees depuis un DataReader
        /// </summary>
        /// <param name="dataReader"> objet dataReader envoyé sur lequel s'effectue la lecture </param>
        /// <returns> objet tiers client </returns>
        private static ClientFournisseurListeCoordonnees CreationClientFournisseurListeInfosCoordonneesAPartirDataReader(
            DataAccessReaderResult dataReader)
        {
            // Only the extra contact fields (mobile, fax, web site) are read here. The main phone
            // and e-mail come from CreationClientListeAPartirDataReader, so the two mappers
            // complement each other for the same row.
            return new ClientFournisseurListeCoordonnees()
                       {
                           TelMobile = DataReaderHelper.GetStringValue(dataReader, "TelephonePortable"),
                           Fax = DataReaderHelper.GetStringValue(dataReader, "TelephoneFax"),
                           SiteInternet = DataReaderHelper.GetStringValue(dataReader, "SiteWeb")
                       };
        }

        /// <summary>
        /// Créer un objet ClientFournisseurListeEntreprise depuis un DataReader
        /// </summary>
        /// <param name="dataReader"> objet dataReader envoyé sur lequel s'effectue la lecture </param>
        /// <returns> objet tiers client </returns>
        private static ClientFournisseurListeEntreprise CreationClientListeInfosEntrepriseAPartirDataReader(
            DataAccessReaderResult dataReader)
        {
            // Company details for the list view. The legal category is read from its label column
            // LibCategorieJuridique, and the RCS city from LieuInscriptionRCS.
            var entreprise = new ClientFournisseurListeEntreprise()
                                  {
                                      CategorieJuridique =
                                          DataReaderHelper.GetStringValue(dataReader, "LibCategorieJuridique"),
                                      NomCommercial = DataReaderHelper.GetStringValue(dataReader, "NomCommercial"),
                                      NrTva =
                                          DataReaderHelper.GetStringValue(dataReader, "NrTvaIntracommunautaire"),
                                      Siren = DataReaderHelper.GetStringValue(dataReader, "Siren"),
                                      Nic = DataReaderHelper.GetStringValue(dataReader, "Nic"),
                                      VilleRCS =
                                          DataReaderHelper.GetStringValue(dataReader, "LieuInscriptionRCS")
                                  };

            // The share capital is read as a nullable decimal because the list DTO exposes it as a
            // nullable double. It needs an explicit conversion on the next statement.
            var capitalSocial = DataReaderHelper.GetNullableValue<decimal>(dataReader, "MontantCapital");

            // A null amount stays null. Otherwise the decimal is converted to double, so 15000.50
            // becomes 15000.5. Values with more significant digits than a double holds are rounded
            // by that conversion.
            entreprise.CapitalSocial = capitalSocial != null
                                           ? (double?)capitalSocial.GetValueOrDefault()
                                           : null;

            return entreprise;
        }

        /// <summary>
        /// Créer un objet ClientFournisseurListeGRC depuis un DataReader
        /// </summary>
        /// <param name="dataReader"> objet dataReader envoyé sur lequel s'effectue la lecture </param>
        /// <returns> objet tiers client </returns>
        private static ClientFournisseurListeGRC CreationClientListeInfosGRCAPartirDataReader(DataAccessReaderResult dataReader)
        {
            // Both dates are nullable, so a tiers with no document yet has a null
            // DtDernierDocument. ProfilCommercialId is read as a non-nullable Guid, unlike the
            // optional Guids elsewhere in this class.
            return new ClientFournisseurListeGRC()
                       {
                           CreationDate = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "DtCreation"),
                           DtDernierDocument =
                               DataReaderHelper.GetNullableValue<DateTime>(dataReader, "DtDernierDocument"),
                           NrDernierDocument =
                               DataReaderHelper.GetStringValue(dataReader, "NrDernierDocument"),
                           AccepteContactsCommerciaux =
                               DataReaderHelper.GetValue<bool>(dataReader, "AccepteContactsComm"),
                           MoyenContactPreferentiel =
                               DataReaderHelper.GetStringValue(dataReader, "MoyenContactPreferentiel"),
                           ProfilCommercialId =
                               DataReaderHelper.GetGuidValue(dataReader, "ProfilCommercialId"),
                           EnvoyerMailDocTPV = DataReaderHelper.GetValue<bool>(dataReader, "EnvoyerMailDocTPV")
                       };
        }

        /// <summary>
        /// Créer un objet ClientFournisseurListeDocuments depuis un DataReader
        /// </summary>
        /// <param name="dataReader"> objet dataReader envoyé sur lequel s'effectue la lecture </param>
        /// <returns> objet tiers client </returns>
        private static ClientFournisseurListeDocuments CreationClientListeDocumentsAPartirDataReader(
            DataAccessReaderResult dataReader)
        {
            // Each document type has its own column suffix. CM feeds the Bc properties, BL feeds
            // Bl, RS feeds Br, DV feeds Devis and FA feeds Facture. Each type has an e-mail form,
            // a paper form and a nullable copy count, so a type with no setting gives null rather
            // than zero. LanguageId feeds LangueEdition.
            return new ClientFournisseurListeDocuments()
                       {
                           FormeBcEmail = DataReaderHelper.GetStringValue(dataReader, "FormeMailCM"),
                           FormeBcPapier = DataReaderHelper.GetStringValue(dataReader, "FormePapierCM"),
                           FormeBlEmail = DataReaderHelper.GetStringValue(dataReader, "FormeMailBL"),
                           FormeBlPapier = DataReaderHelper.GetStringValue(dataReader, "FormePapierBL"),
                           FormeBrEmail = DataReaderHelper.GetStringValue(dataReader, "FormeMailRS"),
                           FormeBrPapier = DataReaderHelper.GetStringValue(dataReader, "FormePapierRS"),
                           FormeDevisEmail = DataReaderHelper.GetStringValue(dataReader, "FormeMailDV"),
                           FormeDevisPapier = DataReaderHelper.GetStringValue(dataReader, "FormePapierDV"),
                           FormeFactureEmail = DataReaderHelper.GetStringValue(dataReader, "FormeMailFA"),
                           FormeFacturePapier = DataReaderHelper.GetStringValue(dataReader, "FormePapierFA"),
                           LangueEdition = DataReaderHelper.GetStringValue(dataReader, "LanguageId"),
                           EstDocCompatibleEDI = DataReaderHelper.GetValue<bool>(dataReader, "EstDocCompatibleEDI"),
                           NbExemplaireBc = DataReaderHelper.GetNullableValue<int>(dataReader, "NbExemplairesCM"),
                           NbExemplaireBl = DataReaderHelper.GetNullableValue<int>(dataReader, "NbExemplairesBL"),
                           NbExemplaireBr = DataReaderHelper.GetNullableValue<int>(dataReader, "NbExemplairesRS"),
                           NbExemplaireDevis = DataReaderHelper.GetNullableValue<int>(dataReader, "NbExemplairesDV"),
                           NbExemplaireFacture = DataReaderHelper.GetNullableValue<int>(dataReader, "NbExemplairesFA")
                       };
        }

        /// <summary>
        /// Créer un objet ClientFournisseurListeZonesLibres depuis un DataReader
        /// </summary>
        /// <param name="dataReader"> objet dataReader envoyé sur lequel s'effectue la lecture </param>
        /// <returns> objet tiers client </returns>
        private static ClientFournisseurListeZonesLibres CreationClientFournisseurListeZonesLibresAPartirDataReader(
            DataAccessReaderResult dataReader)
        {
            // The shape is fixed at six alphanumeric fields, six list fields, four numeric fields
            // and two date fields. List fields are read as strings here, not as the ValeurId Guids
            // used by CreationZoneLibreAPartirDataReader.
            var zonesLibres = new ClientFournisseurListeZonesLibres()
                                {
                                    ZlAlpha1 = DataReaderHelper.GetStringValue(dataReader, "ZlAlpha1"),
                                    ZlAlpha2 = DataReaderHelper.GetStringValue(dataReader, "ZlAlpha2"),
                                    ZlAlpha3 = DataReaderHelper.GetStringValue(dataReader, "ZlAlpha3"),
                                    ZlAlpha4 = DataReaderHelper.GetStringValue(dataReader, "ZlAlpha4"),
                                    ZlAlpha5 = DataReaderHelper.GetStringValue(dataReader, "ZlAlpha5"),
                                    ZlAlpha6 = DataReaderHelper.GetStringValue(dataReader, "ZlAlpha6"),
                                    ZlListe1 = DataReaderHelper.GetStringValue(dataReader, "ZlListe1"),
                                    ZlListe2 = DataReaderHelper.GetStringValue(dataReader, "ZlListe2"),
                                    ZlListe3 = DataReaderHelper.GetStringValue(dataReader, "ZlListe3"),
                                    ZlListe4 = DataReaderHelper.GetStringValue(dataReader, "ZlListe4"),
                                    ZlListe5 = DataReaderHelper.GetStringValue(dataReader, "ZlListe5"),
                                    ZlListe6 = DataReaderHelper.GetStringValue(dataReader, "ZlListe6")
                                };

            // The four numeric free fields are read first as nullable decimals. They are then
            // converted one by one, because the DTO stores nullable doubles.
            var zlNum1 = DataReaderHelper.GetNullableValue<decimal>(dataReader, "ZlNumerique1");
            var zlNum2 = DataReaderHelper.GetNullableValue<decimal>(dataReader, "ZlNumerique2");
            var zlNum3 = DataReaderHelper.GetNullableValue<decimal>(dataReader, "ZlNumerique3");
            var zlNum4 = DataReaderHelper.GetNullableValue<decimal>(dataReader, "ZlNumerique4");
            
            // The same rule applies to each numeric field. Null stays null, and a value such as
            // 3.25 becomes the double 3.25.
            zonesLibres.ZlNum1 = zlNum1 != null
                                     ? (double?)zlNum1.GetValueOrDefault()
                                     : null;

            zonesLibres.ZlNum2 = zlNum2 != null
                                     ? (double?)zlNum2.GetValueOrDefault()
                                     : null;           
            
            zonesLibres.ZlNum3 = zlNum3 != null
                                     ? (double?)zlNum3.GetValueOrDefault()
                                     : null;            
            
            zonesLibres.ZlNum4 = zlNum4 != null
                                     ? (double?)zlNum4.GetValueOrDefault()
                                     : null;

            // Dates need no conversion, because the DTO stores nullable DateTime values directly.
            zonesLibres.ZlDate1 = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "ZlDate1");
            zonesLibres.ZlDate2 = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "ZlDate2");
            return zonesLibres;
        }

        /// <summary>
        /// Créer un objet ClientFournisseurListeCoordonneesLivraison depuis un DataReader
        /// </summary>
        /// <param name="dataReader"> objet dataReader envoyé sur lequel s'effectue la lecture </param>
        /// <returns> objet tiers client </returns>
        private static ClientFournisseurListeCoordonneesLivraison CreationClientListeCoordonneesLivraisonAPartirDataReader(
            DataAccessReaderResult dataReader)
        {
            // Delivery contact for the list view. It reads the same column names (Nom, CountryId,
            // TelephoneFixe and so on) as the main list mapper, so the query feeding it must
            // return the delivery address's values under those names.
            return new ClientFournisseurListeCoordonneesLivraison
                       {
                           Nom = DataReaderHelper.GetStringValue(dataReader, "Nom"),
                           Prenom = DataReaderHelper.GetStringValue(dataReader, "Prenom"),
                           TitreId = DataReaderHelper.GetGuidValue(dataReader, "TitreId"),
                           Pays = DataReaderHelper.GetStringValue(dataReader, "CountryId"),
                           Adresse = DataReaderHelper.GetStringValue(dataReader, "Adresse"),
                           CodePostal = DataReaderHelper.GetStringValue(dataReader, "CodePostal"),
                           Commune = DataReaderHelper.GetStringValue(dataReader, "Commune"),
                           TelFixe = DataReaderHelper.GetStringValue(dataReader, "TelephoneFixe"),
                           TelMobile = DataReaderHelper.GetStringValue(dataReader, "TelephonePortable"),
                           Fax = DataReaderHelper.GetStringValue(dataReader, "TelephoneFax"),
                           Email = DataReaderHelper.GetStringValue(dataReader, "Email")
                       };
        }

        /// <summary>
        /// Créer un objet ClientFournisseurListeFacturation depuis un DataReader
        /// </summary>
        /// <param name="dataReader"> objet dataReader envoyé sur lequel s'effectue la lecture </param>
        /// <returns> objet tiers client </returns>
        private static ClientFournisseurListeFacturation CreationClientListeFacturationAPartirDataReader(
            DataAccessReaderResult dataReader)
        {
            // Billing data for the list view. Unlike
            // CreationInformationFacturationAPartirDataReader, this reads DepotId and
            // RepresentantId as non-nullable Guids. It also keeps the monetary columns nullable,
            // so an empty discount stays null instead of becoming zero.
            var clientFournisseurListeFacturation = new ClientFournisseurListeFacturation
                                                        {
                                                            DelaiReglement =
                                                                DataReaderHelper.GetStringValue(dataReader,
                                                                                                "DelaiReglement"),
                                                            DepotId =
                                                                DataReaderHelper.GetGuidValue(dataReader, "DepotId"),
                                                            ModeReglement =
                                                                DataReaderHelper.GetStringValue(dataReader, "ModeReglement"),
                                                            PaysTaxationId =
                                                                DataReaderHelper.GetStringValue(dataReader,
                                                                                                "PaysTaxationId")
                                                        };
            // Each nullable decimal below is read into a local, then stored as a nullable double.
            // For example, a RemiseLigne of 5.00 becomes 5.0 and a null remains null.
            var remiseLigne =
                DataReaderHelper.GetNullableValue<decimal>(dataReader, "RemiseLigne");
            clientFournisseurListeFacturation.RemiseLigne = remiseLigne != null
                                                                ? (double?) remiseLigne.GetValueOrDefault()
                                                                : null;
            var remisePied =
                DataReaderHelper.GetNullableValue<decimal>(dataReader, "RemisePied");
            clientFournisseurListeFacturation.RemisePied = remisePied != null
                                                               ? (double?) remisePied.GetValueOrDefault()
                                                               : null;
            clientFournisseurListeFacturation.SituationTVA = DataReaderHelper.GetStringValue(dataReader,
                                                                                             "SituationTva");
            // TypeFacturationId is converted here with DataReaderHelper.GetEnumValue, while the
            // detailed billing mapper reads the same column as a string and converts it with
            // EnumHelper.
            clientFournisseurListeFacturation.TypeFacturation = DataReaderHelper.GetEnumValue<TiersCst.TypeFacturationEnum>(dataReader,
                                                                                                                            "TypeFacturationId");
            clientFournisseurListeFacturation.CategorieTarifaire = DataReaderHelper.GetStringValue(dataReader,
                                                                                                   "CategorieTarifaire");
            clientFournisseurListeFacturation.ComiteEntreprise =
                DataReaderHelper.GetStringValue(dataReader, "ComiteEntreprise");
            var encoursAutorise =
                DataReaderHelper.GetNullableValue<decimal>(dataReader, "EncoursAutorise");
            clientFournisseurListeFacturation.EncoursAutorise = encoursAutorise != null
                                                                    ? (double?) encoursAutorise.GetValueOrDefault()
                                                                    : null;
            // The sponsor is shown by its code, read from CodeParrain, rather than by the
            // ParrainId Guid used in CreationClientAPartirdeReader. The comité d'entreprise is
            // likewise a text column.
            clientFournisseurListeFacturation.Parrain = DataReaderHelper.GetStringValue(dataReader, "CodeParrain");
            clientFournisseurListeFacturation.RepresentantId = DataReaderHelper.GetGuidValue(dataReader, "RepresentantId");
            var taux =
                DataReaderHelper.GetNullableValue<decimal>(dataReader, "Taux");
            clientFournisseurListeFacturation.Taux = taux != null
                                                         ? (double?)taux.GetValueOrDefault()
                                                         : null;
            return clientFournisseurListeFacturation;
        }
        
        /// <summary>
        /// Permet de créer un client à partir de la datareader
        /// </summary>
        /// <param name="dataReader">
        /// datareader envoyé
        /// </param>
        /// <returns>
        /// un client tiers
        /// </returns>
        private static Lanlavik.GC.GestionCom.Import.Connecteurs.TiersConnecteur CreerTiersConnecteurDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // Builds an import-connector tiers from the row's identity and contact columns, the
            // same columns the list mapper reads.
            var client = new Lanlavik.GC.GestionCom.Import.Connecteurs.TiersConnecteur();

            // The row's TiersId goes into TiersIdMaj rather than a plain Id.
            client.TiersIdMaj = DataReaderHelper.GetGuidValue(dataReader, "TiersId");
            client.Code = DataReaderHelper.GetStringValue(dataReader, "Code");
            client.Nom = DataReaderHelper.GetStringValue(dataReader, "Nom");
            client.Prenom = DataReaderHelper.GetStringValue(dataReader, "Prenom");
            client.CodePostal = DataReaderHelper.GetStringValue(dataReader, "CodePostal");
            client.Commune = DataReaderHelper.GetStringValue(dataReader, "Commune");
            client.TelFixe = DataReaderHelper.GetStringValue(dataReader, "TelephoneFixe");
            client.TelMobile = DataReaderHelper.GetStringValue(dataReader, "TelephonePortable");
            client.Email = DataReaderHelper.GetStringValue(dataReader, "Email");
            // The type is set to Cli for every row and does not depend on any column, so this
            // mapper yields client records only.
            client.TypeTiers = TypeTiersEnum.Cli;

            // Only the identity and contact fields set above are filled; every other property of
            // the connector object keeps its default value.
            return client;
        }

        #endregion
    }
}
