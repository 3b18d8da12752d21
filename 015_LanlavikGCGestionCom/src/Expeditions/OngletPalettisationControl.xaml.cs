/*
 * Code-behind for a palletization tab that gets its expedition view from DataContext and reaches
 * the entry module through that view. A double-click opens the modal palletization editor in
 * modification mode. Sorting the grid of packages that are not on a pallet recolours that grid's
 * rows through a static module helper.
 */
#region Système

using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;

#endregion

#region Lanlavik

using Lanlavik.Windows.Data;

using Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition;
#endregion

namespace Lanlavik.GC.GestionCom.Expeditions
{
	public partial class OngletPalettisationControl : Lanlavik.Windows.UIControl
	{
		#region Méthodes publiques

		#region Constructeurs

		public OngletPalettisationControl()
		{   
			this.InitializeComponent(); 
        }

        #endregion

        public ExpeditionUIView ExpeditionUI
        {
            // Yields null when DataContext is unset or of another type, and Module then returns
            // null as well.
            get { return DataContext as ExpeditionUIView; }
        }

        public SaisieExpeditionModule Module
        {
            get 
            {
                if (null != ExpeditionUI)
                {
                    return ExpeditionUI.Module as SaisieExpeditionModule;
                }

                return null;
            }
        }

        #endregion

        private void XEDGPalettisationsUI_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (null != Module)
            {
                // The warning appears only when the item and its list both exist but nothing is
                // selected; a missing item or list skips the check and the editor still opens.
                if (null != Module.CurrentItem && null != Module.CurrentItem.PalettisationsUI &&  Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(Module.CurrentItem.PalettisationsUI.SelectedItems))
                {
                    DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Expeditions.OngletPalettisationControl.SelectionPaletObligatoire"), MessageBoxButton.OK);
                        
                    return;
                }

                Module.OuvrirSaisiePalettisationEnModale(ExpeditionCst.ModeSaisiePaletEnum.Modification, null, false);
            }
        }

        private void XEDGColisNonPalettises_Sorted(object sender, Microsoft.Windows.Controls.DataGridColumnEventArgs e)
        {
            // Recomputes row colours for the current item's unpalletized packages after each sort
            // of that grid.
            SaisieExpeditionModule.MiseAJourCouleursLignesColisage(Module.CurrentItem.ColisNonPalettises);
        }
    }
}
