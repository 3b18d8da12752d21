using System;
using System.Windows;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock.SaisieOrdreFabrication;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Module de filtre du module de navigation <see cref="Lanlavik.GC.Common.NavigationListeModule{TEntite, TView}"/> de la liste des ordres de fabrication.
    /// </summary>
    public class OrdreFabricationListeFiltreModule :
        FiltreListeModule<OrdreFabricationListeFiltre, OrdreFabricationListeFiltreView>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public OrdreFabricationListeFiltreModule()
        {
            // The list opens on planned orders only, excluding finished ones, until the user
            // changes the filter.
            Entity.Filtre.EstPrevu = true;
            Entity.Filtre.EstTermine = false;
        }
        /// <summary>
        /// Shown only in the Spain edition of the application; collapsed everywhere else.
        /// </summary>
        public static Visibility ContreEtiquetteVisibility
        {
            get
            {
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliEspagne)
                    return Visibility.Visible;

                return Visibility.Collapsed;
            }
        }
    }
}
