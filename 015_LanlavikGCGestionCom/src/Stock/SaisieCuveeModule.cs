using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Emplacements;
using Lanlavik.GC.Cuverie.Interop;
using Lanlavik.GC.GestionCom.Stock.SaisieCuvee;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using CuverieCst = Lanlavik.GC.Cuverie.CuverieCst;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Module associé à la fenêtre des cuvées
    /// </summary>
    public class SaisieCuveeModule : UIListModuleGC<Cuvee, CuveeView>
    {
        #region Surcharges Droits
        /// <summary>
        /// Code fonctionnel des cuvées en création
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get
            {
                // Récupération si l'application est un logiciel vitivole ou maltrière
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve)
                    return IdentifiantsFonctionnalites.GeneralCV.ParametresVinsEtAlcools;
                else
                    return IdentifiantsFonctionnalites.General.ParametresArticleChateauxCreation;
            }
        }

        /// <summary>
        /// Code fonctionnel des cuvées en modification
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get
            {
                // Récupération si l'application est un logiciel vitivole ou maltrière
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve)
                    return IdentifiantsFonctionnalites.GeneralCV.ParametresVinsEtAlcools;
                else
                    return IdentifiantsFonctionnalites.General.ParametresArticleChateauxModification;
            }
        }

        /// <summary>
        /// Code fonctionnel des cuvées en suppression
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                // Récupération si l'application est un logiciel vitivole ou maltrière
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve)
                    return IdentifiantsFonctionnalites.GeneralCV.ParametresVinsEtAlcools;
                else
                    return IdentifiantsFonctionnalites.General.ParametresArticleChateauxSupression;
            }
        }

        #endregion

        /// <summary>
        /// Constructeur du module
        /// </summary>
        public SaisieCuveeModule()
        {
            // Enregistrement des événements relatifs aux boutons universels
            Manager.LoadExecuted += Manager_LoadExecuted;
            Manager.SaveExecuted += Manager_SaveExecuted;

            // Chargement initial
            Manager.LoadExecutedDefault(this);

            // Modification de la longueur du code selon le paramétrage dans la compo du code
            // Si la notion cuvée est présente dans la composition du code l'utilisateur est limité à
            // cette longueur dans la saisie sinon on utilise la valeur par défaut du code interne.
            if (EstPresentDansCompoCode)
            {
                // MaxLength is set on the static property description, so it applies to every
                // CuveeView, not just this module. NbCaracCode can return 0 here if the cuvée
                // element is missing or the second call fails.
                CuveeView.CodeProperty.MaxLength = NbCaracCode;
            }
            else
            {
                CuveeView.CodeProperty.MaxLength = CommonCst.TailleDonnees.CODE_INTERNE_TAILLE;
            }
        }

        /// <summary>
        /// Actions pour charger les cuvées (Load)
        /// </summary>
        public void Manager_LoadExecuted(object sender, ExecutedEventArgs e)
        {
            // Chargement de la liste
            BusinessResult result;
            IList<Cuvee> retour = ServiceProviderHelper<ICuveeService>.Instance.ChargerListeCuvee(out result);

            // En cas d'erreur on informe l'utilisateur et on signale que le chargement a échoué
            if (result.HasViolations())
            {
                AffichageErreurs.Afficher(result);
                e.Success = false;
                return;
            }

            // Enregistrement dans le cache
            CurrentEntities.LoadFrom(retour);

            // Signaler que le chargement a réussi
            e.Success = true;
        }

        
        /// <summary>
        /// Actions pour enregistrer les cuvées (Save)
        /// </summary>
        public void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // On n'enregistre que si c'est un succès
            if (e.Success)
            {
                // On réalise la sauvegarde
                BusinessResult resultSauver;
                // Added, modified and deleted cuvées are sent in one call; on failure nothing
                // after it runs, so the cache stays intact and no legend notice is sent.
                CuveeInteropServiceProxy.Instance.Sauver(AddedEntities, ModifiedEntities, DeletedEntities, out resultSauver);

                // Si le sauver renvoi false, un message d'erreur s'affiche
                if (!resultSauver.IsSuccess)
                {
                    AffichageErreurs.Afficher(resultSauver);
                    e.Success = false;
                    return;
                }

                // Invalider cache
                InstanceFor<CuveeUIService>(CuveeUIService.DefaultDescription).InvaliderListe();

                // Le Save s'est bien déroulé
                e.Success = true;

                // Other open screens are told that the cuvée legend reference changed, so they can
                // refresh their legends.
                NotifierModificationsLegende();
            }
        }

        # region Propriétés pour le code
        /// <summary>
        /// Indique si la notion cuvée est présente dans la composition du code interne
        /// </summary>
        /// <returns>True si oui, false sinon</returns>
        public static bool EstPresentDansCompoCode
        {
            get
            {
                BusinessResult result;
                bool retour = ServiceProviderHelper<ICompoCodeService>.Instance.CompositionCodeAvecNotion(ProduitCst.CompoCodeNotion.Cuvee, out result);
                if (result.HasViolations())
                {
                    AffichageErreurs.Afficher(result);

                    return false;
                }
                else
                    return retour;
            }
        }

        /// <summary>
        /// Nombre de caractères maximum pour le code interne si la notion cuvée est présente dans la compo du code
        /// </summary>
        public static int NbCaracCode
        {
            get
            {
                BusinessResult result;
                // Récupération de la compo du code
                List<CompoCodeElement> retour = ServiceProviderHelper<ICompoCodeService>.Instance.CompositionCode(out result);

                if (result.HasViolations())
                {
                    AffichageErreurs.Afficher(result);

                    // Returns 0 both on service error and when the composition has no cuvée
                    // element.
                    return 0;
                }
                else
                {
                    // On récupère le compocode
                    CompoCodeElement cce = retour.Find(element => element.TypeElt == ProduitCst.CompoCodeNotion.Cuvee);

                    if (cce != null)
                    {
                        return cce.NbCar;
                    }
                    else
                        return 0;
                }
            }
        }
        #endregion

        private void NotifierModificationsLegende()
        {
            var args = new ModificationsLegendesNotifierEventArgs();
            args.LegendeRefId = CuverieCst.LegendesRef.Cuvee;

            InstanceFor<UINotifier<ModificationsLegendesNotifierEventArgs>>(NotifierDescriptions.ModificationsLegendesNotifierDescription).Notify(args);
        }
    }
}
