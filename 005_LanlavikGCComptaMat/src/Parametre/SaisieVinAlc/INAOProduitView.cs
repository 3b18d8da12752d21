/*
 * Wraps an INAOProduit entity as a view exposing Id, InaoDenominationId, Libelle,
 * RevendicationCruId, CouleurId and InaoProduitVarianteVariante through static descriptors read
 * and written with GetValue and SetValue. INAODenominationView.CopierDenomination creates these
 * views through its Produits list and fills each with CopierProduit. The view also holds an
 * IsExpanded value and a final-node flag that CopierProduit does not set.
 */
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;

namespace Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc
{
    public class INAOProduitView : EntityViewBase<INAOProduit>
    {
        /// <summary>
        /// View-level descriptor, unlike the EntityValueProperty fields that follow; CopierProduit
        /// leaves it unchanged.
        /// </summary>
        public static readonly ViewValueProperty<INAOProduit, INAOProduitView, bool> IsExpandedProperty = new ViewValueProperty<INAOProduit, INAOProduitView, bool>("IsExpanded");

        /// <summary>
        /// Instance descriptor takes no name argument, while each value descriptor below passes a
        /// string equal to the property it backs.
        /// </summary>
        public static readonly EntityInstanceProperty<INAOProduit, INAOProduitView> INAOProduitViewInstance = new EntityInstanceProperty<INAOProduit, INAOProduitView>();

        public static readonly EntityValueProperty<INAOProduit, INAOProduitView, int> IdProperty = new EntityValueProperty<INAOProduit, INAOProduitView, int>("Id");

        public static readonly EntityValueProperty<INAOProduit, INAOProduitView, int> InaoDenominationIdProperty = new EntityValueProperty<INAOProduit, INAOProduitView, int>("InaoDenominationId");

        public static readonly EntityValueProperty<INAOProduit, INAOProduitView, string> LibelleProperty = new EntityValueProperty<INAOProduit, INAOProduitView, string>("Libelle");

        /// <summary>
        /// RevendicationCruId and CouleurId are strings while Id and InaoDenominationId are ints,
        /// so each is copied with its source type unchanged.
        /// </summary>
        public static readonly EntityValueProperty<INAOProduit, INAOProduitView, string> RevendicationCruIdProperty = new EntityValueProperty<INAOProduit, INAOProduitView, string>("RevendicationCruId");

        public static readonly EntityValueProperty<INAOProduit, INAOProduitView, string> CouleurIdProperty = new EntityValueProperty<INAOProduit, INAOProduitView, string>("CouleurId");

        public static readonly EntityValueProperty<INAOProduit, INAOProduitView, string> InaoProduitVarianteVarianteProperty = new EntityValueProperty<INAOProduit, INAOProduitView, string>("InaoProduitVarianteVariante");

        /// <summary>
        /// Copies all six entity values one by one from pdt; a null pdt throws at the first read.
        /// Example: a source with Id 12 and InaoDenominationId 4 leaves this view reporting 12 and
        /// 4, while IsExpanded and NoeudFinalPourListeVinAlcINAO keep their prior values.
        /// </summary>
        public void CopierProduit(INAOProduit pdt)
        {
            CouleurId = pdt.CouleurId;
            InaoDenominationId = pdt.InaoDenominationId;
            Id = pdt.Id;
            Libelle = pdt.Libelle;
            RevendicationCruId = pdt.RevendicationCruId;
            InaoProduitVarianteVariante = pdt.InaoProduitVarianteVariante;
        }


        /// <summary>
        /// Starts true, unlike the same flag on INAODenominationView and TypeVinAlcView, which
        /// start false; it lives in a plain field, so the descriptor-based values never include it.
        /// </summary>
        bool _noeudFinalPourListeVinAlcINAO = true;
        public bool NoeudFinalPourListeVinAlcINAO
        {
            get { return _noeudFinalPourListeVinAlcINAO; }
            set { _noeudFinalPourListeVinAlcINAO = value; }
        }

        /// <summary>
        /// IsExpanded
        /// </summary>
        public bool IsExpanded
        {
            get { return GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        /// <summary>
        /// Id
        /// </summary>
        public int Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        /// <summary>
        /// InaoDenominationId
        /// </summary>
        public int InaoDenominationId
        {
            get { return GetValue(InaoDenominationIdProperty); }
            set { SetValue(InaoDenominationIdProperty, value); }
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
        /// RevendicationCruId
        /// </summary>
        public string RevendicationCruId
        {
            get { return GetValue(RevendicationCruIdProperty); }
            set { SetValue(RevendicationCruIdProperty, value); }
        }

        /// <summary>
        /// CouleurId
        /// </summary>
        public string CouleurId
        {
            get { return GetValue(CouleurIdProperty); }
            set { SetValue(CouleurIdProperty, value); }
        }

        /// <summary>
        /// InaoProduitVarianteVariante
        /// </summary>
        public string InaoProduitVarianteVariante
        {
            get { return GetValue(InaoProduitVarianteVarianteProperty); }
            set { SetValue(InaoProduitVarianteVarianteProperty, value); }
        }
    }
}
