/*
 * Static rules for dematerialised monthly returns (DRM). They pick the portal-specific
 * DematerialisationManager, turn movement details into BALAN and capsule return rows through an
 * IDematerialisationProvider, and check those rows. Most checks report problems instead of
 * throwing: they either append ErreurDematerialisation entries to a RapportErreurDematerialisation
 * (blocking unless the run is a parameter check) or return a BusinessResult. Rows are converted
 * first, then indexed by tag through TraitementsPostAjoutsMouvements, and the per-tag lists are
 * then netted by the dictionary checks. RenseignerCodeBaliseAideDRM chains conversion with a
 * regional and a national manager pass to tag printouts. The volume helpers choose between
 * effective and pure-alcohol volumes and scale by 100 for litres.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Registres;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Regroupe les régles pour la dématérialisation des DRM ainsi que les valeurs par défauts à renseigner
    /// </summary>
    public static class DematerialisationRules
    {
        #region Méthodes Publics

        #region Ressources

        /// <summary>
        /// Obtient la valeur du clef de la ressource
        /// </summary>
        /// <param name="ressourceId">
        /// Le code de la ressource
        /// </param>
        /// <returns>
        /// Le messsage associé
        /// </returns>
        public static string ObtenirRessourceRapportErreurDematerialisation(string ressourceId)
        {
            // The id is appended to the report-error resource prefix, so "Capsule" resolves the
            // key ComptaMat.Declarations.RapportErreurDematerialisation.Capsule. Several methods
            // below build the same full keys inline instead of calling this helper.
            return ApplicationResources.Instance.GetString( "ComptaMat.Declarations.RapportErreurDematerialisation." + ressourceId);
        }
        #endregion Ressources

        #region Controles

        /// <summary>
        /// Single-portal form of the list check below. It wraps portal and status into a
        /// one-element list and stores the negation of estPremiereDRMDemat as the third tuple item,
        /// because the list overload negates that item again. For example, true becomes false in
        /// the tuple and true again for the manager.
        /// </summary>
        public static BusinessResult ControlerListeVinAlcPourPourSpecificitePortail(ParametreCst.TypeDRMPortailDemat portail, ParametreCst.StatutDeclarantEnum statut, List<VinAlc> listeVinAlc, bool estPremiereDRMDemat)
        {
            return DematerialisationRules.ControlerListeVinAlcPourPourSpecificitePortail(new List<Tuple<ParametreCst.TypeDRMPortailDemat, ParametreCst.StatutDeclarantEnum, bool>>() { new Tuple<ParametreCst.TypeDRMPortailDemat, ParametreCst.StatutDeclarantEnum, bool>(portail, statut, !estPremiereDRMDemat) }, listeVinAlc);
        }

        /// <summary>
        /// Runs the manager-specific VinAlc check of each portal over the VinAlcs and merges every
        /// result into one BusinessResult. An empty portal list or VinAlc list gives a successful
        /// empty result. The first failing VinAlc stops the run for all remaining VinAlcs and
        /// portals, so later portals are never checked once one has failed.
        /// </summary>
        public static BusinessResult ControlerListeVinAlcPourPourSpecificitePortail(List<Tuple<ParametreCst.TypeDRMPortailDemat, ParametreCst.StatutDeclarantEnum, bool>> listeCouplePortailStatut, List<VinAlc> listeVinAlc)
        {
            // Both arguments are required; null is rejected with ArgumentNullException before any
            // manager is built.
            if (listeCouplePortailStatut == null)
            {
                throw new ArgumentNullException("listeCouplePortailStatut");
            }
            if (listeVinAlc == null)
            {
                throw new ArgumentNullException("listeVinAlc");
            }

            BusinessResult brControle = new BusinessResult();

            foreach (Tuple<ParametreCst.TypeDRMPortailDemat, ParametreCst.StatutDeclarantEnum, bool> Couple in listeCouplePortailStatut)
            {
                // Portals set to None have no dematerialisation and are skipped entirely; every
                // other value is given to InstancierDRMDematManager.
                if (Couple.Item1 != ParametreCst.TypeDRMPortailDemat.None)
                {
                    // The tuple's third item says whether a dematerialised return was already
                    // sent (DonnerCouplePortalStatutDeclarant), so the manager receives its negation.
                    bool estPremiereDRMDemat = !Couple.Item3;
                    // A fresh manager is built per tuple, so two entities on the same portal with
                    // a different declarant status or first-return flag get separately configured
                    // managers.
                    DematerialisationManager dematManagerDRM = InstancierDRMDematManager(Couple.Item1, Couple.Item2, estPremiereDRMDemat);
                    foreach (VinAlc vinAlc in listeVinAlc)
                    {
                        // Merging keeps earlier successes and warnings. The success state checked
                        // below reflects all VinAlcs seen so far, not only the current one.
                        brControle.Merge(dematManagerDRM.ControlerVinAlcPourPourSpecificitePortail(vinAlc));
                        // Si le contrôle devienne non bloquant la boucle ne doit pas s'arrêter si des erreurs sont détectées.
                        // On doit contrôler tous les VINALCs.
                        if (!brControle.IsSuccess)
                        {
                            break;
                        }
                    }
                    // This second test carries the inner break outward, so no further portal is
                    // checked after a failure.
                    if (!brControle.IsSuccess)
                    {
                        break;
                    }
                }
            }

            // Successful only when every VinAlc passed for every non-None portal that was reached.
            return brControle;
        }
        #endregion Controles

        #region Instanciations

        /// <summary>
        /// La methode renvoi le DematerialisationManager en rapport avec le type du portail
        /// </summary>
        /// <param name="portailDematDRM">Type de portail de dematerialisation</param>
        /// <returns>L'instance du DematerialisationManager</returns>
        public static DematerialisationManager InstancierDRMDematManager(ParametreCst.TypeDRMPortailDemat portailDematDRM, ParametreCst.StatutDeclarantEnum statutDeclarant, bool estPremiereDRMDemat)
        {
            // Maps a portal code to its manager. Any portal that ExisteManagerPourPortail rejects,
            // such as None, gets null without an exception. The portal list there and the cases
            // here must stay in step, because a code added only to that list falls to the default
            // branch and throws NotImplementedException.
            DematerialisationManager dematManagerDRM = null;

            // The guard is what makes null, rather than an exception, the answer for portals
            // without a manager.
            if (ExisteManagerPourPortail(portailDematDRM))
            {
                switch (portailDematDRM)
                {
                    //DRM@DED de la douane
                    case ParametreCst.TypeDRMPortailDemat.PRODO:
                        {
                            dematManagerDRM = new DematerialisationDouanesManager();
                            break;
                        }

                    // France Littoral Aquitaine dite BORDEAUX
                 
                    case ParametreCst.TypeDRMPortailDemat.BORDE:
                        {
                            dematManagerDRM = new DematerialisationBordeauxManager();
                            break;
                        }
                    // France Litoral Interloire
                    case ParametreCst.TypeDRMPortailDemat.LOIRE:
                        {
                            dematManagerDRM = new DematerialisationInterloireManager();
                            break;
                        }
                    // France Bourgogne
                    case ParametreCst.TypeDRMPortailDemat.BOURG:
                    // The two digital codes share the BOURG manager. They also share the Bourgogne
                    // form in DonnerFormDRMPourPortailDRMDemat, and EstPortailHelix returns true
                    // for the same three codes.
                    case ParametreCst.TypeDRMPortailDemat.DigitalDECOPE:
                    case ParametreCst.TypeDRMPortailDemat.DigitalDREM:
                        {
                            // Only this manager receives the declarant status and the first-return
                            // flag; every other manager here is built without them, so both
                            // arguments are ignored for other portals.
                            dematManagerDRM = new DematerialisationBourgogneManager(statutDeclarant, estPremiereDRMDemat);
                            break;
                        }

                    //Rhône Alpes, Midi Pyrénées, Languedoc Roussillon, Vallée du Rhone Provence
                    case ParametreCst.TypeDRMPortailDemat.RHOPR:
                        {
                            dematManagerDRM = new DematerialisationRhoneProvenceManager();
                            break;
                        }
                    // Alsace
                    case ParametreCst.TypeDRMPortailDemat.ALSAC:
                        {
                            dematManagerDRM = new DematerialisationAlsaceManager();
                            break;
                        }
                    //Languedoc Roussillon dite INTERSUD
                    case ParametreCst.TypeDRMPortailDemat.INSUD:
                        {
                            dematManagerDRM = new DematerialisationIntersudManager();
                            break;
                        }
                    // Sud Ouest Armagnac
                    case ParametreCst.TypeDRMPortailDemat.SUDOA:
                        {
                            dematManagerDRM = new DematerialisationSudOuestArmagnacManager();
                            break;

                        }

                    // Centre
                    case ParametreCst.TypeDRMPortailDemat.CENTR:
                        {
                            dematManagerDRM = new DematerialisationCentreManager();
                            break;

                        }
                    // Bergerac
                    case ParametreCst.TypeDRMPortailDemat.BERGE:
                        {
                            dematManagerDRM = new DematerialisationBergeracManager();
                            break;

                        }

                    // CVB dite BEAUJOLAIS
                    case ParametreCst.TypeDRMPortailDemat.BEAUJ:                      
                        {
                            dematManagerDRM = new DematerialisationBeaujolaisManager();
                            break;

                        }

                    // CielVit
                    case ParametreCst.TypeDRMPortailDemat.PROCV:
                    {
                        dematManagerDRM = new DematerialisationCielVitiManager();
                        break;
                    }

                    //Portail CIVC
                    case ParametreCst.TypeDRMPortailDemat.CHAMP:
                        {
                            dematManagerDRM = new DematerialisationChampagneManager();
                            break;
                        }

                    default:
                        {

                            // Reached only when ExisteManagerPourPortail accepts a portal that has
                            // no case in this switch.
                            throw new NotImplementedException("Erreur technique - Le manager de ce portail n'est pas codé.");
                        }

                }

            }

            // Null for portals outside the accepted list; callers that expect a manager must pass
            // a portal that ExisteManagerPourPortail accepts.
            return dematManagerDRM;
        }


        /// <summary>
        /// Permet de savoir si un manager existe pour tel ou tel portail
        /// </summary>
        /// <param name="portailDematDRM">Le portail concernée</param>
        /// <returns>True si un manager existe pour ce protail</returns>
        public static bool ExisteManagerPourPortail(ParametreCst.TypeDRMPortailDemat portailDematDRM)
        {
            // Fifteen portal codes have a manager. InstancierDRMDematManager uses this test as its
            // guard, so any code added here needs a matching case in that switch.
            return portailDematDRM == ParametreCst.TypeDRMPortailDemat.PRODO
                || portailDematDRM == ParametreCst.TypeDRMPortailDemat.BORDE
                || portailDematDRM == ParametreCst.TypeDRMPortailDemat.LOIRE
                || portailDematDRM == ParametreCst.TypeDRMPortailDemat.BOURG
                || portailDematDRM == ParametreCst.TypeDRMPortailDemat.DigitalDREM
                || portailDematDRM == ParametreCst.TypeDRMPortailDemat.DigitalDECOPE
                || portailDematDRM == ParametreCst.TypeDRMPortailDemat.RHOPR
                || portailDematDRM == ParametreCst.TypeDRMPortailDemat.ALSAC
                || portailDematDRM == ParametreCst.TypeDRMPortailDemat.INSUD
                || portailDematDRM == ParametreCst.TypeDRMPortailDemat.SUDOA
                || portailDematDRM == ParametreCst.TypeDRMPortailDemat.CENTR
                || portailDematDRM == ParametreCst.TypeDRMPortailDemat.BERGE
                || portailDematDRM == ParametreCst.TypeDRMPortailDemat.BEAUJ
                || portailDematDRM == ParametreCst.TypeDRMPortailDemat.CHAMP
                || portailDematDRM == ParametreCst.TypeDRMPortailDemat.PROCV;
        }
        #endregion Instantiations

        /// <summary>
        /// Détermine si le degré doit être saisie 
        /// </summary>
        /// <param name="libelleFiscalId">Le code de libellé fiscal.</param>
        /// <returns>true si le degré doit être saisie, false dans le cas contraire.</returns>
        public static bool EstLibelleFiscalDegreSaisissable(string libelleFiscalId)
        {
            // Si la libelle fiscal n'est pas renseigné, retour false
            if (string.IsNullOrEmpty(libelleFiscalId))
            {
                // A null or empty label never allows a degree, so DonnerDegreDemat then falls to
                // its fixed-degree or null branch.
                return false;
            }
            // ces libellés fiscaux n'autorisent pas la saisie du degré 
            if (string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.VTIGAOP, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.VTIGIGP, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.VTSANSIGAUTRES, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.VMIGAOP, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.VMIGIGP, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.VMSANSIGAUTRES, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.VDNVDLAOPSUP18, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.VDNVDLAOPINF18, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.AUTRES_PI_SUP_18, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.AUTRES_PI_SUP_18_HORS_CSS, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.AUTRES_PI_INF_18, StringComparison.OrdinalIgnoreCase)
                )
            {
                // Wines, naturally sweet or liqueur wines and intermediate products get false
                // here, as the final fallback would. Because this test runs first, a label placed
                // in both lists stays non-enterable.
                return false;
            }
            // Alcohols, beers, fermented drinks, premixes and overseas rums and spirits are the
            // only labels for which a degree is entered. Comparisons ignore case, so a lower-case
            // id matches as well.
            if (
                // Alcools
                string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_SUP_18, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_SUP_18_HORS_CSS, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_INF_18, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_INF_18_PREMIX, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.AUTRES_ALCOOLS_SUP_18, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.AUTRES_ALCOOLS_SUP_18_HORS_CSS, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.AUTRES_ALCOOLS_INF_18, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.AUTRES_ALCOOLS_INF_18_PREMIX, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.HYDROMELS_INF_8_5_PREMIX, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.HYDROMELS_INF_8_5_PREMIX_DOM, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.PETILLANTS_INF_8_5_PREMIX, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.PETILLANTS_INF_8_5_PREMIX_DOM, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.BOISSONS_FERMENTEES_AUTRES_PREMIX, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.AUTRES_PI_INF_18_PREMIX, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.BIERE_INF_2_8, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.BIERE_INF_2_8_PREMIX, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.BIERE_SUP_18_BRASSERIE_TAUX_NORMAL, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.BIERE_SUP_2_8_BRASSERIE_TAUX_NORMAL, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.BIERE_SUP_2_8_BRASSERIE_TAUX_NORMAL_PREMIX, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.BIERE_PETITE_BRASSERIE_SUP_18, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.BIERE_PETITE_BRASSERIE_SUP_2_8, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.BIERE_PETITE_BRASSERIE_SUP_2_8_PREMIX, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.BIERE_PETITE_BRASSERIE_SUP_2_8_PREMIX_DOM, StringComparison.OrdinalIgnoreCase)
                // spiritueux
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.RHUM_TRADITIONNEL_DOM_CONTINGENT_FISCAL, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.RHUM_TRADITIONNEL_DOM_HORS_CONTINGENT_FISCAL, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.RHUM_TIERS_ET_AUTRES, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.RHUM_GUADELOUPE, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.RHUM_MARTINIQUE, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.RHUM_GUYANE, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.RHUM_REUNION, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.SPIRITUEUX_GUADELOUPE_SUP_18, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.SPIRITUEUX_GUADELOUPE_INF_18, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.SPIRITUEUX_GUADELOUPE_INF_18_PREMIX, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.SPIRITUEUX_MARTINIQUE_SUP_18, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.SPIRITUEUX_MARTINIQUE_INF_18, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.SPIRITUEUX_MARTINIQUE_INF_18_PREMIX, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.SPIRITUEUX_GUYANE_SUP_18, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.SPIRITUEUX_GUYANE_INF_18, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.SPIRITUEUX_GUYANE_INF_18_PREMIX, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.SPIRITUEUX_REUNION_SUP_18, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.SPIRITUEUX_REUNION_INF_18, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.SPIRITUEUX_REUNION_INF_18_PREMIX, StringComparison.OrdinalIgnoreCase)
                )
            {
                return true;
            }

            // A label in neither list, for example VMSANSIGCEPAGE, is treated as having no
            // enterable degree.
            return false;
        }

        /// <summary>
        /// Récupère le degré dematérialiser si elle est applicable 
        /// </summary>
        /// <returns>Le degré applicable.</returns>
        public static double? DonnerDegreDemat(double degre, string libelleFiscalId, string typeContenant)
        {
            // There are three outcomes: the degree passed in, a fixed degree from
            // DematerialisationCst, or null meaning that no degree is declared for the row.
            if (DematerialisationRules.EstLibelleFiscalDegreSaisissable(libelleFiscalId))
            {
                // The container type is compared case-insensitively with the data value of
                // TypeContenant.Vrac; any other value, including null, counts as not bulk.
                bool estContenantEnVrac = string.Equals(typeContenant, EnumHelper.GetDataValue<ParametreCst.TypeContenant>(ParametreCst.TypeContenant.Vrac), StringComparison.OrdinalIgnoreCase);
                // En vrac, le degré n'est repris que hors matières premières
                if (estContenantEnVrac)
                {
                    // In bulk, the label is first mapped to its raw-material label. When the
                    // helper classifies that as raw material, no degree is returned, so a spirit
                    // sold packaged gets its degree while the same spirit in bulk as raw material
                    // gets null.
                    if (!VinAlcRules.EstLibelleFiscalMatierePremiere(VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(libelleFiscalId)))
                    {
                        return degre;
                    }
                }
                else//sinon la déclaration prend en compte le degré
                {
                    return degre;
                }
            }
            else
            {
                // Among non-enterable labels, only the intermediate-product groups get a degree.
                // The over-18 pair gets DegreVDNSup18 and the under-18 pair gets DegreVDNInf18,
                // and the degre argument is ignored for both.
                if (string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.VDNVDLAOPSUP18, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.AUTRES_PI_SUP_18, StringComparison.OrdinalIgnoreCase))
                {
                    return DematerialisationCst.DegreFixe.DegreVDNSup18;
                }
                if (string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.VDNVDLAOPINF18, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(libelleFiscalId, VinAlcLibelleFiscauxCst.AUTRES_PI_INF_18, StringComparison.OrdinalIgnoreCase))
                {
                    return DematerialisationCst.DegreFixe.DegreVDNInf18;
                }
            }

            // Reached for other wine labels, for bulk raw materials, and for null or empty labels.
            return null;
        }
        /// <summary>
        /// Renseigne le libellé CiEL sur les itération contrats à partir du dictionnaire fourni par l'AIS des libellés CiELs associés aux MvcComptaMatDetailId.
        /// </summary>
        /// <param name="listeIterationContrat">La liste des itérations sur lequelles renseigner les libellés CiEL.</param>
        /// <param name="dictionnaireLibelleCielParMvtComptaId">Le dictionnaire assocaint les libellés CiELs aux MvstComptaMatDetailId.</param>
        internal static void RenseignerLibelleCielSurContratAchat(List<DRMBalanceIterationCONTRAT> listeIterationContrat, Dictionary<Guid, string> dictionnaireLibelleCielParMvtComptaId)
        {
            // Each contract iteration is looked up by its MvtComptaMatDetailId. An iteration
            // without an id, or with no entry in the dictionary, keeps the LibelleCiel it already
            // had, because the assignment only happens on a hit.
            string libelleCiel;
            foreach (DRMBalanceIterationCONTRAT iterationContrat in listeIterationContrat)
            {
                libelleCiel = string.Empty;
                if (!GuidHelper.IsNullOrEmpty(iterationContrat.MvtComptaMatDetailId))
                {
                    //Si le libellé est introuvable dans le directory on n'affecte pas le libellé de l'itération.
                    if (dictionnaireLibelleCielParMvtComptaId.TryGetValue(iterationContrat.MvtComptaMatDetailId.Value, out libelleCiel))
                    {
                        iterationContrat.LibelleCiel = libelleCiel;
                    }
                }
            }

        }

        /// <summary>
        /// Case-insensitive comparison of Sens with the data value of MvtComptaMatSens.Sortie. A
        /// null or unrecognised Sens makes both this method and EstEntree return false.
        /// </summary>
        public static bool EstSortie(DRMBalanceIterationBALAN iterationBALAN)
        {
            Requires.NotNull(iterationBALAN, "iterationBALAN");
            return string.Compare(iterationBALAN.Sens, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatSens>(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Mirror of EstSortie for the entry data value; the two can never both be true for the
        /// same row.
        /// </summary>
        public static bool EstEntree(DRMBalanceIterationBALAN iterationBALAN)
        {
            Requires.NotNull(iterationBALAN, "iterationBALAN");
            return string.Compare(iterationBALAN.Sens, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatSens>(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Méthode statique pour la mise à jour du stock début / fin d'une balance, service également dans proriété du stock des vins
        /// </summary>
        public static decimal MettreAJourStockFin(DRMBalanceIterationBALAN iteration, decimal stockFin, VinAlc vinAlc)
        {
            // Adds or subtracts the volume computed by DonnerVolumeEntree or DonnerVolumeSortie,
            // so harvest rows follow the bulk raw-material rule there and need a non-null vinAlc.
            Requires.NotNull(iteration, "iteration");

            // Le calcul est différent suivant le type edu conteneur et son libellé fiscal
            if (string.Compare(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase) == 0
                && iteration.NatureLigne != DeclarationCst.NatureLigneDRMBalance.SousTotal && iteration.NatureLigne != DeclarationCst.NatureLigneDRMBalance.Total)
            {
                // Subtotal and total rows are excluded because they repeat detail volumes already
                // counted. For example, a stock of 100 with an exit row of 30 and a total row of
                // 30 gives 70, not 40.
                stockFin -= DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc);
            }
            else if (string.Compare(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase) == 0
                && iteration.NatureLigne != DeclarationCst.NatureLigneDRMBalance.SousTotal && iteration.NatureLigne != DeclarationCst.NatureLigneDRMBalance.Total)
            {
                stockFin += DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
            }
            // Rows whose Sens is neither entry nor exit leave the stock unchanged.
            return stockFin;
        }

        /// <summary>
        /// La méthode doit on générer un fichier de DRM dématérialisée.
        /// Cela ne doit etre renvoyé que pour les DRM finalisé ou cloturé et donc, pas la provisoire / pro forma
        /// </summary>
        public static bool DoitGenererFichier(bool estDRMDefinitive)
        {
            // The flag is returned unchanged: callers pass false for a provisional or pro-forma
            // return, which then gets no file.
            return estDRMDefinitive;
        }

        /// <summary>
        /// Realise les traitements post ajouts des lignes de mouvements.
        /// </summary>
        /// <param name="dicBalisesIterationBALAN">Le dictionnaire des balises et des mouvements associés.</param>
        /// <param name="iterationBALAN">L'itération Balan à controler.</param>
        /// <param name="rapportErreur">Le dictionnaire des erreurs pour un CodeINAO donné.</param>
        /// <param name="estControleParametres">Indique si contrôle des paramètres.</param>
        /// <remarks>Ne retourne rien, les erreurs sont gérées via le passage par référence des paramètres.</remarks>
        public static void TraitementsPostAjoutsMouvements(Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterationBALAN, DRMBalanceIterationBALAN iterationBALAN, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            //alimentation de la liste des balises traitées
            DematerialisationRules.AlimenterDictionnaireBaliseIterations(dicBalisesIterationBALAN, iterationBALAN);
            // Vérification que la balise existe
            DematerialisationRules.ControlerCodeBaliseInconnu(iterationBALAN, rapportErreur, estControleParametres);
            // Controle Observation
            DematerialisationRules.ControlerObservations(iterationBALAN, rapportErreur, estControleParametres);

        }

        /// <summary>
        /// Called from TraitementsPostAjoutsMouvements after the row has been indexed and checked
        /// for an unknown tag. Each tag in the list needs a non-blank observation. The replacement
        /// tags of the customs and BORDE families need one only when AvecCompensation is set; since
        /// &amp;&amp; binds tighter than ||, each of those clauses stands apart from its
        /// neighbours. One error is added per failing row, blocking unless the run is a parameter
        /// check.
        /// </summary>
        private static void ControlerObservations(DRMBalanceIterationBALAN iterationBALAN, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            // L'observation est obligatoire si le mouvement est un mouvement divers (balise 167)
            // ou si le mouvement est une sortie pour changement de régime d’imposition (balise 48)
            // ainsi que pour d'autres balises listées ci-dessous

            //Mouvement Divers
            if (iterationBALAN.CodeBalise == CodeBaliseEnum.InterLoire_Manquants
                || iterationBALAN.CodeBalise == CodeBaliseEnum.InterLoire_ExcedentsInventaire
                || iterationBALAN.CodeBalise == CodeBaliseEnum.InterLoire_Replacement
                || iterationBALAN.CodeBalise == CodeBaliseEnum.InterLoire_ReplacementAcquitte
                || iterationBALAN.CodeBalise == CodeBaliseEnum.InterLoire_Reintegration_Vrac
                || iterationBALAN.CodeBalise == CodeBaliseEnum.InterLoireBis_Excedents
                || iterationBALAN.CodeBalise == CodeBaliseEnum.InterLoireBis_Destruction
                || iterationBALAN.CodeBalise == CodeBaliseEnum.InterLoireBis_Replacement
                || iterationBALAN.CodeBalise == CodeBaliseEnum.RhoneProvence_Excedents
                || iterationBALAN.CodeBalise == CodeBaliseEnum.RhoneProvence_Pertes
                || iterationBALAN.CodeBalise == CodeBaliseEnum.RhoneProvence_Replacement
                || iterationBALAN.CodeBalise == CodeBaliseEnum.Alsace_Replacement
                || iterationBALAN.CodeBalise == CodeBaliseEnum.Alsace_Excedent
                || iterationBALAN.CodeBalise == CodeBaliseEnum.Alsace_Pertes
                || iterationBALAN.CodeBalise == CodeBaliseEnum.Alsace_AutresEntrees
                || iterationBALAN.CodeBalise == CodeBaliseEnum.Alsace_AutresSorties
                || iterationBALAN.CodeBalise == CodeBaliseEnum.InterSud_Excedents
                || iterationBALAN.CodeBalise == CodeBaliseEnum.InterSud_Pertes
                || iterationBALAN.CodeBalise == CodeBaliseEnum.InterSud_Replacement
                || iterationBALAN.CodeBalise == CodeBaliseEnum.SudOuestArmagnac_Excedents
                || iterationBALAN.CodeBalise == CodeBaliseEnum.SudOuestArmagnac_Manquant
                || iterationBALAN.CodeBalise == CodeBaliseEnum.SudOuestArmagnac_Replacement
                || iterationBALAN.CodeBalise == CodeBaliseEnum.Centre_Excedents
                || iterationBALAN.CodeBalise == CodeBaliseEnum.Centre_Manquants
                || iterationBALAN.CodeBalise == CodeBaliseEnum.Centre_Replacement
                || iterationBALAN.CodeBalise == CodeBaliseEnum.Bergerac_Excedents
                || iterationBALAN.CodeBalise == CodeBaliseEnum.Bergerac_Manquants
                || iterationBALAN.CodeBalise == CodeBaliseEnum.Bergerac_Replacement
                || iterationBALAN.CodeBalise == CodeBaliseEnum.Beaujolais_Replacement
                || iterationBALAN.CodeBalise == CodeBaliseEnum.Beaujolais_Excedents
                || iterationBALAN.CodeBalise == CodeBaliseEnum.Beaujolais_Manquants
                || iterationBALAN.CodeBalise == CodeBaliseEnum.Beaujolais_ExcedentsDroitsAcquittes
                || iterationBALAN.CodeBalise == CodeBaliseEnum.Beaujolais_ManquantsDroitsAcquittes
                || iterationBALAN.AvecCompensation && (iterationBALAN.CodeBalise == CodeBaliseEnum.Douanes_ReplacementSuspensionDroitsAcquittes || iterationBALAN.CodeBalise == CodeBaliseEnum.Douanes_ReplacementSuspensionDroitsSuspendus)
                || iterationBALAN.CodeBalise == CodeBaliseEnum.Douanes_AutresEntreesDroitsAcquittes || iterationBALAN.CodeBalise == CodeBaliseEnum.Douanes_AutresEntreesDroitsSuspendus
                || iterationBALAN.CodeBalise == CodeBaliseEnum.Douanes_AutresSortiesDroitsAcquittes || iterationBALAN.CodeBalise == CodeBaliseEnum.Douanes_AutresSortiesDroitsSuspendus
                || iterationBALAN.AvecCompensation && (iterationBALAN.CodeBalise == CodeBaliseEnum.Bordeaux_ReplacementDroitsSuspendus || iterationBALAN.CodeBalise == CodeBaliseEnum.Bordeaux_ReplacementDroitsAcquittes)
                || iterationBALAN.CodeBalise == CodeBaliseEnum.Bordeaux_AutresEntreesDroitsAcquittes || iterationBALAN.CodeBalise == CodeBaliseEnum.Bordeaux_AutresSortiesDroitsAcquittes
                || iterationBALAN.CodeBalise == CodeBaliseEnum.Bordeaux_AutresEntreesDroitsSuspendus || iterationBALAN.CodeBalise == CodeBaliseEnum.Bordeaux_AutresSortiesDroitsSuspendus
                )
            {
                // Only rows with a missing observation go on to the exemption test and the error
                // below.
                if (StringHelperGc.IsNullOrEmptyWithTrim(iterationBALAN.Observations))
                {
                    // Pour la balise 48, certaines natures de mouvement ne requièrent pas d'observation
                    if (iterationBALAN.CodeBalise != CodeBaliseEnum.Bordeaux_AutresSortiesDroitsSuspendus
                        || (!string.Equals(iterationBALAN.NatureMvt, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.ChangementRegimeImposition), StringComparison.Ordinal)
                            && !string.Equals(iterationBALAN.NatureMvt, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.Vente), StringComparison.Ordinal)
                            && !string.Equals(iterationBALAN.NatureMvt, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.VenteDirecte), StringComparison.Ordinal)))
                    {
                        // For Bordeaux_AutresSortiesDroitsSuspendus, the natures
                        // ChangementRegimeImposition, Vente and VenteDirecte are exempt, matched
                        // case-sensitively. Every other listed tag, and this tag with any other
                        // nature, gets the error.
                        CompleterRapportErreurDepuisIterationBALAN(iterationBALAN,
                            rapportErreur,
                            ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.BaliseObservationObligatoire"),
                            !estControleParametres
                        );
                    }
                }
            }
        }

        /// <summary>
        /// A row whose tag resolved to Inconnu is reported as not carried onto the return. Volume,
        /// article and reference come from CompleterRapportErreurDepuisIterationBALAN.
        /// </summary>
        private static void ControlerCodeBaliseInconnu(DRMBalanceIterationBALAN iterationBALAN, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            if (iterationBALAN.CodeBalise == CodeBaliseEnum.Inconnu)
            {
                CompleterRapportErreurDepuisIterationBALAN(iterationBALAN,
                    rapportErreur,
                    ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.MouvementNonReprisSurDRM"),
                    !estControleParametres
                );
            }
        }

        /// <summary>
        /// Groups rows by tag so that ControlerVolumesNegatifs can net them per tag. Rows with a
        /// null tag, the root lines, are left out. Inconnu rows are kept here, unlike in the
        /// capsule variant, which leaves Inconnu out.
        /// </summary>
        private static void AlimenterDictionnaireBaliseIterations(Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterationBALAN, DRMBalanceIterationBALAN iterationBALAN)
        {
            // This list is only used when the tag is new; for a known tag the existing list
            // receives the row instead.
            List<DRMBalanceIterationBALAN> iterationsBALAN = new List<DRMBalanceIterationBALAN>();
            // Ignorer les lignes de mouvement racine
            if (iterationBALAN.CodeBalise == null)
            {
                return;
            }
            if (dicBalisesIterationBALAN.ContainsKey(iterationBALAN.CodeBalise))
            {
                iterationsBALAN = dicBalisesIterationBALAN[iterationBALAN.CodeBalise];
            }
            else
            {
                dicBalisesIterationBALAN.Add(iterationBALAN.CodeBalise, iterationsBALAN);
            }
            // Rows are appended in call order, so each tag's list keeps the order in which the
            // movements were added.
            iterationsBALAN.Add(iterationBALAN);
        }



        #region Capsules

        /// <summary>
        /// Realise les traitements post ajouts des lignes de mouvements.
        /// </summary>
        /// <param name="dicBalisesIterationCAPSUDemat">Le dictionnaire des balises et des mouvements associés.</param>
        /// <param name="iterationCAPSUDemat">L'itération capsule à controler.</param>
        /// <param name="rapportErreur">Le dictionnaire des erreurs pour un CodeINAO donné.</param>
        /// <param name="estControleParametres">Indique si contrôle des paramètres.</param>
        /// <remarks>Ne retourne rien, les erreurs sont gérées via le passage par référence des paramètres.</remarks>
        public static void TraitementsPostAjoutsMouvements(Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationCAPSUDemat>> dicBalisesIterationCAPSUDemat, DRMBalanceIterationCAPSUDemat iterationCAPSUDemat, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            //alimentation de la liste des balises traitées
            DematerialisationRules.AlimenterDictionnaireBaliseIterations(dicBalisesIterationCAPSUDemat, iterationCAPSUDemat);
            // Vérification que la balise existe
            DematerialisationRules.ControlerCodeBaliseInconnu(iterationCAPSUDemat, rapportErreur, estControleParametres);
        }

        /// <summary>
        /// Capsule errors carry no article, date, reference or volume; only the generic capsule
        /// label and the data value of the sense identify the row.
        /// </summary>
        private static void ControlerCodeBaliseInconnu(DRMBalanceIterationCAPSUDemat iterationCAPSUDemat, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            if (iterationCAPSUDemat.CodeBalise == CodeBaliseEnum.Inconnu)
            {
                CompleterRapportErreur(rapportErreur,
                    !estControleParametres,
                    ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.Capsule"),
                    null,
                    string.Empty,
                    ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.MouvementNonReprisSurDRM"),
                    null,
                    EnumHelper.GetDataValue(iterationCAPSUDemat.Sens));
            }
        }

        /// <summary>
        /// Capsule rows with an Inconnu tag are not indexed, so they are never part of the quantity
        /// netting in ControlerQteCapsuleNegatives.
        /// </summary>
        private static void AlimenterDictionnaireBaliseIterations(Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationCAPSUDemat>> dicBalisesIterations, DRMBalanceIterationCAPSUDemat iteration)
        {
            List<DRMBalanceIterationCAPSUDemat> iterationsBALAN = new List<DRMBalanceIterationCAPSUDemat>();
            // Ignorer les lignes dont la balise est inconnue
            if (iteration.CodeBalise == CodeBaliseEnum.Inconnu)
            {
                return;
            }
            if (dicBalisesIterations.ContainsKey(iteration.CodeBalise))
            {
                iterationsBALAN = dicBalisesIterations[iteration.CodeBalise];
            }
            else
            {
                dicBalisesIterations.Add(iteration.CodeBalise, iterationsBALAN);
            }
            iterationsBALAN.Add(iteration);
        }
        #endregion
        /// <summary>
        /// Réalise les traitements spécifiques de la dématérialisation pour les produits déjà associés au code INAO.
        /// </summary>
        /// <param name="iterationBalan">L'itération du mouvement sur lequel réaliser le traitement spécifique de la dématérialisation.</param>
        public static void RenseignerLibellePersonnalise(DRMBalanceIterationBALAN iterationBalan)
        {
            // Appends the dematerialised degree to LibelleCIEL only when DegreDemat has a value.
            // Rows whose degree DonnerDegreDemat left null keep their label. A second call on the
            // same row appends the degree again.
            Requires.NotNull(iterationBalan, "iterationBalan");
            if (iterationBalan.DegreDemat.HasValue)
            {
                iterationBalan.LibelleCIEL = ConcatenerLibelleCielEtDegre(iterationBalan.LibelleCIEL, iterationBalan.DegreDemat.Value);
            }
        }

        /// <summary>
        /// The degree is formatted with the current culture, so 40.5 gives "Rhum 40,5°" under a
        /// French culture and "Rhum 40.5°" under the invariant one. A null label yields " 40.5°",
        /// with a leading space.
        /// </summary>
        public static string ConcatenerLibelleCielEtDegre(string libelleCiel, double degre)
        {
            return libelleCiel + " " + Convert.ToString(degre, CultureInfo.CurrentCulture) + "°";
        }

        public static string CompleterObservations(string observationACompleter, string observationAAjouter)
        {
            // Appends the new text after a "-" unless it is blank or already contained. For
            // example, "Perte" plus "Casse" gives "Perte-Casse", and adding "Casse" again leaves
            // the text unchanged. Containment is a case-sensitive substring test, so "Cas" is not
            // added to "Casse".
            if (!string.IsNullOrWhiteSpace(observationAAjouter))
            {
                // Initialiser le contenu de l'observations avec l'existant
                if (string.IsNullOrWhiteSpace(observationACompleter) || !observationACompleter.Contains(observationAAjouter))
                {
                    if (string.IsNullOrWhiteSpace(observationACompleter))
                    {
                        // An existing value made only of whitespace is dropped rather than kept in
                        // front of the new text.
                        observationACompleter = string.Empty;
                    }
                    else
                    {
                        observationACompleter += "-";
                    }
                    observationACompleter += observationAAjouter;
                }
            }

            // Si il y a du contenu on borne à la taille autorisée pour les observations : 250 caractéres
            if (observationACompleter != null && observationACompleter.Length > DematerialisationRules.ObservationLgMaxCiel)
            {
                // Truncation applies even when nothing was added: any value longer than
                // ObservationLgMaxCiel (250) is cut to its first 250 characters, and null stays
                // null.
                observationACompleter = observationACompleter.Substring(0, DematerialisationRules.ObservationLgMaxCiel);
            }

            return observationACompleter;
        }

        #region Controles

        /// <summary>
        /// Works on one tag's rows as built by AlimenterDictionnaireBaliseIterations. Entry and
        /// exit totals are kept apart, and negative rows are reported only when their direction's
        /// total is below zero. For example, entries +10 and -4 total 6 and raise no error, while
        /// +2 and -5 total -3 and report only the -5 row.
        /// </summary>
        public static void ControlerVolumesNegatifs(RapportErreurDematerialisation rapportErreur, KeyValuePair<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> element, bool estControleParametres)
        {
            decimal volumeEntreeTotal = 0, volumeSortieTotal = 0;
            // Collects the rows whose entry or exit volume is negative; only they can be reported,
            // never the positive rows of the same tag.
            List<DRMBalanceIterationBALAN> iterationsEntreePositives = new List<DRMBalanceIterationBALAN>();
            List<DRMBalanceIterationBALAN> iterationsSortiePositives = new List<DRMBalanceIterationBALAN>();
            foreach (DRMBalanceIterationBALAN iterationBALAN in element.Value)
            {
                volumeEntreeTotal += iterationBALAN.VolEffEntree;
                volumeSortieTotal += iterationBALAN.VolEffSortie;
                if (iterationBALAN.VolEffEntree < 0)
                {
                    iterationsEntreePositives.Add(iterationBALAN);
                }
                if (iterationBALAN.VolEffSortie < 0)
                {
                    iterationsSortiePositives.Add(iterationBALAN);
                }
            }
            // A negative row is tolerated as long as the tag's entries net to zero or more.
            if (volumeEntreeTotal < 0)
            {
                foreach (DRMBalanceIterationBALAN iterationEntreePositive in iterationsEntreePositives)
                {
                    CompleterRapportErreurDepuisIterationBALAN(iterationEntreePositive,
                                rapportErreur,
                                ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.MouvementsNegatifsInterdits"),
                                !estControleParametres);
                }
            }

            if (volumeSortieTotal < 0)
            {
                foreach (DRMBalanceIterationBALAN iterationSortiePositive in iterationsSortiePositives)
                {
                    CompleterRapportErreurDepuisIterationBALAN(iterationSortiePositive,
                                rapportErreur,
                                ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.MouvementsNegatifsInterdits"),
                                !estControleParametres);
                }
            }
        }


        #region Capsules

        /// <summary>
        /// Same netting rule as ControlerVolumesNegatifs, but for capsule counts, with the
        /// direction taken from the Sens enum. Rows of any other sense are ignored in both the
        /// totals and the lists.
        /// </summary>
        public static void ControlerQteCapsuleNegatives(RapportErreurDematerialisation rapportErreur, KeyValuePair<CodeBaliseEnum?, List<DRMBalanceIterationCAPSUDemat>> element, string libelleCapsule, bool estControleParametres)
        {
            decimal volumeEntreeTotal = 0, volumeSortieTotal = 0;
            List<DRMBalanceIterationCAPSUDemat> iterationsEntreePositives = new List<DRMBalanceIterationCAPSUDemat>();
            List<DRMBalanceIterationCAPSUDemat> iterationsSortiePositives = new List<DRMBalanceIterationCAPSUDemat>();
            foreach (DRMBalanceIterationCAPSUDemat iterationCAPSUDemat in element.Value)
            {
                if (iterationCAPSUDemat.Sens == ParametreCst.MvtComptaMatSens.Entree)
                {
                    volumeEntreeTotal += iterationCAPSUDemat.Quantite;
                }
                else if (iterationCAPSUDemat.Sens == ParametreCst.MvtComptaMatSens.Sortie)
                {
                    volumeSortieTotal += iterationCAPSUDemat.Quantite;
                }
                if (iterationCAPSUDemat.Sens == ParametreCst.MvtComptaMatSens.Entree && iterationCAPSUDemat.Quantite < 0)
                {
                    iterationsEntreePositives.Add(iterationCAPSUDemat);
                }
                else if (iterationCAPSUDemat.Sens == ParametreCst.MvtComptaMatSens.Sortie && iterationCAPSUDemat.Quantite < 0)
                {
                    iterationsSortiePositives.Add(iterationCAPSUDemat);
                }
            }
            if (volumeEntreeTotal < 0)
            {
                foreach (DRMBalanceIterationCAPSUDemat iterationCAPSUDemat in iterationsEntreePositives)
                {
                    // The error uses libelleCapsule when it is not blank, otherwise the generic
                    // capsule resource; no article code, date or volume is recorded.
                    DematerialisationRules.CompleterRapportErreur(rapportErreur,
                                !estControleParametres,
                                !string.IsNullOrWhiteSpace(libelleCapsule) ? libelleCapsule : ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.Capsule"),
                                null,
                                string.Empty,
                                ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.MouvementsNegatifsInterdits"),
                                null,
                                EnumHelper.GetDataValue(iterationCAPSUDemat.Sens));
                }
            }

            if (volumeSortieTotal < 0)
            {
                foreach (DRMBalanceIterationCAPSUDemat iterationCAPSUDemat in iterationsSortiePositives)
                {
                    DematerialisationRules.CompleterRapportErreur(rapportErreur,
                                !estControleParametres,
                                !string.IsNullOrWhiteSpace(libelleCapsule) ? libelleCapsule : ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.Capsule"),
                                null,
                                string.Empty,
                                ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.MouvementsNegatifsInterdits"),
                                null,
                                EnumHelper.GetDataValue(iterationCAPSUDemat.Sens));
                }
            }
        }

        /// <summary>
        /// Controle le dictionnaire de balises pour vérifier que les quantités de capsules ne sont pas négatives
        /// </summary>
        public static void ControlerDictionnaireBalisesIterationCAPSUDemat(Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationCAPSUDemat>> dicBalisesIterationCAPSUDemat, RapportErreurDematerialisation rapportErreur, string libelleCapsule, bool estControleParametres)
        {
            Requires.NotNull(dicBalisesIterationCAPSUDemat, "dicBalisesIterationCAPSUDemat");

            // The netting check runs once per tag, so negatives under one tag are never offset by
            // positives under another.
            foreach (KeyValuePair<CodeBaliseEnum?, List<DRMBalanceIterationCAPSUDemat>> dicBalises in dicBalisesIterationCAPSUDemat)
            {
                ControlerQteCapsuleNegatives(rapportErreur, dicBalises, libelleCapsule, estControleParametres);
            }
        }
        #endregion

        /// <summary>
        /// In parameter-check mode the number is not validated and the result is always successful.
        /// </summary>
        public static BusinessResult VerifierNumeroAccise(string numeroAccise, bool estControleParametres)
        {
            BusinessResult brControle = new BusinessResult();

            // The regular expression is built on each call from RegexVerificationNumeroAccise.
            Regex expRegulVerifNumeroAccise = new Regex(CommonCst.ExpressionsRegulieres.RegexVerificationNumeroAccise);
            if (!estControleParametres)
            {
                // A blank number, or one whose trimmed value fails the pattern, adds one
                // NumeroAcciseInvalide error; surrounding spaces alone never cause a failure.
                if (string.IsNullOrWhiteSpace(numeroAccise) || !expRegulVerifNumeroAccise.IsMatch(numeroAccise.Trim()))
                {
                    brControle.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.NumeroAcciseInvalide, BusinessErrorResComptaMat.DRMDematerialisee.NumeroAcciseInvalide);
                }
            }
            return brControle;
        }

        /// <summary>
        /// Same test as the excise number but always applied: there is no parameter-check bypass,
        /// and the value is trimmed before it is matched.
        /// </summary>
        public static BusinessResult VerifierNumeroCVI(string numeroCVI)
        {
            BusinessResult brControle = new BusinessResult();

            Regex expRegulVerifNumeroCVI = new Regex(CommonCst.ExpressionsRegulieres.RegexVerificationNumeroCVI);
            if (string.IsNullOrWhiteSpace(numeroCVI) || !expRegulVerifNumeroCVI.IsMatch(numeroCVI.Trim()))
            {
                brControle.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.NumeroCVIInvalide, BusinessErrorResComptaMat.DRMDematerialisee.NumeroCVIInvalide);
            }
            return brControle;
        }

        /// <summary>
        /// Only presence is checked; any non-blank SIRET passes, whatever its format or length.
        /// </summary>
        public static BusinessResult VerifierNumeroSIRET(string numeroSIRET)
        {
            BusinessResult brControle = new BusinessResult();

            if (string.IsNullOrWhiteSpace(numeroSIRET))
            {
                brControle.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.NumeroSIRETObligatoire, BusinessErrorResComptaMat.DRMDematerialisee.NumeroSIRETObligatoire);
            }
            return brControle;
        }

        /// <summary>
        /// Reports at most one error. A negative start stock is reported and the end stock is then
        /// not examined, so a start of -5 and an end of -3 give only the start error. Zero is
        /// valid. estBloquant is used as given, not inverted as estControleParametres is elsewhere.
        /// </summary>
        internal static bool ControlerStock(RapportErreurDematerialisation rapportErreur, DateTime dtFinDeclaration, decimal stockDebut, decimal stockFin, String codeArticle, bool estBloquant)
        {
            bool estStockValide = true;
            if (stockDebut < 0)
            {
                DematerialisationRules.CompleterRapportErreur(rapportErreur,
                    estBloquant,
                    codeArticle,
                    dtFinDeclaration,
                    ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.StockDebut"),
                    ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.StockDebutNegatif"),
                    stockDebut,
                    string.Empty);

                estStockValide = false;
            }
            else if (stockFin < 0)
            {

                DematerialisationRules.CompleterRapportErreur(rapportErreur,
                    estBloquant,
                    codeArticle,
                    dtFinDeclaration,
                    ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.StockFin"),
                    ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.StockFinNegatif"),
                    stockFin,
                    string.Empty);
                estStockValide = false;

            }
            // False whenever an error was added to the report.
            return estStockValide;

        }
        /// <summary>
        /// A blank title number adds one error, blocking unless the run is a parameter check. No
        /// volume or sense is recorded.
        /// </summary>
        internal static void ControlerTitreMouvement(string nrTitre, DateTime dtReference, string pieceReference, string codeArticle, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            if (string.IsNullOrWhiteSpace(nrTitre))
            {
                DematerialisationRules.CompleterRapportErreur(rapportErreur,
                    !estControleParametres,
                    codeArticle,
                    dtReference,
                    pieceReference,
                    DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("NumeroTitreMouvementObligatoire"),
                    null,
                    string.Empty);
            }
        }
        /// <summary>
        /// The title-list overload has no article, so an empty code is passed through.
        /// </summary>
        internal static void ControlerTitreMouvement(DRMListeTitreIterationTITREMVT iterationTitreMouvement, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            DematerialisationRules.ControlerTitreMouvement(iterationTitreMouvement.TitreNum, iterationTitreMouvement.DtReference, iterationTitreMouvement.PieceReference, string.Empty, rapportErreur, estControleParametres);
        }

        /// <summary>
        /// Each non-cleared row always gets a non-blocking "title not cleared" entry. When its
        /// title number is blank, a missing-number entry comes first, blocking unless the run is a
        /// parameter check. A row therefore yields one or two entries, neither with an article code
        /// or volume.
        /// </summary>
        internal static void ControlerReleverNonApurement(DRMBalanceIterationNAPUR iterationNAPUR, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            ErreurDematerialisation erreurRNA;
            if (string.IsNullOrWhiteSpace(iterationNAPUR.NrTitre))
            {
                erreurRNA = new ErreurDematerialisation
                {
                    Bloquant = !estControleParametres,
                    DateMouvement = iterationNAPUR.DtEnlev,
                    RaisonRejet = DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("NumeroTitreMouvementObligatoireNAPUR"),
                    Reference = iterationNAPUR.PieceReference
                };

                rapportErreur.Erreurs.Add(erreurRNA);
            }
            //message de titre mvt NON apuré - invariable - non bloquant

            erreurRNA = new ErreurDematerialisation
            {
                Bloquant = false,
                DateMouvement = iterationNAPUR.DtEnlev,
                RaisonRejet = DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("TitreMvtNonApure"),
                Reference = iterationNAPUR.PieceReference
            };

            rapportErreur.Erreurs.Add(erreurRNA);

        }

        /// <summary>
        /// Méthode en chargée de compléter le rapport d'erreur selon une ligne de mouvement en cours de traitement.
        /// </summary>
        /// <param name="iteration">Le mouvement ayant entrainé l'erreur.</param>
        /// <param name="rapportErreur">Le rapport d'erreur à compléter.</param>
        /// <param name="raisonRejet">Raison de l'erreur.</param>
        /// <param name="bloquant">Erreur bloquante ou non.</param>
        /// <remarks>Ne retourne rien, les erreurs sont gérées via le passage par référence des paramètres.</remarks>
        public static void CompleterRapportErreurDepuisIterationBALAN(
            DRMBalanceIterationBALAN iteration,
            RapportErreurDematerialisation rapportErreur,
            string raisonRejet,
            bool bloquant)
        {
            Requires.NotNull(iteration, "iteration");
            Requires.NotNull(rapportErreur, "rapportErreur");

            // Starts at 0 rather than null, so a row whose Sens is neither entry nor exit is
            // reported with volume 0.
            decimal? volume = 0;
            if (string.Compare(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase) == 0)
            {
                volume = iteration.VolEffEntree;
            }
            else if (string.Compare(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase) == 0)
            {
                volume = iteration.VolEffSortie;
            }
            if (rapportErreur.EstVolumeEnLitre)
            {
                // For a report in litres the volume is multiplied by 100, so 12.5 becomes 1250.
                volume *= 100;
            }

            string codeArticle = string.Empty;
            // The article code falls back from the product code to the derived product, then to an
            // empty string.
            if (!string.IsNullOrWhiteSpace(iteration.ProduitCode))
            {
                codeArticle = iteration.ProduitCode;
            }
            else if (!string.IsNullOrWhiteSpace(iteration.ProduitDerive))
            {
                codeArticle = iteration.ProduitDerive;
            }

            String referenceErreur;
            // Root rows are the stock lines created for STOCK natures, so they show the stock
            // reference text instead of a piece reference.
            if (iteration.NatureLigne == DeclarationCst.NatureLigneDRMBalance.Racine)
            {
                referenceErreur = ApplicationResources.Instance.GetString("ComptaMat.Declarations.Dematerialisation.ReferencePieceStock");
            }
            else
            {
                referenceErreur = iteration.ReferencePiece;
            }

            // Sens is passed as the row's raw string, the same value used to choose the volume
            // above.
            CompleterRapportErreur(rapportErreur, bloquant, codeArticle, iteration.Dt, referenceErreur, raisonRejet, volume, iteration.Sens);
        }

        public static void CompleterRapportErreurDepuisIterationCAPSU(
            DRMBalanceIterationCAPSUDemat iteration,
            RapportErreurDematerialisation rapportErreur,
            string raisonRejet,
            bool bloquant)
        {
            Requires.NotNull(iteration, "iteration");
            // The article code joins capsule type, colour and centilisation, the last formatted
            // with the current culture. For example, type T, colour C and centilisation 75 give "T
            // / C / 75".
            string codeArticle = iteration.TypeCapsule + " / " + iteration.Couleur + " / " + iteration.Centilisation.ToString(CultureInfo.CurrentCulture);

            String referenceErreur;
            ParametreCst.MvtComptaMatNature mvtComptaMatNature;
            // Stock lines use the literal "Stock". Other lines show the nature's enum resource
            // text when the id parses, otherwise the raw id.
            if (iteration.NatureLigne == DeclarationCst.NatureLigneItérationCAPSUDematEnum.Stock)
            {
                referenceErreur = "Stock";
            }
            else if (EnumHelper.Parse(iteration.NatureMvt, out mvtComptaMatNature))
            {
                referenceErreur = EnumHelper.GetResourceString(mvtComptaMatNature);
            }
            else
            {
                referenceErreur = iteration.NatureMvt;
            }
            // No date, volume or sense is recorded for capsule errors built here.
            CompleterRapportErreur(rapportErreur, bloquant, codeArticle, null, referenceErreur, raisonRejet, null, null);

        }

        public static void CompleterRapportErreur(
            RapportErreurDematerialisation rapportErreur,
            bool bloquant,
            string codeArticle,
            DateTime? dateMouvement,
            string reference,
            string raisonRejet,
            decimal? volume = null,
            string sens = null,
            string idRaisonRejet = null)
        {
            // Report entries of this class are added here, except in ControlerReleverNonApurement,
            // which adds them directly. Each call appends exactly one entry with no duplicate
            // check, so a row checked twice is reported twice.
            Requires.NotNull(rapportErreur, "rapportErreur");

            ErreurDematerialisation valeursErreurDematerialisation = new ErreurDematerialisation
            {
                Bloquant = bloquant,
                CodeArticle = codeArticle,
                DateMouvement = dateMouvement,
                RaisonRejet = raisonRejet,
                Reference = reference,
                Volume = volume,
                Sens = sens,
                IdRaisonRejet = idRaisonRejet,
            };
            rapportErreur.Erreurs.Add(valeursErreurDematerialisation);
        }
        #endregion

        /// <summary>
        /// Méthode en charge de la conversion d'une ligne de mouvement en chargeant les informations nécessaires
        /// en base de données via le Fournisseur d'accés aux données.
        /// </summary>
        /// <param name="aideDRMDemat">L'itération dématérialisé.</param>
        /// <param name="listeVinAlc">Liste des Vinalc actifs.</param>
        /// <param name="entrFisc">L'entreprise fiscale de l'itération.</param>
        /// <param name="dematProvider">Le fournisseur d'accés aux données.</param>
        /// <returns>
        /// Une instance de <see cref="BusinessResult{T}" /> de <see cref="DRMBalanceIterationBALAN" />
        /// contenant le résultat de l'opération.
        /// </returns>
        public static BusinessResult<DRMBalanceIterationBALAN> ConvertirAideDRMDematDetailEnDRMBalanceIteration(AideDRMDematDetail aideDRMDemat, List<VinAlc> listeVinAlc, EntrFisc entrFisc, IDematerialisationProvider dematProvider)
        {
            // Builds one BALAN row from a movement detail. entrFisc and dematProvider are
            // required, and listeVinAlc is searched later so it must not be null. Each provider
            // lookup is merged, and a failure returns at once with a partly filled Value, so
            // callers must check IsSuccess before using it.
            Requires.NotNull(aideDRMDemat, "aideDRMDemat");
            Requires.NotNull(entrFisc, "entrFisc");
            Requires.NotNull(dematProvider, "dematProvider");

            BusinessResult<DRMBalanceIterationBALAN> brDrmBalance = new BusinessResult<DRMBalanceIterationBALAN>();

            // All product-type flags start at CODE_NON; RenseignerValeurslieesVinAlc may switch
            // some of them through DRMRules.
            brDrmBalance.Value = new DRMBalanceIterationBALAN
            {
                TypeAlcool = CommonCst.CODE_NON,
                TypeBiereInf28 = CommonCst.CODE_NON,
                TypeBiereSup28 = CommonCst.CODE_NON,
                TypeCPHPetillant = CommonCst.CODE_NON,
                TypeProduitIntermediaire = CommonCst.CODE_NON,
                TypeRhumAntilles = CommonCst.CODE_NON,
                TypeVinDouxNaturel = CommonCst.CODE_NON,
            };
  

            // Commercial fields are copied only when the detail has a parent movement; otherwise
            // they keep their defaults.
            if (aideDRMDemat.MvtComptaMat != null)
            {
                brDrmBalance.Value.CPVente = aideDRMDemat.MvtComptaMat.CPVente;
                if (aideDRMDemat.MvtComptaMat.MontantDocument.HasValue)
                {
                    brDrmBalance.Value.MontantDocument = aideDRMDemat.MvtComptaMat.MontantDocument.Value;
                }
                brDrmBalance.Value.EstVenteDirecte = aideDRMDemat.MvtComptaMat.EstVenteDirecte;
                brDrmBalance.Value.RaisonSocialeTiersDoc = aideDRMDemat.MvtComptaMat.RaisonSocialeTiersDoc;
                brDrmBalance.Value.ReferenceDt = aideDRMDemat.MvtComptaMat.DtReference;
                brDrmBalance.Value.ReferencePiece = aideDRMDemat.MvtComptaMat.PieceReference;
                brDrmBalance.Value.SituationTVA = aideDRMDemat.MvtComptaMat.SituationTVA;
                brDrmBalance.Value.StatutMvtAcciseClient = aideDRMDemat.MvtComptaMat.StatutMvtAcciseClient;
                brDrmBalance.Value.AvecCompensation = aideDRMDemat.MvtComptaMat.AvecCompensation;
                brDrmBalance.Value.DateAcquittement = aideDRMDemat.MvtComptaMat.MoisPaiementTaxe;
            }

            brDrmBalance.Value.CVI = entrFisc.NrCVI;
            brDrmBalance.Value.Degre = aideDRMDemat.Degre;
            brDrmBalance.Value.DetentionDroit = aideDRMDemat.DetentionDroitId;
            if (aideDRMDemat.TitreMvtRegistre != null)
            {
                // Set to CODE_OUI only when the title's specific type equals
                // TitreFabricationAlcool, ignoring case; without a title the field is left at its
                // default.
                brDrmBalance.Value.Distillerie = !string.IsNullOrEmpty(aideDRMDemat.TitreMvtRegistre.TypeTitreMvtSpecifiqueId) && string.Equals(aideDRMDemat.TitreMvtRegistre.TypeTitreMvtSpecifiqueId, EnumHelper.GetDataValue<ParametreCst.TypeTitreMvtSpecifiqueEnum>(ParametreCst.TypeTitreMvtSpecifiqueEnum.TitreFabricationAlcool), StringComparison.OrdinalIgnoreCase) ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
            }
            brDrmBalance.Value.Dt = aideDRMDemat.Dt;
            brDrmBalance.Value.EtatFiscal = aideDRMDemat.EtatFiscalLogeId;
            brDrmBalance.Value.FinCampagne = aideDRMDemat.FinCampagne;
            //La valeur du millesime par celle du Millesime associé à la ligne detail dans Compta-Mat
            if (!GuidHelper.IsNullOrEmpty(aideDRMDemat.MillesimeId))
            {
                // The vintage is looked up by id and its code, not its id, is stored on the row.
                BusinessResult<Millesime> brMillesime = dematProvider.DonnerMillesime(aideDRMDemat.MillesimeId.Value);
                brDrmBalance.Merge(brMillesime);
                if (!brDrmBalance.IsSuccess)
                {
                    return brDrmBalance;
                }
                brDrmBalance.Value.Millesime = brMillesime.Value.Code;
            }

            if (aideDRMDemat.TitreMvtRegistre != null)
            {
                // The circulation mode depends on the title type and the fiscal state. Without a
                // title it keeps its default, which also affects TitreMvtEtCRD further down.
                brDrmBalance.Value.ModeCircu = ModeCircuRules.CalculModeCircu(aideDRMDemat.TitreMvtRegistre.TypeTitreMvtId, aideDRMDemat.EtatFiscalLogeId);
                //Modification du typeTitreMvtId de la balan : nb : ce champs est utilisé dans les jointures en REL 
                //effectué dans VerifierLocalisationsAprèsAjoutsMouvements.
                string typeTitreMvtIdMv = EnumHelper.GetDataValue<ParametreCst.ModeCirculation>(brDrmBalance.Value.ModeCircu);
                // The mode's data value is copied to the detail's TypeTitreMvtId only when some
                // TypeTitreMvtEnum member has the same data value; otherwise the detail keeps its
                // own value. The write goes to the input aideDRMDemat, not to the new row.
                foreach (var enumVal in Enum.GetValues(typeof(ParametreCst.TypeTitreMvtEnum)))
                {
                    if (string.Equals(EnumHelper.GetDataValue<ParametreCst.TypeTitreMvtEnum>((ParametreCst.TypeTitreMvtEnum)enumVal), typeTitreMvtIdMv, StringComparison.OrdinalIgnoreCase))
                    {
                        aideDRMDemat.TypeTitreMvtId = typeTitreMvtIdMv;
                        break;
                    }
                }
            }
            if (!GuidHelper.IsNullOrEmpty(aideDRMDemat.DRMId))
            {
                // The declaration month is read from the linked DRM only when the detail already
                // belongs to one.
                BusinessResult<DRM> brDRM = dematProvider.DonnerDRM(aideDRMDemat.DRMId.Value);
                brDrmBalance.Merge(brDRM);
                if (!brDrmBalance.IsSuccess)
                {
                    return brDrmBalance;
                }
                brDrmBalance.Value.MoisDRM = brDRM.Value.MoisDeclaration;
            }
            brDrmBalance.Value.MvtComptaMatDetailId = aideDRMDemat.Id;
            brDrmBalance.Value.MvtComptaMatId = aideDRMDemat.MvtComptaMatId;
            // A STOCK nature becomes a Racine row and every other nature a Facture row. Only
            // Facture rows are saved by AlimenterCodeBaliseASauver, and Racine rows get the stock
            // reference in error reports.
            if (string.Equals(aideDRMDemat.MvtComptaMatNatureId, ParametreCst.STOCK, StringComparison.OrdinalIgnoreCase))
            {
                brDrmBalance.Value.NatureLigne = DeclarationCst.NatureLigneDRMBalance.Racine;
            }
            else
            {
                brDrmBalance.Value.NatureLigne = DeclarationCst.NatureLigneDRMBalance.Facture;
            }
            brDrmBalance.Value.NatureMvt = aideDRMDemat.MvtComptaMatNatureId;
            brDrmBalance.Value.NrBordRetir = aideDRMDemat.NrBordRetiraison;
            brDrmBalance.Value.NrContratAchat = aideDRMDemat.NrContratAchat;
            brDrmBalance.Value.PaysTaxation = aideDRMDemat.PaysId;
            // The taxing country is stored as its raw id, and the EU flag is set only when that id
            // is present; otherwise PaysUE stays unset.
            if (!StringHelperGc.IsNullOrEmptyWithTrim(aideDRMDemat.PaysId))
            {
                BusinessResult<Pays> brPays = dematProvider.DonnerPaysOrigine(aideDRMDemat.PaysId);
                brDrmBalance.Merge(brPays);
                if (!brDrmBalance.IsSuccess)
                {
                    return brDrmBalance;
                }
                // EU membership is evaluated at the movement date, so a country's status on that
                // day decides the flag.
                if (PaysRules.EstPaysUE(brPays.Value, aideDRMDemat.Dt))
                {
                    brDrmBalance.Value.PaysUE = CommonCst.CODE_OUI;
                }
                else
                {
                    brDrmBalance.Value.PaysUE = CommonCst.CODE_NON;
                }
            }
            brDrmBalance.Value.PrixVente = aideDRMDemat.PrixVente;
            brDrmBalance.Value.ProduitCouleurCaps = aideDRMDemat.CouleurCapsuleId;
            brDrmBalance.Value.ProduitDerive = aideDRMDemat.ProduitDeriveId;
            if (!StringHelperGc.IsNullOrEmptyWithTrim(aideDRMDemat.ProduitDeriveId))
            {
                BusinessResult<ProduitDerive> brPdtDerive = dematProvider.DonnerProduitDerive(aideDRMDemat.ProduitDeriveId);
                brDrmBalance.Merge(brPdtDerive);
                if (!brDrmBalance.IsSuccess)
                {
                    return brDrmBalance;
                }
                brDrmBalance.Value.ProduitDeriveLib = brPdtDerive.Value.Libelle;
            }
            brDrmBalance.Value.ProduitId = aideDRMDemat.ProduitId;
            if (!GuidHelper.IsNullOrEmpty(aideDRMDemat.ProduitId))
            {
                // The label and the code come from two separate calls, and either failure returns
                // before the code is stored.
                BusinessResult<string> brCodeLibelle = dematProvider.DonnerProduitLibelle(aideDRMDemat.ProduitId.Value);
                brDrmBalance.Merge(brCodeLibelle);
                if (!brDrmBalance.IsSuccess)
                {
                    return brDrmBalance;
                }
                brDrmBalance.Value.ProduitLib = brCodeLibelle.Value;

                brCodeLibelle = dematProvider.DonnerProduitCode(aideDRMDemat.ProduitId.Value);
                brDrmBalance.Merge(brCodeLibelle);
                if (!brDrmBalance.IsSuccess)
                {
                    return brDrmBalance;
                }
                brDrmBalance.Value.ProduitCode = brCodeLibelle.Value;
            }

            brDrmBalance.Value.Quantite = aideDRMDemat.Quantite;
            brDrmBalance.Value.Centilisation = aideDRMDemat.Centilisation;
            brDrmBalance.Value.ReferencePieceAnnexe = aideDRMDemat.ReferencePieceAnnexe;
            if (aideDRMDemat.TitreMvtRegistre != null)
            {
                brDrmBalance.Value.RefTitre = aideDRMDemat.TitreMvtRegistre.NrTitreMvt;
            }
            // RegistreId is parsed from the detail's registry id into the registry enum.
            brDrmBalance.Value.RegistreId = EnumHelper.GetValueOfEnum<ParametreCst.Registre>(aideDRMDemat.RegistreId);
            if (aideDRMDemat.TitreMvtRegistre != null)
            {
                // The relocation flag comes from the title's specific type and is set only when a
                // title exists.
                brDrmBalance.Value.Relogement = !string.IsNullOrEmpty(aideDRMDemat.TitreMvtRegistre.TypeTitreMvtSpecifiqueId) 
                    && string.Equals(aideDRMDemat.TitreMvtRegistre.TypeTitreMvtSpecifiqueId, EnumHelper.GetDataValue<ParametreCst.TypeTitreMvtSpecifiqueEnum>(ParametreCst.TypeTitreMvtSpecifiqueEnum.Relogement), StringComparison.OrdinalIgnoreCase) 
                    ? CommonCst.CODE_OUI 
                    : CommonCst.CODE_NON;
            }
            // A relocation return forces CODE_OUI even when the title says otherwise or when there
            // is no title.
            if(aideDRMDemat.EstRetourRelogement)
            {
                brDrmBalance.Value.Relogement = CommonCst.CODE_OUI;
            }
            // A missing sense is recorded as Entree on the row. The volume split below still reads
            // the original id, so such a row gets only VolEffEntree and no pure-alcohol volume.
            brDrmBalance.Value.Sens = aideDRMDemat.MvtComptaMatSensId != null
                                          ? aideDRMDemat.MvtComptaMatSensId
                                          : EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree);
            if (aideDRMDemat.TitreMvtRegistre != null)
            {
                brDrmBalance.Value.TitreDt = aideDRMDemat.TitreMvtRegistre.DtEnlev;
            }
            // Must follow the ModeCircu and EtatFiscal assignments, because the value is derived
            // from both.
            brDrmBalance.Value.TitreMvtEtCRD = DRMRules.DonnerTitreMvtEtCRD(brDrmBalance.Value.ModeCircu, brDrmBalance.Value.EtatFiscal);
            if (aideDRMDemat.TypeCapsuleId != null)
            {
                brDrmBalance.Value.TypeCapsule = EnumHelper.GetValueOfEnum<ParametreCst.TypeCapsuleEnum>(aideDRMDemat.TypeCapsuleId);
            }
            brDrmBalance.Value.TypeMvtProduit = aideDRMDemat.TypeMvtId;
            brDrmBalance.Value.TypeContenant = aideDRMDemat.TypeContenantId;
            brDrmBalance.Value.TypeConditionnement = aideDRMDemat.TypeConditionnementId;
            brDrmBalance.Value.TypeCommercialisation = aideDRMDemat.TypeCommercialisation;
            brDrmBalance.Value.VinAlcId = aideDRMDemat.VinAlcId;
            brDrmBalance.Value.SortieTaxable = CommonCst.CODE_NON;
            // Runs after TypeMvtProduit is set because it reads that field to decide
            // SortieTaxable; its failures come back through brDrmBalance.
            RenseignerValeurslieesVinAlc(aideDRMDemat, listeVinAlc, dematProvider, brDrmBalance);
            if (!brDrmBalance.IsSuccess)
            {
                return brDrmBalance;
            }
            if (string.Equals(aideDRMDemat.MvtComptaMatSensId, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatSens>(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase))
            {
                // The pure-alcohol volume is degree times volume, so degree 12.5 and volume 10
                // give 125. DonnerVolumeEntree divides it by 100 for harvest bulk raw materials.
                brDrmBalance.Value.VolAPEntree = Convert.ToDecimal(aideDRMDemat.Degre, CultureInfo.InvariantCulture) * aideDRMDemat.Volume;
                brDrmBalance.Value.VolEffEntree = aideDRMDemat.Volume;
            }
            else if (string.Equals(aideDRMDemat.MvtComptaMatSensId, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatSens>(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase))
            {
                brDrmBalance.Value.VolAPSortie = Convert.ToDecimal(aideDRMDemat.Degre, CultureInfo.InvariantCulture) * aideDRMDemat.Volume;
                brDrmBalance.Value.VolEffSortie = aideDRMDemat.Volume;
            }
            // Si mvt de mise en oeuvre, intégretion des volumes effectifs en entrée
            else
            {
                // Only the effective entry volume is set here; VolAPEntree keeps its default.
                brDrmBalance.Value.VolEffEntree = aideDRMDemat.Volume;
            }
            return brDrmBalance;
        }

        public static BusinessResult<DRMBalanceIterationCAPSUDemat> ConvertirAideDRMDematDetailEnDRMBalanceCAPSUDemat(MvtComptaMatDetail mvtComptaMatDetail, EntrFisc entrFisc)
        {
            // Maps a capsule detail in one initialiser with no provider lookups, so the result
            // carries no errors of its own.
            Requires.NotNull(mvtComptaMatDetail, "mvtComptaMatDetail");

            BusinessResult<DRMBalanceIterationCAPSUDemat> brDrmBalanceCapsule = new BusinessResult<DRMBalanceIterationCAPSUDemat>();
            // The quantity goes through Convert.ToInt32, which rounds halves to even, so 2.5
            // becomes 2 and 3.5 becomes 4. Sens is parsed from the sense id, and the conditioning
            // type falls back to Bouteille when it is missing.
            brDrmBalanceCapsule.Value = new DRMBalanceIterationCAPSUDemat
            {
                CategPdt = MvtComptaMatRules.RenvoyerCategPdtImposableCapsule(mvtComptaMatDetail.CouleurCapsuleId),
                Centilisation = mvtComptaMatDetail.Centilisation,
                Couleur = mvtComptaMatDetail.CouleurCapsuleId,
                NatureLigne = string.Equals(mvtComptaMatDetail.MvtComptaMatNatureId, ParametreCst.STOCK, StringComparison.OrdinalIgnoreCase)
                                  ? DeclarationCst.NatureLigneItérationCAPSUDematEnum.Stock
                                  : DeclarationCst.NatureLigneItérationCAPSUDematEnum.Mouvement,
                NatureMvt = mvtComptaMatDetail.MvtComptaMatNatureId,
                Quantite = Convert.ToInt32(mvtComptaMatDetail.Quantite),
                Sens = EnumHelper.GetValueOfEnum<ParametreCst.MvtComptaMatSens>(mvtComptaMatDetail.MvtComptaMatSensId),
                TypeCapsule = mvtComptaMatDetail.TypeCapsuleId,
                TypePaiement = EntrFiscRules.PaiementCapsule(EnumHelper.GetValueOfEnum<ParametreCst.TypeCapsuleEnum>(mvtComptaMatDetail.TypeCapsuleId), entrFisc).Value,
                TypeConditionnement = mvtComptaMatDetail.TypeConditionnementId != null
                 ? mvtComptaMatDetail.TypeConditionnementId.Value : TypeConditionnementEnum.Bouteille

            };

            return brDrmBalanceCapsule;
        }

        /// <summary>
        /// Méthode de renseignement des informations liées à un VINALC.
        /// </summary>
        /// <param name="aideDRMDemat">La ligne de mouvement source.</param>
        /// <param name="listeVinAlc">Liste VINALC déjà chargée.</param>
        /// <param name="dematProvider">Le fournisseur de données.</param>
        /// <param name="brDrmBalance">Le résutat de la conversion de l'aide dématérialisation de la DRM.</param>
        private static void RenseignerValeurslieesVinAlc(AideDRMDematDetail aideDRMDemat, List<VinAlc> listeVinAlc, IDematerialisationProvider dematProvider, BusinessResult<DRMBalanceIterationBALAN> brDrmBalance)
        {
            // The VinAlc is found by id in the preloaded list. When none matches, no product field
            // is filled and the result is left as it was.
            VinAlc vinAlc = listeVinAlc.Find(x => GuidHelper.IsEqual(x.Id, aideDRMDemat.VinAlcId));
            if (vinAlc != null)
            {
                BusinessResult<Pays> brPays;
                // When duty lines exist, the category of each line sets type flags through
                // DRMRules in order, so with several lines all of them are applied. Only when
                // there are none is the VinAlc type looked up instead.
                if (vinAlc.DroitsTaxes.Count > 0)
                {
                    foreach (DroitsTaxesDouane br in vinAlc.DroitsTaxes)
                    {
                        DeclarationCst.ImpressionDRMInfoTypeVinEnum? impressionDRMInfoTypeVin = DRMRules.RenseignerImpressionDRMInfoTypeVin(br.CategPdtImposableId);
                        // Champ TypeVin (signalétique produit) retourné dans balise 432 (DRMRules).
                        DRMRules.RenseignerInfosTypeVinPourDRMBalanceIterationBALAN(impressionDRMInfoTypeVin, brDrmBalance.Value);
                    }
                }
                else if (vinAlc.TypeVinAlcId.HasValue)
                {
                    BusinessResult<TypeVinAlc> brTypeVin = dematProvider.DonnerTypeVinAlc(vinAlc.TypeVinAlcId.Value);
                    brDrmBalance.Merge(brTypeVin);
                    if (!brDrmBalance.IsSuccess)
                    {
                        return;
                    }
                    DeclarationCst.ImpressionDRMInfoTypeVinEnum? impressionDRMInfoTypeVin = DRMRules.RenseignerImpressionDRMInfoTypeVin(brTypeVin.Value.CategPdtImposableId);
                    // Champ TypeVin (signalétique produit) retourné dans balise 432 (DRMRules).
                    DRMRules.RenseignerInfosTypeVinPourDRMBalanceIterationBALAN(impressionDRMInfoTypeVin, brDrmBalance.Value);
                }
                // The taxable-exit flag is copied from the detail only for harvest movements;
                // other types keep the CODE_NON set by the caller.
                if (string.Equals(brDrmBalance.Value.TypeMvtProduit, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatType>(ParametreCst.MvtComptaMatType.Recolte), StringComparison.OrdinalIgnoreCase))
                {
                    brDrmBalance.Value.SortieTaxable = aideDRMDemat.EstTaxable;
                }
                brPays = dematProvider.DonnerPaysOrigine(vinAlc.PaysId);
                brDrmBalance.Merge(brPays);
                if (!brDrmBalance.IsSuccess)
                {
                    return;
                }
                // Every field below, including the appellation lookups, depends on an origin
                // country being found. A VinAlc whose country does not resolve gets none of them.
                if (brPays.Value != null)
                {
                    brDrmBalance.Value.PaysOrigine = brPays.Value.Libelle;
                    brDrmBalance.Value.PaysOrigineCode = brPays.Value.Id;
                    if (PaysRules.EstPaysUE(brPays.Value, aideDRMDemat.Dt))
                    {
                        brDrmBalance.Value.PaysOrigineUE = CommonCst.CODE_OUI;
                    }
                    else
                    {
                        brDrmBalance.Value.PaysOrigineUE = CommonCst.CODE_NON;
                    }
                    brDrmBalance.Value.EstReserve = vinAlc.EstReserve;
                    brDrmBalance.Value.QualiteVin = vinAlc.QualiteAlcId;
                    brDrmBalance.Value.Couleur = vinAlc.CouleurId;
                    brDrmBalance.Value.CodeInterprof = vinAlc.CodeInterProf;
                    if (vinAlc.InaoAppelationId.HasValue)
                    {
                        BusinessResult<INAOAppellation> brINAOAppellation = dematProvider.DonnerINAOAppellation(vinAlc.InaoAppelationId.Value);
                        brDrmBalance.Merge(brINAOAppellation);
                        if (!brDrmBalance.IsSuccess)
                        {
                            return;
                        }
                        // The looked-up appellation is stored on the VinAlc object held in
                        // listeVinAlc, so later rows using the same VinAlc see it too.
                        vinAlc.INAOAppellation = brINAOAppellation.Value;
                        if (vinAlc.INAOAppellation != null)
                        {
                            brDrmBalance.Value.InaoAppellation = vinAlc.INAOAppellation.Libelle;
                            brDrmBalance.Value.InaoAppellationCode = vinAlc.INAOAppellation.Id;
                        }
                    }
                    // INAO product, sort order, grape separation, codes, vintage flag, cru and
                    // wine type are filled only inside this branch, that is, when the VinAlc has a
                    // denomination id.
                    if (vinAlc.InaoDenominationId.HasValue)
                    {
                        BusinessResult<INAODenomination> brINAODenomination = dematProvider.DonnerINAODenomination(vinAlc.InaoDenominationId.Value);
                        brDrmBalance.Merge(brINAODenomination);
                        if (!brDrmBalance.IsSuccess)
                        {
                            return;
                        }
                        vinAlc.INAODenomination = brINAODenomination.Value;
                        if (vinAlc.INAODenomination != null)
                        {
                            brDrmBalance.Value.InaoDenomination = vinAlc.INAODenomination.Libelle;
                            brDrmBalance.Value.InaoDenominationCode = vinAlc.INAODenomination.Id;
                        }
                        if (vinAlc.InaoProduitId.HasValue)
                        {
                            BusinessResult<INAOProduit> brINAOProduit = dematProvider.DonnerINAOProduit(vinAlc.InaoProduitId.Value);
                            brDrmBalance.Merge(brINAOProduit);
                            if (!brDrmBalance.IsSuccess)
                            {
                                return;
                            }
                            vinAlc.INAOProduit = brINAOProduit.Value;
                            if (vinAlc.INAOProduit != null)
                            {
                                brDrmBalance.Value.InaoProduit = vinAlc.INAOProduit.Libelle;
                                brDrmBalance.Value.InaoProduitCode = vinAlc.INAOProduit.Id;
                            }
                        }

                        brDrmBalance.Value.OrdreTri = vinAlc.OrdreTri;
                        // 0/1 (oui / non)
                        if (vinAlc.SeparerVinCepageComptaMat)
                        {
                            brDrmBalance.Value.SeparerCepage = CommonCst.CODE_OUI;
                        }
                        else
                        {
                            brDrmBalance.Value.SeparerCepage = CommonCst.CODE_NON;
                        }
                        brDrmBalance.Value.VinAlcCode = vinAlc.Code;
                        brDrmBalance.Value.VinAlcLib = vinAlc.Libelle;
                        // 0/1 (oui / non)
                        if (vinAlc.Millesime)
                        {
                            brDrmBalance.Value.VinMillesime = CommonCst.CODE_OUI;
                        }
                        else
                        {
                            brDrmBalance.Value.VinMillesime = CommonCst.CODE_NON;
                        }
                        if (vinAlc.RevendicCru != null)
                        {
                            brDrmBalance.Value.RevendicationCru = vinAlc.RevendicCru.Libelle;
                        }
                        if (vinAlc.TypeVinAlcId.HasValue)
                        {
                            // 0/1 (oui / non)
                            if (VinAlcRules.EstVinMousseux(vinAlc.TypeVinAlcId.Value))
                            {
                                brDrmBalance.Value.TypeVinMousseux = CommonCst.CODE_OUI;
                            }
                            else
                            {
                                brDrmBalance.Value.TypeVinMousseux = CommonCst.CODE_NON;
                            }
                            // 0/1 (oui / non)
                            if (VinAlcRules.EstVinTranquille(vinAlc.TypeVinAlcId.Value))
                            {
                                brDrmBalance.Value.TypeVinTranquille = CommonCst.CODE_OUI;
                            }
                            else
                            {
                                brDrmBalance.Value.TypeVinTranquille = CommonCst.CODE_NON;
                            }
                            brDrmBalance.Value.TypeVinAlc = vinAlc.TypeVinAlcId.Value.ToString(CultureInfo.InvariantCulture);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Formatage des volumes selon le nb de décimales.
        /// </summary>
        /// <param name="volumeAFormater">le volume à formater</param>
        /// <param name="nbDecimalesVolume">nb de décimales voulu pour le volume</param>
        /// <returns>le volume formaté selon le nb de décimales passé en paramètre</returns>
        internal static decimal FormaterVolumes(decimal volumeAFormater, int nbDecimalesVolume)
        {
            // Rounds with the shared helper in its commercial mode to the given number of
            // decimals. FormaterTAV applies the same rounding to the alcohol degree held as a
            // double.
            return Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Commercial, volumeAFormater, nbDecimalesVolume);
        }

        /// <summary>
        /// Formatage de la tav.
        /// </summary>
        /// <param name="tavAFormater">le tav à formater</param>
        /// <param name="nbDecimalesTav">nb de décimales voulu pour le tav</param>
        /// <returns>le tav formaté selon le nb de décimales fournit en paramètre</returns>
        internal static double FormaterTAV(double tavAFormater, int nbDecimalesTav)
        {
            return Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Commercial, tavAFormater, nbDecimalesTav);
        }


        /// <summary>
        /// Builds a display list with one header per duty state that has data. For example,
        /// acquitted entries ["A1"] and no other lists give: the Acquittes text, the Entree text,
        /// then "   -A1". A group whose two lists are both null or empty adds nothing.
        /// </summary>
        public static List<string> CreerListeAAfficherCodeBalises(List<string> listeAcquittesEntree, List<string> listeAcquittesSortie, List<string> listeSuspendusEntree, List<String> listeSuspendusSortie)
        {
            List<string> listeAffichee = new List<string>();

            if (!EnumerableHelper.IsNullOrEmpty(listeAcquittesEntree) || !EnumerableHelper.IsNullOrEmpty(listeAcquittesSortie))
            {
                listeAffichee.Add(ApplicationResources.Instance.GetString("ComptaMat.Declarations.Dematerialisation.Acquittes"));
                if (!EnumerableHelper.IsNullOrEmpty(listeAcquittesEntree))
                {
                    AjouterCode(listeAffichee, listeAcquittesEntree, "ComptaMat.Declarations.Dematerialisation.Entree");
                }
                if (!EnumerableHelper.IsNullOrEmpty(listeAcquittesSortie))
                {
                    AjouterCode(listeAffichee, listeAcquittesSortie, "ComptaMat.Declarations.Dematerialisation.Sorties");
                }
            }

            if (!EnumerableHelper.IsNullOrEmpty(listeSuspendusEntree) || !EnumerableHelper.IsNullOrEmpty(listeSuspendusSortie))
            {
                listeAffichee.Add(ApplicationResources.Instance.GetString("ComptaMat.Declarations.Dematerialisation.Suspendus"));
                if (!EnumerableHelper.IsNullOrEmpty(listeSuspendusEntree))
                {
                    AjouterCode(listeAffichee, listeSuspendusEntree, "ComptaMat.Declarations.Dematerialisation.Entree");
                }
                if (!EnumerableHelper.IsNullOrEmpty(listeSuspendusSortie))
                {
                    AjouterCode(listeAffichee, listeSuspendusSortie, "ComptaMat.Declarations.Dematerialisation.Sorties");
                }
            }

            return (listeAffichee);

        }

        /// <summary>
        /// ajoute dans la list le mot categorie et ajoute le mot Entree ou Sortie avec une liste en explosant la liste par des tirets
        /// </summary>
        /// <param name="listeTriee"></param>
        /// <param name="listeEntreeOuSorties"></param>
        /// <param name="categorie"></param>
        private static void AjouterCode(List<string> listeTriee, List<string> listeEntreeOuSorties, string categorie)
        {
            // categorie is a resource key resolved here, not display text; each code then follows
            // on its own line, indented with "   -".
            listeTriee.Add(ApplicationResources.Instance.GetString(categorie));
            foreach (string code in listeEntreeOuSorties)
            {
                listeTriee.Add("   -" + code);
            }
        }

        internal static bool EstMouvementDivers(DRMBalanceIterationCAPSUDemat iteration)
        {
            // True for four natures, compared case-insensitively; any other nature, or null, is
            // not a miscellaneous movement.
            return string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.Diverses), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.ControleRecouvAutoliq), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.AchatNonReproposableDeContratRectifie), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.DuplicataDAccompagnementDigital), StringComparison.OrdinalIgnoreCase);
        }

        internal static TypeCapsuleEnum? DonnerTypeCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            // Maps the stored type id back to the enum by comparing data values
            // case-insensitively; any other value, including null, gives null.
            if (string.Equals(iteration.TypeCapsule, EnumHelper.GetDataValue<ParametreCst.TypeCapsuleEnum>(ParametreCst.TypeCapsuleEnum.CapsuleductrageDuCIVC), StringComparison.OrdinalIgnoreCase))
            {
                return TypeCapsuleEnum.CapsuleductrageDuCIVC;
            }
            if (string.Equals(iteration.TypeCapsule, EnumHelper.GetDataValue<ParametreCst.TypeCapsuleEnum>(ParametreCst.TypeCapsuleEnum.CapsuleDeCongé), StringComparison.OrdinalIgnoreCase))
            {
                return TypeCapsuleEnum.CapsuleDeCongé;
            }
            if (string.Equals(iteration.TypeCapsule, EnumHelper.GetDataValue<ParametreCst.TypeCapsuleEnum>(ParametreCst.TypeCapsuleEnum.CapsuleFiscale), StringComparison.OrdinalIgnoreCase))
            {
                return TypeCapsuleEnum.CapsuleFiscale;
            }
            return null;
        }

        /// <summary>
        /// Donne le code INAO du DRAouLie en fonction du produit dérivé en entrée.
        /// </summary>
        /// <param name="codeProduitDeriveId">Le code de produit dérivé.</param>
        /// <param name="estDRMFranceLink">Vrai si c'est une DRM pour le portail FranceLink</param>
        /// <returns>Le code INAO associé.</returns>
        public static string DonnerCodeInaoDRAouLie(string codeProduitDeriveId, bool estDRMFranceLink = false)
        {
            // The red and white DRA derived products and lees map to fixed codes, and the lees
            // code depends on the second argument. Any other id, including null or empty, is
            // returned unchanged.
            if (!string.IsNullOrEmpty(codeProduitDeriveId))
            {
                if (string.Equals(codeProduitDeriveId, EnumHelper.GetDataValue<ParametreCst.ProduitDerive>(ParametreCst.ProduitDerive.DrcA), StringComparison.OrdinalIgnoreCase))
                {
                    return DematerialisationRules.CodeInaoDRARouge;
                }
                if (string.Equals(codeProduitDeriveId, EnumHelper.GetDataValue<ParametreCst.ProduitDerive>(ParametreCst.ProduitDerive.DrcAclc), StringComparison.OrdinalIgnoreCase))
                {
                    return DematerialisationRules.CodeInaoDRABlanc;
                }
                if (string.Equals(codeProduitDeriveId, EnumHelper.GetDataValue<ParametreCst.ProduitDerive>(ParametreCst.ProduitDerive.Lie), StringComparison.OrdinalIgnoreCase))
                {
                    if (estDRMFranceLink)
                        return DematerialisationRules.CodeInaoLiesFranceLink;
                    else
                        return DematerialisationRules.CodeInaoLies;
                }
            }
            return codeProduitDeriveId;
        }

        /// <summary>
        /// Alimente les dictionnaire de code baline 1 et 2 à sauvegarder. On peut sauvegarder 1 balise couple MvtComptaMatDetailId.
        /// </summary>
        /// <param name="listeIterationBalan">Liste des itérations BALAN.</param>
        /// <param name="dicoCodeBalise1ASauver">Le dictionnaire des code balise 1 à sauvegarder.</param>
        /// <param name="dicoCodeBalise2ASauver">Le dictionnaire des code balise 2 à sauvegarder.</param>
        /// <remarks>Le parcourt de la liste des itérations BALAN alimente les dictionnaires de code balise à sauvegarder</remarks>
        public static void AlimenterCodeBaliseASauver(List<DRMBalanceIterationBALAN> listeIterationBalan, Dictionary<CodeBaliseEnum, List<Guid>> dicoCodeBalise1ASauver, Dictionary<CodeBaliseEnum, List<Guid>> dicoCodeBalise2ASauver)
        {
            // Only Facture rows are saved; root stock rows are skipped. Row ids are gathered under
            // each tag, and a row with both tags goes into both dictionaries. Rows without a
            // detail id, or with a null or Inconnu tag, add nothing, and a row present twice in
            // the input adds its id twice.
            Requires.NotNull(listeIterationBalan, "listeIterationBalan");
            Requires.NotNull(dicoCodeBalise1ASauver, "dicoCodeBalise1ASauver");
            Requires.NotNull(dicoCodeBalise2ASauver, "dicoCodeBalise2ASauver");
            foreach (DRMBalanceIterationBALAN iterationBalan in listeIterationBalan)
            {
                if (iterationBalan.NatureLigne == DeclarationCst.NatureLigneDRMBalance.Facture)
                {
                    if (iterationBalan.CodeBalise != null && iterationBalan.CodeBalise != CodeBaliseEnum.Inconnu && !GuidHelper.IsNullOrEmpty(iterationBalan.MvtComptaMatDetailId))
                    {
                        if (dicoCodeBalise1ASauver.ContainsKey(iterationBalan.CodeBalise.Value))
                            dicoCodeBalise1ASauver[iterationBalan.CodeBalise.Value].Add(iterationBalan.MvtComptaMatDetailId.Value);
                        else
                            dicoCodeBalise1ASauver.Add(iterationBalan.CodeBalise.Value, new List<Guid> { iterationBalan.MvtComptaMatDetailId.Value});
                    }
                    if (iterationBalan.CodeBalise2 != null && iterationBalan.CodeBalise2 != CodeBaliseEnum.Inconnu && !GuidHelper.IsNullOrEmpty(iterationBalan.MvtComptaMatDetailId))
                    {
                        if (dicoCodeBalise2ASauver.ContainsKey(iterationBalan.CodeBalise2.Value))
                            dicoCodeBalise2ASauver[iterationBalan.CodeBalise2.Value].Add(iterationBalan.MvtComptaMatDetailId.Value);
                        else
                            dicoCodeBalise2ASauver.Add(iterationBalan.CodeBalise2.Value, new List<Guid> { iterationBalan.MvtComptaMatDetailId.Value });
                    }

                }
            }

        }

        /// <summary>
        /// Donne la forme de DRM en fonction du portail de dématérialisation
        /// </summary>
        /// <param name="typeDRMPortailDemat">Type de portail de dématérialisation</param>
        /// <returns>La forme de la DRM</returns>
        public static string DonnerFormDRMPourPortailDRMDemat(ParametreCst.TypeDRMPortailDemat typeDRMPortailDemat)
        {
            // Portals not listed, including None, get an empty string.
            string secFormDRM = string.Empty;
            switch (typeDRMPortailDemat)
            {
                case ParametreCst.TypeDRMPortailDemat.LOIRE:
                    secFormDRM = DematerialisationCst.FormDRMDemat.ValDeLoire;
                    break;
                case ParametreCst.TypeDRMPortailDemat.PRODO:
                    secFormDRM = DematerialisationCst.FormDRMDemat.Douane;
                    break;
                case ParametreCst.TypeDRMPortailDemat.BORDE:
                    secFormDRM = DematerialisationCst.FormDRMDemat.Bordeaux;
                    break;
                case ParametreCst.TypeDRMPortailDemat.BOURG:
                case ParametreCst.TypeDRMPortailDemat.DigitalDECOPE:
                case ParametreCst.TypeDRMPortailDemat.DigitalDREM:
                    secFormDRM = DematerialisationCst.FormDRMDemat.Bourgogne;
                    break;
                case ParametreCst.TypeDRMPortailDemat.RHOPR:
                    secFormDRM = DematerialisationCst.FormDRMDemat.RhoneProvence;
                    break;
                case ParametreCst.TypeDRMPortailDemat.ALSAC:
                    secFormDRM = DematerialisationCst.FormDRMDemat.Alsace;
                    break;
                case ParametreCst.TypeDRMPortailDemat.INSUD:
                    secFormDRM = DematerialisationCst.FormDRMDemat.Intersud;
                    break;
                case ParametreCst.TypeDRMPortailDemat.SUDOA:
                    secFormDRM = DematerialisationCst.FormDRMDemat.SudOuestArmagnac;
                    break;
                case ParametreCst.TypeDRMPortailDemat.CENTR:
                    secFormDRM = DematerialisationCst.FormDRMDemat.Centre;
                    break;
                case ParametreCst.TypeDRMPortailDemat.BERGE:
                    secFormDRM = DematerialisationCst.FormDRMDemat.Bergerac;
                    break;
                case ParametreCst.TypeDRMPortailDemat.BEAUJ:
                    secFormDRM = DematerialisationCst.FormDRMDemat.Beaujolais;
                    break;
                case ParametreCst.TypeDRMPortailDemat.PROCV:
                    secFormDRM = DematerialisationCst.FormDRMDemat.CielViti;
                    break;
                case ParametreCst.TypeDRMPortailDemat.CHAMP:
                    secFormDRM = DematerialisationCst.FormDRMDemat.Champagne;
                    break;
                default:
                    break;
            }
            return secFormDRM;
        }

        /// <summary>
        /// Donne le nom du fichier xml en fonction du Code Dossier
        /// </summary>
        /// <param name="codeDossier">Le dossier</param>
        /// <param name="dtFinDeclaration">La date de fin de l'exercice</param>
        /// <param name="entrFiscId">l'entreprise fiscale</param>
        /// <param name="extension">l'extension du fichier</param>
        /// <returns>Le nom du fichier de la form DRM</returns>
        public static string DonnerNomFichier(string codeDossier, DateTime dtFinDeclaration, Guid entrFiscId, string extension)
        {
            // Produces DRM_<dossier>_<yyyyMM>_<entity id><extension>. The id uses the hyphenated
            // Guid form, and no dot is added, so pass ".xml" rather than "xml".
            return "DRM_" + codeDossier + "_" + dtFinDeclaration.ToString("yyyyMM", CultureInfo.CurrentCulture) + "_" + entrFiscId.ToString()+ extension;
        }

        /// <summary>
        /// Renseigner les codeBalises pour les aideDRm à imprimer
        /// </summary>
        /// <param name="listeIterationAImprimer">Liste des iterations</param>
        /// <param name="fournisseurDonnees">fournisseur de données web service</param>
        /// <param name="dematProvider">fournisseur de données socle</param>
        /// <param name="entrFisc">entreprise fiscale liée à aide Dem</param>
        /// <param name="dateFin">date de fin d'edition</param>
        /// <returns>Busines Resulat indiquant erreurs</returns>
        public static BusinessResult RenseignerCodeBaliseAideDRM(List<ImpressionMvtComptaMatDetail> listeIterationAImprimer, IDematerialisationManagerDataProvider fournisseurDonnees, IDematerialisationProvider dematProvider, EntrFisc entrFisc, DateTime dateFin, bool impressionInterprofession, bool estPremiereDRMDemat)
        {
            // Fills tags and CIEL labels on printout details by turning them into return rows and
            // running portal managers over them. Only harvest and product details not yet attached
            // to a DRM, plus capsule details, are converted. Details that end up without a tag are
            // removed from the list in place.
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
            Requires.NotNull(entrFisc, "entrFisc");
            Requires.NotNull(listeIterationAImprimer, "listeIterationAImprimer");

            BusinessResult br = new BusinessResult();
            DematerialisationManager dematManagerDRM;
            // One report collects the errors of both manager runs. It is not returned; only the
            // merged BusinessResult is.
            RapportErreurDematerialisation rapportErreur = new RapportErreurDematerialisation() { EstControleParametres = false };

            //Dictionnaire des aides DRM détail et de l'itération associée pour l'Id de la balise associée
            Dictionary<AideDRMDematDetail, DRMBalanceIterationBALAN> dictionnaireAideDRMDematIterationBalan = new Dictionary<AideDRMDematDetail, DRMBalanceIterationBALAN>();
            // The keys are the detail objects themselves, so manager updates to each row can be
            // copied back to its source detail. A detail listed twice would make Add throw.
            Dictionary<AideDRMDematDetail, DRMBalanceIterationCAPSUDemat> dictionnaireAideDRMDematIterationCapsuDemat = new Dictionary<AideDRMDematDetail, DRMBalanceIterationCAPSUDemat>();

            BusinessResult<ParamEntrFisc> brParamEntrFisc = fournisseurDonnees.DonnerParamRegionEntrFisc(entrFisc.ParamEntrFiscId);
            if (br.IsSuccess)
            {
                br.Merge(brParamEntrFisc);
                // Without regional parameters nothing is converted, and the returned result holds
                // only the merged parameter lookup.
                if (br.IsSuccess && brParamEntrFisc.Value != null)
                {
                    BusinessResult<IEnumerable<VinAlc>> brListeVinAlc = fournisseurDonnees.DonnerListeVinAlc();
                    br.Merge(brListeVinAlc);

                    foreach (MvtComptaMatDetail mvtCmptaMaTDetailCourant in listeIterationAImprimer)
                    {
                        // Details of other types, or already attached to a DRM, are not converted
                        // and keep whatever tag they had.
                        if ((string.Equals(mvtCmptaMaTDetailCourant.TypeMvtId, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatType>(ParametreCst.MvtComptaMatType.Recolte), StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(mvtCmptaMaTDetailCourant.TypeMvtId, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatType>(ParametreCst.MvtComptaMatType.Produit), StringComparison.OrdinalIgnoreCase)) &&
                           GuidHelper.IsNullOrEmpty(mvtCmptaMaTDetailCourant.DRMId))
                        {
                            // Tout les Mouvements sauf Capsules
                            BusinessResult<DRMBalanceIterationBALAN> brDrmBalance = ConvertirAideDRMDematDetailEnDRMBalanceIteration(mvtCmptaMaTDetailCourant as AideDRMDematDetail, brListeVinAlc.Value.ToList(), entrFisc, dematProvider);
                            br.Merge(brDrmBalance);
                            // The row is stored even when the conversion failed, with whatever
                            // fields it had been given.
                            dictionnaireAideDRMDematIterationBalan.Add(mvtCmptaMaTDetailCourant as AideDRMDematDetail, brDrmBalance.Value);

                        }
                        else if (string.Equals(mvtCmptaMaTDetailCourant.TypeMvtId, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatType>(ParametreCst.MvtComptaMatType.Capsule), StringComparison.OrdinalIgnoreCase))
                        {
                            //Pour les Capsules
                            BusinessResult<DRMBalanceIterationCAPSUDemat> brDrmBalanceCapsule = ConvertirAideDRMDematDetailEnDRMBalanceCAPSUDemat(mvtCmptaMaTDetailCourant as AideDRMDematDetail, entrFisc);
                            br.Merge(brDrmBalanceCapsule);
                            dictionnaireAideDRMDematIterationCapsuDemat.Add(mvtCmptaMaTDetailCourant as AideDRMDematDetail, brDrmBalanceCapsule.Value);

                        }
                    }
                    // The regional manager runs only when at least one row was converted.
                    // Non-cleared titles, the title list and contracts are passed as empty lists,
                    // and both trailing flags are false.
                    if (dictionnaireAideDRMDematIterationBalan.Values.Count > 0 || dictionnaireAideDRMDematIterationCapsuDemat.Values.Count > 0)
                    {
                        dematManagerDRM = InstancierDRMDematManager(brParamEntrFisc.Value.PortailDematDRM, entrFisc.StatutDeclarant, estPremiereDRMDemat);
                        br.Merge(dematManagerDRM.TraiterDRMDematerialisee(fournisseurDonnees, entrFisc.Id, dateFin,
                                dictionnaireAideDRMDematIterationBalan.Values.Count > 0 ? dictionnaireAideDRMDematIterationBalan.Values.ToList<DRMBalanceIterationBALAN>() : new List<DRMBalanceIterationBALAN>() { },
                                dictionnaireAideDRMDematIterationCapsuDemat.Values.Count > 0 ? dictionnaireAideDRMDematIterationCapsuDemat.Values.ToList<DRMBalanceIterationCAPSUDemat>() : new List<DRMBalanceIterationCAPSUDemat>() { },
                                new List<DRMBalanceIterationNAPUR>(), new List<DRMListeTitreIterationTITREMVT>(), new List<DRMBalanceIterationCONTRAT>(), rapportErreur, false, false));
                    }

                    //Completion du code balise de l'itération pour l'AideDRMDetail
                    CompleterCodeBaliseIterationRegistre(impressionInterprofession, dictionnaireAideDRMDematIterationBalan, dictionnaireAideDRMDematIterationCapsuDemat);

                    //Pour l'impression interprofession, on ne garde que les lignes ayant un code balise
                    if (impressionInterprofession)
                    {
                        // Interprofession printouts keep only details that received a regional
                        // tag.
                        listeIterationAImprimer.RemoveAll(x => (x as AideDRMDematDetail).CodeBalise == null);
                    }

                    //Pour les produits
                    if (!impressionInterprofession)
                    {
                        #region Réinitilaisation des CodesInaos sur le dictionnaire récupéré par le service  de France Agricole
                        if (dictionnaireAideDRMDematIterationBalan.Values.Count > 0 || dictionnaireAideDRMDematIterationCapsuDemat.Values.Count > 0)
                        {
                            ParametreCst.TypeDRMPortailDemat portail;
                            // The national pass uses the PRODO manager for the ChefDEntrepBrLa
                            // status and PROCV for every other status, always with the
                            // first-return flag false. It runs on the same row objects, so their
                            // CodeBalise and LibelleCIEL are overwritten with national values.
                            if (entrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.ChefDEntrepBrLa)
                            {
                                portail = ParametreCst.TypeDRMPortailDemat.PRODO;
                            }
                            else
                            {
                                portail = ParametreCst.TypeDRMPortailDemat.PROCV;
                            }

                            //On récupère le manager spécifique pour les produits ( = Non Interprofession )
                            dematManagerDRM = InstancierDRMDematManager(portail, entrFisc.StatutDeclarant, false);
                            br.Merge(dematManagerDRM.TraiterDRMDematerialisee(fournisseurDonnees, entrFisc.Id, dateFin,
                                dictionnaireAideDRMDematIterationBalan.Values.Count > 0 ? dictionnaireAideDRMDematIterationBalan.Values.ToList<DRMBalanceIterationBALAN>() : new List<DRMBalanceIterationBALAN>() { },
                                dictionnaireAideDRMDematIterationCapsuDemat.Values.Count > 0 ? dictionnaireAideDRMDematIterationCapsuDemat.Values.ToList<DRMBalanceIterationCAPSUDemat>() : new List<DRMBalanceIterationCAPSUDemat>() { },
                                new List<DRMBalanceIterationNAPUR>(), new List<DRMListeTitreIterationTITREMVT>(), new List<DRMBalanceIterationCONTRAT>(), rapportErreur, false, false));
                        }
                        #endregion

                        #region Preparation du rapport

                        // Copies the national tag and label onto each detail. The regional tag was
                        // already kept in CodeBalise2 by CompleterCodeBaliseIterationRegistre, and
                        // capsule details keep the tag from the regional pass.
                        foreach (KeyValuePair<AideDRMDematDetail, DRMBalanceIterationBALAN> keyValuePair in dictionnaireAideDRMDematIterationBalan)
                        {
                            keyValuePair.Key.CodeBalise = keyValuePair.Value.CodeBalise;
                            keyValuePair.Key.LibelleCIEL = keyValuePair.Value.LibelleCIEL;
                        }

                        // Details of unconverted types, and those without a national tag, are
                        // dropped from the printout.
                        listeIterationAImprimer.RemoveAll(x => (x as AideDRMDematDetail).CodeBalise == null);

                        #endregion Preparation du rapport
                    }
                }
            }

            return br;

        }

        /// <summary>
        /// Complete dans les détails de mouvements les codes balises calculés ainsi que le libellé CIEL
        /// </summary>
        /// <param name="impressionInterprofession"></param>
        /// <param name="dictionnaireAideDRMDematIterationBalan"></param>
        /// <param name="dictionnaireAideDRMDematIterationCapsuDemat"></param>
        private static void CompleterCodeBaliseIterationRegistre(bool impressionInterprofession, Dictionary<AideDRMDematDetail, DRMBalanceIterationBALAN> dictionnaireAideDRMDematIterationBalan, Dictionary<AideDRMDematDetail, DRMBalanceIterationCAPSUDemat> dictionnaireAideDRMDematIterationCapsuDemat)
        {
            foreach (KeyValuePair<AideDRMDematDetail, DRMBalanceIterationBALAN> keyValuePair in dictionnaireAideDRMDematIterationBalan)
            {
                //Affectation du codeBalise
                if (!impressionInterprofession)
                {
                    // Outside interprofession printing, the regional tag goes to CodeBalise2,
                    // leaving CodeBalise for the national pass; in interprofession printing it
                    // goes straight to CodeBalise.
                    keyValuePair.Key.CodeBalise2 = keyValuePair.Value.CodeBalise;
                }
                else
                {
                    keyValuePair.Key.CodeBalise = keyValuePair.Value.CodeBalise;
                }

                //Affectation du libellé CIEL à calculé
                //cas du stock, ou l'on veut le libellé fiscal et non le libéllé personnalisé COM-120 §2.8
                if (VinAlcRules.EstLibelleFiscalMatieresPremieresAlcools(keyValuePair.Value.LibFiscal))
                {
                    // Raw-material rows show their fiscal label, not the personalised CIEL label
                    // with the degree.
                    keyValuePair.Key.LibelleCIEL = keyValuePair.Value.LibFiscal;
                }
                else
                {
                    keyValuePair.Key.LibelleCIEL = keyValuePair.Value.LibelleCIEL;
                }

            }
            foreach (KeyValuePair<AideDRMDematDetail, DRMBalanceIterationCAPSUDemat> keyValuePair in dictionnaireAideDRMDematIterationCapsuDemat)
            {
                // Capsule details always receive the tag in CodeBalise, whatever the printing
                // mode.
                keyValuePair.Key.CodeBalise = keyValuePair.Value.CodeBalise;
            }
        }

        /// <summary>
        /// Retourne le premier caractère du code INAO à partir de la qualité du vin.
        /// </summary>
        /// <param name="qualiteVinAlc">Le code de qualité de vin.</param>
        /// <returns>Le premier caractére associé.</returns>
        public static char DonnerPremierCaractereCodeINAOPourQualiteVinAlc(string qualiteVinAlc)
        {
            // Valeur par défaut
            char premierCarac = '0';
            // AOP gives '1', IGP '3' and VDT '4', ignoring case; any other or blank quality keeps
            // '0'.
            if (!string.IsNullOrWhiteSpace(qualiteVinAlc))
            {
                if (string.Equals(qualiteVinAlc, ParametreCst.QualitesAlcCode.AOP, StringComparison.OrdinalIgnoreCase))
                {
                    premierCarac = '1';
                }
                else if (string.Equals(qualiteVinAlc, ParametreCst.QualitesAlcCode.IGP, StringComparison.OrdinalIgnoreCase))
                {
                    premierCarac = '3';
                }
                else if (string.Equals(qualiteVinAlc, ParametreCst.QualitesAlcCode.VDT, StringComparison.OrdinalIgnoreCase))
                {
                    premierCarac = '4';
                }
            }
            return premierCarac;
        }

        /// <summary>
        /// Retourne le volume en entrée de la ligne de mouvement.
        /// </summary>
        /// <param name="iteration">L'itération pour laquelle on souhaite obtenir l'information du volume d'entrée.</param>
        /// <param name="vinAlc">Le produit VINALC associé au mouvement</param>        
        /// <returns>Le volume d'entrée.</returns>
        public static decimal DonnerVolumeEntree(DRMBalanceIterationBALAN iteration, VinAlc vinAlc)
        {
            // Without the unit flags, both effective and pure-alcohol volumes are returned in the
            // row's own scale.
            return DonnerVolumeEntree(iteration, false, false, vinAlc);
        }

        /// <summary>
        /// Retourne le volume en entrée de la ligne de mouvement.
        /// </summary>
        /// <param name="iteration">L'itération pour laquelle on souhaite obtenir l'information du volume d'entrée.</param>
        /// <param name="estVolumeEffectifEnLitre">Si le volume effectif doit etre retourné en litre</param>
        /// <param name="estvolumeAPEnLitre">Si le volume AP doit etre retourné en litre</param>
        /// <param name="vinAlc">Le produit VINALC associé au mouvement</param>        
        /// <returns>Le volume d'entrée.</returns>
        public static decimal DonnerVolumeEntree(DRMBalanceIterationBALAN iteration, bool estVolumeEffectifEnLitre, bool estvolumeAPEnLitre, VinAlc vinAlc)
        {
            Requires.NotNull(iteration, "iteration");

            // Only harvest rows can use the pure-alcohol volume. When bulk, and the VinAlc's
            // fiscal label maps to a raw-material label, VolAPEntree is returned divided by 100
            // unless estvolumeAPEnLitre is set, so 125 gives 1.25, or 125 in litres. Otherwise
            // VolEffEntree is returned, times 100 for litres, so 12.5 becomes 1250.
            if (string.Equals(iteration.TypeMvtProduit, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatType>(ParametreCst.MvtComptaMatType.Recolte), StringComparison.OrdinalIgnoreCase))
            {
                // vinAlc is required only for harvest rows; other movement types may pass null.
                Requires.NotNull(vinAlc, "vinAlc");
                // si le conteneur est de type en-vrac on ne tiens compte des TTAV
                if (string.Equals(iteration.TypeContenant, EnumHelper.GetDataValue<ParametreCst.TypeContenant>(ParametreCst.TypeContenant.Vrac), StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(vinAlc.DematLibelleFiscal)))
                {
                    return iteration.VolAPEntree / (estvolumeAPEnLitre ? 1 : 100);
                }
                return iteration.VolEffEntree * (estVolumeEffectifEnLitre ? 100 : 1);

            }
            return iteration.VolEffEntree * (estVolumeEffectifEnLitre ? 100 : 1);
        }

        /// <summary>
        /// Retourne le volume en sortie de la ligne de mouvement.
        /// </summary>
        /// <param name="iteration">L'itération pour laquelle on souhaite obtenir l'information du volume de sortie.</param>
        /// <param name="vinAlc">le produit VINALC associé au mouvement</param>
        /// <returns>Le volume de sortie.</returns>
        public static decimal DonnerVolumeSortie(DRMBalanceIterationBALAN iteration, VinAlc vinAlc)
        {
            return DonnerVolumeSortie(iteration, false, false, vinAlc);
        }

        /// <summary>
        /// Retourne le volume en sortie de la ligne de mouvement.
        /// </summary>
        /// <param name="iteration">L'itération pour laquelle on souhaite obtenir l'information du volume de sortie.</param>
        /// <param name="estVolumeEffectifEnLitre">Si le volume effectif doit etre retourné en litre</param>
        /// <param name="estvolumeAPEnLitre">Si le volume AP doit etre retourné en litre</param>
        /// <param name="vinAlc">le produit VINALC associé au mouvement</param>
        /// <returns>Le volume de sortie.</returns>
        public static decimal DonnerVolumeSortie(DRMBalanceIterationBALAN iteration, bool estVolumeEffectifEnLitre, bool estvolumeAPEnLitre, VinAlc vinAlc)
        {
            Requires.NotNull(iteration, "iteration");

            // Same rule as DonnerVolumeEntree, reading the exit fields: bulk harvest raw material
            // uses VolAPSortie divided by 100, and every other row uses VolEffSortie.
            if (string.Equals(iteration.TypeMvtProduit, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatType>(ParametreCst.MvtComptaMatType.Recolte), StringComparison.OrdinalIgnoreCase))
            {
                Requires.NotNull(vinAlc, "vinAlc");
                // si le conteneur est de type en-vrac on ne tiens compte des TTAV
                if (string.Equals(iteration.TypeContenant, EnumHelper.GetDataValue<ParametreCst.TypeContenant>(ParametreCst.TypeContenant.Vrac), StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(vinAlc.DematLibelleFiscal)))
                {
                    return iteration.VolAPSortie / (estvolumeAPEnLitre ? 1 : 100);
                }
                return iteration.VolEffSortie * (estVolumeEffectifEnLitre ? 100 : 1);

            }
            return iteration.VolEffSortie * (estVolumeEffectifEnLitre ? 100 : 1);
        }

        /// <summary>
        /// Permet de savoir si le portail passé en paramétre est sur Actualys ou non
        /// </summary>
        /// <param name="portailDematDRM"></param>
        public static bool EstPortailActualys(ParametreCst.TypeDRMPortailDemat portailDematDRM)
        {
            // Six region portals form this group; EstPortailParametreWebService combines it with
            // the two portals of EstPortailFranceLink.
            return portailDematDRM == ParametreCst.TypeDRMPortailDemat.RHOPR
                    || portailDematDRM == ParametreCst.TypeDRMPortailDemat.ALSAC
                    || portailDematDRM == ParametreCst.TypeDRMPortailDemat.INSUD
                    || portailDematDRM == ParametreCst.TypeDRMPortailDemat.SUDOA
                    || portailDematDRM == ParametreCst.TypeDRMPortailDemat.CENTR
                    || portailDematDRM == ParametreCst.TypeDRMPortailDemat.BERGE;
        }

        /// <summary>
        /// Permet de savoir si le portail passé en paramètre est basé sur FranceLink
        /// </summary>
        /// <param name="portailDematDRM"></param>
        /// <returns></returns>
        public static bool EstPortailFranceLink(ParametreCst.TypeDRMPortailDemat portailDematDRM)
        {
            // Only BEAUJ and LOIRE belong to this group.
            return portailDematDRM == ParametreCst.TypeDRMPortailDemat.BEAUJ
                    || portailDematDRM == ParametreCst.TypeDRMPortailDemat.LOIRE;
        }
        /// <summary>
        /// Permet de savoir si le paramétrage de la région corresponenda à l'utilisation web service sur Actualys ou France Link
        /// </summary>
        /// <param name="paramEntrFisc"></param>
        public static bool EstPortailParametreWebService(ParamEntrFisc paramEntrFisc)
        {
            Requires.NotNull(paramEntrFisc, "paramEntrFisc");
            // The web service applies only when the region flag is set and the portal is in one of
            // the two groups; PRODO with the flag set still gives false.
            return paramEntrFisc.DRMDematUtiliserWebService && (EstPortailActualys(paramEntrFisc.PortailDematDRM) || EstPortailFranceLink(paramEntrFisc.PortailDematDRM));
        }

        /// <summary>
        /// Détermine si le code INAO doit etre spécifié par l'utilisateur
        /// </summary>
        /// <param name="libelleFiscal">Le libellé fiscal du VinAlc</param>
        /// <returns>True si le code INAO doit être spécifié, sinon False</returns>
        public static bool EstCodeINAOObligatoire(string libelleFiscal)
        {
            // True only for the eight still and sparkling wine labels of the list. List.Contains
            // compares case-sensitively, unlike the degree checks above, and null gives false.
            if (!ListeLibelleFiscauxCodeINAOObligatoire.Contains(libelleFiscal))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lazily built list behind EstCodeINAOObligatoire; it includes the grape-variety labels,
        /// which the degree lists above do not contain.
        /// </summary>
        private static List<string> ListeLibelleFiscauxCodeINAOObligatoire
        {
            get
            {
                // Built on first read and reused for every later call.
                if (_listeLibelleFiscauxCodeINAOObligatoire == null)
                {
                    _listeLibelleFiscauxCodeINAOObligatoire = new List<string>(new string[] { VinAlcLibelleFiscauxCst.VMIGAOP,
                                                                            VinAlcLibelleFiscauxCst.VMIGIGP,
                                                                            VinAlcLibelleFiscauxCst.VMSANSIGAUTRES,
                                                                            VinAlcLibelleFiscauxCst.VMSANSIGCEPAGE,
                                                                            VinAlcLibelleFiscauxCst.VTIGAOP,
                                                                            VinAlcLibelleFiscauxCst.VTIGIGP,
                                                                            VinAlcLibelleFiscauxCst.VTSANSIGAUTRES,
                                                                            VinAlcLibelleFiscauxCst.VTSANSIGCEPAGE});
                }
                return _listeLibelleFiscauxCodeINAOObligatoire;
            }
        }

        /// <summary>
        /// Obtient le nombre maximal de caractéres autorisés dans le champ observation pour un mouvement CIEL.
        /// </summary>
        public static readonly int ObservationLgMaxCiel = 250;

        /// <summary>
        /// Lié FranceLink
        /// </summary>
        public static readonly string CodeInaoLiesFranceLink = "5X999V";

        /// <summary>
        /// Lié
        /// </summary>
        public static readonly string CodeInaoLies = "4X999V";

        /// <summary>
        /// DRA Blanc
        /// </summary>
        public static readonly string CodeInaoDRABlanc = "4B988Y";

        /// <summary>
        /// DRA Rouge
        /// </summary>
        public static readonly string CodeInaoDRARouge = "4R988Y";

        /// <summary>
        /// Null until ListeLibelleFiscauxCodeINAOObligatoire is first read.
        /// </summary>
        private static List<string> _listeLibelleFiscauxCodeINAOObligatoire = null;


        /// <summary>
        /// Détermine si le portail est un portail Héliox
        /// </summary>
        /// <param name="portailDematDRM">le portail à l'origine de l'extraite</param>
        /// <returns>si le portail est Héliox ou non</returns>
        public static bool EstPortailHelix(ParametreCst.TypeDRMPortailDemat portailDematDRM)
        {
            // The switch and the final comparison together give true for exactly BOURG,
            // DigitalDREM and DigitalDECOPE, the same three that share a manager and a form.
            switch (portailDematDRM)
            {
                case ParametreCst.TypeDRMPortailDemat.BOURG:
                case ParametreCst.TypeDRMPortailDemat.DigitalDREM:
                    return true;
            }
            return portailDematDRM == ParametreCst.TypeDRMPortailDemat.DigitalDECOPE;
        }

        /// <summary>
        /// Retourne les couples listeCouplePortailStatut pour les entreprises fiscales
        /// </summary>
        /// <param name="listeEntrFisc">la liste des entreprises fiscales</param>
        /// <param name="dicoParamEntrFisc">le dicoParamEntrFisc résultant des dicoEntrFisc</param>
        /// <returns>Liste de Couple des Portails et des statuts</returns>
        public static List<Tuple<ParametreCst.TypeDRMPortailDemat, ParametreCst.StatutDeclarantEnum, bool>> DonnerCouplePortalStatutDeclarant(IEnumerable<EntrFisc> listeEntrFisc, Dictionary<Guid, ParamEntrFisc> dicoParamEntrFisc, Dictionary<Guid, bool> dicoDRMDematEntrFisc)
        {
            // Builds one tuple per entity whose parameter id is in dicoParamEntrFisc with
            // EstDematDRM set; other entities are skipped. The third item comes from
            // dicoDRMDematEntrFisc and is false when that dictionary is null or lacks the entity.
            // ControlerListeVinAlcPourPourSpecificitePortail negates it before use. Repeated
            // portal and status pairs are kept, one per entity.
            Requires.NotNull(dicoParamEntrFisc, "dicoParamEntrFisc");
            Requires.NotNull(listeEntrFisc, "listeEntrFisc");
            List<Tuple<ParametreCst.TypeDRMPortailDemat, ParametreCst.StatutDeclarantEnum, bool>> listeCouplePortailStatut = new List<Tuple<ParametreCst.TypeDRMPortailDemat, ParametreCst.StatutDeclarantEnum, bool>>();
            foreach (EntrFisc entrFiscCourante in listeEntrFisc)
            {
                if (!GuidHelper.IsNullOrEmpty(entrFiscCourante.ParamEntrFiscId))
                {
                    ParamEntrFisc paramEntrFiscCourant;
                    if (dicoParamEntrFisc.TryGetValue(entrFiscCourante.ParamEntrFiscId.Value, out paramEntrFiscCourant) && paramEntrFiscCourant.EstDematDRM)
                    {
                        bool estPremiereDRMDemat = false;
                        if (dicoDRMDematEntrFisc != null)
                        {
                            dicoDRMDematEntrFisc.TryGetValue(entrFiscCourante.Id, out estPremiereDRMDemat);
                        }
                        listeCouplePortailStatut.Add(new Tuple<ParametreCst.TypeDRMPortailDemat, ParametreCst.StatutDeclarantEnum, bool>(paramEntrFiscCourant.PortailDematDRM, entrFiscCourante.StatutDeclarant, estPremiereDRMDemat));
                    }
                }
            }
            return listeCouplePortailStatut;
        }

        #region VinAlc

        /// <summary>
        /// Permet de savoir si le libellé CIEL d'un VinAlc est modifiable
        /// </summary>
        /// <param name="vinAlc">Le VinAlc</param>
        /// <param name="dicoInfoDemat">Les informations de dématérialisation par VinAlc</param>
        /// <param name="iterationsBALAN">Les itérations BALAN</param>
        /// <param name="existeDRMDematCloturee">Indique s'il existe une DRM dématérialisée clôturée</param>
        /// <param name="entrFiscId">L'entreprise fiscale</param>
        /// <param name="dateDebutDeclaration">La date de début de déclaration</param>
        /// <returns></returns>
        public static bool EstLibelleCielModifiable(VinAlc vinAlc, Dictionary<Guid, VinAlcInfoDemat> dicoInfoDemat, List<DRMBalanceIterationBALAN> iterationsBALAN, bool existeDRMDematCloturee, Guid entrFiscId, DateTime dateDebutDeclaration)
        {
            Requires.NotNull(vinAlc, "vinAlc");

            // Starts at false; only the branches below can make it true.
            bool estModifiable = false;
            VinAlcInfoDemat infoDemat;
            //les vins au conditionnement avec une date de déclaration de production remplie ne sont pas modifiables
            if (iterationsBALAN != null && dicoInfoDemat != null && dicoInfoDemat.TryGetValue(vinAlc.Id, out infoDemat) && infoDemat != null && !infoDemat.EstSurDematCIELCloture)
            {
                // Vérification de la date de fin de production du VIN ou ALC

                VinAlcEntrFisc item = vinAlc.ListeVinAlcEntrFisc.Find(x => GuidHelper.IsEqual(x.EntrFiscId, entrFiscId) && x.DtFinProduction.HasValue && DateTime.Compare(x.DtFinProduction.Value, dateDebutDeclaration) < 1);


                // Either the VinAlc has no link to this entity whose production ended on or before
                // the declaration start (Compare below 1 means earlier or equal), or it has an
                // invoice row or a root row with a non-zero entry volume.
                if (item == null || iterationsBALAN.Find(x => GuidHelper.IsEqual(x.VinAlcId, vinAlc.Id) && (x.NatureLigne == DeclarationCst.NatureLigneDRMBalance.Facture || (x.NatureLigne == DeclarationCst.NatureLigneDRMBalance.Racine && x.VolEffEntree != 0))) != null)
                {
                    //En cas de DRM Dématérialisée non cloturée on peut tout à fait modifier le libellé Ciel Dematérialisation
                    if (!existeDRMDematCloturee)
                    {
                        // Without a closed dematerialised return, either condition is enough.
                        estModifiable = true;
                    }
                    else
                    {
                        //Vérification du mouvement d'entrée dans la DRM Dématérialisée Cloturée
                        List<DRMBalanceIterationBALAN> listeIterationsDRMDemat = iterationsBALAN.FindAll(x => GuidHelper.IsEqual(x.VinAlcId, vinAlc.Id));
                        if (listeIterationsDRMDemat.Any())
                        {
                            //check du stock début dans la DRM Dématérialisée - Stock différent de 0 
                            if (listeIterationsDRMDemat.Find(x => x.NatureLigne == DeclarationCst.NatureLigneDRMBalance.Facture || (x.NatureLigne == DeclarationCst.NatureLigneDRMBalance.Racine && x.VolEffEntree != 0)) != null)
                            {
                                estModifiable = true;
                            }
                        }
                    }
                }
            }

            return estModifiable;
        }

        /// <summary>
        /// Méthode permettant de savoir si une ligne est un mouvement de DRA
        /// </summary>
        /// <param name="ligne"></param>
        /// <returns></returns>
        public static bool EstMouvementDRA(DRMBalanceIterationBALAN ligne)
        {
            bool estMouvementDRA = false;
            // A null row gives false.
            if (ligne != null)
            {
                // A DRA movement is a product-type row whose derived product is DrcA or DrcAclc,
                // the same ids that DonnerCodeInaoDRAouLie maps to DRA codes.
                estMouvementDRA = string.Equals(ligne.TypeMvtProduit, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatType>(ParametreCst.MvtComptaMatType.Produit), StringComparison.OrdinalIgnoreCase)
                                                && (string.Equals(ligne.ProduitDerive, EnumHelper.GetDataValue<ParametreCst.ProduitDerive>(ParametreCst.ProduitDerive.DrcA), StringComparison.OrdinalIgnoreCase)
                                                 || string.Equals(ligne.ProduitDerive, EnumHelper.GetDataValue<ParametreCst.ProduitDerive>(ParametreCst.ProduitDerive.DrcAclc), StringComparison.OrdinalIgnoreCase));
            }
            return estMouvementDRA;
        }

        /// <summary>
        /// Contrôle si l'itération correspond aux DSA avec CRD acquittés
        /// </summary>
        /// <param name="iteration">Le l'itération DRM</param>
        /// <returns>Vrai si DSA avec CRD acquittés, sinon faux</returns>
        public static bool EstDSAAvecCRDAcquittes(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            // All four must hold: DSA mode, the SousCRD fiscal state, a fiscal capsule, and a
            // non-taxable exit. object.Equals lets a null mode give false.
            return
                object.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.DSA)
                && string.Equals(iteration.EtatFiscal, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase)
                && iteration.TypeCapsule == ParametreCst.TypeCapsuleEnum.CapsuleFiscale
                && string.Equals(iteration.SortieTaxable, CommonCst.CODE_NON, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Détermine si l'itération est Assemblage
        /// </summary>       
        /// <param name="iteration">Itération à contrôler</param>
        /// <returns>True:iteration Assemblag, False:sinon</returns>
        public static bool EstAssemblage(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            // Only the MiseEnOeuvre nature counts, ignoring case.
            return (string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue <ParametreCst.MvtComptaMatNature> (ParametreCst.MvtComptaMatNature.MiseEnOeuvre), StringComparison.OrdinalIgnoreCase));
        }

        public static bool EstSortieSaisieMetierAvecTitreMvt(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");

            // Work on commission and distillation are decided by MvtComptaMatNatureRules; the
            // third case compares the nature with MiseEnOeuvreEnVenteAssembl, ignoring case.
            return MvtComptaMatNatureRules.EstSortieTravailAFacon(iteration) 
                    || MvtComptaMatNatureRules.EstDistillation(iteration) 
                    || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.MiseEnOeuvreEnVenteAssembl) , StringComparison.OrdinalIgnoreCase); 

        }

        public static bool EstMiseBtDecondiBtAlcool(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");

            // Bottling or unit conditioning counts only when the fiscal label is in the alcohol
            // context.
            return (string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.MiseBouteilles), StringComparison.OrdinalIgnoreCase)
                   || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.MiseConditionsUnitaires), StringComparison.OrdinalIgnoreCase))
                 && DematerialisationActualysRules.EstVinAlcContexteAlcool(iteration.LibFiscal);

        }

        /// <summary>
        /// Methode permettant de savoir si un mouvement est un relogement
        /// </summary>
        /// <param name="iteration">l'itération pour laquelle on souhaite savoir si elle est un relogement</param>
        /// <returns></returns>
        public static bool EstRelogement(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");

            // True either in RelDSA mode with the Relogement flag at CODE_OUI, as set during
            // conversion, or for the ReinjectionDistilleAvecCRD nature, which alone is compared
            // case-sensitively.
            return (object.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.RelDSA)
                        && string.Equals(iteration.Relogement, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
                        || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.ReinjectionDistilleAvecCRD), StringComparison.Ordinal);
        }
        #endregion VinAlc

        /// <summary>
        /// Contrôle que si la balance ou la simu est en dématerialisation alors le paramétre portailDematEdtion ne doit pas etre à "Pas de Demat"
        /// </summary>
        /// <param name="estBalanceDemat">si la balan fonctionne dans l'opération de la dématerialisation.</param>
        /// <param name="portailDematEdition">le portailDematEdition spécifié par l'utilisateur pour le type d'impression.</param>
        /// <returns>Retourne un BusinessResult remontant le résultat de l'opération de contrôle.</returns>
        public static BusinessResult ControlerImpressionDematSansActivationDemat(bool estBalanceDemat, ParametreCst.TypeDRMPortailDemat portailDematEdition)
        {
            BusinessResult br = new BusinessResult();
            // A dematerialised balance or simulation printed with portal None gets one error tied
            // to portailDematEdition; any other combination passes.
            if (estBalanceDemat && portailDematEdition == ParametreCst.TypeDRMPortailDemat.None)
            {
                br.AddError(() => portailDematEdition, BusinessErrorKindsComptaMat.ParamRegion.PortailObligatoire, BusinessErrorResComptaMat.ImpressionDRM.PortailObligatoireEditionDemat);
            }

            return br;
        }


        /// <summary>
        /// Contruit les paramétres d'entrée du Dematerialisation_FichierCorrige ou du Dematerialisation_PalettisationCave
        /// </summary>
        /// <param name="fichierDematerialise"></param>
        /// <param name="entrFiscId"></param>
        /// <returns></returns>
        public static DRMDematFichierStreamParameters ConstruireDRMDematFichierStreamParameters(Stream fichierDematerialise, Guid entrFiscId)
        {
            DRMDematFichierStreamParameters streamParameters = new DRMDematFichierStreamParameters()
                {
                    InStream = fichierDematerialise,
                    EntrFiscId = entrFiscId,
                    Commentaire = ApplicationResources.Instance.GetString(
                    "ComptaMat.Declarations.ImpressionDRMForm.CommentaireFichierCorrige")
                };
            if (streamParameters.InStream != null)
            {
                // Rewinds the stream so the consumer reads from the start, which needs a seekable
                // stream; a null stream is passed through as is.
                streamParameters.InStream.Position = 0;
            }
            return streamParameters;
        }

        /// <summary>
        /// récupère le code INAO à la taille minimale en complétant la chaine avec des blancs
        /// </summary>
        /// <param name="codeInaoOrigine"></param>
        /// <returns></returns>
        public static string FormaterCodeINAO(string codeInaoOrigine)
        {
            // Pads on the right with spaces up to TAILLE_MINIMALE_INAO, and longer codes are kept
            // whole. With a minimum of 8, "ABC" gains five spaces. A null input yields an empty
            // string, since a StringBuilder started from null is empty.
            StringBuilder codeInaoFormater = new StringBuilder(codeInaoOrigine);
            if (!string.IsNullOrEmpty(codeInaoOrigine))
            {
                int? tailleCodeINAOOrigine = codeInaoOrigine.Length;
                if (tailleCodeINAOOrigine < DematerialisationCst.TailleDonnees.TAILLE_MINIMALE_INAO)
                {
                    for (int i = tailleCodeINAOOrigine.Value; i < DematerialisationCst.TailleDonnees.TAILLE_MINIMALE_INAO; i++)
                    {
                        codeInaoFormater.Append(' ');
                    }
                }
            }

            return codeInaoFormater.ToString();
        }

        /// <summary>
        /// Récupère si le pays est une France ou non
        /// </summary>
        /// <param name="paysTaxation"></param>
        /// <returns>Vrai si le pays est une France, sinon faux</returns>
        internal static bool EstPaysTaxationFrance(string paysTaxation)
        {
            // A missing taxing country counts as France.
            return string.IsNullOrEmpty(paysTaxation) || PaysRules.EstCodeIsoFrance(paysTaxation);
        }

        /// <summary>
        /// Renseigne le libellé CiEL et le libellé Fiscal en fonction de certaines conditions
        /// </summary>
        /// <param name="libelleBase"></param>
        /// <param name="iteration"></param>
        /// <param name="vinAlc"></param>
        /// <param name="listeLibellesCiel"></param>
        /// <param name="complement"></param>
        public static void RenseignerLibelleCielEtLibelleFiscal(string libelleBase, DRMBalanceIterationBALAN iteration, VinAlc vinAlc, IEnumerable<DRMDematLibelleCiel> listeLibellesCiel, string complement)
        {           
            Requires.NotNull(iteration, "iteration");
            Requires.NotNull(vinAlc, "vinAlc");            
            iteration.LibelleCIEL = libelleBase;            
            // The degree is appended before the bulk replacement below, so a raw-material
            // replacement drops it.
            RenseignerLibellePersonnalise(iteration);            

            iteration.LibFiscal = vinAlc.DematLibelleFiscal;

            //Si le vin alc relève des matières premières et est en vrac,
            //récupération du libellé ciel correspondant dans la liste des libellés CIEL

            string libelleMatieresPremieres = VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(vinAlc.DematLibelleFiscal);

            // Here the bulk test is case-sensitive, unlike the case-insensitive test in
            // DonnerVolumeEntree.
            if (!string.IsNullOrEmpty(libelleMatieresPremieres) && string.Equals(iteration.TypeContenant, EnumHelper.GetDataValue<ParametreCst.TypeContenant>(ParametreCst.TypeContenant.Vrac), StringComparison.Ordinal))
            {

                // The first list entry whose Code matches, ignoring case, replaces both labels;
                // with no match, the base label and degree stay.
                var libelleCiel = listeLibellesCiel.FirstOrDefault(x => string.Compare(libelleMatieresPremieres, x.Code, StringComparison.OrdinalIgnoreCase) == 0);
                if (libelleCiel != null)
                {
                    iteration.LibelleCIEL = libelleCiel.Libelle;
                    iteration.LibFiscal = libelleCiel.Code;
                }               
            }

            //Ajout du complement si renseigné
            if (!string.IsNullOrEmpty(complement))
            {
                // Si c'est déjà renseigné on sépare par un tiret
                if (!string.IsNullOrEmpty(iteration.LibelleCIEL))
                {
                    // For example, "Rhum 40°" with the complement "Vieux" gives "Rhum 40° -
                    // Vieux"; an empty label takes the complement alone.
                    iteration.LibelleCIEL += " - ";
                }
                iteration.LibelleCIEL += complement;
            }
        }


        /// <summary>
        /// Controle le dictionnaire de balises pour vérifier que les quantités ne sont pas négatives
        /// </summary>
        public static void ControlerDictionnaireBalisesIterations(Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterations, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            Requires.NotNull(dicBalisesIterations, "dicBalisesIterations");

            foreach (KeyValuePair<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalises in dicBalisesIterations)
            {
                // Each tag is netted on its own, so a negative row under one tag is never offset
                // by another tag.
                ControlerVolumesNegatifs(rapportErreur, dicBalises, estControleParametres);


            }
        }

        /// <summary>
        /// Permet de construire le libellé capsule qui pourrait servir à l'utilisateur de comprendre ses erreurs de dématérialisation
        /// </summary>
        /// <param name="couleur">la couleur de la capsule</param>
        /// <param name="categorieFiscale">la categoreFiscale de la capsule</param>
        /// <param name="centilisation">la centilisation de la capsule</param>
        /// <param name="uniteCentilisation">l'unité de la centilisation de la capsule</param>
        /// <returns></returns>
        public static string ConstruireLibelleCapsule(string couleur, string categorieFiscale, string centilisation, string uniteCentilisation)
        {
            // For example, colour "Rouge", a blank category, "75" and "cl" give the capsule text
            // followed by " Rouge 75 cl". The unit is dropped whenever the centilisation is blank.
            StringBuilder libelleDecompteMatiere = new StringBuilder();
            libelleDecompteMatiere.Append(ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.Capsule"));
            if (!StringHelperGc.IsNullOrEmptyWithTrim(couleur))
            {
                libelleDecompteMatiere.Append(' ');
                libelleDecompteMatiere.Append(couleur);
            }
            if (!StringHelperGc.IsNullOrEmptyWithTrim(categorieFiscale))
            {
                libelleDecompteMatiere.Append(' ');
                libelleDecompteMatiere.Append(categorieFiscale);
            }
            if (!StringHelperGc.IsNullOrEmptyWithTrim(centilisation))
            {
                libelleDecompteMatiere.Append(' ');
                libelleDecompteMatiere.Append(centilisation);
                if (!StringHelperGc.IsNullOrEmptyWithTrim(uniteCentilisation))
                {
                    libelleDecompteMatiere.Append(' ');
                    libelleDecompteMatiere.Append(uniteCentilisation);
                }
            }
            return libelleDecompteMatiere.ToString();
        }

        #endregion

    }
}
