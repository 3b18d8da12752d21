/*
 * Decides, for each commercial-management concept, whether it is visible, and keeps each answer in
 * a static in-process list so that a concept loaded once is not requested again until its entry is
 * removed. DonnerVisibiliter first searches that list. Otherwise it picks a loading path by
 * concept: a plain service call, a hidden result built locally from application or dossier
 * context, a tax lookup, or a nomenclature call that returns two paired concepts at once and also
 * caches the partner. ChargerListeVisibilite preloads whole families in one batch call.
 * NotifierChangementVisibilite and InvaliderDonnees drop entries so the next read reloads them.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom
{
    /// <summary>
    /// Static, so the cached list is shared by every caller in the process.
    /// </summary>
    public static class VisibiliteGestionComUIService
    {
        /// <summary>
        /// Liste des visibilités en cash
        /// </summary>
        private static List<VisibiliteGestionCom> _listeVisibilite = new List<VisibiliteGestionCom>();

        /// <summary>
        /// Méthode statique de récupération de la visibilité du concept en cours
        /// </summary>
        /// <param name="concept">Concept à traiter</param>
        /// <returns>VisibiliteGestionCom</returns>
        public static VisibiliteGestionCom DonnerVisibiliter(VisibiliteGestionComEnum concept)
        {
            BusinessResult resultNomenclature = null;
            // Starts as an empty result so the check after the switch can still be evaluated for
            // branches that never assign it.
            var resultVisibilite = new BusinessResult<VisibiliteGestionCom>();
            VisibiliteGestionCom resultatFinal = null;

            // On tente de charger la visibilité dans le cache
            resultatFinal = _listeVisibilite.Find(visi => visi.Concept == concept);

            // Si on trouve pas visibilité, on fait l'appel au service
            if (null == resultatFinal)
            {
                // Récupération de la visibilité pour le Concept
                switch (concept)
                {
                    case VisibiliteGestionComEnum.PointDeVente:
                        // When the autonomous cellar-register module is active, point of sale is
                        // hidden without asking the server; otherwise the server decides.
                        if (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
                        {
                            resultatFinal = new VisibiliteGestionCom
                            {
                                Visible = false,
                                Concept = concept,
                            };
                        }
                        else
                        {
                            resultVisibilite = ServiceProviderHelper<IVisibiliteGestionComService>.Instance.ChargerVisibilite(concept);
                        }
                        break;
                    // No local condition applies to this concept; the server alone decides.
                    case VisibiliteGestionComEnum.TraceTracRaisin:
                        resultVisibilite = ServiceProviderHelper<IVisibiliteGestionComService>.Instance.ChargerVisibilite(concept);
                        break;
                    // The private cellar register is loaded from the server only for a French
                    // wine-growing application; any other application gets a hidden result built
                    // here.
                    case VisibiliteGestionComEnum.RegistreDeCavePrivé:
                        if (InfosAppliUIContext.DefaultContext.EstAppliFrance && InfosAppliUIContext.DefaultContext.EstLogicielViticole)
                        {
                            resultVisibilite = ServiceProviderHelper<IVisibiliteGestionComService>.Instance.ChargerVisibilite(concept);
                        }
                        else
                        {
                            resultatFinal = new VisibiliteGestionCom
                            {
                                Visible = false,
                                Concept = concept,
                            };
                        }
                        break;
                    // Same rule as the private cellar register: the server is asked only for a
                    // French wine application.
                    case VisibiliteGestionComEnum.DossierVinificationBourseMoût:
                        if (InfosAppliUIContext.DefaultContext.EstAppliFrance && InfosAppliUIContext.DefaultContext.EstLogicielViticole)
                        {
                            resultVisibilite = ServiceProviderHelper<IVisibiliteGestionComService>.Instance.ChargerVisibilite(concept);
                        }
                        else
                        {
                            resultatFinal = new VisibiliteGestionCom
                            {
                                Visible = false,
                                Concept = concept,
                            };
                        }
                        break;
                    // Fabrication and Transformation share one prepared-product nomenclature call.
                    // Here false selects the PP half for Fabrication, and the PF half is cached
                    // under Transformation.
                    case VisibiliteGestionComEnum.Fabrication:
                        // Activation depuis la config
                        ChargerVisibiliteTypeSortieNomenclatureVigne(
                            ProduitCst.NomencSortie.ProduitPrepare,
                            VisibiliteGestionComEnum.Transformation,
                            false,
                            out resultatFinal,
                            out resultNomenclature);
                        break;

                    // Example: asking for Transformation first in wine software makes one
                    // ProduitPrepare call and returns its PF half. The PP half is cached under
                    // Fabrication, so a later Fabrication request is answered from the list
                    // without a call.
                    case VisibiliteGestionComEnum.Transformation:
                        // Activation depuis la config
                        ChargerVisibiliteTypeSortieNomenclatureVigne(
                            ProduitCst.NomencSortie.ProduitPrepare,
                            VisibiliteGestionComEnum.Fabrication,
                            true,
                            out resultatFinal,
                            out resultNomenclature);
                        break;

                    // TypeAssemblage and Assemblage are paired the same way on the Lot
                    // nomenclature; TypeAssemblage takes the PP half.
                    case VisibiliteGestionComEnum.TypeAssemblage:
                        // Activation depuis la config
                        ChargerVisibiliteTypeSortieNomenclatureVigne(
                            ProduitCst.NomencSortie.Lot,
                            VisibiliteGestionComEnum.Assemblage,
                            false,
                            out resultatFinal,
                            out resultNomenclature);
                        break;

                    case VisibiliteGestionComEnum.Assemblage:
                        // Activation depuis la config
                        ChargerVisibiliteTypeSortieNomenclatureVigne(
                            ProduitCst.NomencSortie.Lot,
                            VisibiliteGestionComEnum.TypeAssemblage,
                            true,
                            out resultatFinal,
                            out resultNomenclature);
                        break;

                    // Finished-product concepts use the helper without the wine-software guard, so
                    // they load in any application. NomenclaturesDeProduitsFinis takes the PP half
                    // and its consumption-table partner takes the PF half.
                    case VisibiliteGestionComEnum.NomenclaturesDeProduitsFinis:
                        // Activation depuis la config
                        ChargerVisibiliteTypeSortieNomenclature(
                            ProduitCst.NomencSortie.ProduitFini,
                            VisibiliteGestionComEnum.TypesTablesDeConsommationsDeProduitsFinis,
                            false,
                            out resultatFinal,
                            out resultNomenclature);
                        break;

                    case VisibiliteGestionComEnum.TypesTablesDeConsommationsDeProduitsFinis:
                        // Activation depuis la config
                        ChargerVisibiliteTypeSortieNomenclature(
                            ProduitCst.NomencSortie.ProduitFini,
                            VisibiliteGestionComEnum.NomenclaturesDeProduitsFinis,
                            true,
                            out resultatFinal,
                            out resultNomenclature);
                        break;

                    // Oenological products follow the same pairing on the ProduitOeno
                    // nomenclature.
                    case VisibiliteGestionComEnum.NomenclaturesDeProduitsOeno:
                        // Activation depuis la config
                        ChargerVisibiliteTypeSortieNomenclature(
                            ProduitCst.NomencSortie.ProduitOeno,
                            VisibiliteGestionComEnum.TypesTablesDeConsommationsDeProduitsOeno,
                            false,
                            out resultatFinal,
                            out resultNomenclature);
                        break;

                    case VisibiliteGestionComEnum.TypesTablesDeConsommationsDeProduitsOeno:
                        // Activation depuis la config
                        ChargerVisibiliteTypeSortieNomenclature(
                            ProduitCst.NomencSortie.ProduitOeno,
                            VisibiliteGestionComEnum.NomenclaturesDeProduitsOeno,
                            true,
                            out resultatFinal,
                            out resultNomenclature);
                        break;

                    // Visibility is simply whether a TaxeGazole exists, taken from the service's
                    // Value and built here rather than loaded as a visibility.
                    case VisibiliteGestionComEnum.TaxeGazole:
                        var resultExisteTaxeGazole = ServiceProviderHelper<ITaxeGazoleService>.Instance.ExisteTaxeGazole();

                        resultatFinal = new VisibiliteGestionCom();
                        resultatFinal.Concept = VisibiliteGestionComEnum.TaxeGazole;
                        resultatFinal.Visible = resultExisteTaxeGazole.Value;
                        break;

                    // AssemblageMonoVariete and Monovariete are paired on the Transporteur
                    // nomenclature, and AssemblageMonoVariete takes the PF half.
                    case VisibiliteGestionComEnum.AssemblageMonoVariete:
                        // Activation depuis la config
                        ChargerVisibiliteTypeSortieNomenclatureVigne(
                            ProduitCst.NomencSortie.Transporteur,
                            VisibiliteGestionComEnum.Monovariete,
                            true,
                            out resultatFinal,
                            out resultNomenclature);
                        break;

                    case VisibiliteGestionComEnum.Monovariete:
                        // Activation depuis la config
                        ChargerVisibiliteTypeSortieNomenclatureVigne(
                            ProduitCst.NomencSortie.Transporteur,
                            VisibiliteGestionComEnum.AssemblageMonoVariete,
                            false,
                            out resultatFinal,
                            out resultNomenclature);
                        break;

                    // Any concept not listed above goes straight to the server.
                    default:// Gestion du cas par défaut

                        // Récupération de la visibilité pour le Concept
                        resultVisibilite = ServiceProviderHelper<IVisibiliteGestionComService>.Instance.ChargerVisibilite(concept);

                        // Affichage de l'erreur le cas échéant
                        if (!resultVisibilite.IsSuccess)
                        {
                            // This is the only branch that shows the error to the user; in every
                            // case a failed load still ends with null being returned.
                            AffichageErreurs.Afficher(resultVisibilite);
                        }

                        break;

                } // Fin switch

                // A result built by a branch is kept as it is; the server value is used only when
                // no branch produced one, so a failed call leaves resultatFinal null.
                if (resultVisibilite.IsSuccess && resultVisibilite.Value != null && resultatFinal == null)
                {
                    resultatFinal = resultVisibilite.Value;
                }

                // Ajout dans la liste des visibilités
                if (resultatFinal != null)
                {
                    // Only non-null results are cached, so a failed load is retried on the next
                    // call instead of being remembered.
                    _listeVisibilite.Add(resultatFinal);
                }
            }

            return resultatFinal;
        }

        /// <summary>
        /// Makes one server call that returns both halves of a nomenclature pair, PP and PF. It
        /// hands back the half chosen by visibiliteClient (true gives PF, false gives PP) and
        /// caches the other half under conceptInverse, unless that concept is already cached. The
        /// requested half is not cached here; DonnerVisibiliter adds it afterwards.
        /// </summary>
        private static void ChargerVisibiliteTypeSortieNomenclature(
            ProduitCst.NomencSortie nomencSortie,
            VisibiliteGestionComEnum conceptInverse,
            bool visibiliteClient,
            out VisibiliteGestionCom visibilite,
            out BusinessResult businessResult)
        {
            // on charge les droits originaux
            VisibiliteGestionCom visibiliteGestionComPP;
            VisibiliteGestionCom visibiliteGestionComPF;

            VisibiliteGestionComInteropServiceProxy.Instance
                .ChargerVisibiliteNomencMultiple(nomencSortie, out visibiliteGestionComPP, out visibiliteGestionComPF, out businessResult);

            // En cas d'erreur
            if (!businessResult.IsSuccess)
            {
                // Out parameters must be set before returning; a null visibility tells
                // DonnerVisibiliter that nothing was loaded, and nothing is cached.
                visibilite = null;
                return;
            }

            VisibiliteGestionCom visibiliteGestionComInverse;
            if (visibiliteClient)
            {
                visibilite = visibiliteGestionComPF;
                visibiliteGestionComInverse = visibiliteGestionComPP;
            }
            else
            {
                visibilite = visibiliteGestionComPP;
                visibiliteGestionComInverse = visibiliteGestionComPF;
            }

            // An entry already present for the partner is kept and a null partner is skipped, so
            // this side load adds neither a second entry nor a null for that concept.
            if (_listeVisibilite.Find(visi => visi.Concept == conceptInverse) == null &&
                visibiliteGestionComInverse != null)
            {
                _listeVisibilite.Add(visibiliteGestionComInverse);
            }
        }

        /// <summary>
        /// Wine-software guard in front of ChargerVisibiliteTypeSortieNomenclature. Outside wine
        /// software, no call is made and no partner is cached; a hidden visibility is returned
        /// directly.
        /// </summary>
        private static void ChargerVisibiliteTypeSortieNomenclatureVigne(
            ProduitCst.NomencSortie nomencSortie,
            VisibiliteGestionComEnum conceptInverse,
            bool visibiliteClient,
            out VisibiliteGestionCom visibilite,
            out BusinessResult businessResult)
        {
            if (InfosAppliUIContext.DefaultContext.EstLogicielViticole)
            {
                ChargerVisibiliteTypeSortieNomenclature(nomencSortie, conceptInverse, visibiliteClient, out visibilite, out businessResult);
            }
            else
            {
                visibilite = new VisibiliteGestionCom
                {
                    Visible = false,
                    Concept = conceptInverse,
                };
                // The outcome is a new result, because no service was called.
                businessResult = new BusinessResult();
            }
        }

        /// <summary>
        /// Adds a visibility loaded elsewhere, but only if its concept is not cached yet, so the
        /// first value stored for a concept stays until it is removed; null is ignored.
        /// </summary>
        public static void AjouterVisibilite(VisibiliteGestionCom visibilite)
        {
            if (visibilite != null &&
                _listeVisibilite.Find(visi => visi.Concept == visibilite.Concept) == null)
            {
                _listeVisibilite.Add(visibilite);
            }
        }

        /// <summary>
        /// Removes every entry for this concept so the next DonnerVisibiliter call reloads it;
        /// other concepts, including a nomenclature partner, stay cached.
        /// </summary>
        public static void NotifierChangementVisibilite(VisibiliteGestionComEnum concept)
        {
            _listeVisibilite.RemoveAll(visi => visi.Concept == concept);
        }

        /// <summary>
        /// Permet de savoir si un concept est visible
        /// </summary>
        /// <param name="concept">Concept à traiter</param>
        /// <returns>retourne la valeur Visible du contexte métier</returns>
        public static bool EstVisibleConcept(VisibiliteGestionComEnum concept)
        {
            // DonnerVisibiliter returns null when loading fails; the concept is then treated as
            // not visible.
            var visibilite = DonnerVisibiliter(concept);

            return visibilite != null && visibilite.Visible;
        }

        /// <summary>
        /// Permet de savoir quels droits sont nécessaires pour un concept
        /// </summary>
        /// <param name="concept">Concept à traiter</param>
        /// <returns>retourne le droit si le concept est visible, None si non visible</returns>
        /// <remarks>Le concept est défini par le VisibiliteEnum, à partir du moment ou il est visible, tous les droits (Level 3) sont donnés</remarks>
        public static RightType DonnerDroitConcept(VisibiliteGestionComEnum concept)
        {
            // Visibility grants all rights or none; there is no partial level. A null visibility
            // (failed load) gives none.
            return EstVisibleConcept(concept) ? RightType.Full : RightType.None;
        }

        /// <summary>
        /// Permet d'ajouter les concepts de la famille
        /// </summary>
        /// <param name="visibiliteFamilleEnum">Famille demandée</param>
        /// <param name="conceptsGestionCom">Liste de concepts GestionCom</param>
        public static void AjouterFamilleConcept(VisibiliteFamilleEnum visibiliteFamilleEnum, List<VisibiliteGestionComEnum> conceptsGestionCom)
        {
            // Flag test: a value combining FamilleTiers and FamilleProduit adds both groups.
            // Concepts are appended to the caller's list, and nothing already in it is removed.
            if ((visibiliteFamilleEnum & VisibiliteFamilleEnum.FamilleTiers) == VisibiliteFamilleEnum.FamilleTiers)
            {
                conceptsGestionCom.Add(VisibiliteGestionComEnum.PointDeVente);
                conceptsGestionCom.Add(VisibiliteGestionComEnum.ChargementVolantCadencier);
                conceptsGestionCom.Add(VisibiliteGestionComEnum.ChargementVolantLivraison);
                conceptsGestionCom.Add(VisibiliteGestionComEnum.RegistreDeCavePrivé);
                conceptsGestionCom.Add(VisibiliteGestionComEnum.TraceTracRaisin);
            }

            if ((visibiliteFamilleEnum & VisibiliteFamilleEnum.FamilleProduit) == VisibiliteFamilleEnum.FamilleProduit)
            {
                conceptsGestionCom.Add(VisibiliteGestionComEnum.NomenclaturesDeProduitsFinis);
                conceptsGestionCom.Add(VisibiliteGestionComEnum.TypesTablesDeConsommationsDeProduitsFinis);
                conceptsGestionCom.Add(VisibiliteGestionComEnum.TypeAssemblage);
                conceptsGestionCom.Add(VisibiliteGestionComEnum.Assemblage);
                conceptsGestionCom.Add(VisibiliteGestionComEnum.NomenclaturesDeProduitsOeno);
                conceptsGestionCom.Add(VisibiliteGestionComEnum.TypesTablesDeConsommationsDeProduitsOeno);
                conceptsGestionCom.Add(VisibiliteGestionComEnum.Fabrication);
                conceptsGestionCom.Add(VisibiliteGestionComEnum.Transformation);
            }
        }

        /// <summary>
        /// Méthode permettant de charger l'ensemble des visibilités d'une famille passée en paramètre
        /// </summary>
        /// <param name="visibiliteFamilleEnum">Famille demandée</param>
        public static void ChargerListeVisibilite(VisibiliteFamilleEnum visibiliteFamilleEnum)
        {
            // Starts from empty lists, so only the family's own concepts are requested.
            var conceptsGestionCom = new List<VisibiliteGestionComEnum>();
            var conceptsComptaMat = new List<VisibiliteComptaMatEnum>();
            var conceptsCommun = new List<VisibiliteCommunEnum>();

            ChargerListeVisibilite(visibiliteFamilleEnum, conceptsGestionCom, conceptsComptaMat, conceptsCommun);
        }

        /// <summary>
        /// Méthode permettant de charger l'ensemble des visibilités des familles passées en paramètre
        /// </summary>
        /// <param name="visibiliteFamilleEnum">Famille demandée</param>
        /// <param name="conceptsGestionCom">Liste de concepts GestionCom</param>
        /// <param name="conceptsComptaMat">Liste de concepts ComptaMat</param>
        /// <param name="conceptsCommun">Liste de concepts Commun</param>
        public static void ChargerListeVisibilite(
    VisibiliteFamilleEnum visibiliteFamilleEnum,
    List<VisibiliteGestionComEnum> conceptsGestionCom,
    List<VisibiliteComptaMatEnum> conceptsComptaMat,
    List<VisibiliteCommunEnum> conceptsCommun)
        {
            List<VisibiliteGestionCom> resultGestionCom = null;
            List<VisibiliteComptaMat> resultComptaMat = null;
            List<VisibiliteCommun> resultCommun = null;

            // Each module appends its own family concepts first, so all three lists reach the
            // server together in a single batch call.
            AjouterFamilleConcept(visibiliteFamilleEnum, conceptsGestionCom);
            VisibiliteComptaMatUIService.AjouterFamilleConcept(visibiliteFamilleEnum, conceptsComptaMat);
            VisibiliteCommunUIService.AjouterFamilleConcept(visibiliteFamilleEnum, conceptsCommun);

            BusinessResult resultVisibilite;
            // One server call fills the three result lists; any list left null is skipped below.
            ServiceProviderHelper<IVisibiliteGestionComService>.Instance.ChargerListeVisibilite(
                conceptsGestionCom, 
                conceptsComptaMat,
                conceptsCommun,
                out resultGestionCom, 
                out resultComptaMat,
                out resultCommun,
                out resultVisibilite);

            // Loaded items go through AjouterVisibilite, so concepts that are already cached keep
            // their current value and are not replaced by the batch.
            if (resultGestionCom != null)
            {
                foreach (var item in resultGestionCom)
                {
                    AjouterVisibilite(item);
                }
            }

            // ComptaMat and Commun results are handed to the caches of their own UI services.
            if (resultComptaMat != null)
            {
                foreach (var item in resultComptaMat)
                {
                    VisibiliteComptaMatUIService.AjouterVisibilite(item);
                }
            }

            if (resultCommun != null)
            {
                foreach (var item in resultCommun)
                {
                    VisibiliteCommunUIService.AjouterVisibilite(item);
                }
            }
        }


        /// <summary>
        /// Empties only this GestionCom list; each concept is reloaded on its next request.
        /// </summary>
        public static void InvaliderDonnees()
        {
            _listeVisibilite.Clear();
        }

    }
}
