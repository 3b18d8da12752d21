/*
 * Wraps a TypeVinAlc entity as a view with int Id, string Libelle and int CategPdtImposableId
 * values, plus a list of INAOAppellationView children read through AppellationsProperty. Like the
 * denomination and product views it carries IsExpanded and NoeudFinalPourListeVinAlcINAO, but it
 * has no copy method of its own, so its values are set through the property setters.
 */
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;

namespace Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc
{
    public class TypeVinAlcView : EntityViewBase<TypeVinAlc>
    {
        public static readonly EntityInstanceProperty<TypeVinAlc, TypeVinAlcView> TypeVinAlcViewInstance = new EntityInstanceProperty<TypeVinAlc, TypeVinAlcView>();

        public static readonly EntityValueProperty<TypeVinAlc, TypeVinAlcView, int> IdProperty = new EntityValueProperty<TypeVinAlc, TypeVinAlcView, int>("Id");

        public static readonly EntityValueProperty<TypeVinAlc, TypeVinAlcView, string> LibelleProperty = new EntityValueProperty<TypeVinAlc, TypeVinAlcView, string>("Libelle");

        /// <summary>
        /// The Appellations property below has a getter only, so the list is changed through the
        /// returned ListView and never replaced.
        /// </summary>
        public static readonly EntityListProperty<TypeVinAlc, TypeVinAlcView, INAOAppellation, INAOAppellationView> AppellationsProperty = new EntityListProperty<TypeVinAlc, TypeVinAlcView, INAOAppellation, INAOAppellationView>("Appellations");

        public static readonly EntityValueProperty<TypeVinAlc, TypeVinAlcView, int> CategPdtImposableIdProperty = new EntityValueProperty<TypeVinAlc, TypeVinAlcView, int>("CategPdtImposableId");

        /// <summary>
        /// Id
        /// </summary>
        public int Id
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

        /// <summary>
        /// Appellations
        /// </summary>
        public ListView<INAOAppellationView> Appellations { get { return GetValue(AppellationsProperty); } }

        /// <summary>
        /// CategPdtImposableId
        /// </summary>
        public int CategPdtImposableId
        {
            get { return GetValue(CategPdtImposableIdProperty); }
            set { SetValue(CategPdtImposableIdProperty, value); }
        }

        /// <summary>
        /// Backed by the plain field declared just after it, which starts false; it does not go
        /// through GetValue, so it sits outside the descriptor set.
        /// </summary>
        public bool NoeudFinalPourListeVinAlcINAO
        {
            get { return _noeudFinalPourListeVinAlcINAO; }
            set { _noeudFinalPourListeVinAlcINAO = value; }
        }
        bool _noeudFinalPourListeVinAlcINAO;

        /// <summary>
        /// IsExpanded
        /// </summary>
        public bool IsExpanded
        {
            get { return GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }
        /// <summary>
        /// Declared after the property that uses it; static field initializers run before any
        /// instance exists, so the getter and setter above already see it initialised.
        /// </summary>
        public static readonly ViewValueProperty<TypeVinAlc, TypeVinAlcView, bool> IsExpandedProperty = new ViewValueProperty<TypeVinAlc, TypeVinAlcView, bool>("IsExpanded");
    }
}
