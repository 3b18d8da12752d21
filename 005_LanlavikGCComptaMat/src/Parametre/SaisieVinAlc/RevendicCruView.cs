/*
 * Wraps a RevendicCru entity as a view exposing two string values, Id and Libelle, through static
 * descriptors read and written with GetValue and SetValue. It carries no IsExpanded value, no
 * final-node flag, no child list and no copy method.
 */
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc
{
    public class RevendicCruView : EntityViewBase<RevendicCru>
    {
        public static readonly EntityInstanceProperty<RevendicCru, RevendicCruView> RevendicCruViewInstance = new EntityInstanceProperty<RevendicCru, RevendicCruView>();

        /// <summary>
        /// String Id, the same type as RevendicationCruId on INAOProduitView.
        /// </summary>
        public static readonly EntityValueProperty<RevendicCru, RevendicCruView, string> IdProperty = new EntityValueProperty<RevendicCru, RevendicCruView, string>("Id");

        public static readonly EntityValueProperty<RevendicCru, RevendicCruView, string> LibelleProperty = new EntityValueProperty<RevendicCru, RevendicCruView, string>("Libelle");

        /// <summary>
        /// Id
        /// </summary>
        public string Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        /// <summary>
        /// Libelle
        /// </summary>
        public string Libelle
        {
            get { return GetValue(LibelleProperty); }
            set { SetValue(LibelleProperty, value); }
        }
    }
}
