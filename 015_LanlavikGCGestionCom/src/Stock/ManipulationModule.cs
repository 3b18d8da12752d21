using System;
using System.Collections.Generic;

using System.Linq;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.ComponentModel;
using Lanlavik.Windows.Data;
using System.Windows;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Stock.SaisieRecolte;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
    /// Module pour la gestion des manipulations
	/// </summary>
    public class ManipulationModule : UIListModuleGC<Manipulation, ManipulationView>
	{
        /// <summary>
        /// Obtient si on est en modification de la propriété Is Selected
        /// </summary>
        private bool _estEnModificationIsSelected;

        /// <summary>
        /// Valeur param
        /// </summary>
        internal List<ManipulationView> ManipulationParam;

        /// <summary>
        /// Dernier module abonné à l'événement statique (la fenêtre est modale).
        /// </summary>
        private static ManipulationModule _moduleAbonne;

        /// <summary>
        /// Initializes a new instance of the <see cref="ManipulationModule"/> class.
        /// </summary>
        public ManipulationModule() :
			base(UIModuleBaseOptions.ReadOnly)
		{
            // ManipulationParam stays null until the form's ParamChanged sets it; the load handler
            // assumes it is set.
            this.ManipulationParam = null;
			this.Manager.LoadExecuted += this.Manager_LoadExecuted;
            // This subscribes to a static property event, so it fires for every ManipulationView
            // instance and the handler runs for changes made to views outside this module too;
            // each new module first removes the previous module's handler.
            if (_moduleAbonne != null)
                ManipulationView.IsSelectedProperty.Changed -= _moduleAbonne.IsSelectedProperty_Changed;
            _moduleAbonne = this;
            ManipulationView.IsSelectedProperty.Changed += this.IsSelectedProperty_Changed;
		}

        /// <summary>
        /// IsSelected 
        /// </summary>
        /// <param name="sender">l'expediteur</param>
        /// <param name="e">Les parametres de l'evenement.</param>
        void IsSelectedProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Manipulation, EntityViewBase<Manipulation>, bool> e)
        {
            // The guard stops the clearing loop below from re-entering this handler for each item
            // it unchecks.
            if (!_estEnModificationIsSelected )
            {
                if (e.CurrentValue && e.EntityView.Entity.Id == ParametreCst.ManipulationCode.PasDeManipulation)
                {
                    try
                    {
                        // Checking "no operation" unchecks every other item; the finally resets
                        // the guard even if a setter throws.
                        this._estEnModificationIsSelected = true;
                        foreach (ManipulationView lManipulationView in CurrentItems)
                        {
                            if (lManipulationView.Id != ParametreCst.ManipulationCode.PasDeManipulation)
                            {
                                lManipulationView.IsSelected = false;
                            }
                        }
                    }
                    finally { this._estEnModificationIsSelected = false; }
                }
                else if (e.CurrentValue)
                {
                    // Checking any other item unchecks "no operation"; this runs without the
                    // guard, so the nested event takes the last branch and, since the item just
                    // checked is still selected, changes nothing further.
                    foreach (ManipulationView lManipulationView in CurrentItems)
                    {
                        if (lManipulationView.Id == ParametreCst.ManipulationCode.PasDeManipulation)
                        {
                            lManipulationView.IsSelected = false;
                        }
                    }
                }
                else
                {
                    // When the last checked item is unchecked, "no operation" is checked again so
                    // the selection is never empty; unchecking "no operation" itself is left
                    // alone.
                    if (
                        !e.CurrentValue  
                        && e.EntityView.Entity.Id != ParametreCst.ManipulationCode.PasDeManipulation
                        )
                    {
                        bool lEstTrouve = false;
                        foreach (ManipulationView lManipulationView in CurrentItems)
                        {
                            if (lManipulationView.IsSelected)
                            {
                                lEstTrouve = true;
                                break;
                            }
                        }
                        if (!lEstTrouve)
                        {
                            foreach (ManipulationView lManipulationView in CurrentItems)
                            {
                                if (lManipulationView.Id == ParametreCst.ManipulationCode.PasDeManipulation)
                                {
                                    lManipulationView.IsSelected = true;
                                    break;
                                }


                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Methode appelee apres le evenement loadExecuted
        /// </summary>
        /// <param name="sender">L'expediteur.</param>
        /// <param name="e">Les parametres de l'evenement.</param>
        private void Manager_LoadExecuted(object sender, Windows.Data.ExecutedEventArgs e)
        {
            // Items whose AffichageSelectionne is Hidden are not loaded, so they never appear in
            // CurrentItems and are not sent back on OK.
            List<Manipulation> lListManipulation = new List<Manipulation>();
            foreach (ManipulationView lManipulation in this.ManipulationParam)
            {
                if (lManipulation.AffichageSelectionne != System.Windows.Visibility.Hidden)
                {
                    lListManipulation.Add(lManipulation.UpdatingEntity);
                }
            }
            // CurrentEntities is reloaded before selection is restored, because CurrentItems only
            // exists after the load.
            this.CurrentEntities.LoadFrom(lListManipulation);


            //Mise à jour pour selectionner la bonne info
            foreach (ManipulationView item in CurrentItems)
            {
                // First throws if no parameter item matches, so the null test below never catches
                // a miss; every loaded item comes from ManipulationParam, so a match is expected.
                ManipulationView lManipulationView = ManipulationParam.First(m => m.Id.Equals(item.Id, StringComparison.OrdinalIgnoreCase));
                if (lManipulationView != null)
                {
                    // Setting IsSelected here raises IsSelectedProperty_Changed, so the
                    // exclusivity rules apply while restoring, and the restore order can affect
                    // the final selection.
                    item.IsSelected = lManipulationView.IsSelected;
                }
               
            }
           


        }

       

        /// <summary>
        /// Donne CodeFonctionnaliteCreation
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            // An empty code is returned for creation, modification and deletion, matching the
            // read-only module.
            get { return string.Empty; }
        }
        /// <summary>
        /// Donne CodeFonctionnaliteModification
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// Donne CodeFonctionnaliteSuppression
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get { return string.Empty; }
        }
    }
}
