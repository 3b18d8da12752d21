using System.Collections.Generic;
using System.Linq;
using Lanlavik.CFGIP.General.Parametres.Droits;
using Lanlavik.CFGIP.General.Tiers.Utilisateurs;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.GC.Common.Rules;

namespace Lanlavik.GC.Common.Droits
{
    /// <summary>
    /// Classe de gestion des droits des utilisateurs sur les fonctionnalités.
    /// </summary>
    public static class ManagerDroitsGC
    {
        #region Private variables

        /// <summary>
        /// Created lazily on first access and kept for the process lifetime; the getter has no
        /// locking.
        /// </summary>
        private static ObjectContext _localContext;

        #endregion

        #region Private properties

        /// <summary>
        /// Accès au contexte contenant les objets métier de l'application.
        /// </summary>
        private static ObjectContext Context
        {
            get
            {
                if( _localContext == null )
                {
                    _localContext = new ObjectContext(null);
                }
                return _localContext;
            }
        }

        /// <summary>
        /// Accès au fournisseur de données des droits de la CFGIP.
        /// </summary>
        private static DroitsDataProvider DroitsDataProviderCfgip
        {
            get
            {
                return Context.InstanceFor<DroitsDataProvider>(DroitsDataProvider.DefaultDescription);
            }
        }
        #endregion
        #region Private methodes

        /// <summary>
        /// The service result's errors are merged, but the tree is converted to a list without a
        /// null check.
        /// </summary>
        private static Lanlavik.Data.BusinessResult<List<Fonctionnalite>> DonneArbreFonctionnalitesComplete()
        {
            var retValue = new Lanlavik.Data.BusinessResult<List<Fonctionnalite>>();
 
            Lanlavik.Data.BusinessResult br;
            IEnumerable<Fonctionnalite> arbre = DroitsDataProviderCfgip.
                LireArbreFonctionnalites( Lanlavik.CFGIP.Common.Application.GC, out br);
            
            retValue.Merge( br );
            retValue.Value = arbre.ToList();

            return retValue;
        }

        /// <summary>
        /// Determine si l'utilisateur possède le droit pour une fonctionnalité passée en paramètre, le droit peut être hérité par 
        /// rapport à la fonctionnalité parente.
        /// </summary>
        /// <param name="utilisateurId">Identifiant l'utilisateur.</param>
        /// <param name="identifiantFonctionnalite">Identifiant de la fonctionnalité concernée.</param>
        /// <returns>Vrai si l'utilisateur a le droit sur la fonctionnalité, faux sinon.</returns>
        public static Lanlavik.Data.BusinessResult<bool> PossedeDroitUtilisateurPourFonctionnalite( System.Guid utilisateurId, string identifiantFonctionnalite )
        {
            Lanlavik.Data.BusinessResult<bool> retValue = new Lanlavik.Data.BusinessResult<bool>{ Value = false };
            Lanlavik.Data.BusinessResult br;

            IEnumerable<Utilisateur> utilisateurs =
                ((IUtilisateursService)Lanlavik.ServiceModel.ServiceProviderHelper<IUtilisateursService>.Instance).
                    LireListeUtilisateurs( CFGIP.Common.Application.GC, ContenuUtilisateur.SimpleSansCaToujoursPresent, out br );

            retValue.Merge( br );
            if(!retValue.IsSuccess)
            {
                return retValue;
            }

            // Users come from the full GC user list; an unknown id or one without identification
            // leaves the result at false with success.
            Utilisateur utilisateur = utilisateurs.FirstOrDefault(u => utilisateurId.IsEqual(u.Id));
            if( utilisateur != null && utilisateur.Identification != null )
            {
                IEnumerable<Fonctionnalite> fonctionnalites = 
                    ((IParametresDroitsService)Lanlavik.ServiceModel.ServiceProviderHelper<IParametresDroitsService>.Instance).
                        LireListeFonctionnalitesDroitsUtilisateur( CFGIP.Common.Application.GC
                        , utilisateur.Identification.Login
                        , Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId
                        , CriteresEtendueFonctionnalite.EtendueFonctionnaliteParente
                        , out br );

                retValue.Merge( br );
                if( retValue.IsSuccess && fonctionnalites != null )
                {
                    // Matching ignores case, and the parent-scope criterion lets a right inherited
                    // from a parent feature count.
                    retValue.Value = fonctionnalites.FirstOrDefault( fonct => fonct.Code.CompareChainesSansCasseSensitive( identifiantFonctionnalite ) ) != null;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Méthode permettant de retourner la liste des fonctionnalités dont l'utilisateur possède les droits.
        /// Cette liste n'est composé que des fonctionnalités où l'utilisateur possède le droits (et non les fonctionalités
        /// parentes dont il possède potentiellemnet ed tels droits.
        /// </summary>
        /// <returns>Liste des fonctionnalités ayant le droit.</returns>
        private static Lanlavik.Data.BusinessResult<List<Fonctionnalite>> DonneListeFonctionnalitesAyantDroit()
        {
            Lanlavik.Data.BusinessResult br;

            // Reads rights for the authenticated user and the company the application was entered
            // with, not for an arbitrary user id.
            var retValue = 
                new Lanlavik.Data.BusinessResult<List<Fonctionnalite>>
                    {Value = DroitsDataProviderCfgip.
                                LireListeFonctionnalitesDroitsUtilisateur(Lanlavik.CFGIP.Common.Application.GC, 
                                    Lanlavik.Progiciel.ServiceModel.ClientContext.Current.AuthenticatedUser.Login,
                                    Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId, out br).ToList()}
                ;

            retValue.Merge(br);
            return retValue;
        }
        #endregion
        #region Internal methodes

        /// <summary>
        /// Méthode permettant de savoir si l'utilisateur a le droit de voir une fonction ou non.
        /// </summary>
        /// <param name="identifiantFonctionnalite">Identifiant de la fonction</param>
        /// <returns>True ou False, indiquant si l'utilsateur a le droit sur la fonction</returns>
        public static bool Droit(string identifiantFonctionnalite)
        {
            // Both an unknown function (null) and an explicit None deny access; any other right
            // type grants it.
            if (FunctionManagerHelper.GetFunctionRightType(identifiantFonctionnalite) == null || FunctionManagerHelper.GetFunctionRightType(identifiantFonctionnalite) == Lanlavik.Rights.RightType.None)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Méthode remettant à jour les droits sur les actions.
        /// </summary>
        /// <param name="arbreFonctionnalites">Arbre complet des fonctionnalités du produit.</param>
        /// <param name="listeFonctionnalitesAyantDroit">Liste des fonctionnaliés ayant le droit.</param>
        /// <param name="droitFonctionnaliteParente">Droit de la fonctionnalité parente.</param>
        private static void MettreAJourDroit(List<Fonctionnalite> arbreFonctionnalites, 
            List<Fonctionnalite> listeFonctionnalitesAyantDroit, bool droitFonctionnaliteParente)
        {
            // Leaves have a null child list, which ends the recursion.
            if (arbreFonctionnalites == null)
            {
                return;
            }

            foreach(var fonctionnalite in arbreFonctionnalites)
            {
                bool droit = DroitsRules.DetermineDroitFonctionnalite(fonctionnalite, listeFonctionnalitesAyantDroit, droitFonctionnaliteParente);
                FunctionManagerHelper.MiseAJourFonction(fonctionnalite.Code, droit);
                // Each child is evaluated with its parent's computed right, so a denial near the
                // root can propagate down the whole subtree.
                MettreAJourDroit(fonctionnalite.Fonctionnalites, listeFonctionnalitesAyantDroit, droit);
            }
        }


        /// <summary>
        /// Méthode permettant de mettre à jour les droits des actions.
        /// </summary>
        public static void MettreAJourDroits()
        {
            Lanlavik.Data.BusinessResult<List<Fonctionnalite>> arbreFonctionnaliteComplet = 
                DonneArbreFonctionnalitesComplete();
            bool activationPurge = false;

            // If the full tree cannot be read, no rights are updated and the purge flag stays
            // false, but the menu is still refreshed below with whatever the FunctionManager
            // already holds.
            if( arbreFonctionnaliteComplet.IsSuccess )
            {
                // 2 - Récupérer la liste des fonctions autorisées.
                Lanlavik.Data.BusinessResult<List<Fonctionnalite>> listeFonctionnaliteAyantDroit =
                    DonneListeFonctionnalitesAyantDroit();

                // When the user's rights list fails, no error is shown here and the tree is left
                // as previously set, while the purge check still runs.
                if (listeFonctionnaliteAyantDroit.IsSuccess)
                {
                    // 3 - Mettre à jour les droits des actions.
                    ManagerDroitsGC.MettreAJourDroit(arbreFonctionnaliteComplet.Value, 
                        listeFonctionnaliteAyantDroit.Value, true);

                    // Fonctionnalité d'emission de SD et remontée de dossier uniquement sur les postes nomades.
                    if ( !UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral
                        && UIContextBase<InfosAppliUIContext>.DefaultContext.ApplicationGC != CommonCst.LogicielGC.IonGC
                        && UIContextBase<InfosAppliUIContext>.DefaultContext.ApplicationGC != CommonCst.LogicielGC.ViVea)
                    {
                        FunctionManagerHelper.MiseAJourFonction(IdentifiantsFonctionnalites.General.SynchronisationSD, true);
                        FunctionManagerHelper.MiseAJourFonction(IdentifiantsFonctionnalites.General.RemonterDossier, true);
                        FunctionManagerHelper.MiseAJourFonction(IdentifiantsFonctionnalites.General.SauvegarderDossier, true);
                        if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeOptionTPVActive)
                        {
                            FunctionManagerHelper.MiseAJourFonction(IdentifiantsFonctionnalites.General.Tpv, true);
                            FunctionManagerHelper.MiseAJourFonction(IdentifiantsFonctionnalites.Tpv.TpvCloturer, true);
                        }
                    }

                    // Stock settings stay reachable on the wine-growing product even when the
                    // stock module is inactive.
                    if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole &&
                            !UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleStocksActif)
                    {
                        FunctionManagerHelper.MiseAJourFonction(IdentifiantsFonctionnalites.General.ParametresGroupeStocks, true);
                        FunctionManagerHelper.MiseAJourFonction(IdentifiantsFonctionnalites.General.ParametresStocksDepots, true);
                    }

                    // SAISIE DE LA DATE DE MISE A JOUR DE LICENCE
                    if( UIContextBase<InfosDossierUIContext>.DefaultContext.EstMiseAJourLicenceObligatoire )
                    {
                        FunctionManagerHelper.MiseAJourFonction( IdentifiantsFonctionnalites.General.OptionGroupeAssistance, true );
                    }
                }

                // The purge-history activation is queried regardless of whether the rights list
                // succeeded; a failure shows violations and keeps purge off.
                var resultAction = Context.InstanceFor<ActivationFonctionnaliteUIService>(UIAncServiceCacheBase<ActivationFonctionnaliteUIService, string, ActivationFonctionnalite>.DefaultDescription).EstFonctionnaliteActive(CommonCst.ActivationFonctionnalite.PurgeHistorique);
                if( resultAction.IsSuccess )
                {
                    activationPurge = resultAction.Value;
                }
                else                
                {
                    Lanlavik.Windows.Data.UIBusinessResultHelper.ShowViolations(resultAction, false);
                }
            }
            else
            {
                Lanlavik.Windows.Data.UIBusinessResultHelper.ShowViolations(arbreFonctionnaliteComplet, false);
            }

            // The menu refresh always runs last, whatever the outcome above, so it reflects the
            // rights state at this point.
            Lanlavik.GC.Menus.GestParamAction.Instance.RafraichirMenu(UIContextBase<InfosDossierUIContext>.DefaultContext.ContexteVersInfosDossierInterop(), UIContextBase<InfosAppliUIContext>.DefaultContext.ContexteVersInfoAppli(), UIContextBase<InfosDossierUIContext>.DefaultContext.ContexteVersInfoDossier(), activationPurge);
        }

        /// <summary>
        /// Méthode permettant de filtrer les fonctionnalités pour ne conserver que celles qui peuvent être désactivées.
        /// </summary>
        /// <param name="listeFonctionnaliteAFiltrer"></param>
        public static void FiltrerFonctionnalite(List<Fonctionnalite> listeFonctionnaliteAFiltrer)
        {
            // Iterates backwards so RemoveAt does not shift the indexes still to be visited.
            for (int indiceFonctionnalite = listeFonctionnaliteAFiltrer.Count - 1; indiceFonctionnalite >= 0; indiceFonctionnalite--)
            {
                // TPV codes get their own rule and are never checked by the generic module test;
                // they are also not recursed into.
                if (DroitConcerneTPV(listeFonctionnaliteAFiltrer[indiceFonctionnalite].Code))
                {
                    if (RegarderDroitTPVOuvrirCloturer(listeFonctionnaliteAFiltrer[indiceFonctionnalite]))
                    {
                        //Si c'est le droit TPVOuvrirCloturer qui doit etre supprimé
                        listeFonctionnaliteAFiltrer.RemoveAt(indiceFonctionnalite);
                    }

                }
                else if (!DroitsRules.EstModuleActifSelonInfosDossier(listeFonctionnaliteAFiltrer[indiceFonctionnalite]))
                {
                    //Si le module n'est pas actif selon les info dossiers.
                    listeFonctionnaliteAFiltrer.RemoveAt(indiceFonctionnalite);
                }
                else
                {
                    // Code comparisons in this filter ignore case.
                    if (string.Equals(listeFonctionnaliteAFiltrer[indiceFonctionnalite].Code, IdentifiantsFonctionnalites.General.ParametresArticleChateaux, System.StringComparison.OrdinalIgnoreCase))
                    {
                        //On met à jours le libelle ici car le libelle est donné par le CFGIP en fonction de la fonctionnalité dont on dispose.
                        listeFonctionnaliteAFiltrer[indiceFonctionnalite].Libelle = RecupererNotionCuvee(UIContextBase<InfosDossierUIContext>.DefaultContext.NotionCuvee);
                    }
                    if (string.Equals(listeFonctionnaliteAFiltrer[indiceFonctionnalite].Code, IdentifiantsFonctionnalites.General.OngletStocks, System.StringComparison.OrdinalIgnoreCase) &&
                        !UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
                    {
                        //On met à jours le libelle ici car le libelle est donné par le CFGIP en fonction de la fonctionnalité dont on dispose.
                        listeFonctionnaliteAFiltrer[indiceFonctionnalite].Libelle = ApplicationResources.Instance.GetString("Menu.Stocks");
                    }

                    // Only kept entries are recursed into; removed entries take their children
                    // with them.
                    if (listeFonctionnaliteAFiltrer[indiceFonctionnalite].Fonctionnalites != null)
                    {
                        FiltrerFonctionnalite(listeFonctionnaliteAFiltrer[indiceFonctionnalite].Fonctionnalites);
                    }
                }
            }
        }

        /// <summary>
        /// This list must stay in step with the one in RegarderDroitTPVOuvrirCloturer, or a code
        /// would be routed here but never probed.
        /// </summary>
        private static bool DroitConcerneTPV(string codeFonctionnalite)
        {
            return string.Equals(codeFonctionnalite, IdentifiantsFonctionnalites.Tpv.TpvCloturer, System.StringComparison.OrdinalIgnoreCase) ||
                           string.Equals(codeFonctionnalite, IdentifiantsFonctionnalites.Tpv.TpvOuvrir, System.StringComparison.OrdinalIgnoreCase) ||
                           string.Equals(codeFonctionnalite, IdentifiantsFonctionnalites.Tpv.TpvTicket, System.StringComparison.OrdinalIgnoreCase) ||
                           string.Equals(codeFonctionnalite, IdentifiantsFonctionnalites.Tpv.TpvTicketGratuite, System.StringComparison.OrdinalIgnoreCase) ||
                           string.Equals(codeFonctionnalite, IdentifiantsFonctionnalites.Tpv.TpvTicketModificationPrixDeVente, System.StringComparison.OrdinalIgnoreCase) ||
                           string.Equals(codeFonctionnalite, IdentifiantsFonctionnalites.Tpv.TpvTicketRemise, System.StringComparison.OrdinalIgnoreCase) ||
                           string.Equals(codeFonctionnalite, IdentifiantsFonctionnalites.Tpv.PointDeVenteEditionsListeEncaissement, System.StringComparison.OrdinalIgnoreCase) ||
                           string.Equals(codeFonctionnalite, IdentifiantsFonctionnalites.Tpv.PointDeVenteEditionsListeTickets, System.StringComparison.OrdinalIgnoreCase) ||
                           string.Equals(codeFonctionnalite, IdentifiantsFonctionnalites.Tpv.TpvMouvementEspece, System.StringComparison.OrdinalIgnoreCase) ||
                           string.Equals(codeFonctionnalite, IdentifiantsFonctionnalites.General.ParametresTpvSD, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Méthode permettant de determiner s'il faut supprimer le droit TPVCloturer/Ouvrir d'une fonctionnalité.
        /// </summary>
        /// <param name="fonctionnalite"></param>
        /// <returns></returns>
        private static bool RegarderDroitTPVOuvrirCloturer(Fonctionnalite fonctionnalite)
        {
            // A dummy feature tagged with the TPV module code is reused to probe each TPV
            // identifier against the dossier's active modules.
            Fonctionnalite nouvelleFonctionnalite = new Fonctionnalite();
            bool activationTpvDansUnDesDroits = false;

            nouvelleFonctionnalite.ModuleApplicatifCode = "TPV";

            List<string> liste = new List<string> { IdentifiantsFonctionnalites.Tpv.TpvCloturer, 
                IdentifiantsFonctionnalites.Tpv.TpvOuvrir, 
                IdentifiantsFonctionnalites.Tpv.TpvTicket, 
                IdentifiantsFonctionnalites.Tpv.TpvTicketGratuite, 
                IdentifiantsFonctionnalites.Tpv.TpvTicketModificationPrixDeVente, 
                IdentifiantsFonctionnalites.Tpv.TpvTicketRemise,
                IdentifiantsFonctionnalites.Tpv.PointDeVenteEditionsListeEncaissement,
                IdentifiantsFonctionnalites.Tpv.PointDeVenteEditionsListeTickets,
                IdentifiantsFonctionnalites.Tpv.TpvMouvementEspece,
                IdentifiantsFonctionnalites.General.ParametresTpvSD};

            foreach (var element in liste)
            {
                nouvelleFonctionnalite.Code = element;

                if (DroitsRules.EstModuleActifSelonInfosDossier(nouvelleFonctionnalite))
                {
                    //Si un des droits est actif, on le passera a true et on supprimera pas le droit TPVOUVRIRCLOTURER
                    activationTpvDansUnDesDroits = true;
                    // One active TPV identifier is enough, so the scan stops at the first match.
                    break;
                }
            }

            // The entry is kept if either it or any TPV identifier is active; it is removed only
            // when all are inactive.
            if ((DroitsRules.EstModuleActifSelonInfosDossier(fonctionnalite) || activationTpvDansUnDesDroits) == true)
            {
                //Si au moins un neveau droit est activé, on ne supprimera pas TPV OUVRIR/CLOTURER même si la fonctionnalité est désactivé car le mode TPV peut ne pas être au bureau ou encore se passer en mode SD.
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Méthode permettant de déterminer, en fonction de la clé passée en paramètre, quelle est le nom à retourner.
        /// </summary>
        /// <param name="notionCuveeCode">Clé permettant de déterminer quelle valeur retourner.</param>
        /// <returns>La notion de cuvée.</returns>
        private static string RecupererNotionCuvee(string notionCuveeCode)
        {
            // Any code other than the three known notions, including null, falls back to the
            // generic cuvee label.
            string retour = string.Empty;

            if (string.Equals(notionCuveeCode, CommonCst.NotionCuvee.Reserve, System.StringComparison.OrdinalIgnoreCase))
            {
                retour = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieCuvee.NotionReserve");
            }
            else if (string.Equals(notionCuveeCode, CommonCst.NotionCuvee.Marque, System.StringComparison.OrdinalIgnoreCase))
            {
                retour = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieCuvee.NotionMarque");
            }
            else if (string.Equals(notionCuveeCode, CommonCst.NotionCuvee.Chateau, System.StringComparison.OrdinalIgnoreCase))
            {
                retour = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieCuvee.NotionChateau");
            }
            else
            {
                retour = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieCuvee.NotionCuvee");
            }

            return retour;
        }
        #endregion
    }
}
