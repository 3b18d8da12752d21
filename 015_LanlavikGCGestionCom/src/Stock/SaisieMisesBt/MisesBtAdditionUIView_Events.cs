/*
 * Holds the event handlers that the view's constructors attach. One handler narrows the content
 * lookup used to pick a liqueur line to tirage-liqueur products and to containers not already used
 * on other lines. Another sets up the volume totals once a view instance is initialized. A third
 * stops an extra empty liqueur line from being added outside the Cuve software.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Inventaire.Lookup;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Inventaire.Views;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
    using CuverieCst = Lanlavik.GC.Cuverie.CuverieCst;
    public partial class MisesBtAdditionUIView
    {
        /// <summary>
        /// Evènement déclenché après l'initialisation de l'include lookup contenu liqueurs
        /// </summary>
        /// <param name="e"></param>
        private void LookupLiqueurs_Initialize(object sender, InitializeLookupModuleEventArgs<ContenuListeLookupFilterUI> e)
        {
            // Sets the content search criteria: it excludes empty fillings and bottle and
            // disgorged-bottle lots, hides contents holding must, and admits groups and barrels
            // only through the flags set here.
            e.Params.ContenuFiltre.TypeRemplissageVide = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteille = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteilleDisponible = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteillesDegorgees = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteillesDegorgeesDisponible = false;
            e.Params.ContenuFiltre.MasquerContenuAvecProduitMout = true;

            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteilleVPD = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteillesDegorgeesVPD = false;

            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantBarrique = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantBarriqueDisponible = true;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantBarriqueVPD = false;

            e.Params.ContenuFiltre.TypeRemplissageVide = false;
            e.Params.ContenuFiltre.TypeRemplissageVideVPD = false;
            e.Params.ContenuFiltre.TypeRemplissageVideDisponible = false;

            // Every other line that already has a content adds that content's container to
            // ContenantsAIgnorer, so the current line cannot pick a container already used. The
            // current item is skipped so its own container stays selectable.
            foreach (MisesBtLiqueurView item in Liqueurs)
            {
                if (item != Liqueurs.CurrentItem && item.ContenuId.HasValue)
                {
                    BusinessResult<ContenuListe> result;
                    result = Module.InstanceFor<InventaireDataProvider>(InventaireDataProvider.DefaultDescription).ListeContenusUIService.DonnerElement(item.ContenuId.Value);
                    // When one content lookup fails, the handler returns at once and none of the
                    // settings below are applied: group types, product type, product list and the
                    // Disponible flags.
                    if (CheckBusinessResult(result) == false)
                    {
                        return;
                    }
                    else if (result.Value != null)
                    {
                        // A null result or a content without a container adds nothing to the
                        // ignore list.
                        if (result.Value.ContenantId.HasValue)
                        {
                            e.Params.ContenuFiltre.ContenantFiltre.ContenantsAIgnorer.Add(result.Value.ContenantId.Value);
                        }
                    }
                }
            }

            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantGroupe = true;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantGroupeVPD = true;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantGroupeDisponible = true;
            e.Params.ContenuFiltre.FiltreGroupeContenant = FiltreGroupeContenantEnum.TousLesContenus;
            e.Params.ContenuFiltre.FiltreGroupeContenantDisponible = true;
            // Limits the lookup to the LIQTI product type, on top of the visible products filtered
            // on tirage liqueur fetched just below.
            e.Params.ContenuFiltre.TypesProduit.Add(CuverieCst.TypeProduit.LIQTI);
            ProduitLookupFilter produitLookupFilter = new ProduitLookupFilter { FiltrerSurLiqueurDeTirage = true };
            BusinessResult result2;
            IEnumerable<Produit> listeProduit = Module.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerListeVisible(produitLookupFilter, out result2);
            if (CheckBusinessResult(result2))
            {
                // Merges the fetched product ids with the ids already in the filter through a
                // HashSet so that each id appears once; for example, {A, B} merged with {B, C}
                // gives {A, B, C}. If the fetch fails, the existing list is left as it is and the
                // handler carries on.
                HashSet<Guid> hashSetFinal = new HashSet<Guid>(e.Params.ContenuFiltre.Produits);
                hashSetFinal.UnionWith(listeProduit.Select(x => x.Id));
                e.Params.ContenuFiltre.Produits.Clear();
                e.Params.ContenuFiltre.Produits.AddRange(hashSetFinal);
            }

            // These flags are set last, after the product list has been filled.
            e.Params.ContenuFiltre.ProduitsDisponible = false;
            e.Params.ContenuFiltre.FamPdtsDisponible = false;
            e.Params.ContenuFiltre.MillesimesDisponible = false;
            e.Params.ContenuFiltre.ContenantFiltre.EntreprisesDisponible = false;
            e.Params.ContenuFiltre.ContenantFiltre.LieuxDisponible = false;
        }

        /// <summary>
        /// Evènement déclenché lorsque l'instance de la vue est initialisée
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void MisesBtAdditionUIViewInstance_Initialized(object sender, EntityInstancePropertyBaseEventArgs<MisesBtAdditionUI, MisesBtAdditionUIView> e)
        {
            // The handler is static, so it reaches the newly initialized view through e.EntityView
            // to set up the Liqueurs and ProduitsAdditionnels totals.
            e.EntityView.InitialiserDataTotal();
        }

        /// <summary>
        /// Evènement déclenché avant l'ajout d'un élément dans la liste des liqueurs.
        /// Hors logiciel Cuve, on empêche l'ajout d'une ligne vide lorsque la liste contient déjà une ligne
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void LiqueursProperty_PreviewAddItem(object sender, PreviewAddItemEventArgs<MisesBtLiqueurView> e)
        {
            // An add is blocked only when all three conditions hold. For example, outside Cuve, an
            // empty new line on a list of 1 is refused, but on a list of 0 or 2 it is accepted. In
            // the Cuve software the add is never blocked.
            if (InfosAppliUIContext.DefaultContext.EstLogicielCuve == false
                && e.NewItem.ContenuId.IsNullOrEmpty()
                && e.ListView.Count == 1)
            {
                e.Handled = true;
            }
        }
    }
}
