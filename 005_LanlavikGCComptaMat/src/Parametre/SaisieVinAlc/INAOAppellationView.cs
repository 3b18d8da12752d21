/*
 * Wraps an INAOAppellation entity in a view that exposes its fields, a nested list of
 * INAODenominationView children and two extra flags. CopierAppellation fills the view from an
 * entity. It first copies the scalar values through CopierAppellationSansDenomination, then adds
 * one child view per source denomination and has that child copy itself. Most properties go
 * through static descriptors and the base GetValue and SetValue calls;
 * NoeudFinalPourListeVinAlcINAO instead keeps its value in a private field.
 */
using System;
using Lanlavik.GC.ComptaMat.Rules;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc
{
    public class INAOAppellationView : EntityViewBase<INAOAppellation>
    {
        /// <summary>
        /// Unlike the other descriptors in this class, IsExpanded is declared as a
        /// ViewValueProperty rather than an EntityValueProperty.
        /// </summary>
        public static readonly ViewValueProperty<INAOAppellation, INAOAppellationView, bool> IsExpandedProperty = new ViewValueProperty<INAOAppellation, INAOAppellationView, bool>("IsExpanded");
        public static readonly EntityInstanceProperty<INAOAppellation, INAOAppellationView> INAOAppellationViewInstance = new EntityInstanceProperty<INAOAppellation, INAOAppellationView>();
        public static readonly EntityValueProperty<INAOAppellation, INAOAppellationView, int> IdProperty = new EntityValueProperty<INAOAppellation, INAOAppellationView, int>("Id");
        public static readonly EntityValueProperty<INAOAppellation, INAOAppellationView, string> LibelleProperty = new EntityValueProperty<INAOAppellation, INAOAppellationView, string>("Libelle");
        public static readonly EntityValueProperty<INAOAppellation, INAOAppellationView, string> ReferenceProperty = new EntityValueProperty<INAOAppellation, INAOAppellationView, string>("Reference");
        public static readonly EntityValueProperty<INAOAppellation, INAOAppellationView, int> TypeVinAlcIdProperty = new EntityValueProperty<INAOAppellation, INAOAppellationView, int>("TypeVinAlcId");
        public static readonly EntityValueProperty<INAOAppellation, INAOAppellationView, string> QualiteAlcIdProperty = new EntityValueProperty<INAOAppellation, INAOAppellationView, string>("QualiteAlcId");
        /// <summary>
        /// List descriptor pairing each INAODenomination with an INAODenominationView; the
        /// Denominations property reads it and has no setter.
        /// </summary>
        public static readonly EntityListProperty<INAOAppellation, INAOAppellationView, INAODenomination, INAODenominationView> DenominationsProperty = new EntityListProperty<INAOAppellation, INAOAppellationView, INAODenomination, INAODenominationView>("Denominations");
        public static readonly EntityValueProperty<INAOAppellation, INAOAppellationView, bool> EstSoumisDelaiCommercialisationProperty = new EntityValueProperty<INAOAppellation, INAOAppellationView, bool>("EstSoumisDelaiCommercialisation");

        /// <summary>
        /// No clearing step runs before the loop, so denominations already in the view stay and the
        /// copied ones are added after them. For example, an appellation with two denominations
        /// copied into an empty view leaves two child views, each filled by CopierDenomination from
        /// its source.
        /// </summary>
        public void CopierAppellation (INAOAppellation app)
        {
            CopierAppellationSansDenomination(app);

            foreach (INAODenomination c in app.Denominations)
            {
                Denominations.Add().CopierDenomination(c);
            }
        }

        /// <summary>
        /// Copies only the five scalar values assigned below and leaves the Denominations list as
        /// it is, which lets CopierAppellation reuse it before filling the children.
        /// </summary>
        public void CopierAppellationSansDenomination(INAOAppellation app)
        {
            Id = app.Id;
            TypeVinAlcId = app.TypeVinAlcId;
            Libelle = app.Libelle;
            QualiteAlcId = app.QualiteAlcId;
            Reference = app.Reference;
        }

        /// <summary>
        /// Plain backing field that is not registered with any descriptor, so its value is read and
        /// written directly rather than through GetValue or SetValue.
        /// </summary>
        bool _noeudFinalPourListeVinAlcINAO;
        public bool NoeudFinalPourListeVinAlcINAO
        {
            get { return _noeudFinalPourListeVinAlcINAO; }
            set { _noeudFinalPourListeVinAlcINAO = value; }
        }

        public bool IsExpanded
        {
            get
            {
                return GetValue(IsExpandedProperty);
            }
            set
            {
                SetValue(IsExpandedProperty, value);
            }
        }
        public int Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }
        public string Libelle
        {
            get { return GetValue(LibelleProperty); }
            set { SetValue(LibelleProperty, value); }
        }
        public string Reference
        {
            get { return GetValue(ReferenceProperty); }
            set { SetValue(ReferenceProperty, value); }
        }
        public int TypeVinAlcId
        {
            get { return GetValue(TypeVinAlcIdProperty); }
            set { SetValue(TypeVinAlcIdProperty, value); }
        }
        public string QualiteAlcId
        {
            get { return GetValue(QualiteAlcIdProperty); }
            set { SetValue(QualiteAlcIdProperty, value); }
        }
        /// <summary>
        /// Get-only, so callers can change the list's contents, as CopierAppellation does with Add,
        /// but cannot replace the list itself.
        /// </summary>
        public ListView<INAODenominationView> Denominations
        {
            get { return GetValue(DenominationsProperty); }
        }
        public bool EstSoumisDelaiCommercialisation
        {
            get { return GetValue(EstSoumisDelaiCommercialisationProperty); }
            set { SetValue(EstSoumisDelaiCommercialisationProperty, value); }
        }
    }
}
