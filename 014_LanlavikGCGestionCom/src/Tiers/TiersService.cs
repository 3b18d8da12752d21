using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Lanlavik.CFGIP.General;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.Common.Parametres;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.Tiers.Commun;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Lanlavik.GC.GestionCom.Parametres;
using Lanlavik.GC.GestionCom.Promotion;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public class TiersService : ServiceBase, ITiersService
    {
        #region Méthodes

        #region Méthodes publiques

        /// <summary>
        /// Lecture d'un tiers par son Id.
        /// </summary>
        /// <param name="tiersId">Identifiant du tiers.</param>
        /// <param name="businessResult">Contient le résultat métier.</param>
        /// <returns>Le tiers correspondant à l'Id passé en paramètre.</returns>
        public Tiers ChargerTiersParId(Guid tiersId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            return TiersDAL.ChargerTiersParId(tiersId, businessResult);
        }

        /// <summary>
        /// Charger la lise des tiers id a partir de leur code.
        /// </summary>
        /// <param name="listecodes"> code des tiers.</param>
        /// <returns>BusinessResulde Liste des Tiers Id.</returns>
        public BusinessResult<List<Guid>> ChargerListeTiersIdParCodes(List<string> listecodes)
        {

            return TiersDAL.ChargerListeTiersIdParCodes(listecodes);
        }

        /// <summary>
        /// Lecture des tiers par leur Id.
        /// </summary>
        /// <param name="listeTiersId">Identifiants des tiers.</param>
        /// <param name="businessResult">Contient le résultat métier.</param>
        /// <returns>La liste des tiers correspondant aux Ids passé en paramètre.</returns>
        public List<Tiers> ChargerListeTiersParId(List<Guid> listeTiersId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            return TiersDAL.ChargerListeTiersParId(listeTiersId, businessResult);
        }

        /// <summary>
        /// Suppression d'un site.
        /// </summary>
        /// <param name="siteId">Identifiant du site à supprimer.</param>
        /// <param name="businessResult">Contient le résultat métier.</param>
        public void SupprimerSiteParId(Guid siteId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            // Removing the tiers, its cash register settings and the site itself share one
            // session, and the session is only completed when every step has succeeded, so the
            // steps are kept or dropped together.
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(TiersService)))
            {
                BusinessResult supprimerTiers = SupprimerTiersParId(siteId);

                businessResult.Merge(supprimerTiers);

                // Each later step runs only if all earlier steps succeeded; the tiers is removed
                // first and the site row last.
                if (businessResult.IsSuccess)
                {
                    businessResult.Merge(ParamGenCaisseService.SupprimerParamGenCaisseParSiteId(siteId));
                }

                if (businessResult.IsSuccess)
                {
                    TiersDAL.SupprimerSiteParId(siteId, businessResult);
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Suppression d'un tiers.
        /// </summary>
        /// <param name="tiersId">Identifiant du tiers à suppriemr.</param>
        public BusinessResult SupprimerTiersParId(Guid tiersId)
        {
            BusinessResult finalBR = new BusinessResult();

            // Cuverie
            BusinessResult suppFournisseurInterpro = SharedServiceProviderHelper<IFournisseurInterprofessionService>.Instance.SupprimerFournisseurInterprofession(tiersId);
            finalBR.Merge(suppFournisseurInterpro);

            if (finalBR.IsSuccess)
            {
                BusinessResult businessResult = new Lanlavik.CFGIP.General.Tiers.TiersService().SupprimeTiers(tiersId, CFGIP.Common.Application.GestionCommerciale);
                finalBR.Merge(businessResult);
            }

            return finalBR;
        }

        /// <summary>
        /// Charger l'id d'un tiers à partir de son code.
        /// </summary>
        /// <param name="codeTiers">Code du tiers.</param>
        /// <returns>BusinessResult avec l'ID du tiers.</returns>
        public BusinessResult<Guid> ChargerTiersIdParCode(string codeTiers)
        {
            var resChargeListeTiersIdParCode = TiersDAL.ChargerListeTiersIdParCodes(new List<string> { codeTiers });
            var resGetTiersId = new BusinessResult<Guid>();
            resGetTiersId.Merge(resChargeListeTiersIdParCode);
            // An unknown code leaves Value at Guid.Empty without adding an error; callers must
            // test for the empty Guid. If several ids come back, the first one is used.
            if(!resChargeListeTiersIdParCode.Value.IsNullOrEmpty())
            {
                resGetTiersId.Value = resChargeListeTiersIdParCode.Value[0];
            }
            return resGetTiersId;
        }

        /// <summary>
        /// Charge la liste des sites.
        /// </summary>
        /// <returns>Liste des sites.</returns>
        public BusinessResult<IEnumerable<Site>> ChargerListeSite()
        {
            return TiersDAL.ChargerListeSite();
        }

        /// <summary>
        /// Donne la liste des codes tiers commençant par une chaine.
        /// </summary>
        /// <param name="debutCode">Début des codes tiers cherchés.</param>
        /// <returns>Liste de codes.</returns>
        internal static BusinessResult<HashSet<string>> DonnerCodesDebutantPar(string debutCode)
        {
            return TiersDAL.DonnerCodesDebutantPar(debutCode);
        }

        /// <summary>
        /// Vérifie si un code existe déjà.
        /// </summary>
        /// <param name="codeTiers">Code tiers à vérifier.</param>
        /// <returns>Retour le résultat métier.</returns>
        public BusinessResult<bool> CodeTiersExiste(string codeTiers)
        {
            return TiersDAL.CodeTiersExiste(codeTiers);
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Code pour avoir la liste des mots à supprimer pour la codification.
        /// </summary>
        /// <returns>la liste des mots à supprimer pour la codification</returns>
        private static BusinessResult<List<MotASupprimerCodification>> ObtenirListeMotsASupprimer()
        {
            return ParamGenTiersService.ChargerMotsASupprimerCodification();
        }

        /// <summary>
        /// Code pour avoir le type de codification des tiers.
        /// </summary>
        /// <returns>le type de codification du tiers</returns>
        private static BusinessResult<TypeCodificationTiersEnum> ObtenirTypeCodification()
        {
            var paramGenTiersSvc = new ParamGenTiersService();
            return paramGenTiersSvc.ChargerTypeCodificationTiers();
        }

        /// <summary>
        /// Code pour avoir le nombre de caractères des lettres du nom, le nombre de caractères des lettres du prénom.
        /// </summary>
        /// <returns>le nombre de caractères des lettres du nom, le nombre de caractères des lettres du prénom</returns>
        private static BusinessResult<ParamGenTiers> ObtenirParamGenTiers()
        {
            var paramGenTiersSvc = new ParamGenTiersService();
            return paramGenTiersSvc.ChargerParamGenTiers();
        }

        /// <summary>
        /// Vérifier ou générer le code tiers selon la codification
        /// </summary>
        /// <param name="code">code tiers saisi </param>
        /// <param name="tiers">tiers sur lequel on génère l'abonrevation</param>
        /// <returns>BusinessResult avec le code tiers</returns>
        internal BusinessResult<string> GererCode(string code, CFGIP.General.Tiers.Tiers tiers)
        {
            var finalBR = new BusinessResult<string>();
            var resTypeCodification = ObtenirTypeCodification();
            finalBR.Merge(resTypeCodification);

            if (!finalBR.IsSuccess)
            {
                return finalBR;
            }

            // A blank code is generated only when the codification includes the Automatique flag;
            // otherwise an empty code is returned. A code that was typed is never altered, only
            // checked for uniqueness.
            if (String.IsNullOrWhiteSpace(code))
            {
                if (resTypeCodification.Value.HasFlag(TypeCodificationTiersEnum.Auto))
                {
                    // The result is replaced, not merged, but nothing has been added yet except
                    // the successful codification read.
                    finalBR = ObtenirCodeAutogenere(tiers);
                }
                else
                {
                    finalBR.Value = String.Empty;
                }
            }
            else
            {
                finalBR = VerifierUniciteCode(code);
            }

            return finalBR;
        }

        /// <summary>
        /// Obtenir le code tiers autogénéré.
        /// </summary>
        /// <param name="tiers">tiers sur lequel on génère l'abonrevation</param>
        /// <returns>BusinessResult avec le code tiers</returns>
        private BusinessResult<string> ObtenirCodeAutogenere(CFGIP.General.Tiers.Tiers tiers)
        {
            var businessResult = new BusinessResult<string>();
            var getListeMotsRes = ObtenirListeMotsASupprimer();
            businessResult.Merge(getListeMotsRes);

            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }

            var getParamGenTiersRes = ObtenirParamGenTiers();
            businessResult.Merge(getParamGenTiersRes);

            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }

            var codeTiers = string.Empty;

            if (getParamGenTiersRes.Value != null)
            {
                // The name count is read from NbCaracteresPrenom and the first-name count from
                // NbCaracteresNom, and both are passed on in this order; changing it changes every
                // generated code.
                int nbLettreNomCode = (int)getParamGenTiersRes.Value.NbCaracteresPrenom;
                int nbLettrePrenomCode = (int)getParamGenTiersRes.Value.NbCaracteresNom;
                // The sum of both settings is the total length allowed for the code with its
                // counter; for example 3 and 3 give 6. The Entreprise rule receives this value
                // twice.
                int tailleAvecCompteurCode = (int)getParamGenTiersRes.Value.NbCaracteresPrenom + (int)getParamGenTiersRes.Value.NbCaracteresNom; // Taille du code tiers avec le compteur

                if (tiers is PersonnePhysique)
                {
                    codeTiers = PersonnePhysiqueRules.GenererCodePersonnePhysique((PersonnePhysique)tiers,
                        nbLettreNomCode,
                        nbLettrePrenomCode,
                        tailleAvecCompteurCode,
                        ParamGenTiersRules.ListeMotASupprimerVersListeLibellesMotsASupprimer(getListeMotsRes.Value));
                }
                else if (tiers is Entreprise)
                {
                    codeTiers = Common.Tiers.EntrepriseRules.GenererCodeEntreprise((Entreprise)tiers,
                        nbLettreNomCode,
                        nbLettrePrenomCode,
                        tailleAvecCompteurCode,
                        tailleAvecCompteurCode,
                        ParamGenTiersRules.ListeMotASupprimerVersListeLibellesMotsASupprimer(getListeMotsRes.Value));
                }
            }

            // An empty result, from missing settings or from a tiers that is neither a
            // PersonnePhysique nor an Entreprise, falls back to the base "0", which
            // DonnerCodeUnique then makes unique ("0", else "001", "002", ...).
            if (codeTiers.IsNullOrEmpty())
            {
                codeTiers = "0";
            }

            businessResult = DonnerCodeUnique(codeTiers);

            return businessResult;
        }

        /// <summary>
        /// Code unique selon la codification.
        /// </summary>
        /// <param name="code">code choisi ou calculé</param>
        public BusinessResult<string> DonnerCodeUnique(string code)
        {
            var finalBR = new BusinessResult<string>();

            // All codes starting with the candidate are loaded in one query, so a collision is
            // resolved in memory against this set rather than with one query per counter value.
            var resCodes = DonnerCodesDebutantPar(code);
            finalBR.Merge(resCodes);
            if (!finalBR.IsSuccess)
            {
                return finalBR;
            }

            HashSet<string> codes = resCodes.Value;

            // Contrôle d'unicité des codes
            if (codes.Contains(code))
            {
                BusinessResult<string> resCodeTiersAvecCompteur = ObtenirCodeTiersAvecCompteur(code, codes);
                finalBR.Merge(resCodeTiersAvecCompteur);
                if (!finalBR.IsSuccess)
                {
                    return finalBR;
                }

                code = resCodeTiersAvecCompteur.Value;
            }

            finalBR.Value = code;
            return finalBR;
        }

        /// <summary>
        /// Verifier l'unicité du code tiers
        /// </summary>
        /// <param name="code">code tiers à vérifier </param>
        /// <returns>BusinessResult avec le code tiers</returns>
        private BusinessResult<string> VerifierUniciteCode(string code)
        {
            var finalBR = new BusinessResult<string>() { Value = code };

            var resCodeExiste = CodeTiersExiste(code);
            finalBR.Merge(resCodeExiste);
            if (!finalBR.IsSuccess)
            {
                return finalBR;
            }

            // Contrôle unicité code tiers
            if (resCodeExiste.Value)
            {
                finalBR.AddError(BusinessErrorKindsCommon.ErreursCommunes.CodeExisteDeja, BusinessErrorResGestionCom.Tiers.CodeDejaUtilise, code);
            }

            return finalBR;
        }

        /// <summary>
        /// Définitino d'un code tiers paramétré avec le paramétrage auto
        /// </summary>
        /// <param name="code">code tiers paramétré (exemple : Orga00#)</param>
        /// <param name="codesExistants">liste des codes existants</param>
        public BusinessResult<string> ObtenirCodeTiersAvecCompteur(string code, HashSet<string> codesExistants)
        {
            return ObtenirCodeAvecCompteur(code, codesExistants, CommonCst.TailleDonnees.CODE_TIERS_TAILLE);
        }

        /// <summary>
        /// Définitino d'un code paramétré avec le paramétrage auto
        /// </summary>
        /// <param name="code">code du tiers</param>
        /// <param name="codesExistants">liste des codes exitants</param>
        /// <param name="tailleMax">taille maximum du compteur</param>
        public BusinessResult<string> ObtenirCodeAvecCompteur(string code, HashSet<string> codesExistants, int tailleMax)
        {
            var res = new BusinessResult<string>();
            string codeCandidat;
            int compteur = 0;

            // The loop ends at the first candidate absent from codesExistants. It has no upper
            // bound of its own, so termination depends on there being a free code for some counter
            // value.
            do
            {
                compteur++;
                // The counter is always at least two digits: the first candidate for "ABC" is
                // "ABC01", then "ABC02", and past 99 it grows to "ABC100".
                codeCandidat = code + compteur.ToString("D2");

                // When code plus counter exceeds tailleMax, the base code is shortened through
                // TiersRules.CouperCodeEtCompteur, and the existing codes are reloaded for the new
                // prefix because the set passed in only covered the longer prefix.
                if (codeCandidat.Length > tailleMax)
                {
                    code = TiersRules.CouperCodeEtCompteur(code, codeCandidat, tailleMax);

                    var resCodesExistants = DonnerCodesDebutantPar(code);
                    res.Merge(resCodesExistants);
                    if (!res.IsSuccess)
                    {
                        return res;
                    }

                    codesExistants = resCodesExistants.Value;
                    // The candidate is rebuilt from the shortened code with the same counter
                    // value, so numbering does not restart after a cut; the loop then checks it
                    // against the reloaded set.
                    codeCandidat = code + compteur.ToString("D2");
                }
            }
            while (codesExistants.Contains(codeCandidat));

            res.Value = codeCandidat;
            return res;
        }

        /// <summary>
        /// Obtenir la coordonnée principale d'un client.
        /// </summary>
        /// <param name="tiersId">Identifiant du tiers.</param>
        /// <returns>Le coordonnée principale du client.</returns>
        public BusinessResult<Guid> ObtenirCoordonneesId(Guid tiersId)
        {
            return TiersDAL.ObtenirCoordonneesId(tiersId);
        }

        /// <summary>
        /// Vérifier si un tiers existe
        /// </summary>
        public BusinessResult<bool> ExisteTiersParNomTable(NomTableTiersEnum eNomTable)
        {
            return TiersDAL.ExisteTiersParNomTable(eNomTable);
        }

        /// <summary>
        /// Code pour désabonner les tiers de la communication adéquate.
        /// </summary>
        /// <param name="listeEmails">Listes des emails du mailing.</param>
        /// <param name="typeTiers">Type de tiers.</param>
        /// <returns>BusinessResult avec Liste de l'identifiant du tiers, le nom, le prénom et son email dans une liste de string s'il s'agit d'une personne physique. Le nom, et son email s'il s'agit d'une entreprise.</returns>
        public BusinessResult<List<TiersCommunOdyssey>> MettreAJourAbonnementTiersAvecEmails(List<string> listeEmails, TypeTiersEnum typeTiers)
        {
            BusinessResult<List<TiersCommunOdyssey>> finalBr = new BusinessResult<List<TiersCommunOdyssey>>();
            finalBr.Value = new List<TiersCommunOdyssey>();

            // Clients or suppliers and their contacts are unsubscribed in one session, so a
            // failure at any stage leaves every subscription unchanged.
            using (GCDataAccessSession session = new GCDataAccessSession(finalBr, typeof(TiersService)))
            {
                if (typeTiers == TypeTiersEnum.Cli)
                {
                    var getClientBeanRes = ClientDAL.ChargerListeClientsADesabonnerAvecEmails(listeEmails);
                    finalBr.Merge(getClientBeanRes);

                    if(!getClientBeanRes.Value.IsNullOrEmpty())
                    {
                        finalBr.Value.AddRange(getClientBeanRes.Value);
                        var resClient = ClientDAL.ModifierAccepteContactComListeIdsClient(getClientBeanRes.Value.Select(x => x.Id),false);
                        finalBr.Merge(resClient);
                    }
                }
                else if (typeTiers == TypeTiersEnum.Four)
                {
                    var getFournisseurComBeanRes = FournisseurDAL.ChargerListeFournisseursADesabonnerAvecEmails(listeEmails);
                    finalBr.Merge(getFournisseurComBeanRes);

                    if (!getFournisseurComBeanRes.Value.IsNullOrEmpty())
                    {
                        finalBr.Value.AddRange(getFournisseurComBeanRes.Value);
                        var resFournisseur = FournisseurDAL.ModifierAccepteContactComListeIdsFournisseur(getFournisseurComBeanRes.Value.Select(x => x.Id), false);
                        finalBr.Merge(resFournisseur);
                    }
                }
                else
                {
                    // Any other tiers type returns an empty list without touching contacts or
                    // completing the session.
                    return finalBr;
                }

                //contact
                var getContactBeanRes = ContactDAL.ChargerListeContactsADesabonnerAvecEmails(listeEmails);
                finalBr.Merge(getContactBeanRes);

                if (!getContactBeanRes.Value.IsNullOrEmpty())
                {
                    finalBr.Value.AddRange(getContactBeanRes.Value);
                    var resContact = ContactDAL.ModifierAccepteContactComListeIdsContact(getContactBeanRes.Value.Select(x => x.Id), false);
                    finalBr.Merge(resContact);
                }

                if (finalBr.IsSuccess)
                {
                    session.Complete();
                }
            }
            return finalBr;
        }

        /// <summary>
        /// Permet d'enregistrer un tiers dans la table TierFusion à la suite de la fusion de deux Clients.
        /// </summary>
        /// <param name="entite">Contient les informations sur l'ancien Client et le nouveau Client.</param>
        public BusinessResult EnregistrerTiersFusion(JournalisationFusionClient entite)
        {
            BusinessResult finalBr = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(finalBr, typeof(TiersService)))
            {
                // The result is replaced by the DAL result, so the session then reports on that
                // object. The integrity record is only saved after the merge log has been written.
                finalBr = TiersDAL.EnregistrerTiersFusion(entite);

                if (finalBr.IsSuccess)
                {
                    ControleIntegriteService serviceCtrlInteg = new ControleIntegriteService();
                    Common.Divers.Integrite.ControleIntegriteJournalisationFusionClient ctrlInteg = ControleIntegriteRules.JournalisationFusionClientVersControleIntegriteJournalisationFusionClient(entite);
                    finalBr.Merge(serviceCtrlInteg.SauverControleIntegriteJournalisationFusionClient(ctrlInteg));
                }

                if (finalBr.IsSuccess)
                {
                    session.Complete();
                }
            }

            return finalBr;
        }

        /// <summary>
        /// Méthode permettant de savoir qu'il existe une relation entre deux tiers fusionnés.
        /// </summary>
        /// <param name="ancienTiersId">Ancien tiers.</param>
        /// <param name="nouveauTiersId">Nouveau tiers.</param>
        /// <returns>BusinessResult avec un booléen</returns>
        public BusinessResult<bool> ExisteRelationTiersFusion(Guid ancienTiersId, Guid nouveauTiersId)
        {
            BusinessResult<bool> finalBr = new BusinessResult<bool>();
            finalBr.Value = false;

            // The merge chain is walked backwards from the new client: each step loads the client
            // it replaced, until ancienTiersId is found, the chain ends (empty Guid) or a read
            // fails. This handles merges done in several steps, such as A into B and then B into
            // C.
            while (!nouveauTiersId.IsNullOrEmpty())
            {
                BusinessResult<Guid> getAncienTiersIdRes = TiersDAL.ChargerAncienTiersIdDepuisNouveauTiersId(nouveauTiersId);
                finalBr.Merge(getAncienTiersIdRes);

                // A failed read stops the walk and leaves the value at false, with the error kept
                // in finalBr.
                if (!getAncienTiersIdRes.IsSuccess || getAncienTiersIdRes.Value.IsNullOrEmpty())
                {
                    break;
                }

                if (ancienTiersId.IsEqual(getAncienTiersIdRes.Value))
                {
                    finalBr.Value = true;
                    break;
                }

                nouveauTiersId = getAncienTiersIdRes.Value;
            }

            return finalBr;
        }

        /// <summary>
        /// Charger la liste des tiers pour le connecteur.
        /// </summary>
        /// <returns>La liste des tiers.</returns>
        public static BusinessResult<List<TiersConnecteur>> ChargerListeTiersPourConnecteur()
        {
            BusinessResult<List<TiersConnecteur>> finalBr = new BusinessResult<List<TiersConnecteur>>();
            finalBr.Value = new List<TiersConnecteur>();

            BusinessResult<List<TiersConnecteur>> getListeClientsRes = ClientDAL.ChargerListeClientConnecteur();
            finalBr.Merge(getListeClientsRes);

            // Suppliers are only loaded if the clients loaded successfully, so a failure returns
            // the clients' error with an empty list.
            if (finalBr.IsSuccess)
            {
                finalBr.Value.AddRange(getListeClientsRes.Value);

                BusinessResult<List<TiersConnecteur>> getListeFournisseursRes = FournisseurDAL.ChargerListeFournisseurConnecteur();
                finalBr.Merge(getListeFournisseursRes);

                if (finalBr.IsSuccess)
                {
                    finalBr.Value.AddRange(getListeFournisseursRes.Value);
                }
            }

            return finalBr;
        }
        #endregion

        #region Méthodes de modification du modèle de mail

        /// <summary>
        ///  Code permettant de former la chaine de message avec la liste des tiers utilisant le modèle de mail.
        /// </summary>
        /// <param name="modeleMailId">Identifiant du modèle de mail.</param>
        /// <returns>Le message à afficher.</returns>
        public BusinessResult<Dictionary<TypeTiersEnum, List<string>>> FormeModeleMailTiersUtilise(Guid modeleMailId)
        {
            BusinessResult<Dictionary<TypeTiersEnum, List<string>>> finalBR = new BusinessResult<Dictionary<TypeTiersEnum, List<string>>>();
            finalBR.Value = new Dictionary<TypeTiersEnum, List<string>>();
            
            BusinessResult<List<string>> resClient = ClientDAL.FormeModeleMailClientUtilise(modeleMailId);
            finalBR.Merge(resClient);
            if (!finalBR.IsSuccess)
            {
                return finalBR;
            }

            BusinessResult<List<string>> resFournisseur = FournisseurDAL.FormeModeleMailFournisseurUtilise(modeleMailId);
            finalBR.Merge(resFournisseur);
            if (!finalBR.IsSuccess)
            {
                return finalBR;
            }

            BusinessResult<List<string>> resFamilleTiers = FamilleTiersDAL.FormeModeleMailFamilleTiersUtilise(modeleMailId);
            finalBR.Merge(resFamilleTiers);

            // Only tiers types that actually use the template are added as keys; an empty
            // dictionary means the template is not used anywhere.
            if (finalBR.IsSuccess)
            {
                if (resClient.Value.Count > 0)
                {
                    finalBR.Value.Add(TypeTiersEnum.Cli, resClient.Value);
                }

                if (resFournisseur.Value.Count > 0)
                {
                    finalBR.Value.Add(TypeTiersEnum.Four, resFournisseur.Value);
                }

                if (resFamilleTiers.Value.Count > 0)
                {
                    finalBR.Value.Add(TypeTiersEnum.FamilleTiers, resFamilleTiers.Value);
                }
            }

            return finalBR;
        }
        #endregion

        #region Méthodes export paramétrable des tiers

        /// <summary>
        /// Charger la liste des codes tiers
        /// </summary>
        public BusinessResult<List<string>> ChargerListeCodeTiers()
        {
            return TiersDAL.ChargerListeCodeTiers();
        }

        /// <summary>
        /// Code permettant de charger la liste des tiers avec les informations de zone libre de compta
        /// </summary>
        /// <returns>Liste des tiers avec les informations de zone libre de compta.</returns>
        public BusinessResult<List<TiersZoneLibreCompta>> DonnerListeTiersZoneLibre(List<Guid> listeTiersId)
        {
            return TiersDAL.DonnerListeTiersZoneLibre(listeTiersId);
        }
        #endregion
        #endregion
    }
}
