using System;
using Lanlavik.Collections.ObjectModel;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Data.Services;
using Lanlavik.GC.ComptaMat;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc
{
    /// <remarks>Vue sur l'entité métier <see cref="ZoneViticole"/>.</remarks>
    public class ZoneViticoleView : EntityViewBase<ZoneViticole> {
        /// <summary>Instance du champ associé à la propriété de la classe EntityView correspondant à l'entité gérée par cette EntityView.</summary>
        public static readonly EntityInstanceProperty<ZoneViticole, ZoneViticoleView> ZoneViticoleViewInstance = new EntityInstanceProperty<ZoneViticole, ZoneViticoleView>();

        /// <summary>PropertyDescription de la propriété Id.</summary>
        public static readonly EntityValueProperty<ZoneViticole, ZoneViticoleView, String> IdProperty = new EntityValueProperty<ZoneViticole, ZoneViticoleView, String>("Id");
        
        /// <summary>Identifiant unique de la zone viticole.




        /// </summary>
        public String Id {
            // Text identifier of the zone, stored on the entity through the view's property store.
            get { return this.GetValue<String>(IdProperty); }
            set { this.SetValue(IdProperty, value); }
        }

        /// <summary>PropertyDescription de la propriété Libelle.</summary>
        public static readonly EntityValueProperty<ZoneViticole, ZoneViticoleView, String> LibelleProperty = new EntityValueProperty<ZoneViticole, ZoneViticoleView, String>("Libelle");
        
        /// <summary>Libellé de la zone viticole.




        /// </summary>
        public String Libelle {
            // Display label of the zone, stored on the entity through the view's property store.
            get { return this.GetValue<String>(LibelleProperty); }
            set { this.SetValue(LibelleProperty, value); }
        }

        /// <summary>Exécute le constructeur par défaut.</summary>
        public ZoneViticoleView()
        {
        }
    }
}
