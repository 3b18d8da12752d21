using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Documents.SaisieApurement;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Data.PropertyDescription;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>Module de manipulation des apurements sous forme de liste</summary>
    public class SaisieApurementModule : Lanlavik.GC.Common.UIListModuleGC<Apurement, ApurementView>, ISaisieApurementModule
    {

        public static readonly ViewValueProperty<ListOfEntities<Apurement>, SaisieApurementModule, Nullable<DateTime>> DateDebutProperty =
            new ViewValueProperty<ListOfEntities<Apurement>, SaisieApurementModule, Nullable<DateTime>>("DateDebut");

        public static readonly ViewValueProperty<ListOfEntities<Apurement>, SaisieApurementModule, Nullable<DateTime>> DateFinProperty =
            new ViewValueProperty<ListOfEntities<Apurement>, SaisieApurementModule, Nullable<DateTime>>("DateFin");

        /// <summary>
        /// The filter defaults to showing only entries that are not cleared.
        /// </summary>
        public static readonly ViewValueProperty<ListOfEntities<Apurement>, SaisieApurementModule, bool> NonApureProperty =
            new ViewValueProperty<ListOfEntities<Apurement>, SaisieApurementModule, bool>("NonApure", true);

        /// <summary>Date de début du filtre</summary>
        public Nullable<DateTime> DateDebut
        {
            get{ return GetValue(DateDebutProperty); }
            set{ SetValue(DateDebutProperty, value); }
        }

        /// <summary>Date de fin du filtre</summary>
        public Nullable<DateTime> DateFin
        {
            get{ return GetValue(DateFinProperty); }
            set{ SetValue(DateFinProperty, value); }
        }

        /// <summary>Si true, affiche que les apurements non suffisamment approvisionnés</summary>
        public bool NonApure
        {
            get{ return GetValue(NonApureProperty); }
            set{ SetValue(NonApureProperty, value); }
        }

        /// <summary>Extinction Fonctionnalité CREATION
        /// Il est possible de saisir que sur les dossiers de production
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            // An empty code turns off the feature check for creation, modification and deletion.
            get { return String.Empty; }
        }

        /// <summary>Extinction Fonctionnalité MODIFICATION
        /// Il est possible de saisir que sur les dossiers de production
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get { return String.Empty; }
        }

        /// <summary>Extinction Fonctionnalité SUPPRESSION
        /// Il est possible de saisir que sur les dossiers de production
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get { return String.Empty; }
        }
        #region constructeur

        /// <summary>Constructeur du module</summary>
        public SaisieApurementModule()
        {
            Manager.LoadExecuted += Manager_LoadExecuted;
            Manager.SaveExecuted += Manager_SaveExecuted;

            // Loading runs in the constructor with no date bounds, and the dates are then reset to
            // null, so the first display is unfiltered by date.
            Manager.LoadExecutedDefault(this);
            DateDebut = null;
            DateFin = null;
        }

        #endregion

        #region AppliquerFiltre

        public static readonly ViewCommandProperty<SaisieApurementModule> AppliquerFiltreCommandProperty
            = new ViewCommandProperty<SaisieApurementModule>("AppliquerFiltreCommand", AppliquerFiltreCommandProperty_Execute);
        
        /// <summary>Déclenche l'application du filtre</summary>
        public ViewCommand AppliquerFiltreCommand
        {
            get
            {
                return GetValue(AppliquerFiltreCommandProperty);
            }
        }

        private static void AppliquerFiltreCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieApurementModule> e)
        {
            e.EntityView.AppliquerFiltre();
        }

        #endregion
        #region communs UIForm

        /// <summary>Met à jour la liste des apurements</summary>
        public void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            BusinessResult br;
            // Only the modified entities are sent. On failure the error is reported and the save
            // is marked unsuccessful.
            ServiceProviderHelper<IApurementService>.Instance.Sauver(ModifiedEntities, out br);
            if (!br.IsSuccess)
            {
                ThrowBusinessResult(br);
                e.Success = false;
            }
            else
            {
                e.Success = true;
            }
        }

        /// <summary>Charge la liste des apurements</summary>
        /// <remarks>Le ListView remplit le UpdatingEntity, et si lon souhaite déplacer le curseur, il faut selectionner</remarks>
        public void Manager_LoadExecuted(object sender, ExecutedEventArgs e)
        {
            IList<Apurement> apurements;
            BusinessResult br;
            // The initial load passes minimum dates and the "not cleared" flag set to true,
            // whatever the current filter values are.
            apurements = ServiceProviderHelper<IApurementService>.Instance.ChargerListe(DateTime.MinValue, DateTime.MinValue, true, out br);
            if (!br.IsSuccess)
            {
                ThrowBusinessResult(br);
                e.Success = false;
                return;
            }
            else
            {
                // A null result leaves the current list as it is instead of clearing it.
                if(apurements != null)
                    CurrentEntities.LoadFrom(apurements);
            }
            e.Success = true;
        }

        #endregion
        #region autres

        /// <summary>Méthode d'application du filtre</summary>
        public void AppliquerFiltre()
        {
            // Pending edits are offered for saving first. If the save fails, the filter is
            // abandoned; if the user declines, the edits are discarded by the reload.
            if (IsEditing)
            { 
                //ici le user a fait des modifs dans le view
                //on propose de les sauver, si il choisi non on  continue le traitement	
                if (DialogBox.ShowApplyUpdates() == MessageBoxResult.Yes)
                {
                    //on sauve si il accepte, si pas de pb on continue le traitement sinon on sort (le pb a déjà été rapporté lors du sauvetage)
                    if (!Manager.SaveExecutedDefault(this))
                        return;
                }
            }
            IList<Apurement> apurements;
            BusinessResult br;
            // Null dates are passed as they are, meaning no bound on that side.
            apurements = ServiceProviderHelper<IApurementService>.Instance.ChargerListe(DateDebut, DateFin, NonApure, out br);
            if (br.IsSuccess)
            {
                if (apurements != null)
                    CurrentEntities.LoadFrom(apurements);
            }
            else
            {
                ThrowBusinessResult(br);
            }

        }


        #endregion
    }
}
