/*
 * Wraps a TitreMouvementDetail entity in a view whose typed properties the UI binds to, with every
 * value read and written through a shared static descriptor rather than through a field of this
 * class. The static constructor builds one descriptor per entity property, keyed by the property
 * name as a string, and the language runs it before any accessor can be used. Each public property
 * then hands its descriptor to the inherited GetValue or SetValue. Length limits are attached to
 * three text descriptors, two in the static constructor and one in the instance constructor. The
 * read-only label properties turn stored codes into display text by calling a reference-data
 * service or the country service, and their DependOn attributes name the code property each label
 * is computed from.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows;

using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.Gamma;
using Lanlavik.GC.Gamma.Commun;
using Lanlavik.ComponentModel;
using Lanlavik.ServiceModel;

#endregion

namespace Lanlavik.GC.GestionCom.Documents.SaisieTitreMouvement
{
    /// <summary>
    /// Décrit les propriétés et relations de l'entité dérivée <see cref="Lanlavik.Windows.Data.EntityViewBase{TEntity}">EntityViewBase</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>&gt;.
    /// </summary>
    /// <remarks>
    /// Cette classe est la vue (au sens MVC) de l'entité métier "TitreMouvementDetail". Elle permet d'afficher et d'éditer le modèle dans le respect des contraintes métiers.
    /// </remarks>
    public class TitreMouvementDetailView : EntityViewBase<TitreMouvementDetail>
    {
        #region Accès aux propriétés
        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty{TEntity,TEntityView}">EntityInstanceProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>&gt;.
        /// </summary>
        public static readonly EntityInstanceProperty<TitreMouvementDetail, TitreMouvementDetailView> TitreMouvementDetailViewInstance;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.Guid">System.Guid</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "Id" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, System.Guid> IdProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.String">System.String</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "PaysId" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string> PaysIdProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.Guid">System.Guid</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "TitreMvtId" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, System.Guid> TitreMvtIdProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.String">System.String</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "NomenUE" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string> NomenUEProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.String">System.String</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "DescCommerciale" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string> DescCommercialeProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.String">System.String</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "DesignationCommerciale" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string> DesignationCommercialeProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.String">System.String</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "CodeProduitAccise" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string> CodeProduitAcciseProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.String">System.String</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "CategProduitVinicole" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string> CategProduitVinicoleProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.Double">System.Double</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "Quantite" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, double> QuantiteProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.String">System.String</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "TypeCol" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string> TypeColProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.Int32">System.Int32</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "NbColis" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, int> NbColisProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.Decimal">System.Decimal</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "PoidsB" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, decimal> PoidsBProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.Decimal">System.Decimal</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "PoidsN" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, decimal> PoidsNProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.Double">System.Double</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "Degre" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, double> DegreProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.String">System.String</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "Unite" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string> UniteProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.String">System.String</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "ZoneViti" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string> ZoneVitiProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.String">System.String</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "CodeCompl" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string> CodeComplProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.String">System.String</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "MarFisc" de l'entité "TitreMouvementDetail".
        /// <para>
        /// - maxLength : 90 
        /// </para>
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string> MarFiscProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.Nullable{System.Decimal}">System.Nullable&lt;System.Decimal&gt;</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "Volume" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, System.Nullable<decimal>> VolumeProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.Guid">System.Guid</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "EntrFiscId" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, System.Guid> EntrFiscIdProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.Guid">System.Guid</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "DepotId" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, System.Guid> DepotIdProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.Guid">System.Guid</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "VinAlcId" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, System.Guid> VinAlcIdProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.Guid">System.Guid</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "MvtComptaMatDetailId" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, System.Guid> MvtComptaMatDetailIdProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.Collections.Generic.List{System.String}">System.Collections.Generic.List&lt;System.String&gt;</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "Manipulation" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, System.Collections.Generic.List<string>> ManipulationProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.String">System.String</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "AutresInformations" de l'entité "TitreMouvementDetail".
        /// <para>
        /// - maxLength : 350 
        /// </para>
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string> AutresInformationsProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.String">System.String</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "IndicationOrigine" de l'entité "TitreMouvementDetail".
        /// <para>
        /// - maxLength : 350 
        /// </para>
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string> IndicationOrigineProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.Guid">System.Guid</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "ProduitId" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, System.Guid> ProduitIdProperty;

        /// <summary>
        /// Décrit l'instance de <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see> associée à <see cref="Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty{TEntity,TEntityView,TValue}">EntityValueProperty</see>&lt;<see cref="T:Lanlavik.GC.GestionCom.TitreMouvementDetail">TitreMouvementDetail</see>, <see cref="TitreMouvementDetailView">TitreMouvementDetailView</see>, <see cref="System.Guid">System.Guid</see>&gt;.
        /// </summary>
        /// <remarks>
        /// Cette valeur est associée à la propriété "DocDetailId" de l'entité "TitreMouvementDetail".
        /// </remarks>
        public static readonly EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, System.Guid> DocDetailIdIdProperty;
        #endregion

        #region Propriétés

        /// <summary>
        /// Every property in this region follows the same pattern. It keeps no backing field and
        /// passes its static descriptor, with the value type, to GetValue or SetValue from
        /// EntityViewBase. The entity property actually read or written is therefore the one whose
        /// name string was given to that descriptor in the static constructor, not the name of this
        /// accessor. The type argument here must match the descriptor's TValue, which is
        /// System.Guid for Id, or the call will not compile.
        /// </summary>
        public System.Guid Id
        {
            get { return GetValue<System.Guid>(IdProperty); }
            set { SetValue<System.Guid>(IdProperty, value); }
        }

        /// <summary>
        /// PaysId is a string code, unlike the Guid identifiers elsewhere in this view. LibellePays
        /// is marked DependOn("PaysId"), so renaming this property means changing that attribute
        /// string as well, because the link between the two is carried only by the text.
        /// </summary>
        public string PaysId
        {
            get { return GetValue<string>(PaysIdProperty); }
            set { SetValue<string>(PaysIdProperty, value); }
        }

        /// <summary>
        /// Guid is a value type, so this getter can never return null. Code that needs to know
        /// whether the link to the parent movement is filled in has to compare against a Guid value
        /// such as Guid.Empty rather than test for null.
        /// </summary>
        public System.Guid TitreMvtId
        {
            get { return GetValue<System.Guid>(TitreMvtIdProperty); }
            set { SetValue<System.Guid>(TitreMvtIdProperty, value); }
        }

        /// <summary>
        /// This is a plain string pass-through. Neither constructor attaches a length limit to its
        /// descriptor, unlike MarFisc, AutresInformations and IndicationOrigine.
        /// </summary>
        public string NomenUE
        {
            get { return GetValue<string>(NomenUEProperty); }
            set { SetValue<string>(NomenUEProperty, value); }
        }

        /// <summary>
        /// DescCommerciale and DesignationCommerciale below use two distinct descriptors mapped to
        /// two distinct entity properties, so writing one leaves the other unchanged.
        /// </summary>
        public string DescCommerciale
        {
            get { return GetValue<string>(DescCommercialeProperty); }
            set { SetValue<string>(DescCommercialeProperty, value); }
        }

        public string DesignationCommerciale
        {
            get { return GetValue<string>(DesignationCommercialeProperty); }
            set { SetValue<string>(DesignationCommercialeProperty, value); }
        }

        /// <summary>
        /// Holds the code that LibelleCodeProduitAccise looks up under
        /// TypeDonneeReference.CodeProduitAccise. That label's DependOn attribute names this
        /// property by its string, so a rename must be mirrored there.
        /// </summary>
        public string CodeProduitAccise
        {
            get { return GetValue<string>(CodeProduitAcciseProperty); }
            set { SetValue<string>(CodeProduitAcciseProperty, value); }
        }

        /// <summary>
        /// Holds the code that LibelleCategProduitVinicole looks up under
        /// TypeDonneeReference.CategProduitVinicole. The label is tied to this property only
        /// through the string in its DependOn attribute.
        /// </summary>
        public string CategProduitVinicole
        {
            get { return GetValue<string>(CategProduitVinicoleProperty); }
            set { SetValue<string>(CategProduitVinicoleProperty, value); }
        }

        /// <summary>
        /// Quantite is a double, while PoidsB, PoidsN and Volume are decimal, so C# arithmetic
        /// mixing them needs an explicit conversion. A cast from double to decimal throws
        /// OverflowException for NaN, infinity or values beyond the decimal range.
        /// </summary>
        public double Quantite
        {
            get { return GetValue<double>(QuantiteProperty); }
            set { SetValue<double>(QuantiteProperty, value); }
        }

        /// <summary>
        /// TypeCol is the source of LibelleTypeColis, which looks the code up under
        /// TypeDonneeReference.TypeColis. The label's name and the reference type differ from this
        /// property's name, and DependOn("TypeCol") is what ties them together.
        /// </summary>
        public string TypeCol
        {
            get { return GetValue<string>(TypeColProperty); }
            set { SetValue<string>(TypeColProperty, value); }
        }

        /// <summary>
        /// NbColis is an int. Summing it over many detail lines in the default unchecked context
        /// would wrap past int.MaxValue instead of failing, for example int.MaxValue + 1 becoming
        /// int.MinValue.
        /// </summary>
        public int NbColis
        {
            get { return GetValue<int>(NbColisProperty); }
            set { SetValue<int>(NbColisProperty, value); }
        }

        /// <summary>
        /// PoidsB and PoidsN are independent decimal values. This view checks no relation between
        /// them, such as one being at least the other.
        /// </summary>
        public decimal PoidsB
        {
            get { return GetValue<decimal>(PoidsBProperty); }
            set { SetValue<decimal>(PoidsBProperty, value); }
        }

        public decimal PoidsN
        {
            get { return GetValue<decimal>(PoidsNProperty); }
            set { SetValue<decimal>(PoidsNProperty, value); }
        }

        /// <summary>
        /// Degre is a double like Quantite. No range is attached to its descriptor here, so any
        /// value a double can hold is passed to SetValue unchanged by this accessor.
        /// </summary>
        public double Degre
        {
            get { return GetValue<double>(DegreProperty); }
            set { SetValue<double>(DegreProperty, value); }
        }

        /// <summary>
        /// Unite is stored as a free string. No label property translates it, unlike TypeCol,
        /// ZoneViti, CodeProduitAccise, CategProduitVinicole and PaysId.
        /// </summary>
        public string Unite
        {
            get { return GetValue<string>(UniteProperty); }
            set { SetValue<string>(UniteProperty, value); }
        }

        /// <summary>
        /// Holds the code that LibelleZoneViti looks up under TypeDonneeReference.ZoneViti. That
        /// label is linked to this property through the string in its DependOn attribute.
        /// </summary>
        public string ZoneViti
        {
            get { return GetValue<string>(ZoneVitiProperty); }
            set { SetValue<string>(ZoneVitiProperty, value); }
        }

        /// <summary>
        /// CodeCompl has neither a label nor a length limit in this view.
        /// </summary>
        public string CodeCompl
        {
            get { return GetValue<string>(CodeComplProperty); }
            set { SetValue<string>(CodeComplProperty, value); }
        }

        /// <summary>
        /// The descriptor behind MarFisc gets MaxLength 90 in the static constructor, so the limit
        /// is in force from the first use of the type onward.
        /// </summary>
        public string MarFisc
        {
            get { return GetValue<string>(MarFiscProperty); }
            set { SetValue<string>(MarFiscProperty, value); }
        }

        /// <summary>
        /// Volume is a nullable decimal, so an empty volume (null) is distinct from zero. Under C#
        /// lifted operators, Volume * 2 is null when Volume is null, and reading Volume.Value in
        /// that case throws InvalidOperationException, so callers test HasValue first.
        /// </summary>
        public System.Nullable<decimal> Volume
        {
            get { return GetValue<System.Nullable<decimal>>(VolumeProperty); }
            set { SetValue<System.Nullable<decimal>>(VolumeProperty, value); }
        }

        /// <summary>
        /// EntrFiscId, DepotId, VinAlcId and MvtComptaMatDetailId below are Guid links stored as
        /// plain values. This view loads no related object for them, unlike PaysId, which
        /// LibellePays resolves through the country service.
        /// </summary>
        public System.Guid EntrFiscId
        {
            get { return GetValue<System.Guid>(EntrFiscIdProperty); }
            set { SetValue<System.Guid>(EntrFiscIdProperty, value); }
        }

        public System.Guid DepotId
        {
            get { return GetValue<System.Guid>(DepotIdProperty); }
            set { SetValue<System.Guid>(DepotIdProperty, value); }
        }

        public System.Guid VinAlcId
        {
            get { return GetValue<System.Guid>(VinAlcIdProperty); }
            set { SetValue<System.Guid>(VinAlcIdProperty, value); }
        }

        public System.Guid MvtComptaMatDetailId
        {
            get { return GetValue<System.Guid>(MvtComptaMatDetailIdProperty); }
            set { SetValue<System.Guid>(MvtComptaMatDetailIdProperty, value); }
        }

        /// <summary>
        /// The property holds a reference to a List&lt;string&gt;. Calling Add or Remove on the
        /// list returned by the getter changes its contents without passing through SetValue, so
        /// only assigning a new list goes through the setter and its descriptor.
        /// </summary>
        public System.Collections.Generic.List<string> Manipulation
        {
            get { return GetValue<System.Collections.Generic.List<string>>(ManipulationProperty); }
            set { SetValue<System.Collections.Generic.List<string>>(ManipulationProperty, value); }
        }

        /// <summary>
        /// The descriptor behind AutresInformations gets MaxLength 350 in the static constructor,
        /// together with MarFisc.
        /// </summary>
        public string AutresInformations
        {
            get { return GetValue<string>(AutresInformationsProperty); }
            set { SetValue<string>(AutresInformationsProperty, value); }
        }

        /// <summary>
        /// IndicationOrigine also has a 350-character limit, but its MaxLength is assigned in the
        /// instance constructor rather than the static one. The descriptor is static and shared, so
        /// the value is written again each time a view is created.
        /// </summary>
        public string IndicationOrigine
        {
            get { return GetValue<string>(IndicationOrigineProperty); }
            set { SetValue<string>(IndicationOrigineProperty, value); }
        }

        /// <summary>
        /// ProduitId is another Guid link with no label or lookup in this view.
        /// </summary>
        public System.Guid ProduitId
        {
            get { return GetValue<System.Guid>(ProduitIdProperty); }
            set { SetValue<System.Guid>(ProduitIdProperty, value); }
        }

        /// <summary>
        /// The member and its descriptor field are named DocDetailIdId, but the descriptor is
        /// created with the entity property name "DocDetailId". Renaming either the member or the
        /// field does not touch that string, which is what must keep matching the entity.
        /// </summary>
        public System.Guid DocDetailIdId
        {
            get { return GetValue<System.Guid>(DocDetailIdIdProperty); }
            set { SetValue<System.Guid>(DocDetailIdIdProperty, value); }
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// The static constructor runs once, before the first access to any static member and
        /// before the first instance is created. Static readonly fields can only be assigned here
        /// or in their declarations, so every descriptor is built in this method. Each string
        /// argument must match a TitreMouvementDetail property name exactly. A typo still compiles
        /// but points the descriptor at a name that the entity does not have.
        /// </summary>
        static TitreMouvementDetailView()
        {
            // The instance descriptor is built with no name string, unlike every value descriptor
            // below, which each receive the name of one entity property.
            TitreMouvementDetailViewInstance = new EntityInstanceProperty<TitreMouvementDetail, TitreMouvementDetailView>();
            IdProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, System.Guid>("Id");
            PaysIdProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string>("PaysId");
            TitreMvtIdProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, System.Guid>("TitreMvtId");
            NomenUEProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string>("NomenUE");
            DescCommercialeProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string>("DescCommerciale");
            DesignationCommercialeProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string>("DesignationCommerciale");
            CodeProduitAcciseProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string>("CodeProduitAccise");
            CategProduitVinicoleProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string>("CategProduitVinicole");
            QuantiteProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, double>("Quantite");
            TypeColProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string>("TypeCol");
            NbColisProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, int>("NbColis");
            PoidsBProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, decimal>("PoidsB");
            PoidsNProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, decimal>("PoidsN");
            DegreProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, double>("Degre");
            UniteProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string>("Unite");
            ZoneVitiProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string>("ZoneViti");
            CodeComplProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string>("CodeCompl");
            MarFiscProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string>("MarFisc");
            VolumeProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, System.Nullable<decimal>>("Volume");
            EntrFiscIdProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, System.Guid>("EntrFiscId");
            DepotIdProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, System.Guid>("DepotId");
            VinAlcIdProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, System.Guid>("VinAlcId");
            MvtComptaMatDetailIdProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, System.Guid>("MvtComptaMatDetailId");
            ManipulationProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, System.Collections.Generic.List<string>>("Manipulation");
            AutresInformationsProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string>("AutresInformations");
            IndicationOrigineProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, string>("IndicationOrigine");
            ProduitIdProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, System.Guid>("ProduitId");
            // The name passed here is "DocDetailId", while the field receiving the descriptor is
            // named DocDetailIdIdProperty.
            DocDetailIdIdProperty = new EntityValueProperty<TitreMouvementDetail, TitreMouvementDetailView, System.Guid>("DocDetailId");

            // These limits must be set after the descriptors exist. Moved above the constructions,
            // they would dereference null fields and throw NullReferenceException. Inside a static
            // constructor, that exception surfaces as TypeInitializationException and leaves the
            // type unusable for the rest of the process.
            AutresInformationsProperty.MaxLength = 350;
            MarFiscProperty.MaxLength = 90;
        }

        /// <summary>
        /// The instance constructor runs for every view built, after the static constructor has
        /// already created all descriptors, so the descriptor used below is never null here.
        /// </summary>
        public TitreMouvementDetailView()
        {
            // This writes into the shared static descriptor, not into per-instance state, so every
            // new view sets the same value 350 again. Until the first view is constructed, this
            // descriptor carries whatever MaxLength its type starts with. The limits for
            // AutresInformations and MarFisc, by contrast, are set as soon as the type is
            // initialised.
            IndicationOrigineProperty.MaxLength = 350;
        }

        #endregion

        #region Libellés

        /// <summary>
        /// DependOn names CategProduitVinicole as the property this label is derived from. The
        /// getter keeps no cache in this class, so every read calls the reference-data service
        /// again with the current code.
        /// </summary>
        [DependOn("CategProduitVinicole")]
        public string LibelleCategProduitVinicole
        {
            get
            {
                // The service fills resultat through the out parameter, and that status decides
                // whether the returned text is used.
                BusinessResult resultat;
                // The service instance is obtained through
                // ServiceProviderHelper<IDonneesReferenceServices>.Instance on every read.
                // TypeDonneeReference.CategProduitVinicole selects which reference table the code
                // is looked up in.
                string libelle = ServiceProviderHelper<IDonneesReferenceServices>.Instance.DonnerLibelle(TypeDonneeReference.CategProduitVinicole, CategProduitVinicole, out resultat);
                // The label is returned only when CheckBusinessResult accepts the result. In every
                // other case the getter returns an empty string rather than null, whatever text
                // the service gave back.
                if (CheckBusinessResult(resultat))
                {
                    return libelle;
                }
                // For example, if the service reports a status that CheckBusinessResult rejects,
                // the bound field shows "" even though libelle may hold text.
                return "";
            }
        }

        /// <summary>
        /// Same lookup pattern as LibelleCategProduitVinicole, keyed on CodeProduitAccise.
        /// DependOn("CodeProduitAccise") ties this label to that property by name.
        /// </summary>
        [DependOn("CodeProduitAccise")]
        public string LibelleCodeProduitAccise
        {
            get
            {
                BusinessResult resultat;
                // TypeDonneeReference.CodeProduitAccise selects the reference table, and the
                // current CodeProduitAccise value is the code looked up.
                string libelle = ServiceProviderHelper<IDonneesReferenceServices>.Instance.DonnerLibelle(TypeDonneeReference.CodeProduitAccise, CodeProduitAccise, out resultat);
                // Text is returned only when CheckBusinessResult accepts resultat. Otherwise the
                // label falls back to an empty string.
                if (CheckBusinessResult(resultat))
                {
                    return libelle;
                }
                return "";
            }
        }

        /// <summary>
        /// The label is named LibelleTypeColis, but its source property is TypeCol, as the DependOn
        /// string states. The lookup runs again on every read.
        /// </summary>
        [DependOn("TypeCol")]
        public string LibelleTypeColis
        {
            get
            {
                BusinessResult resultat;
                // The reference type used is TypeDonneeReference.TypeColis, while the code passed
                // is the TypeCol property.
                string libelle = ServiceProviderHelper<IDonneesReferenceServices>.Instance.DonnerLibelle(TypeDonneeReference.TypeColis, TypeCol, out resultat);
                // As with the other reference labels, a result rejected by CheckBusinessResult
                // makes the getter return an empty string rather than the service text.
                if (CheckBusinessResult(resultat))
                {
                    return libelle;
                }
                return "";
            }
        }

        /// <summary>
        /// Same pattern again, keyed on ZoneViti and recomputed on every read.
        /// </summary>
        [DependOn("ZoneViti")]
        public string LibelleZoneViti
        {
            get
            {
                BusinessResult resultat;
                // TypeDonneeReference.ZoneViti selects the reference table, and the current
                // ZoneViti value is the code looked up.
                string libelle = ServiceProviderHelper<IDonneesReferenceServices>.Instance.DonnerLibelle(TypeDonneeReference.ZoneViti, ZoneViti, out resultat);
                // Only a result accepted by CheckBusinessResult lets the looked-up text through.
                // Otherwise the getter returns an empty string.
                if (CheckBusinessResult(resultat))
                {
                    return libelle;
                }
                return "";
            }
        }

        /// <summary>
        /// Unlike the other labels, this one uses the country service reached through Module rather
        /// than the reference-data service. It passes the result to ThrowBusinessResult instead of
        /// checking it, and it falls back to the code itself rather than to an empty string.
        /// </summary>
        [DependOn("PaysId")]
        public string LibellePays
        {
            get
            {
                // && short-circuits, so when PaysId is null or empty, Module is not even
                // evaluated. The Module check keeps the call below from dereferencing a null
                // Module and throwing NullReferenceException.
                if (!StringHelper.IsNullOrEmpty(PaysId) && Module != null)
                {
                    // The country service reports its status through this out parameter, as the
                    // reference-data service does for the other labels.
                    BusinessResult resultat;
                    // InstanceFor(CommonDataProvider.DefaultDescription) selects the instance
                    // whose PaysUIService performs the lookup, and PaysId is passed as the key of
                    // the country to fetch.
                    Pays pays = Module.InstanceFor(CommonDataProvider.DefaultDescription).PaysUIService.DonnerElement(PaysId, out resultat);
                    // ThrowBusinessResult is called before pays is examined, so its handling of
                    // resultat takes effect before either return below. The reference labels
                    // instead test their result with CheckBusinessResult.
                    ThrowBusinessResult(resultat);
                    // A null pays is handled here rather than treated as an error. The label then
                    // degrades to showing the raw code.
                    if (pays != null)
                    {
                        // When the country is found, its Libelle is returned as the display text.
                        return pays.Libelle;
                    }
                    // For example, if PaysId holds a code that the service does not find, the
                    // label shows that same code instead of a name, so the user still sees what is
                    // stored.
                    return PaysId;
                }
                // Reached when PaysId is null or empty or Module is null. PaysId is returned
                // unchanged, so an empty code gives "" and a null code gives null. The other
                // labels never return null.
                return PaysId;
            }
        }

        #endregion
    }
}
