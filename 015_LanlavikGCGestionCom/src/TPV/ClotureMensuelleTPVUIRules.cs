using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.GestionCom.LookUp.Client;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.TPV
{
    public static class ClotureMensuelleTPVUIRules
    {
        /// <summary>
        /// Effectue la cloture mensuelle d'un site central via une requête vers les serveurs local et centraux dans le cas du central, local sinon.
        /// Le service appelé propose les indicateurs de déclenchement du mouvement et les grands totaux
        /// </summary>
        /// <param name="dateDebut">La date de début de période</param>
        /// <param name="dateFin">La date de fin de période</param>
        /// <param name="siteId">L'identifiant du site sur lequel le mouvement est effectué</param>
        /// <param name="utilisateurId">L'identifiant de l'utilisateur connecté</param>
        /// <param name="proposerEdition">Indique si on propose d'éditer le résultat du mouvement sur des fiches Zcaisses</param>
        /// <param name="module">Le module appelant</param>
        public static BusinessResult CloturerCaisseMensuelle(DateTime dateDebut, DateTime dateFin, Guid siteId, Guid utilisateurId, bool proposerEdition, IObjectProvider module)
        {
            var result = new BusinessResult();

            var siteResult = module.InstanceFor<SiteUIService>().DonnerElement(siteId);
            result.Merge(siteResult);

            // Without the site record nothing else is attempted.
            if (!siteResult.IsSuccess)
            {
                return result;
            }

            var collaborateurIdentifiantResult = Lanlavik.ServiceModel.ServiceProviderHelper<Lanlavik.CFGIP.General.Tiers.Utilisateurs.IUtilisateursService>.Instance.RecupereIdentifiantCollaborateurPourUnUtilisateur(utilisateurId);
            result.Merge(collaborateurIdentifiantResult);
            // A failed lookup or an empty collaborator identifier shows the exit message; the
            // method then carries on and passes that value to the closing service.
            if (!collaborateurIdentifiantResult.IsSuccess || (collaborateurIdentifiantResult.Value.IsNullOrEmpty()))
            {
                ExceptionHelper.AfficherMessageSortieAppli(ApplicationResources.Instance.GetString("GestionCom.TPV.Erreur.IdentificationTPV.CollaborateurInconnu"));
            }

            // One entry per month between the two dates; each billing company gets a zero-total
            // row for every month, so 3 companies over 2 months give 6 rows.
            var listeMois = DateTimeHelper.DonnerListeMoisAnnee(dateDebut, dateFin).ToList();

            var societesResult = module.InstanceFor<EntrepriseFacturanteUIService>().DonnerListe();
            result.Merge(societesResult);

            // Nothing is sent when any earlier step failed or no billing company exists; the
            // result is returned with the merged messages.
            if (result.IsSuccess && !societesResult.Value.IsNullOrEmpty())
            {
                List<Guid> sociétésIds = societesResult.Value.Select((societe) => societe.Id).ToList();

                var grandTotaux = new List<GrandTotauxClotureMensuelleTPV>();
                foreach (var societeId in sociétésIds)
                {
                    foreach (var jour in listeMois)
                    {
                        grandTotaux.Add(new GrandTotauxClotureMensuelleTPV
                        {
                            Date = jour,
                            SocieteId = societeId,
                            GrandTotal = decimal.Zero,
                            GrandTotalPerpetuel = decimal.Zero
                        });
                    }
                }
                ContexteJournal contexte = JournalUIRules.DonnerContexteJournal(UIContextBase<InfosDossierUIContext>.DefaultContext, ClientContext.Current);
                BusinessResult siteTiersResult;
                // The site code is copied into the journal context only when the tiers lookup
                // succeeds and returns a record; otherwise the context keeps its default code.
                Tiers.Tiers siteTiers = module.InstanceFor<TiersUIService>().DonnerElement(siteId, out siteTiersResult);
                result.Merge(siteTiersResult);
                if (siteTiersResult.IsSuccess && siteTiers != null)
                {
                    contexte.CodeSite = siteTiers.Code;
                }

                // The flag telling whether the current folder is on a central site is passed
                // through, so the service decides between central and local servers.
                result.Merge(Lanlavik.ServiceModel.ServiceProviderHelper<ICaisseService>.Instance.CloturerListeMoisParSiteId(grandTotaux, collaborateurIdentifiantResult.Value, siteId, UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral, contexte));

                if (result.IsSuccess && proposerEdition)
                {
                    string textKey;
                    // The month list is rebuilt from the same dates; fewer than two months selects
                    // the singular print message, otherwise the plural one.
                    if (DateTimeHelper.DonnerListeMoisAnnee(dateDebut, dateFin).ToList().Count < 2)
                    {
                        textKey = "GestionCom.TPV.ClotureMensuelleTPV.ImpressionZCaisseMensuel";
                    }
                    else
                    {
                        textKey = "GestionCom.TPV.ClotureMensuelleTPV.ImpressionZCaissesMensuels";
                    }

                    // Printing needs both a Yes answer and the Z-register edition right; the
                    // question is asked before the right is checked.
                    if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString(textKey), MessageBoxButton.YesNo) == MessageBoxResult.Yes
                    && DroitsRules.PossedeDroit(Lanlavik.GC.Common.Droits.IdentifiantsFonctionnalites.Tpv.PointDeVenteEditionsZCaisse))
                    {
                        // The form is disposed once the monthly Z-register print returns.
                        using (var impressionForm = new ImpressionTPVZCaisseForm())
                        {
                            impressionForm.ImprimerZCaisseMensuel(dateDebut, dateFin, siteId);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Effectue l'alimentation mensuelle d'un site central via une requête vers les serveurs locaux
        /// Le service appelé retourne les infos demandées par les serveurs locaux ou envoie une erreur
        /// </summary>
        /// <param name="jour">Le jour de l'alimentation</param>
        /// <param name="siteId">L'identifiant du site sur lequel le mouvement est effectué</param>
        /// <param name="module">Le module appelant</param>
        public static BusinessResult AlimenterCaisseMensuelle(DateTime jour, Guid siteId, IObjectProvider module)
        {
            var result = new BusinessResult();

            var siteResult = module.InstanceFor<SiteUIService>().DonnerElement(siteId);
            result.Merge(siteResult);

            // Every step below runs only while all merged results are still successful.
            if (result.IsSuccess)
            {
                var societesResult = module.InstanceFor<EntrepriseFacturanteUIService>().DonnerListe();
                result.Merge(societesResult);

                if (result.IsSuccess && !societesResult.Value.IsNullOrEmpty())
                {
                    List<Guid> sociétésIds = societesResult.Value.Select((societe) => societe.Id).ToList();

                    // Grand totals are requested through interop by the site code, not the
                    // identifier, for every billing company on the given day.
                    var grandTotauxResult = CaisseInteropServiceProxy.Instance.DonnerGrandTotaux(sociétésIds, jour, siteResult.Value.Code);
                    result.Merge(grandTotauxResult);

                    // An empty answer from the local servers is not an error: nothing is fed and
                    // the result stays successful.
                    if (result.IsSuccess && !grandTotauxResult.Value.IsNullOrEmpty())
                    {
                        result.Merge(Lanlavik.ServiceModel.ServiceProviderHelper<ICaisseService>.Instance.AlimenterGrandsTotauxClotureParSiteId(grandTotauxResult.Value, siteId, UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral));
                    }
                }
            }

            return result;
        }
    }
}
