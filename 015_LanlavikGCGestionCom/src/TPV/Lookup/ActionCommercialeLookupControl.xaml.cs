/*
 * Touch lookup that lists commercial actions, reading its data from the DataContext as an
 * ActionCommercialeLookupModule. Once loaded, it waits for the host window's first render and
 * moves the window by a height computed from the item count, then unhooks that handler. The
 * "Aucune" click adds an entry with empty action and period ids, selects only that entry and
 * confirms through the Ok command. An action click confirms without touching the selection.
 */
using Lanlavik.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.GC.Common.Data;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.BO;
using Lanlavik.GC.GestionCom.Ventes;
using Lanlavik.GC.Common.Vente;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.GRC.Lookup;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    /// <summary>
    /// Control UI du Lookup d'une liste des Actions commerciales
    /// </summary>
    public partial class ActionCommercialeLookupControl : UISmallLookupTouchControlBase
    {
        #region CONSTRUCTEUR

        public ActionCommercialeLookupControl()
        {
            InitializeComponent();
            // The host window can only be found once the control sits in a visual tree, so the
            // hook waits for Loaded.
            Loaded += ActionCommercialeLookupControl_Loaded;
        }

        /// <summary>
        /// Fenêtre le lookup apparait, le contenant change de hauteur, on soit recalculer sa position
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ActionCommercialeLookupControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window win = Window.GetWindow(xDisplay);
            // Positioning is deferred to ContentRendered so the list has been laid out before the
            // window is moved.
            win.ContentRendered += Win_ContentRendered;
        }

        private void Win_ContentRendered(object sender, EventArgs e)
        {

            Window win = (sender as Window);
            if (win != null && Module != null)
            {
                var nbArticles = Module.Items.Count;
                // One row more than the item count is requested, e.g. 4 actions give the height
                // for 5 rows.
                int pixelhaut = TouchLookupHelper.HauteurLookup(nbArticles + 1);
                TouchLookupHelper.DeplacerFenetreXPixelHaut(win, pixelhaut);
                // The handler is removed only after a move; if Module is still null it stays
                // attached and retries on the next render.
                win.ContentRendered -= Win_ContentRendered;
            }
        }
        #endregion

        #region PROPRIETES

        /// <summary>
        /// les données du contrôle UI
        /// </summary>
        public ActionCommercialeLookupModule Module
        {
            get { return DataContext as ActionCommercialeLookupModule; }
        }

        #endregion

        #region EVENEMENTS D'INTERFACE

        private void Aucune_Click(object sender, RoutedEventArgs e)
        {
            // Empty action and period ids together mark the "no action" choice.
            ActionCommercialeListe actionCommerciale = new ActionCommercialeListe() { ActionCommercialeId = Guid.Empty, PeriodeId = Guid.Empty };
            Module.Items.AddEntity(actionCommerciale);
            // Every entry whose two ids are empty is selected and every other one deselected, so
            // Ok confirms the "no action" choice alone.
            foreach (ActionCommercialeListeView actionCommercialeView in Module.Items)
            {
                if (GuidHelper.IsNullOrEmpty(actionCommercialeView.Entity.ActionCommercialeId) && GuidHelper.IsNullOrEmpty(actionCommercialeView.Entity.PeriodeId))
                {
                    actionCommercialeView.IsSelected = true;
                }
                else
                {
                    actionCommercialeView.IsSelected = false;
                }
            }

            UICommands.Ok.Execute(null, this);
            // Marking the event handled stops it from bubbling further once the lookup has been
            // confirmed.
            e.Handled = true;
        }

        /// <summary>
        /// Valide le clic sur le style d'action commerciale.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ActionCom_Click(object sender, RoutedEventArgs e)
        {
            // The selection is left as it is here and the lookup is confirmed directly.
            UICommands.Ok.Execute(null, this);
            e.Handled = true;
        }
        #endregion
    }
}
