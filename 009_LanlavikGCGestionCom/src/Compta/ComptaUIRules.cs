using System;
using Lanlavik.ComponentModel;
using Lanlavik.CFGIP.Common;
using Lanlavik.CFGIP.General.Client;
using Lanlavik.CFGIP.General.Entities;
using Lanlavik.CFGIP.General.Parametres.Droits;
using Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.Comptes;
using Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.Intervalles;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Compta;
using Lanlavik.GC.Common.ExternalServices;
using Lanlavik.GC.Common.Parametres;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Compta
{
    using Application = Lanlavik.CFGIP.Common.Application; // Lanlavik.Application is a namespace (Lanlavik.Application.RemotingContracts, part 001)
    /// <summary>
    /// Classe de règles de contrôles des actions UI de la comptabilité client.
    /// </summary>
    public static class ComptaUIRules
    {
        /// <summary>
        /// Contrôle si la longueur du radical paramétrée au niveau dossier correspond à la longueur spécifiée.
        /// </summary>
        /// <param name="radicalPropose">Radical à tester.</param>
        /// <param name="dataProvider">Service assurant l'accès aux données.</param>
        /// <returns>Un résultat métier.</returns>
        /// <remarks>Renvoie true si la longueur spécifiée correspond à la longueur du paramétrage dossier.</remarks>
        public static BusinessResult ControlerLongueurRadical(string radicalPropose, IComptaUIRulesDataProvider dataProvider)
        {
            Requires.NotNull(dataProvider, "dataProvider");
            Requires.NotNull(radicalPropose, "radicalPropose");

            BusinessResult resultat = new BusinessResult();
            BusinessResult<ComptaDossierParam> result = dataProvider.DonnerDossierParam();
            resultat.Merge(result);

            // A missing folder setting with a successful call skips the check, so any root length
            // is accepted then.
            if (resultat.IsSuccess && result.Value != null)
            {
                int longueurRadical = result.Value.NbCaracRadicalTiers;

                // The length must match exactly, e.g. with 6 configured, "4110" and "4110001" are
                // both rejected.
                if (radicalPropose.Length != longueurRadical)
                {
                    // The configured length is passed as a message argument so the error can show
                    // the expected size.
                    resultat.AddError(BusinessErrorKindsGestionCom.ParamGenCompta.RadicalLongueur, BusinessErrorResGestionCom.ParamGenCompta.RadicalLongueur, longueurRadical);
                }
            }

            return resultat;
        }

        /// <summary>
        /// Initialiser un champ radical tiers.
        /// </summary>
        /// <param name="property">Description de la propriété du champ.</param>
        /// <param name="dataProvider">Service assurant l'accès aux données.</param>
        /// <returns>Un résultat métier.</returns>
        public static BusinessResult InitialiserChampRadicalTiers<TEntity, TEntityView, TProperty>(ValuePropertyDescriptor<TEntity, TEntityView, TProperty> property, IComptaUIRulesDataProvider dataProvider) where TEntity : class where TEntityView : ViewBase<TEntity>
        {
            Requires.NotNull(dataProvider, "dataProvider");
            Requires.NotNull(property, "property");
            BusinessResult resultat = new BusinessResult();
            BusinessResult<ComptaDossierParam> result = dataProvider.DonnerDossierParam();
            resultat.Merge(result);
            // If the folder settings are unavailable, the field keeps its previous filter and
            // maximum length.
            if (resultat.IsSuccess && result.Value != null)
            {
                // Digits only, capped at the configured root length, which matches the
                // exact-length rule of ControlerLongueurRadical.
                property.FilterChar = CommonCst.CARACTERES_CHIFFRE;
                property.MaxLength = result.Value.NbCaracRadicalTiers;
            }
            return resultat;
        }

        /// <summary>
        /// Initalisation du filtre des comptes centralisateur de tiers à l'aide des bons paramètres.
        /// </summary>
        /// <param name="compteParams">Filtre sur les comptes.</param>
        public static void InitialiserFiltreCompteCentralisateur(CompteParams compteParams)
        {
            Requires.NotNull(compteParams, "compteParams");

            // Only central accounts are offered, and new values may be typed in. The typed value
            // is checked later by ControlerCompteCentralisateurTiers.
            compteParams.EtalonVisible = false;
            compteParams.AutoriserNouvellesValeurs = true;
            compteParams.TypeCompte = TypeCompte.Centralisateur;

            compteParams.MasquerComptesVisibles = false;
            compteParams.TousLesComptesVisibles = false;
        }

        /// <summary>
        /// Contrôler un compte centralisateur de tiers.
        /// </summary>
        /// <param name="compte">Le compte centralisateur à controler.</param>
        /// <param name="dataProvider">Service assurant l'accès aux données.</param>
        /// <returns>Un résultat métier.</returns>
        public static BusinessResult ControlerCompteCentralisateurTiers(Compte compte, IComptaUIRulesDataProvider dataProvider)
        {
            Requires.NotNull(dataProvider, "dataProvider");
            Requires.NotNull(compte, "compte");
            BusinessResult resultat = new BusinessResult();

            BusinessResult<EntrepriseFacturante> entResult = dataProvider.DonnerEntrepriseFacturante(compte.Societe);
            resultat.Merge(entResult);

            // When the billing company cannot be resolved, no account check runs and only the
            // merged errors, if any, are returned.
            if (entResult.IsSuccess && entResult.Value != null)
            {
                BusinessResult<Compte> cptResult = dataProvider.DonnerCompte(compte, new CriteresListeComptes()
                {
                    IntervalleCompte = IntervalleCompteEnum.ComptesCentralisateursTiers,
                    ComptesEtalon = true,
                    TypeCompte = TypeCompte.Centralisateur,
                    Societe = entResult.Value,
                    Exercice = new ExoComptaSocie() { CodeExercice = compte.Exercice.ToString(System.Globalization.CultureInfo.InvariantCulture) }
                });
                resultat.Merge(cptResult);

                // A successful lookup with no account means the number lies outside the central
                // third-party range for that company and exercise. A failed lookup already carries
                // its own errors.
                if (cptResult.IsSuccess && cptResult.Value == null)
                {
                    resultat.AddError(BusinessErrorKindsGestionCom.ListeParamComptable.CompteHorsTiersCentralisateur, BusinessErrorResGestionCom.ListeParamComptable.CompteHorsTiersCentralisateur, compte.NumeroCompte);
                }
            }
            return resultat;
        }

        /// <summary>
        /// Vérifier si un compte appartient à un intervalle
        /// </summary>
        /// <param name="societeId">Identifiant de la société</param>
        /// <param name="nrCompte">Numéro de compte</param>
        /// <param name="nrIntervalle">Numéro de l'intervalle</param>
        /// <returns>Résultat de l'action automatisable</returns>
        public static BusinessResult<bool> VerifierAppartenanceIntervalleCompte(Guid? societeId, string nrCompte, short nrIntervalle)
        {
            BusinessResult<bool> resultat = new BusinessResult<bool>();
            // Without the accounting licence the range check is never attempted. The result
            // carries an error and Value stays false.
            if (!InfosDossierUIContext.DefaultContext.PossedeLicenceIsaCompta)
            {
                resultat.AddError(BusinessErrorKindsGestionCom.ListeParamComptable.LicenceIsaComptaNonActivee, BusinessErrorResGestionCom.ListeParamComptable.CompteLicenceIsaComptaNonActivee);
                return resultat;
            }
            // A null or empty identifier falls back to the company the application was entered
            // with.
            if (societeId.IsNullOrEmpty())
            {
                societeId = InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId;
            }
            // When neither the given company nor the entry company is set, the result is a success
            // with Value false and no error. An empty company is not reported as a failure.
            if (!societeId.IsNullOrEmpty())
            {
                SimpleBusinessResultV2<bool> result = ServiceProvider.Instance.GetService<IIntervalleServiceV1>().TesterAppartenanceCompteIntervalle(ExternalServicesHelper.ExternalContextV1, societeId.Value, nrIntervalle, nrCompte);
                if (!result.IsSuccess)
                {
                    resultat.Merge(BusinessResultHelper.CreateFrom(result, BusinessErrorKindsGestionCom.ListeParamComptable.CompteInexistant));
                }
                // Value is copied even when the call failed, so callers must check IsSuccess
                // before trusting a false membership.
                resultat.Value = result.Value;
            }
            return resultat;
        }

        /// <summary>
        /// Indique si un compte existe dans la base de données compta.
        /// </summary>
        /// <param name="societeId">Identifiant de la société.</param>
        /// <param name="module">Fournisseur d'objets servant à accéder aux différents modules de l'application.</param>
        /// <param name="nrCompte">Numéro de compte à recherché.</param>
        /// <returns>Résultat métier.</returns>
        /// <remarks>Seulement si l'option ISA COMPTA est active.</remarks>
        public static BusinessResult<bool> ExisteCompteEnCompta(Guid? societeId, IObjectProvider module, string nrCompte)
        {
            Requires.NotNull(module, "module");

            BusinessResult<bool> resultat = new BusinessResult<bool>();

            if (!InfosDossierUIContext.DefaultContext.PossedeLicenceIsaCompta)
            {
                resultat.AddError(BusinessErrorKindsGestionCom.ListeParamComptable.LicenceIsaComptaNonActivee, BusinessErrorResGestionCom.ListeParamComptable.CompteLicenceIsaComptaNonActivee);
                return resultat;
            }

            if (societeId.IsNullOrEmpty())
            {
                societeId = InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId;
            }
            if (!societeId.IsNullOrEmpty())
            {
                // The account is checked against the exercise open at the working date, or else
                // the last open exercise. If none is found, Value stays false without any error
                // being added.
                BusinessResult<ExoComptaSocie> result = module.InstanceFor<ExoComptaSocieUIService>(ExoComptaSocieUIService.DefaultDescription).DonnerExerciceaADateTravailOuDernierExerciceOuvert(societeId);
                resultat.Merge(result);
                if (resultat.IsSuccess && result.Value != null)
                {
                    int codeMotif;
                    // The exercise code is a string parsed with Convert.ToInt32. A non-numeric
                    // code throws here instead of returning a business error.
                    SimpleBusinessResultV2<CompteV1> compteResult = ServiceProvider.Instance.GetService<ICompteServiceV1>().ControlerExistenceCompte(ExternalServicesHelper.ExternalContextV1, societeId.Value, Convert.ToInt32(result.Value.CodeExercice), nrCompte, false, false, false, out codeMotif);
                    // Only the presence of a returned account counts. The service's success flag
                    // and codeMotif are not merged, so a lookup failure reads as "account absent"
                    // rather than as an error.
                    resultat.Value = compteResult.Value != null;
                }
            }

            return resultat;
        }

        /// <summary>
        /// Réalise les contrôles de pré-condition pour lancer le grand livre depuis le pilotage ISACOMPTA.
        /// </summary>
        /// <returns>Le résultat métier.</returns>
        public static BusinessResult OuvrirGrandLivre()
        {
            // Correspondant comptable connecté pour l'application comptable uniquement
            BusinessResult resultat;
            // The user must be linked to the commercial accounting application. A failed rights
            // query is returned as is, before the link flag is read.
            bool utilisateurLieCompta = ServiceProviderHelper<IParametresDroitsService>.Instance.UtilisateurEstLieApplication(ClientContext.Current.AuthenticatedUser.Login, Application.ComptabiliteCommerciale, out resultat);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }
            if (!utilisateurLieCompta)
            {
                // A missing link is a warning, not an error, but it still stops the ledger from
                // opening.
                resultat.AddWarning(BusinessErrorKindsCommon.ErreursCompta.CollaborateurNePossedeDroitAccesCompta, BusinessErrorResCommon.ErreursCompta.CollaborateurNePossedeDroitAccesCompta);
                return resultat;
            }

            BusinessResult result = new BusinessResult();

            // Ouverture du grand livre
            PilotageIsacomptaHelper helper = new PilotageIsacomptaHelper();
            // With no account and no restriction flag, the ledger opens on the ranges allowed by
            // the folder type.
            ParamOuvertureGrandLivre paramOuvertureGrandLivre = InitialiserParamOuvertureGrandLivre(string.Empty, false);
            result.Merge(helper.OuvertureGrandLivre(paramOuvertureGrandLivre));

            return result;
        }

        /// <summary>
        /// Réalise les contrôles de pré-condition pour lancer le grand livre avec un numero de compte depuis le pilotage ISACOMPTA.
        /// </summary>
        /// <param name="nrCompte">Le numéro de compte.</param>
        /// <param name="module">Le gestionnaire des modules.</param>
        /// <returns>Le résultat métier</returns>
        public static BusinessResult OuvrirGrandLivreSurCompte(string nrCompte, IObjectProvider module)
        {
            Requires.NotNull(module, "module");
            BusinessResult result = new BusinessResult();
            
            // Correspondant comptable connecté pour l'application comptable uniquement
            BusinessResult resultat;
            // The same rights check as OuvrirGrandLivre. Here its failure result is returned,
            // while the warning goes on the separate result.
            bool utilisateurLieCompta = ServiceProviderHelper<IParametresDroitsService>.Instance.UtilisateurEstLieApplication(ClientContext.Current.AuthenticatedUser.Login, Application.ComptabiliteCommerciale, out resultat);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }
            if (!utilisateurLieCompta)
            {
                result.AddWarning(BusinessErrorKindsCommon.ErreursCompta.CollaborateurNePossedeDroitAccesCompta, BusinessErrorResCommon.ErreursCompta.CollaborateurNePossedeDroitAccesCompta);
                return result;
            }

            // Compte existant
            BusinessResult<bool> compteResult = ExisteCompteEnCompta(null, module, nrCompte);
            result.Merge(compteResult);
            // A failed existence lookup leaves Value false, so this also adds CompteNonMouvemente
            // on top of the merged errors. The ledger opens only when the account was found and no
            // error was recorded.
            if (!compteResult.Value)
            {
                result.AddError(BusinessErrorKindsCommon.ErreursCompta.CompteNonMouvemente, BusinessErrorResCommon.ErreursCompta.CompteNonMouvemente);
            }

            // Ouverture du grand livre
            if (result.IsSuccess && compteResult.Value)
            {
                PilotageIsacomptaHelper helper = new PilotageIsacomptaHelper();
                // The account is marked as restricted, so no range limits are added. The ledger
                // stays on this single account.
                ParamOuvertureGrandLivre paramOuvertureGrandLivre = InitialiserParamOuvertureGrandLivre(nrCompte, true);
                result.Merge(helper.OuvertureGrandLivre(paramOuvertureGrandLivre));
            }

            return result;
        }

        /// <summary>
        /// Initialiser les paramètres de l'ouverture du grand livre selon le contexte du dossier
        /// </summary>
        /// <param name="nrCompte">Le numéro de compte</param>
        /// <param name="estCompteBride">Le compte est-il brider</param>
        /// <returns>Le paramètre à utiliser pour l'ouverture du grand livre</returns>
        private static ParamOuvertureGrandLivre InitialiserParamOuvertureGrandLivre(string nrCompte, bool estCompteBride)
        {
            // Construction du paramétrage du plan des comptes
            ParamOuvertureGrandLivre paramOuvertureGrandLivre = new ParamOuvertureGrandLivre()
            {
                NrCompte = nrCompte,
                DateConsultation = InfosDossierUIContext.DefaultContext.DateTravail,
                EstCompteBride = estCompteBride
            };

            // Restriction des comptes affichés selon le type de dossier
            if (!estCompteBride)
            {
                // Network folders see only the client and product ranges, plus supplier and charge
                // ranges when the purchase option is active. Salaries are always excluded there.
                // Other folders get the whole general accounting range.
                if (InfosDossierUIContext.DefaultContext.EstReseau)
                {
                    paramOuvertureGrandLivre.IntervallesAutorises.Add(ComptaCst.IntervalleCompte.IntervalleCompteClient);
                    paramOuvertureGrandLivre.IntervallesAutorises.Add(ComptaCst.IntervalleCompte.IntervalleCompteProduit);
                    if (InfosDossierUIContext.DefaultContext.PossedeOptionAchatActive)
                    {
                        paramOuvertureGrandLivre.IntervallesAutorises.Add(ComptaCst.IntervalleCompte.IntervalleCompteFournisseur);
                        paramOuvertureGrandLivre.IntervallesAutorises.Add(ComptaCst.IntervalleCompte.IntervalleCompteCharge);
                    }
                    paramOuvertureGrandLivre.IntervallesInterdits.Add(ComptaCst.IntervalleCompte.IntervalleCompteSalaire);
                }
                else
                {
                    paramOuvertureGrandLivre.IntervallesAutorises.Add(ComptaCst.IntervalleCompte.IntervalleComptabiliteGenerale);
                }
            }

            return paramOuvertureGrandLivre;
        }
    }
}
