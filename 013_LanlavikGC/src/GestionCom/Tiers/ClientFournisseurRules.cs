/*
 * Static business rules for client and supplier records. The methods check entered billing,
 * accounting and document-form data and add errors to a BusinessResult. They build new client or
 * supplier entries from import data and a default family, and turn those entries into CFGIP client
 * and supplier objects. They also assemble deletion error messages and compute a VAT key and a
 * default mandate number. Creation runs in this order: the BusinessResult overloads load
 * parameters and the family through delegates and pick the taxation country. Then
 * InitialiserClientFournisseurSaisie calls InitialiserAvecFamille, which calls
 * InitialiserListeFormeDocuments. The class has no fields, so all state lives in the objects
 * passed in and changed in place.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.CFGIP.Common;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.ExternalEntities;
using Lanlavik.GC.ComptaMat.ExternalEntities.Tiers;
using Lanlavik.GC.GestionCom.Import;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Net;
using Lanlavik.Rights;

#endregion Using

namespace Lanlavik.GC.GestionCom.Tiers
{
    public static class ClientFournisseurRules
    {
        #region Public methods

        /// <summary>
        /// Returns a fresh grouping setting in which delivery notes, orders and the RS document
        /// type all use Aucun, so none of the three is grouped when documents are transferred.
        /// </summary>
        public static RegroupementsTransfertsDocuments IntialiserRegroupementTransfertDocuments()
        {
            return new RegroupementsTransfertsDocuments()
            {
                TypeRegroupementBL = CommonCst.TypeRegroupementTransfertDocuments.Aucun,
                TypeRegroupementCM = CommonCst.TypeRegroupementTransfertDocuments.Aucun,
                TypeRegroupementRS = CommonCst.TypeRegroupementTransfertDocuments.Aucun
            };
        }

        /// <summary>
        /// Méthode pour la création d'un PersonnePhysique pour la génération de code avec un nom obligatoire.
        /// </summary>
        /// <param name="clientFournisseurSaisie">donnée du ClientSaisie ou FournisseurSaisie.</param>
        /// <returns>business result avec un PersonnePhysique.</returns>
        public static BusinessResult<PersonnePhysique> CreerTiersPourGestionCode(IClientFournisseurSaisie clientFournisseurSaisie)
        {
            // Builds a temporary PersonnePhysique that carries only an Id, a name and a first
            // name, whatever the real denomination is. A missing name is reported as an error, but
            // the Value is still filled and returned.
            Requires.NotNull(clientFournisseurSaisie, "clientFournisseurSaisie");

            BusinessResult<PersonnePhysique> br = new BusinessResult<PersonnePhysique>();
            br.Value = new PersonnePhysique();
            br.Value.Id = clientFournisseurSaisie.Id;
            br.Value.Description = new PersonnePhysiqueDescription();
            // Each denomination reads from its own sub-object. PersonnePhysique uses NomUsage and
            // Prenom. Entreprise uses Nom and Prenom from the company description. Association
            // uses Denomination and NomCommercial. Any other denomination leaves NomUsage null, so
            // the check below always reports the name as missing.
            if (clientFournisseurSaisie.TypeDenomination == TypeDenomination.PersonnePhysique)
            {
                br.Value.Description.NomUsage = clientFournisseurSaisie.PersonnePhysique.Description.NomUsage;
                br.Value.Prenom = clientFournisseurSaisie.PersonnePhysique.Prenom;
            }
            else if (clientFournisseurSaisie.TypeDenomination == TypeDenomination.Entreprise)
            {
                br.Value.Description.NomUsage = clientFournisseurSaisie.Entreprise.Description.Nom;
                br.Value.Prenom = clientFournisseurSaisie.Entreprise.Description.Prenom;
            }
            else if (clientFournisseurSaisie.TypeDenomination == TypeDenomination.Association)
            {
                br.Value.Description.NomUsage = clientFournisseurSaisie.Entreprise.Description.Denomination;
                br.Value.Prenom = clientFournisseurSaisie.Entreprise.Description.NomCommercial;
            }

            // IsNullOrWhiteSpace treats a name made only of spaces as missing, so "   " fails like
            // null or "".
            if (string.IsNullOrWhiteSpace(br.Value.Description.NomUsage))
            {
                br.AddError(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Tiers.NomObligatoire);
            }

            return br;
        }

        /// <summary>
        /// Controle de l'Informaion de facturation.
        /// </summary>
        /// <param name="informationsFacturation">Information de facturation.</param>
        /// <param name="listeCodesDelaiReglement">Liste des délais de réglement.</param>
        /// <param name="listePays">liste des pays.</param>
        /// <param name="br">Erreur lors du contrôle.</param>
        public static void ControlerInformationsFacturation(InformationsFacturation informationsFacturation, List<string> listeCodesDelaiReglement, IEnumerable<Pays> listePays, BusinessResult br)
        {
            // Only br is guarded here. informationsFacturation and listePays are dereferenced
            // without a check. Every failed rule adds its own error, and checking goes on, so one
            // call can report several problems.
            Requires.NotNull(br, "br");

            if (string.IsNullOrEmpty(informationsFacturation.PaysTaxationId))
            {
                br.AddError(() => informationsFacturation.PaysTaxationId, BusinessErrorKindsGestionCom.SaisieClientFournisseur.PaysTaxationObligatoire, BusinessErrorResGestionCom.ClientFournisseur.PaysTaxationObligatoire);
            }
            else
            {
                // The lookup compares Ids exactly, with case. An empty listePays never raises
                // PaysInexistant, so with no country list any non-empty taxation country is
                // accepted.
                Pays pays = listePays.Where(p => string.Equals(p.Id, informationsFacturation.PaysTaxationId)).FirstOrDefault();
                if (listePays.Any() && pays == null)
                {
                    br.AddError(() => informationsFacturation.PaysTaxationId, BusinessErrorKindsGestionCom.SaisieClientFournisseur.PaysInexistant, BusinessErrorResGestionCom.ClientFournisseur.PaysInexistant, informationsFacturation.PaysTaxationId);
                }
            }

            if (string.IsNullOrEmpty(informationsFacturation.SituationTVA))
            {
                br.AddError(() => informationsFacturation.SituationTVA, BusinessErrorKindsGestionCom.SaisieClientFournisseur.SituationTvaObligatoire, BusinessErrorResGestionCom.ClientFournisseur.SituationTvaObligatoire);
            }

            // RemisePied and RemiseLigne are checked only when they have a value. Null discounts
            // pass, and a value outside 0 to 100, as PourcentageRules judges it, adds the generic
            // percentage error.
            if (informationsFacturation.RemisePied.HasValue && !PourcentageRules.VerifierPourcentageCompriseEntreZeroEtCent(informationsFacturation.RemisePied.Value).IsSuccess)
            {
                br.AddError(() => informationsFacturation.RemisePied, BusinessErrorKindsCommon.ErreursGeneriques.PourcentageDoitEtreComprisEntreZeroEtCent, BusinessErrorResCommon.ErreursCommunes.PourcentageEntre0Et100);
            }

            if (informationsFacturation.RemiseLigne.HasValue && !PourcentageRules.VerifierPourcentageCompriseEntreZeroEtCent(informationsFacturation.RemiseLigne.Value).IsSuccess)
            {
                br.AddError(() => informationsFacturation.RemiseLigne, BusinessErrorKindsCommon.ErreursGeneriques.PourcentageDoitEtreComprisEntreZeroEtCent, BusinessErrorResCommon.ErreursCommunes.PourcentageEntre0Et100);
            }

            // The list of payment-delay codes is required only when a delay is entered. Contains
            // is an exact, case-sensitive match on List<string>, so "30J" and "30j" are different
            // codes.
            if (!string.IsNullOrEmpty(informationsFacturation.DelaiReglement))
            {
                Requires.NotNull(listeCodesDelaiReglement, "listeCodesDelaiReglement");
                if (!listeCodesDelaiReglement.Contains(informationsFacturation.DelaiReglement))
                {
                    br.AddError(BusinessErrorKindsGestionCom.SaisieClientFournisseur.DelaiReglementNonValide, BusinessErrorResGestionCom.ClientFournisseur.DelaiReglementNonValide);
                }
            }
        }

        /// <summary>
        /// Controle de l'informaion comptable.
        /// </summary>
        /// <param name="informationsComptables">Information comptable à controler.</param>
        /// <param name="paramGenTiers">Les param gens tiers.</param>
        /// <param name="br">Erreur lors du contrôle.</param>
        public static void ControlerInformationComptables(InformationsComptables informationsComptables, ParamGenTiers paramGenTiers, BusinessResult br)
        {
            Requires.NotNull(paramGenTiers, "paramGenTiers");
            Requires.NotNull(br, "br");

            // The accounting account is required only when third parties are coded, that is when
            // TypeCodification is not None. With None, an empty account passes this rule.
            if (paramGenTiers.TypeCodification != TypeCodificationTiersEnum.None && string.IsNullOrEmpty(informationsComptables.CompteComptable))
            {
                br.AddError(() => informationsComptables.CompteComptable, BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteComptableObligatoire, BusinessErrorResGestionCom.ClientFournisseur.CompteComptableObligatoire);
            }

            if (!string.IsNullOrEmpty(informationsComptables.CompteCentralisateur) && !string.IsNullOrEmpty(informationsComptables.CompteComptable))
            {
                // Accounts are compared on their first three characters, without regard to case.
                // An account shorter than three characters is always reported, showing its whole
                // text as the prefix. A centralising account shorter than three characters uses its
                // whole text as the prefix.
                if (informationsComptables.CompteComptable.Length >= 3)
                {
                    // Example: account "401ABC" and centralising account "411000" give prefixes
                    // "401" and "411". These differ, so RadicauxComptes is added. The centralising
                    // prefix is the first message argument and the account prefix is the second.
                    if (!StringHelperGc.CompareChainesSansCasseSensitive(informationsComptables.CompteComptable.Substring(0, 3), informationsComptables.CompteCentralisateur.Substring(0, Math.Min(3, informationsComptables.CompteCentralisateur.Length))))
                    {
                        // Both Substring calls are bounded by Length or by Math.Min, so neither
                        // can go past the end of the text.
                        br.AddError(() => informationsComptables.CompteComptable, BusinessErrorKindsGestionCom.SaisieClientFournisseur.RadicauxComptes, BusinessErrorResGestionCom.ClientFournisseur.RadicauxComptes, informationsComptables.CompteCentralisateur.Substring(0, Math.Min(3, informationsComptables.CompteCentralisateur.Length)), informationsComptables.CompteComptable.Substring(0, 3));
                    }
                }
                else
                {
                    br.AddError(() => informationsComptables.CompteComptable, BusinessErrorKindsGestionCom.SaisieClientFournisseur.RadicauxComptes, BusinessErrorResGestionCom.ClientFournisseur.RadicauxComptes, informationsComptables.CompteCentralisateur.Substring(0, Math.Min(3, informationsComptables.CompteCentralisateur.Length)), informationsComptables.CompteComptable.Substring(0, informationsComptables.CompteComptable.Length));
                }
            }

            // This check runs after the prefix test. An empty centralising account skips the
            // prefix test and reports only this error, and it has no property selector attached.
            if (string.IsNullOrEmpty(informationsComptables.CompteCentralisateur))
            {
                br.AddError(BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteCentralisateurObligatoire, BusinessErrorResGestionCom.ClientFournisseur.CompteCentralisateurObligatoire);
            }
        }

        public static BusinessResult ControlerFormesDocuments(ListeFormesDocuments listeFormesDocuments)
        {
            // Each form whose FormMail is exactly "EDI" gets its own FormeNonAutorise error. The
            // comparison is ordinal, so "edi" is not caught.
            Requires.NotNull(listeFormesDocuments, "listeFormesDocuments");

            BusinessResult br = new BusinessResult();

            foreach (FormeDocumentTiers formeDocument in listeFormesDocuments.FormesDocuments)
            {
                // Only the mail form is tested. A paper form of "EDI" is not reported here.
                if (string.Equals(formeDocument.FormMail, "EDI", StringComparison.Ordinal))
                {
                    br.AddError(() => formeDocument.FormMail, BusinessErrorKindsGestionCom.SaisieClientFournisseur.FormeNonAutorise, BusinessErrorResGestionCom.ClientFournisseur.FormeNonAutorise, formeDocument.FormMail, formeDocument.TypeFormeDocument);
                }
            }

            return br;
        }

        /// <summary>
        /// Transformer un client saisie en un client CFGIP.
        /// </summary>
        /// <param name="clientSaisie">Client Saise pour la transformation.</param>
        /// <param name="listeComptePrimeur">Liste des comptes de primeurs.</param>
        /// <returns>retourne un client CFGIP.</returns>
        public static ClientCFGIP TransformerClientSaisieVersClientCFGIP(ClientSaisie clientSaisie, List<string> listeComptePrimeur)
        {
            // A null entry gives a null result. Otherwise the code, visibility, accounting data
            // and the identity of the matching sub-object are copied across.
            ClientCFGIP clientCFGIP = null;

            if (clientSaisie != null)
            {
                clientCFGIP = new ClientCFGIP();
                clientCFGIP.Code = clientSaisie.Code;
                clientCFGIP.VisibleDansLesListes = clientSaisie.Visibilite;
                // CompleterClientCFGIPAPartirInfoComptables fills the same instance and returns
                // it. When InformationsComptables is null, the client is returned with no account
                // number and no account list.
                clientCFGIP = CompleterClientCFGIPAPartirInfoComptables(clientSaisie.InformationsComptables, listeComptePrimeur, clientCFGIP);
                clientCFGIP.VisibleDansLesListes = clientSaisie.Visibilite;

                // Association and Entreprise both take their Id from Entreprise. A denomination
                // outside these three leaves TiersId at its default value.
                if (clientSaisie.TypeDenomination == TypeDenomination.PersonnePhysique)
                {
                    clientCFGIP.TiersId = clientSaisie.PersonnePhysique.Id;
                }
                else if (clientSaisie.TypeDenomination == TypeDenomination.Association || clientSaisie.TypeDenomination == TypeDenomination.Entreprise)
                {
                    clientCFGIP.TiersId = clientSaisie.Entreprise.Id;
                }
            }

            return clientCFGIP;
        }

        public static ClientCFGIP CompleterClientCFGIPAPartirInfoComptables(InformationsComptables informationsComptables, List<string> listeComptePrimeur, ClientCFGIP clientCFGIP)
        {
            // When either argument is null, clientCFGIP comes back unchanged, and that result is
            // null when clientCFGIP is null. Otherwise ListeNumeroCompte is replaced, not added
            // to.
            if (informationsComptables != null && clientCFGIP != null)
            {
                clientCFGIP.NumeroCompte = informationsComptables.CompteComptable;
                clientCFGIP.ListeNumeroCompte = new List<string>();
                clientCFGIP.ListeNumeroCompte.Add(informationsComptables.CompteComptable);
                if (listeComptePrimeur != null)
                {
                    // Except keeps only distinct values not already in the list. For account "A"
                    // and primeur accounts ["B", "A", "B"], the list becomes ["A", "B"].
                    clientCFGIP.ListeNumeroCompte.AddRange(listeComptePrimeur.Except(clientCFGIP.ListeNumeroCompte));
                }
            }

            return clientCFGIP;
        }

        public static string CalculerNumTVA(string pays, string numeroSiren)
        {
            // The key is (12 + 3 × (SIREN mod 97)) mod 97. Example: SIREN "123456789" mod 97 is
            // 39, 12 + 117 = 129, and 129 mod 97 = 32, so the result is pays + "32".
            // Convert.ToInt32 throws for text that is not a number or does not fit in an int. The
            // result holds only the country and the key.
            int Ncle = (12 + 3 * (Convert.ToInt32(numeroSiren) % 97)) % 97;

            // Keys below 10 get a leading zero so the key always takes two characters. Example:
            // SIREN 30 gives 12 + 90 = 102, and 102 mod 97 = 5, so "FR" gives "FR05".
            if (Ncle < 10)
            {
                return pays + "0" + Ncle.ToString(CultureInfo.CurrentCulture);
            }
            else
            {
                return pays + Ncle.ToString(CultureInfo.CurrentCulture);
            }
        }

        public static BusinessResult VerifierNumeroAcciseDeclarant(InformationsAccises informationsAccises)
        {
            BusinessResult br = new BusinessResult();
            // The format is checked first. The internet connection is tested only when the format
            // is valid, so a badly formed number never needs the network, and at most one error is
            // returned.
            if (!EntrepriseRules.VerifierFormatNumeroAccise(informationsAccises.NrAcciseDeclarant))
            {
                br.AddError(() => informationsAccises.NrAcciseDeclarant, BusinessErrorKindsGestionCom.Tiers.TiersNumeroAcciseIncorrect, BusinessErrorResGestionCom.Tiers.TiersNumeroAcciseIncorrect, informationsAccises.NrAcciseDeclarant);
            }
            else if (!InternetConnection.CheckInternetConnection(true))
            {
                br.AddError(() => informationsAccises.NrAcciseDeclarant, BusinessErrorKindsCommon.ErreursCommunes.ConnexionInternetProbleme, BusinessErrorResCommon.ErreursCommunes.ConnexionInternetProbleme);
            }

            return br;
        }

        public static BusinessResult VerifierNumeroAcciseEntrepot(InformationsAccises informationsAccises)
        {
            BusinessResult br = new BusinessResult();
            // Same two-step check as for the declarant number, applied to the warehouse excise
            // number.
            if (!EntrepriseRules.VerifierFormatNumeroAccise(informationsAccises.NrAcciseEntrepot))
            {
                br.AddError(() => informationsAccises.NrAcciseEntrepot, BusinessErrorKindsGestionCom.Tiers.TiersNumeroAcciseIncorrect, BusinessErrorResGestionCom.Tiers.TiersNumeroAcciseIncorrect, informationsAccises.NrAcciseEntrepot);
            }
            else if (!InternetConnection.CheckInternetConnection(true))
            {
                br.AddError(() => informationsAccises.NrAcciseEntrepot, BusinessErrorKindsCommon.ErreursCommunes.ConnexionInternetProbleme, BusinessErrorResCommon.ErreursCommunes.ConnexionInternetProbleme);
            }

            return br;
        }

        public static RightType VerifierAccessibiliteInfosAcciseOperateur(Pays paysTaxation, string paysSociete)
        {
            Requires.NotNull(paysTaxation, "paysTaxation");

            // The excise fields are shown read-only only when the taxation country differs from
            // the company's country, compared without case, and is in the EU at the current date.
            // In every other case they are hidden.
            if (!StringHelperGc.CompareChainesSansCasseSensitive(paysTaxation.Id, paysSociete) && PaysRules.EstPaysUE(paysTaxation, DateTime.Now))
            {
                return RightType.ReadOnly;
            }

            return RightType.Hidden;
        }

        public static List<FormeDocumentTiers> InitialiserListeFormeDocuments(ListeFormesDocuments listeFormeDocumentsAvecDonnees)
        {
            // The result holds one entry for each value of TypeFormeDocumentEnum, in enum order.
            // Forms in the source list whose type is not in the enum are dropped.
            ListeFormesDocuments listeFormeDocument = new ListeFormesDocuments();

            foreach (FormeDocumentTiers forme in GenerationFormDocumentTiers())
            {
                FormeDocumentTiers formeDocument = null;

                if (listeFormeDocumentsAvecDonnees != null && listeFormeDocumentsAvecDonnees.FormesDocuments.Count > 0)
                {
                    // When several source forms share a document type, FirstOrDefault keeps only
                    // the first one.
                    formeDocument = listeFormeDocumentsAvecDonnees.FormesDocuments.Where(formeDonnees => formeDonnees.TypeFormeDocument == forme.TypeFormeDocument).FirstOrDefault();
                }

                if (formeDocument != null)
                {
                    // The matching form is copied into a new instance, so later edits to the
                    // result do not change the family's or the caller's objects.
                    listeFormeDocument.FormesDocuments.Add(new FormeDocumentTiers()
                    {
                        FormMail = formeDocument.FormMail,
                        FormPapier = formeDocument.FormPapier,
                        FormModeleMailId = formeDocument.FormModeleMailId,
                        TypeFormeDocument = formeDocument.TypeFormeDocument,
                        NbExemplaires = formeDocument.NbExemplaires
                    });
                }
                else
                {
                    // With no match, the default built by GenerationFormDocumentTiers is used. It
                    // has one copy, and its other fields keep their default values.
                    listeFormeDocument.FormesDocuments.Add(forme);
                }
            }

            return listeFormeDocument.FormesDocuments;
        }

        public static List<FormeDocumentTiers> GenerationFormDocumentTiers()
        {
            List<FormeDocumentTiers> listeFormeDocument = new List<FormeDocumentTiers>();

            // Enum.GetValues returns the values sorted by their underlying number, which sets the
            // order of the generated list.
            foreach (TiersCst.TypeFormeDocumentEnum typedocument in Enum.GetValues(typeof(TiersCst.TypeFormeDocumentEnum)))
            {
                FormeDocumentTiers formeDocument = new FormeDocumentTiers();
                formeDocument.TypeFormeDocument = typedocument;
                formeDocument.NbExemplaires = 1;
                listeFormeDocument.Add(formeDocument);
            }

            return listeFormeDocument;
        }

        #endregion Public methods

        #region Method Import Export - GestionCom.Import.CreerTiers

        /// <summary>
        /// Récupérer l'identifiant d'un client saisie.
        /// </summary>
        /// <param name="client">client dont on veut récupérer l'identifiant</param>
        /// <returns>L'id du client.</returns>
        public static Guid RecupererClientId(ClientSaisie client)
        {
            // Any denomination other than PersonnePhysique, Association included, reads the Id
            // from Entreprise. That sub-object must therefore be set for those types.
            Requires.NotNull(client, "client");

            Guid clientId;

            if (client.TypeDenomination == TypeDenomination.PersonnePhysique)
            {
                clientId = client.PersonnePhysique.Id;
            }
            else
            {
                clientId = client.Entreprise.Id;
            }

            return clientId;
        }

        /// <summary>
        /// Recupère l'id du fournisseur en fonction de son type de dénomination.
        /// </summary>
        /// <param name="fournisseurASauver">Le fournisseur à sauver.</param>
        public static Guid RecupererFournisseurId(FournisseurSaisie fournisseurASauver)
        {
            // Same rule as RecupererClientId: only PersonnePhysique reads its own sub-object, and
            // every other denomination uses Entreprise.
            Requires.NotNull(fournisseurASauver, "fournisseurASauver");

            Guid fournisseurId;

            if (fournisseurASauver.TypeDenomination == TypeDenomination.PersonnePhysique)
            {
                fournisseurId = fournisseurASauver.PersonnePhysique.Id;
            }
            else
            {
                fournisseurId = fournisseurASauver.Entreprise.Id;
            }

            return fournisseurId;
        }

        /// <summary>
        /// Récupérer les valeurs zones libres de type TiersZoneLibre pour en faire des ValeurZoneLibreTiers.
        /// </summary>
        /// <param name="listeValeurZoneLibreParametre">liste des zones libres de paramétrage.</param>
        /// <param name="listeValeurZoneLibreClient">liste des zones libres renseignées par l'utilisateur.</param>
        public static void AlimenterValeurZoneLibre(List<ValeurZoneLibreTiers> listeValeurZoneLibreParametre, List<ValeurZoneLibreTiers> listeValeurZoneLibreClient)
        {
            Requires.NotNull(listeValeurZoneLibreParametre, "listeValeurZoneLibreParametre");

            // The parameter entries are changed in place. Each one takes the value of its own type
            // from the first client entry with the same ZoneLibreId. If none matches, that
            // property is set to its default value, which erases any earlier value.
            foreach (ValeurZoneLibreTiers valeurZoneLibreTiers in listeValeurZoneLibreParametre)
            {
                switch (valeurZoneLibreTiers.TypeZoneLibre)
                {
                    case TypeZoneLibreTiersEnum.Liste:
                        // Only the field that fits the zone type is copied. A zone of type Liste
                        // gets ValeurListeId, and the text, number and date fields of that entry
                        // are left as they were. A type outside the four cases is not changed.
                        valeurZoneLibreTiers.ValeurListeId = listeValeurZoneLibreClient.Where(valeur => GuidHelper.IsEqual(valeur.ZoneLibreId, valeurZoneLibreTiers.ZoneLibreId)).Select(valeur => valeur.ValeurListeId).FirstOrDefault();
                        break;

                    case TypeZoneLibreTiersEnum.Alpha:
                        valeurZoneLibreTiers.ValeurTexte = listeValeurZoneLibreClient.Where(valeur => GuidHelper.IsEqual(valeur.ZoneLibreId, valeurZoneLibreTiers.ZoneLibreId)).Select(valeur => valeur.ValeurTexte).FirstOrDefault();
                        break;

                    case TypeZoneLibreTiersEnum.Num:
                        valeurZoneLibreTiers.ValeurNumerique = listeValeurZoneLibreClient.Where(valeur => GuidHelper.IsEqual(valeur.ZoneLibreId, valeurZoneLibreTiers.ZoneLibreId)).Select(valeur => valeur.ValeurNumerique).FirstOrDefault();
                        break;

                    case TypeZoneLibreTiersEnum.Date:
                        valeurZoneLibreTiers.ValeurDate = listeValeurZoneLibreClient.Where(valeur => GuidHelper.IsEqual(valeur.ZoneLibreId, valeurZoneLibreTiers.ZoneLibreId)).Select(valeur => valeur.ValeurDate).FirstOrDefault();
                        break;
                }
            }
        }

        /// <summary>
        /// Transforme des listes de Tier Zone libres vers des ListeValeursZonesLibresTiers.
        /// </summary>
        /// <param name="listTiersZoneLibre"> liste de zone libre de tiers</param>
        /// <returns>retourne une liste de ValeurZoneLibreTiers</returns>
        public static ListeValeursZonesLibresTiers ListeTiersZoneLibreVersListeValeurZoneLibre(List<TiersZoneLibre> listTiersZoneLibre)
        {
            // Each resulting entry carries the label, type and Id of its zone, but no value, ready
            // to be filled by AlimenterValeurZoneLibre.
            Requires.NotNull(listTiersZoneLibre, "listTiersZoneLibre");

            ListeValeursZonesLibresTiers listeValeurZoneLibreTiers = new ListeValeursZonesLibresTiers();

            // The sort is done in place on the caller's list, so the caller also sees it ordered
            // by zone type and then by Ordre.
            listTiersZoneLibre.Sort(ComparerTypeZonePuisOrdre);
            foreach (TiersZoneLibre res in listTiersZoneLibre)
            {
                listeValeurZoneLibreTiers.ValeursZonesLibres.Add(new ValeurZoneLibreTiers()
                {
                    Libelle = res.Libelle,
                    TypeZoneLibre = res.TypeZoneLibre,
                    ZoneLibreId = res.Id
                });
            }

            return listeValeurZoneLibreTiers;
        }

        /// <summary>
        /// Compare deux tiers zone libre par type puis par ordre.
        /// </summary>
        /// <param name="resultat1">premier résulat zone libre.</param>
        /// <param name="resultat2">second résulat zone libre.</param>
        /// <returns>retourne 1 si le premier est supérieur au deuxième.</returns>
        public static int ComparerTypeZonePuisOrdre(TiersZoneLibre resultat1, TiersZoneLibre resultat2)
        {
            Requires.NotNull(resultat1, "resultat1");
            Requires.NotNull(resultat2, "resultat2");

            // Orders by zone type, then by Ordre. Equal orders return 0, and List.Sort may place
            // tied zones in any order.
            if (resultat1.TypeZoneLibre == resultat2.TypeZoneLibre)
            {
                if (resultat1.Ordre == resultat2.Ordre)
                {
                    return 0;
                }

                if (resultat1.Ordre > resultat2.Ordre)
                {
                    return 1;
                }

                return -1;
            }
            else
            {
                // When the types differ, the result depends only on the type: the greater type
                // returns 1 and the smaller falls through to -1.
                if (resultat1.TypeZoneLibre > resultat2.TypeZoneLibre)
                {
                    return 1;
                }
            }

            return -1;
        }

        public static string ObtenirErreursSuppression(BusinessResult brSuppressionAutorisee, TypeTiersEnum typeTiers)
        {
            // Messages are collected in a fixed order: generic foreign key, generic constraint,
            // CFGIP foreign key, CFGIP constraint through the dedicated filter, then Paradox.
            // These are the same five kinds that BrContientErreursNonGerees treats as handled.
            string message = string.Empty;

            message = GCBusinessResultHelper.RecupererErreurDUnBrEtAjouterAuMessage(brSuppressionAutorisee, BusinessErrorKindsCommon.SqlBusinessErreur.ForeignKey, message);
            message = GCBusinessResultHelper.RecupererErreurDUnBrEtAjouterAuMessage(brSuppressionAutorisee, BusinessErrorKindsCommon.SqlBusinessErreur.Constraint, message);
            message = GCBusinessResultHelper.RecupererErreurDUnBrEtAjouterAuMessage(brSuppressionAutorisee, BusinessErrorKindsCFGIP.SqlForeignKey, message);
            message = RecupererErreurDUnBrEtAjouterAuMessagePourSqlConstraint(brSuppressionAutorisee, message, typeTiers);
            message = GCBusinessResultHelper.RecupererErreurDUnBrEtAjouterAuMessage(brSuppressionAutorisee, BusinessErrorKindsGestionCom.SaisieClientFournisseur.Paradox, message);

            // The hint about making the record unusable is added only once some message has been
            // collected. An empty result means none of the five kinds was present.
            if (!string.IsNullOrWhiteSpace(message))
            {
                message += Environment.NewLine + ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.Tiers.RendreInutilisable);
            }

            return message;
        }

        public static string RecupererErreurDUnBrEtAjouterAuMessagePourSqlConstraint(BusinessResult br, string messages, TypeTiersEnum typeTiers)
        {
            Requires.NotNull(br, "br");

            // Only CFGIP constraint violations are read. Each is either folded into a single event
            // message or added as is, followed by a new line.
            if (br.HasViolations(BusinessErrorKindsCFGIP.SqlConstraint))
            {
                IEnumerable<BusinessViolation> brViolations = br.Violations.Where(v => v.ErrorKind == BusinessErrorKindsCFGIP.SqlConstraint);

                bool aSupprimerGRCEvenement = false;
                foreach (BusinessViolation item in brViolations)
                {
                    // A GRCEvenement to Tiers violation is always folded. The
                    // GRCEvenementContactTiers violation and the PersonnePhysique to Tiers
                    // violation are folded only when both appear in the same result. If only one
                    // of the pair is present, its raw message is kept.
                    if ((item.Message.Contains("GCGestCom.GRCEvenement") && item.Message.Contains("FK_GRCEvenement_Tiers")) ||
                        (item.Message.Contains("GCGestCom.GRCEvenementContactTiers") && item.Message.Contains("FK_GRCEvenementContactTiers_PersonnePhysique") &&
                        brViolations.Any(v => v.Message.Contains("CFGIP.PersonnePhysique") && v.Message.Contains("FK_PersonnePhysique_Tiers_PersonnePhysiqueTiers"))) ||
                        (item.Message.Contains("CFGIP.PersonnePhysique") && item.Message.Contains("FK_PersonnePhysique_Tiers_PersonnePhysiqueTiers") &&
                        brViolations.Any(v => v.Message.Contains("GCGestCom.GRCEvenementContactTiers") && v.Message.Contains("FK_GRCEvenementContactTiers_PersonnePhysique"))))
                    {
                        aSupprimerGRCEvenement = true;
                    }
                    else
                    {
                        messages += item.Message + System.Environment.NewLine;
                    }
                }

                // However many violations were folded, the summary text is added once. The client
                // text is used for Cli, and the supplier text for every other tiers type.
                if (aSupprimerGRCEvenement)
                {
                    if (typeTiers == TypeTiersEnum.Cli)
                    {
                        messages += ApplicationResources.Instance.GetString("GestionCom.Tiers.Erreur.ClientFournisseur.SuppressionClientGRCEvenement") + System.Environment.NewLine;
                    }
                    else
                    {
                        messages += ApplicationResources.Instance.GetString("GestionCom.Tiers.Erreur.ClientFournisseur.SuppressionFournisseurGRFEvenement") + System.Environment.NewLine;
                    }
                }
            }

            return messages;
        }

        /// <summary>
        /// Vérifie si un BusinessResult contient des erreurs non gérées.
        /// </summary>
        /// <param name="brSuppression">Résultat business à contrôler.</param>
        /// <returns>
        ///   True si le BusinessResult contient des erreurs non gérées sinon False.
        /// </returns>
        public static bool BrContientErreursNonGerees(BusinessResult brSuppression)
        {
            Requires.NotNull(brSuppression, "brSuppression");
            // Returns true as soon as any violation has a kind outside the five kinds that
            // ObtenirErreursSuppression turns into messages. An empty result gives false.
            return brSuppression.Violations.Any(v => v.ErrorKind != BusinessErrorKindsCommon.SqlBusinessErreur.ForeignKey
                                                && v.ErrorKind != BusinessErrorKindsCommon.SqlBusinessErreur.Constraint
                                                && v.ErrorKind != BusinessErrorKindsCFGIP.SqlForeignKey
                                                && v.ErrorKind != BusinessErrorKindsCFGIP.SqlConstraint
                                                && v.ErrorKind != BusinessErrorKindsGestionCom.SaisieClientFournisseur.Paradox);
        }

        /// <summary>
        /// Initialise avec les données de la famille.
        /// </summary>
        /// <param name="clientFournisseurUI">Client ou Fournisseur auquel on vas applique les info de la famille.</param>
        /// <param name="familleTiers">La famille pour regup les informations.</param>
        /// <param name="typeTiers">Type du fournisseur.</param>
        /// <param name="fonctionChargementRepresentant">Le delegué qui sert à récupérer un représentant.</param>
        public static void InitialiserAvecFamille(IClientFournisseur clientFournisseurUI, FamilleTiers familleTiers, TypeTiersEnum typeTiers, Func<Guid, BusinessResult<Representant>> fonctionChargementRepresentant)
        {
            Requires.NotNull(clientFournisseurUI, "clientFournisseurUI");
            // The billing sub-object is created before familleTiers is checked, so a null family
            // still leaves the record with an empty InformationsFacturation.
            if (clientFournisseurUI.InformationsFacturation == null)
            {
                clientFournisseurUI.InformationsFacturation = new InformationsFacturation();
            }

            Requires.NotNull(familleTiers, "familleTiers");
            clientFournisseurUI.InformationsFacturation.TypeFacturation = familleTiers.TypeFacturation;
            clientFournisseurUI.InformationsFacturation.SituationTVA = familleTiers.SituationTVAId;
            clientFournisseurUI.InformationsFacturation.RemisePied = familleTiers.RistournePied;
            clientFournisseurUI.InformationsFacturation.RemiseLigne = familleTiers.RistourneLigne;
            clientFournisseurUI.InformationsFacturation.ModeReglement = familleTiers.ModeReglement;
            clientFournisseurUI.InformationsFacturation.DelaiReglement = familleTiers.DelaiReglement;
            clientFournisseurUI.InformationsFacturation.DepotId = familleTiers.DepotId;
            clientFournisseurUI.InformationsFacturation.EncoursAutorise = familleTiers.EncoursAutorise;
            clientFournisseurUI.InformationsFacturation.CategorieTarifaire = familleTiers.CategorieTarifaire;
            clientFournisseurUI.InformationsFacturation.RepresentantId = familleTiers.RepresentantId;
            // The delegate is called only when the family names a representative. If loading
            // fails, or has no commission settings, Taux keeps its earlier value and is not reset.
            if (!familleTiers.RepresentantId.IsNullOrEmpty())
            {
                BusinessResult<Representant> br = fonctionChargementRepresentant.Invoke(familleTiers.RepresentantId.Value);
                if (br.IsSuccess && br.Value != null && br.Value.ParamCommi != null)
                {
                    clientFournisseurUI.InformationsFacturation.Taux = br.Value.ParamCommi.Taux;
                }
            }
            else
            {
                // With no representative, the commission rate is forced to zero so an earlier rate
                // does not linger.
                clientFournisseurUI.InformationsFacturation.Taux = 0.00m;
            }

            if (clientFournisseurUI.RegroupementsTransfertsDocuments == null)
            {
                clientFournisseurUI.RegroupementsTransfertsDocuments = new RegroupementsTransfertsDocuments();
            }

            clientFournisseurUI.RegroupementsTransfertsDocuments.TypeRegroupementBL = familleTiers.TypeRegroupementBL;
            clientFournisseurUI.RegroupementsTransfertsDocuments.TypeRegroupementCM = familleTiers.TypeRegroupementCM;
            clientFournisseurUI.RegroupementsTransfertsDocuments.TypeRegroupementRS = familleTiers.TypeRegroupementRS;

            if (clientFournisseurUI.InformationsComptables == null)
            {
                clientFournisseurUI.InformationsComptables = new InformationsComptables();
            }

            // The centralising account comes from the family field for the tiers type. A type
            // other than Cli or Four leaves CompteCentralisateur unchanged.
            if (typeTiers == TypeTiersEnum.Cli)
            {
                clientFournisseurUI.InformationsComptables.CompteCentralisateur = familleTiers.CompteClient;
            }
            else if (typeTiers == TypeTiersEnum.Four)
            {
                clientFournisseurUI.InformationsComptables.CompteCentralisateur = familleTiers.CompteFournisseur;
            }

            clientFournisseurUI.InformationsComptables.CompteCentralisateurPrimeur = familleTiers.ComptePrimeur;

            // Aucun and any unknown value both give PersonnePhysique, so this call always
            // overwrites TypeDenomination. Callers that need another denomination must set it
            // again afterwards.
            switch (familleTiers.IdentificationParDefaut)
            {
                case TiersCst.IdentificationParDefautEnum.Aucun:
                default:
                    clientFournisseurUI.TypeDenomination = TypeDenomination.PersonnePhysique;
                    break;

                case TiersCst.IdentificationParDefautEnum.Entreprise:
                    clientFournisseurUI.TypeDenomination = TypeDenomination.Entreprise;
                    break;

                case TiersCst.IdentificationParDefautEnum.Association:
                    clientFournisseurUI.TypeDenomination = TypeDenomination.Association;
                    break;
            }

            if (clientFournisseurUI.ListeFormesDocuments == null)
            {
                clientFournisseurUI.ListeFormesDocuments = new ListeFormesDocuments();
            }

            clientFournisseurUI.ListeFormesDocuments.EstDocCompatibleEDI = familleTiers.EstDocCompatibleEDI;
            // The document forms are replaced only when the family defines some. Otherwise the
            // record keeps the forms it already had, while the EDI flag above is always copied.
            if (familleTiers.FormesDocuments.Count > 0)
            {
                clientFournisseurUI.ListeFormesDocuments.FormesDocuments.Clear();
                ListeFormesDocuments listeFormesDocumentsAvecDonnees = new ListeFormesDocuments();
                listeFormesDocumentsAvecDonnees.FormesDocuments.AddRange(familleTiers.FormesDocuments);
                clientFournisseurUI.ListeFormesDocuments.FormesDocuments.AddRange(InitialiserListeFormeDocuments(listeFormesDocumentsAvecDonnees));
            }
        }

        /// <summary>
        /// Modifie tiers avec les données de la famille en tenant compte du siren.
        /// </summary>
        /// <param name="tiersAImporter">Le tiers à importer issus du connecteur.</param>
        /// <param name="tiersSaisie">Le tiers à créer.</param>
        /// <param name="typeConnecteur">DIE ou DUNS</param>
        /// <param name="familleTiers">Famille du tier.</param>
        internal static void ModifierTiersAvecSirenEnTypeSociete(TiersAImporter tiersAImporter, IClientFournisseur tiersSaisie, TypeConnecteurEnum typeConnecteur, FamilleTiers familleTiers)
        {
            Requires.NotNull(tiersAImporter, "tiersAImporter");
            Requires.NotNull(tiersSaisie, "tiersSaisie");
            Requires.NotNull(familleTiers, "familleTiers");

            // The record becomes an Association only when all three hold: the connector is not
            // DIE, the family has no default identification, and the imported company has a SIREN.
            if (typeConnecteur != TypeConnecteurEnum.DIE &&
                familleTiers.IdentificationParDefaut == TiersCst.IdentificationParDefautEnum.Aucun &&
                tiersAImporter.Entreprise != null && !string.IsNullOrEmpty(tiersAImporter.Entreprise.Siren))
            {
                tiersSaisie.TypeDenomination = TypeDenomination.Association;
            }
        }

        /// <summary>
        /// Initialise le tier en cours à partir des données de la famille en tenant compte du siren.
        /// </summary>
        /// <param name="tiersAImporter">Le tiers à importer issus du connecteur.</param>
        /// <param name="typeConnecteur">DIE ou DUNS</param>
        /// <param name="clientFournisseurUI">Client ou Fournisseur auquel on vas applique les info de la famille.</param>
        /// <param name="familleTiers">La famille pour regup les informations.</param>
        /// <param name="typeTiers">Type du fournisseur.</param>
        /// <param name="fonctionChargementRepresentant">Le délégué qui sert à récupérer un représentant.</param>
        public static void InitialiserTiers(TiersAImporter tiersAImporter, TypeConnecteurEnum typeConnecteur, IClientFournisseur clientFournisseurUI, FamilleTiers familleTiers, TypeTiersEnum typeTiers, Func<Guid, BusinessResult<Representant>> fonctionChargementRepresentant)
        {
            // The order matters. InitialiserAvecFamille sets PersonnePhysique for a family with
            // Aucun, and the SIREN step then corrects it. In the reverse order the family would
            // overwrite the correction.
            InitialiserAvecFamille(clientFournisseurUI, familleTiers, typeTiers, fonctionChargementRepresentant);
            ModifierTiersAvecSirenEnTypeSociete(tiersAImporter, clientFournisseurUI, typeConnecteur, familleTiers);
        }

        /// <summary>
        /// Permet d'obtenir un client gestion commerciale à partir des infos communes à tous les tiers.
        /// Utilisé lors de la création de tiers à partir d'un cer EDI ou DUNS.
        /// </summary>
        public static ClientSaisie ObtenirClientPourCreerTiersEnTantQueClient(InfosTiersGC infosTiers, FamilleTiers familleTiers, string idPaysTaxation, TypeDenomination typeDenominationOrigine, Func<Guid, BusinessResult<Representant>> fonctionChargementRepresentant)
        {
            ClientSaisie client = new ClientSaisie();

            InitialiserClientFournisseurSaisie(client, infosTiers, familleTiers, idPaysTaxation, typeDenominationOrigine, TypeTiersEnum.Cli, fonctionChargementRepresentant);

            Requires.NotNull(familleTiers, "familleTiers");
            Requires.NotNull(infosTiers, "infosTiers");

            // The account number is the family's client prefix followed by the client code.
            // Example: prefix "ABC" and code "C001" give "ABC001" only if the prefix is "ABC0". In
            // general prefix "P" and code "C" give "PC".
            client.InformationsComptables.CompteComptable = familleTiers.RadicalCpteClient + infosTiers.Code;
            client.InformationsEDI = new InformationsEDI();
            // New clients are marked AEnvoyer, through the data value of that enum member, so they
            // are picked up for synchronisation.
            client.EtatSynchroId = EnumHelper.GetDataValue(CommonCst.EtatSynchro.AEnvoyer);

            // Mettre le client visible.
            client.Visibilite = true;

            return client;
        }

        /// <summary>
        /// Permet d'obtenir un client gestion commerciale à partir des infos communes à tous les tiers.
        /// Utilisé lors de la création de tiers à partir d'un cer EDI ou DUNS.
        /// </summary>
        public static BusinessResult<ClientSaisie> ObtenirClientPourCreerTiersEnTantQueClient(InfosTiersGC infosTiers, string idPaysSocieteCourante, TypeDenomination typeDenominationOrigine, Func<BusinessResult<ParamGenTiers>> paramGenTiersProvider, Func<Guid, BusinessResult<FamilleTiers>> familleTiersProvider, Func<Guid, BusinessResult<Representant>> fonctionChargementRepresentant)
        {
            Requires.NotNull(infosTiers, "infosTiers");

            // Each step merges its provider result into brClient and stops at the first failure,
            // so parameter and family errors come back with a null Value.
            BusinessResult<ClientSaisie> brClient = new BusinessResult<ClientSaisie>();

            BusinessResult<ParamGenTiers> brParamClient = paramGenTiersProvider();
            brClient.Merge(brParamClient);

            if (!brClient.IsSuccess)
            {
                return brClient;
            }

            // A missing default client family is an error that stops the process. The client code
            // is passed as the message argument.
            if (brParamClient.Value.FamilleParDefautClientId.IsNullOrEmpty())
            {
                brClient.AddError(BusinessErrorKindsGestionCom.Tiers.FamilleParDefautClientNonRenseignee, BusinessErrorResGestionCom.Tiers.FamilleParDefautClientNonRenseignee, infosTiers.Code);
                return brClient;
            }

            BusinessResult<FamilleTiers> brFamille = familleTiersProvider.Invoke(brParamClient.Value.FamilleParDefautClientId.Value);
            brClient.Merge(brFamille);
            if (!brClient.IsSuccess)
            {
                return brClient;
            }
            else
            {
                // contrôler si absence de compte centralisateur
                if (string.IsNullOrEmpty(brFamille.Value.CompteClient))
                {
                    // A family without a client account adds an error, but the process goes on, so
                    // the caller gets a built client together with this error.
                    brClient.AddError(BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteCentralisateurObligatoire, BusinessErrorResGestionCom.ClientFournisseur.CompteCentralisateurObligatoire);
                }
            }

            // le pays par défaut des cilents, renseigné dans le paramétrage du tiers client
            string idPaysParDefautClient = brParamClient.Value.PaysParDefautClientId;

            // s'il n'est pas renseigné, on prend le pays de la société courante
            if (string.IsNullOrEmpty(idPaysParDefautClient))
            {
                // The taxation country comes from the client parameters, or from the current
                // company when the parameter is empty.
                idPaysParDefautClient = idPaysSocieteCourante;
            }

            // This calls the overload that takes a FamilleTiers, which builds the record and then
            // sets the accounting account, the EDI block, the synchronisation state and
            // visibility.
            ClientSaisie client = ClientFournisseurRules.ObtenirClientPourCreerTiersEnTantQueClient(infosTiers, brFamille.Value, idPaysParDefautClient, typeDenominationOrigine, fonctionChargementRepresentant);

            brClient.Value = client;

            return brClient;
        }

        /// <summary>
        /// Initialise un client ou fournisseur saisie
        /// </summary>
        private static void InitialiserClientFournisseurSaisie(IClientFournisseurSaisie clientFournisseurSaisie, InfosTiersGC infosTiers, FamilleTiers familleTiers, string idPaysTaxation, TypeDenomination typeDenominationOrigine, TypeTiersEnum typeTiers, Func<Guid, BusinessResult<Representant>> fonctionChargementRepresentant)
        {
            // All the sub-objects are created here before InitialiserAvecFamille runs, so its null
            // checks find objects that already exist and fill them in.
            clientFournisseurSaisie.Code = infosTiers.Code;
            clientFournisseurSaisie.Inutilisable = infosTiers.Inutilisable;
            clientFournisseurSaisie.Visibilite = infosTiers.Visibilite;
            // This value is overwritten by InitialiserAvecFamille and restored at the end of the
            // method.
            clientFournisseurSaisie.TypeDenomination = typeDenominationOrigine;
            clientFournisseurSaisie.LivrerAAdresseFact = GestionMultiAdressesEnum.AdresseFacturation;
            clientFournisseurSaisie.FamilleTiersId = familleTiers.Id;
            clientFournisseurSaisie.Etablissement = new Etablissement();
            EtablissementRules.Initialiser(clientFournisseurSaisie.Etablissement);
            clientFournisseurSaisie.InformationsAccises = new InformationsAccises();
            clientFournisseurSaisie.InformationsComptables = new InformationsComptables();
            clientFournisseurSaisie.InformationsFacturation = new InformationsFacturation();
            clientFournisseurSaisie.InformationsGRC = GestionCom.GRC.GRCRules.DonnerInformationsGRCParDefaut();
            clientFournisseurSaisie.ListeFormesDocuments = new ListeFormesDocuments();
            clientFournisseurSaisie.ListeValeursZonesLibresTiers = new ListeValeursZonesLibresTiers();
            clientFournisseurSaisie.RegroupementsTransfertsDocuments = new RegroupementsTransfertsDocuments();

            // Only the sub-object that matches the given denomination is created. Both its Id and
            // its TiersExport Id take the imported tiers Id.
            if (typeDenominationOrigine == TypeDenomination.PersonnePhysique)
            {
                PersonnePhysique personne = new PersonnePhysique();
                PersonnePhysiqueRules.Initialiser(personne);
                personne.Id = infosTiers.Id;
                personne.TiersExport.Id = infosTiers.Id;
                clientFournisseurSaisie.PersonnePhysique = personne;
            }
            else
            {
                Entreprise entreprise = new Entreprise();
                EntrepriseRules.Initialiser(entreprise);
                entreprise.Id = infosTiers.Id;
                entreprise.TiersExport.Id = infosTiers.Id;
                clientFournisseurSaisie.Entreprise = entreprise;
            }

            // InitialiserAvecFamille does not set PaysTaxationId, so the value set here survives
            // the family step.
            clientFournisseurSaisie.InformationsFacturation.PaysTaxationId = idPaysTaxation;

            InitialiserAvecFamille(clientFournisseurSaisie, familleTiers, typeTiers, fonctionChargementRepresentant);

            // The given denomination is put back after the family step, which had replaced it with
            // the family's default identification.
            clientFournisseurSaisie.TypeDenomination = typeDenominationOrigine;
        }

        /// <summary>
        /// Transformer un fournisseur saisie en un fournisseur CFGIP.
        /// </summary>
        /// <param name="fournisseurASauver">Le fournisseur à transformer.</param>
        /// <returns>retourne un fournisseur CFGIP.</returns>
        public static FournisseurCFGIP TransformerFournisseurSaisieVersFournisseurCFGIP(FournisseurSaisie fournisseurASauver)
        {
            // Unlike the client conversion, the account list holds only the accounting account,
            // with no primeur accounts. It is left null when InformationsComptables is null.
            FournisseurCFGIP fournisseurCFGIP = null;

            if (fournisseurASauver != null)
            {
                fournisseurCFGIP = new FournisseurCFGIP();
                fournisseurCFGIP.Code = fournisseurASauver.Code;
                fournisseurCFGIP.VisibleDansLesListes = fournisseurASauver.Visibilite;

                if (fournisseurASauver.InformationsComptables != null)
                {
                    fournisseurCFGIP.NumeroCompte = fournisseurASauver.InformationsComptables.CompteComptable;
                    fournisseurCFGIP.ListeNumeroCompte = new List<string>();
                    fournisseurCFGIP.ListeNumeroCompte.Add(fournisseurASauver.InformationsComptables.CompteComptable);
                }

                fournisseurCFGIP.VisibleDansLesListes = fournisseurASauver.Visibilite;

                if (fournisseurASauver.TypeDenomination == TypeDenomination.PersonnePhysique)
                {
                    fournisseurCFGIP.TiersId = fournisseurASauver.PersonnePhysique.Id;
                }
                else if (fournisseurASauver.TypeDenomination == TypeDenomination.Association || fournisseurASauver.TypeDenomination == TypeDenomination.Entreprise)
                {
                    fournisseurCFGIP.TiersId = fournisseurASauver.Entreprise.Id;
                }
            }

            return fournisseurCFGIP;
        }

        /// <summary>
        /// Permet d'obtenir un fournisseur gestion commerciale à partir des infos communes à tous les tiers.
        /// Utilisé lors de la création de tiers à partir d'un cer EDI ou DUNS.
        /// </summary>
        public static BusinessResult<FournisseurSaisie> ObtenirFournisseurPourCreerTiersEnTantQueFournisseur(InfosTiersGC infosTiers, string idPaysSocieteCourante, TypeDenomination typeDenominationOrigine, Func<BusinessResult<ParamGenTiers>> paramGenTiersProvider, Func<Guid, BusinessResult<FamilleTiers>> familleTiersProvider, Func<Guid, BusinessResult<Representant>> fonctionChargementRepresentant)
        {
            // Follows the same steps and error handling as the client overload, but uses the
            // default supplier family and the supplier account. Unlike the client overload,
            // infosTiers is not checked first.
            BusinessResult<FournisseurSaisie> brFourniseur = new BusinessResult<FournisseurSaisie>();

            BusinessResult<ParamGenTiers> brParamFourniseur = paramGenTiersProvider();
            brFourniseur.Merge(brParamFourniseur);

            if (!brFourniseur.IsSuccess)
            {
                return brFourniseur;
            }

            if (brParamFourniseur.Value.FamilleParDefautFournisseurtId.IsNullOrEmpty())
            {
                brFourniseur.AddError(BusinessErrorKindsGestionCom.Tiers.FamilleParDefautFournisseurNonRenseignee, BusinessErrorResGestionCom.Tiers.FamilleParDefautFournisseurNonRenseignee);
                return brFourniseur;
            }

            BusinessResult<FamilleTiers> brFamille = familleTiersProvider.Invoke(brParamFourniseur.Value.FamilleParDefautFournisseurtId.Value);
            brFourniseur.Merge(brFamille);
            if (!brFourniseur.IsSuccess)
            {
                return brFourniseur;
            }
            else
            {
                // contrôler si absence de compte centralisateur
                if (string.IsNullOrEmpty(brFamille.Value.CompteFournisseur))
                {
                    brFourniseur.AddError(BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteCentralisateurObligatoire, BusinessErrorResGestionCom.ClientFournisseur.CompteCentralisateurObligatoire);
                }
            }

            // le pays par défaut des cilents, renseigné dans le paramétrage du tiers client
            string idPaysParDefautClient = brParamFourniseur.Value.PaysParDefautClientId;

            // s'il n'est pas renseigné, on prend le pays de la société courante
            if (string.IsNullOrEmpty(idPaysParDefautClient))
            {
                // The taxation country is taken from PaysParDefautClientId in the supplier
                // parameters, or from the current company when that is empty.
                idPaysParDefautClient = idPaysSocieteCourante;
            }

            // As on the client side, a missing supplier account has already added an error, yet
            // the supplier is still built and returned in Value.
            FournisseurSaisie fournisseur = ObtenirFournisseurPourCreerTiersEnTantQueFournisseur(infosTiers, brFamille.Value, idPaysParDefautClient, typeDenominationOrigine, fonctionChargementRepresentant);

            brFourniseur.Value = fournisseur;

            return brFourniseur;
        }

        /// <summary>
        /// Permet d'obtenir un fournisseur gestion commerciale à partir des infos communes à tous les tiers.
        /// Utilisé lors de la création de tiers à partir d'un cer EDI ou DUNS.
        /// </summary>
        public static FournisseurSaisie ObtenirFournisseurPourCreerTiersEnTantQueFournisseur(InfosTiersGC infosTiers, FamilleTiers familleTiers, string idPaysTaxation, TypeDenomination typeDenominationOrigine, Func<Guid, BusinessResult<Representant>> fonctionChargementRepresentant)
        {
            FournisseurSaisie fournisseur = new FournisseurSaisie();

            InitialiserClientFournisseurSaisie(fournisseur, infosTiers, familleTiers, idPaysTaxation, typeDenominationOrigine, TypeTiersEnum.Four, fonctionChargementRepresentant);

            Requires.NotNull(familleTiers, "familleTiers");
            Requires.NotNull(infosTiers, "infosTiers");

            // The accounting account joins the family's supplier prefix and the supplier code. No
            // EDI block or synchronisation state is set, unlike for clients.
            fournisseur.InformationsComptables.CompteComptable = familleTiers.RadicalCpteFournisseur + infosTiers.Code;

            // Mettre le fournisseur visible.
            fournisseur.Visibilite = true;

            return fournisseur;
        }

        /// <summary>
        /// Contrôle la compatibilité du type de dénomination du tiers avec les types de ses roles.
        /// </summary>
        /// <param name="clientFournisseur">Le tiers à contrôler</param>
        /// <returns>Le BusinessResult résultat du pour compatibilité entre type de dénomination et roles</returns>
        public static BusinessResult VerifierTypeDenominationCompatibleAvecRoles(IClientFournisseur clientFournisseur)
        {
            // GestionRolesTiers is read without a null check.
            BusinessResult resultat = new BusinessResult();
            RolesTiers roles = clientFournisseur.GestionRolesTiers;

            bool isRolePourTypeDenominationParticulier = roles.EstRepresentantFiscal || roles.EstTransporteur;
            bool isRolePourTypeDenominationNonParticulier = roles.EstCollaborateur || roles.EstVendeur;
            bool typeDenominationEstParticulier = clientFournisseur.TypeDenomination == TypeDenomination.PersonnePhysique;
            bool typeDenominationEstNonParticulier = clientFournisseur.TypeDenomination == TypeDenomination.Entreprise || clientFournisseur.TypeDenomination == TypeDenomination.Association;

            // An error is raised when a PersonnePhysique is tax representative or carrier, or when
            // an Entreprise or Association is collaborator or seller. Any other denomination never
            // fails.
            if ((typeDenominationEstParticulier && isRolePourTypeDenominationParticulier) ||
                (typeDenominationEstNonParticulier && isRolePourTypeDenominationNonParticulier))
            {
                resultat.AddError(() => clientFournisseur.TypeDenomination, BusinessErrorKindsGestionCom.SaisieClientFournisseur.ChangementIncompatibleAvecRoles, BusinessErrorResGestionCom.ClientFournisseur.ChangementIncompatibleAvecRoles, ((ITiersGC)clientFournisseur).Code);
            }

            return resultat;
        }

        /// <summary>
        /// Construit le numéro RUM par défaut d'un compte bancaire.
        /// </summary>
        /// <param name="codeClient">Le code du client.</param>
        /// <param name="compteBancaire">Le compte bancaire.</param>
        /// <returns>Un numéro RUM par défaut.</returns>
        public static string DonnerNumeroRUMParDefaut(string codeClient, CompteBancaire compteBancaire)
        {
            Requires.NotNull(codeClient, "codeClient");

            // The suffix starts at 1, so a client with no matching mandate gets "code-1".
            int number = 1;
            if (compteBancaire != null && compteBancaire.ListeAutorisations.IsNotNullOrEmpty())
            {
                foreach (ReferenceUniqueMandat autorisation in compteBancaire.ListeAutorisations)
                {
                    int suffixe;
                    // Only numbers of the form "code-n" count, with the prefix compared without
                    // case. The result is one more than the largest n. Example: "C01-3", "c01-7"
                    // and "C01-x" give 4 and 8, so the result is "C01-8".
                    if (!string.IsNullOrEmpty(autorisation.Numero) &&
                        autorisation.Numero.StartsWith(codeClient + "-", StringComparison.OrdinalIgnoreCase) &&
                        int.TryParse(autorisation.Numero.Substring(codeClient.Length + 1), out suffixe))
                    {
                        suffixe = suffixe + 1;
                        if (suffixe > number)
                        {
                            number = suffixe;
                        }
                    }
                }
            }

            // number.ToString() uses the current culture, and the suffix is never below 1.
            return codeClient + "-" + number.ToString();
        }

        #endregion Method Import Export - GestionCom.Import.CreerTiers
    }
}
