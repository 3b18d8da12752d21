/*
 * Wraps a QualiteAlc entity as a view exposing two string values, Id and Libelle, through static
 * descriptors read and written with GetValue and SetValue. Unlike the other views alongside it, it
 * has no IsExpanded value, no final-node flag, no child list and no copy method.
 */
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc
{
    public class QualiteAlcoolView : EntityViewBase<QualiteAlc>
    {
        public static readonly EntityInstanceProperty<QualiteAlc, QualiteAlcoolView> QualiteAlcoolViewInstance = new EntityInstanceProperty<QualiteAlc, QualiteAlcoolView>();

        /// <summary>
        /// Id is typed string here, whereas TypeVinAlcView and INAODenominationView use int
        /// identifiers.
        /// </summary>
        public static readonly EntityValueProperty<QualiteAlc, QualiteAlcoolView, string> IdProperty = new EntityValueProperty<QualiteAlc, QualiteAlcoolView, string>("Id");

        public static readonly EntityValueProperty<QualiteAlc, QualiteAlcoolView, string> LibelleProperty = new EntityValueProperty<QualiteAlc, QualiteAlcoolView, string>("Libelle");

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
