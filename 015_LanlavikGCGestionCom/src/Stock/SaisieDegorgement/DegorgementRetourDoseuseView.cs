using System;
using System.Collections.Generic;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows.Data;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Inventaire.Lookup;

namespace Lanlavik.GC.GestionCom.Stock.SaisieDegorgement
{
    /// <summary>
    /// Défini la vue métier du retour de doseuse.
    /// </summary>
    public partial class DegorgementRetourDoseuseView : EntityViewBase<DegorgementRetourDoseuse>
    {
        /// <summary>
        /// Clé permettant l'affichage du produit
        /// </summary>
        public EntityKey ProduitKey
        {
            get { return GetValue<EntityKey>(ProduitKeyProperty); }
            set { this.SetValue(ProduitKeyProperty, value); }
        }

        /// <summary>
        /// Champ qui permet de savoir si nous somme en cours de modification de l'identifiant du produit
        /// </summary>
        private bool _estEnCoursModificationIdentifiantProduit = false;

        /// <summary>
        /// Permet de déclarer la propriété ProduitKey
        /// </summary>
        public static readonly ViewValueProperty<DegorgementRetourDoseuse, DegorgementRetourDoseuseView, Data.EntityKey> ProduitKeyProperty = new ViewValueProperty<DegorgementRetourDoseuse, DegorgementRetourDoseuseView, Data.EntityKey>("ProduitKey", ViewPropertyOptions.Updatable);

        

        /// <summary>
        /// Permet d'affecter le "filtre" du module de consultation des "ContenantListe" à utiliser.
        /// </summary>
        /// <param name="sender">Module pour lequel on demande de "préparer" le filtre.</param>
        /// <param name="e">Arguments de l'événement utilisé pour l'affectation.</param>
        void DegorgementRetourDoseuseView_Initialize_Lookup_Produit(object sender, InitializeLookupModuleEventArgs<ContenantListeLookupFilterUI> e)
        {

            // Pour chaque type de Contenant, on vérifie si on appliquera le filtre.
            // Ici, on ne sélectionne aucun type particulier de Contenant. On sait ainsi que nous souhaitons effectuer le filtrage sur tous les types.
            e.Params.ContenantFiltre.TypeContenantBarrique = false;
            // Setting every container type flag to false means no type restriction applies, so
            // containers of all types can be chosen.
            e.Params.ContenantFiltre.TypeContenantBarriqueDisponible = false;
            e.Params.ContenantFiltre.TypeContenantBarriqueVPD = false;
            e.Params.ContenantFiltre.TypeContenantGroupe = false;
            e.Params.ContenantFiltre.TypeContenantGroupeDisponible = false;
            e.Params.ContenantFiltre.TypeContenantGroupeVPD = false;
            e.Params.ContenantFiltre.TypeContenantLotBouteille = false;
            e.Params.ContenantFiltre.TypeContenantLotBouteilleDisponible = false;
            e.Params.ContenantFiltre.TypeContenantLotBouteilleVPD = false;
            e.Params.ContenantFiltre.TypeContenantLotBouteillesDegorgees = false;
            e.Params.ContenantFiltre.TypeContenantLotBouteillesDegorgeesDisponible = false;
            e.Params.ContenantFiltre.TypeContenantLotBouteillesDegorgeesVPD = false;
            // Turning off EntreprisesDisponible and LieuxDisponible as well means the filter does
            // not hold the search to available companies or places.
            e.Params.ContenantFiltre.EntreprisesDisponible = false;
            e.Params.ContenantFiltre.LieuxDisponible = false;
        }

        /// <summary>
        /// Permet d'affecter le "filtre" du module des élements d'un "DepotListeProduit" à utiliser.
        /// </summary>
        /// <param name="sender">Module pour lequel on demande de "préparer" le filtre.</param>
        /// <param name="e">Arguments de l'événement utilisé pour l'affectation.</param>
        void DegorgementRetourDoseuseView_Initialize(object sender, InitializeLookupModuleEventArgs<DepotLookupFilter> e)
        {
            BusinessResult businessResult;
            // The list is cleared first so that depots from an earlier opening of the lookup do
            // not build up across calls.
            e.Params.LstDepotsIdAAfficher.Clear();

            //recup de l'établissement fiscal du degorgement encours
            DepotSociete depotSocieteEncours = InstanceFor<Lanlavik.GC.GestionCom.Stock.DepotSocieteUIService>().DonnerElementParEntityKey(((Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementView)ParentView).SocieteId, ((Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementView)ParentView).DepotId, out businessResult);
            // If the current company depot cannot be read, or comes back null, nothing is added
            // and the list stays empty.
            if (CheckBusinessResult(businessResult))
            {
                if (depotSocieteEncours != null)
                {
                    //Lecture de la lsite des dépots de la société qui ont l'établissement fiscal déterminé précédemment
                    BusinessResult<IEnumerable<DepotSociete>> result = InstanceFor<DepotSocieteUIService>().DonnerListe();
                    if (CheckBusinessResult(result))
                    {
                        foreach (DepotSociete depotSociete in result.Value)
                        {
                            // Only depots that share the tax establishment of the disgorgement's
                            // own depot are kept, and that depot is kept as well.
                            if (GuidHelper.IsEqual(depotSociete.EntrFiscId, depotSocieteEncours.EntrFiscId))
                            {
                                e.Params.LstDepotsIdAAfficher.Add(depotSociete.DepotId);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Affecte le filtre Produit du produit sélectionné pour le dégorgment et cas ou fichier de dégorgement associé
        /// </summary>
        /// <param name="sender">Module pour lequel on demande de "préparer" le filtre.</param>
        /// <param name="e">Arguments de l'événement utilisé pour l'affectation.</param>
        void DegorgementRetourDoseuseView_InitializeLookupProduit(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            // When the parent product has no VinAlcUtilise, an empty colour is passed in place of
            // null.
            string stringCouleurVinAlcUtilise = ((DegorgementView)this.ParentView).Produit.VinAlcUtilise == null ? string.Empty : ((DegorgementView)this.ParentView).Produit.VinAlcUtilise.CouleurId;

            DegorgementRules.InitialiserProduitRetourDoseuseFilter(e.Params, stringCouleurVinAlcUtilise);
        }

        /// <summary>
        /// Contrôle que le volume du retour doseuse ne dépasse pas le volume de liqueur du dégorgement.
        /// </summary>
        /// <param name="sender">Source à l'origine de cet événement.</param>
        /// <param name="e">Arguments relatifs à l'événement.</param>
        private void VolumeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DegorgementRetourDoseuse, DegorgementRetourDoseuseView, decimal?> e)
        {
            decimal? volumeLiqueur = ((DegorgementView)this.ParentView).VolumeLiqueurMCR;
            // A comparison between nullable decimals is false when either side is null, so no
            // error is raised when the liqueur volume or the proposed volume is missing. Example:
            // liqueur 1.5 and proposed 2 gives an error, while liqueur 1.5 and proposed 1.5 is
            // accepted.
            if (volumeLiqueur < e.ProposedValue)
            {
                e.BusinessResult.AddError(() => e.EntityView.Volume, BusinessErrorKindsGestionCom.Degorgement.VolumeRetourDoseuseSuperieurAVolumeLiqueurMCR, BusinessErrorResGestionCom.Degorgement.VolumeRetourDoseuseSuperieurAVolumeLiqueurMCR);
            }
        }

        /// <summary>
        /// Méthode lancée à la suite d'une modification de la valeur de ProduitId
        /// </summary>
        /// <param name="sender">modèle d'entité depuis lequel est lancé la méthode</param>
        /// <param name="e">arguments relatifs à l'évènement</param>
        private void ProduitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DegorgementRetourDoseuse, DegorgementRetourDoseuseView, Guid> e)
        {
            // This is routed through the guard so that setting ProduitKey does not write back into
            // ProduitId while ProduitId is still changing.
            ModifierIdentifiantProduit(() => this.RenseignerProduitKey());
        }
        
        /// <summary>
        /// Renseigne l'entityclé produit en fonction du produit renseigné.
        /// </summary>
        private void RenseignerProduitKey()
        {
            ProduitListe produit = new ProduitListe();
            // An empty ProduitId still yields a key built from a blank ProduitListe rather than a
            // null key, so the lookup always has a key to display.
            if (!ProduitId.IsNullOrEmpty())
            {
                produit.Id = ProduitId;
                produit.ProduitInfosListe = new ProduitInfosListe();
            }
            ProduitKey = EntityKey.Create(produit);
        }

        /// <summary>
        /// Méthode lancée à la suite d'une modification de la valeur de l'IdentifiantProduit
        /// </summary>
        /// <param name="sender">modèle d'entité depuis lequel est lancé la méthode</param>
        /// <param name="e">arguments relatifs à l'évènement</param>
        private void ProduitKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DegorgementRetourDoseuse, DegorgementRetourDoseuseView, Data.EntityKey> e)
        {
            ModifierIdentifiantProduit(delegate
            {
                // A null key means the user cleared the lookup. Both the key and the identifier
                // are then reset together so that the two values stay consistent.
                if (e.CurrentValue != null)
                {
                    // A key that carries an empty Id leaves ProduitId unchanged instead of
                    // overwriting it with Guid.Empty.
                    if (!((Guid)e.CurrentValue["Id"]).IsNullOrEmpty())
                    {
                        e.EntityView.ProduitId = (Guid)e.CurrentValue["Id"];
                    }
                }
                else
                {
                    ProduitListe produit = new ProduitListe();
                    // The empty key set here is not null, so if the guard had not blocked
                    // re-entry, the handler would take the other branch.
                    e.EntityView.ProduitKey = EntityKey.Create(produit);
                    e.EntityView.ProduitId = Guid.Empty;
                }
            });
        }

        /// <summary>
        /// Méthode qui permet de factoriser les modification de l'identifiant du produit.
        /// </summary>
        /// <param name="action">action à réaliser lors de la modification</param>
        private void ModifierIdentifiantProduit(Action action)
        {
            // Re-entry guard: setting ProduitId raises ProduitKey's Changed event and setting
            // ProduitKey raises ProduitId's, so without this early return the two handlers would
            // keep calling each other.
            if (this._estEnCoursModificationIdentifiantProduit)
            {
                return;
            }

            try
            {
                this._estEnCoursModificationIdentifiantProduit = true;
                action();
            }
            finally
            {
                // The flag is reset in finally so that an exception in the action cannot leave it
                // set, which would make every later product change be ignored.
                this._estEnCoursModificationIdentifiantProduit = false;
            }
        }
	}
}
