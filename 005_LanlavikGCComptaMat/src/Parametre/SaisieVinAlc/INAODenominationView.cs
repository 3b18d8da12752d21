/*
 * Wraps an INAODenomination entity as a view whose values are read and written through static
 * property descriptors with GetValue and SetValue. CopierDenomination first copies the scalar
 * values through CopierDenominationSansProduits, then adds one INAOProduitView per source product
 * and fills it with CopierProduit. IsExpanded and NoeudFinalPourListeVinAlcINAO are view state
 * that neither copy method touches.
 */
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;

namespace Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc
{
    public class INAODenominationView : EntityViewBase<INAODenomination>
    {
        /// <summary>
        /// Uses ViewValueProperty where the other value descriptors use EntityValueProperty, and
        /// neither copy method sets it, so a filled view keeps whatever IsExpanded value it already
        /// had.
        /// </summary>
        public static readonly ViewValueProperty<INAODenomination, INAODenominationView, bool> IsExpandedProperty = new ViewValueProperty<INAODenomination, INAODenominationView, bool>("IsExpanded");

        /// <summary>
        /// Navigation entité <see cref="INAODenominationViewInstance" />
        /// </summary>
        public static readonly EntityInstanceProperty<INAODenomination, INAODenominationView> INAODenominationViewInstance = new EntityInstanceProperty<INAODenomination, INAODenominationView>();

        /// <summary>
        /// Valeur <see cref="Id" />
        /// </summary>
        public static readonly EntityValueProperty<INAODenomination, INAODenominationView, int> IdProperty = new EntityValueProperty<INAODenomination, INAODenominationView, int>("Id");

        /// <summary>
        /// Valeur <see cref="InaoAppelationId" />
        /// </summary>
        public static readonly EntityValueProperty<INAODenomination, INAODenominationView, int> InaoAppelationIdProperty = new EntityValueProperty<INAODenomination, INAODenominationView, int>("InaoAppelationId");

        /// <summary>
        /// Valeur <see cref="Libelle" />
        /// </summary>
        public static readonly EntityValueProperty<INAODenomination, INAODenominationView, string> LibelleProperty = new EntityValueProperty<INAODenomination, INAODenominationView, string>("Libelle");

        /// <summary>
        /// Liste <see cref="Produits" />
        /// </summary>
        public static readonly EntityListProperty<INAODenomination, INAODenominationView, INAOProduit, INAOProduitView> ProduitsProperty = new EntityListProperty<INAODenomination, INAODenominationView, INAOProduit, INAOProduitView>("Produits");

        /// <summary>
        /// Example: a source with two products leaves this view with its Libelle, InaoAppelationId
        /// and Id plus two more entries in Produits. A null deno fails in the first copy step, and
        /// a null deno.Produits fails at the foreach after the scalars are already written.
        /// </summary>
        public void CopierDenomination(INAODenomination deno)
        {
            CopierDenominationSansProduits(deno);
            foreach (var pdt in deno.Produits)
            {
                // Add() returns the new child view that CopierProduit then fills; nothing before
                // the loop removes products already in the list.
                Produits.Add().CopierProduit(pdt);
            }
           
        }
        /// <summary>
        /// Copies only Libelle, InaoAppelationId and Id; Produits, IsExpanded and the final-node
        /// flag are left as they are.
        /// </summary>
        public void CopierDenominationSansProduits(INAODenomination deno)
        {
            Libelle = deno.Libelle;
            InaoAppelationId = deno.InaoAppelationId;
            Id = deno.Id;
        }
        /// <summary>
        /// Plain backing field outside the descriptor set, starting false here, while
        /// INAOProduitView starts its own copy at true.
        /// </summary>
        bool _noeudFinalPourListeVinAlcINAO;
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
        /// InaoAppelationId
        /// </summary>
        public int InaoAppelationId
        {
            get { return GetValue(InaoAppelationIdProperty); }
            set { SetValue(InaoAppelationIdProperty, value); }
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
        /// Produits
        /// </summary>
        public ListView<INAOProduitView> Produits { get { return GetValue(ProduitsProperty); } }
    }
}
