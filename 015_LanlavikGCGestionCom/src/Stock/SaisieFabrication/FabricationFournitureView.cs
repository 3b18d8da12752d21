using System;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
 
namespace Lanlavik.GC.GestionCom.Stock.SaisieFabrication
{
    /// <summary>
    /// Permet l'affichage et la saisie de la formulette et de procéder au sous lotissemùent
    /// </summary>
    /// <include file="FabricationFournitureView.xml" path="Doc/ClassDoc/Description" />
    public class FabricationFournitureView : EntityViewBase<FabricationFourniture>
    {
 
        /// <summary>
        /// L'article utilisé
        /// </summary>
        private Article ArticleUtilise
        {
            // Reads the article from the parent view on every access; no copy is kept on this
            // line. A change of article in the parent shows up here at once. This requires the
            // parent to be a FabricationView, otherwise the cast gives null and the access throws.
            get { return (ParentView as FabricationView).ArticleUtilise; }
        }
 
        /// <summary>
        /// Famille d'article de l'article utilisé
        /// </summary>
        private FamArt FamArtUtilise
        {
            // Chained guard: the family is looked up on the parent only once an article exists.
            // With no article, null is returned without reading the parent's family. This keeps
            // family and wine data from showing for a line whose article is not yet chosen.
            get { return ArticleUtilise == null ? null : (ParentView as FabricationView).FamArtUtilise; }
        }
 
        /// <summary>
        /// Vin à alc utilisé
        /// </summary>
        public VinAlc VinAlcUtilise
        {
            // Of the three values from the parent, only this one is public. The article and family
            // getters stay private and exist to gate this value.
            get
            {
                // Returns the parent's wine and alcohol data only when a family was resolved. A
                // missing family, or a missing article, yields null even if the parent holds a
                // value. Callers must therefore treat null as "no article or family chosen yet" as
                // well as "no wine data".
                return FamArtUtilise == null ? null : (ParentView as FabricationView).VinAlcUtilise;
            }
        }
 
        /// <summary>
        /// Permet l'affichage et la saisie de la formulette et de procéder au sous lotissemùent
        /// </summary>
        public FabricationFournitureView()
        {
            //definition des proprieties / Event
            FabricationFournitureViewInstance.SetDefaultValues += FabricationFournitureViewInstance_SetDefaultValues;

            LotIdProperty.MaxLength = 13;
        }

        /// <summary>
        /// Evenement appelé lors de la création d'une entité
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="EntityInstancePropertySetDefaultValuesEventArgs<FabricationFourniture,TView>"/></param>
        void FabricationFournitureViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<FabricationFourniture, FabricationFournitureView> e)
        {
            // Every new supply line gets a fresh Guid here, so the key is set before any user
            // entry and never depends on the database. Lines loaded from storage do not pass
            // through this handler and keep their stored Id.
            e.NewEntity.Id = Guid.NewGuid();
            // Links the new line to its fabrication by copying the parent view's key. The parent
            // must be a FabricationView: with any other parent, or none, the "as" cast yields null
            // and this line throws NullReferenceException. The parent's Id is read at creation
            // time, so the parent must already hold its own key before lines are added.
            e.NewEntity.FabricationId = (ParentView as FabricationView).Id;
        }
        #region Proprietes
        #region Id
        /// <summary>
        /// [Obligatoire] Clé technique | Identitfiant de la ligne.|Valeur unique.|Clé primaire.|
        /// </summary>
        /// <include file="FabricationFournitureView.Properties.Doc.xml" path="Doc/Columns/Id" />
        public Guid Id
        {
            // Set once when the line is created. It is the primary key, so it must not be changed
            // after saving.
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }
        #endregion
        #region FabricationId
        /// <summary>
        /// [Obligatoire] Clé technique | identifiant de la fabrication | FK T_FABRICATION,
        /// </summary>
        /// <include file="FabricationFournitureView.Properties.Doc.xml" path="Doc/Columns/FabricationId" />
        public Guid FabricationId
        {
            // Set from the parent when the line is created. Changing it moves the line to another
            // fabrication.
            get { return GetValue(FabricationIdProperty); }
            set { SetValue(FabricationIdProperty, value); }
        }
        #endregion
        #region ProduitId
        /// <summary>
        /// [Obligatoire] Clé technique | identifiant du produit | FK T_PRODUIT,
        /// </summary>
        /// <include file="FabricationFournitureView.Properties.Doc.xml" path="Doc/Columns/ProduitId" />
        public Guid ProduitId
        {
            // Non-nullable like DepotId. A product not yet picked shows as Guid.Empty, not null.
            get { return GetValue(ProduitIdProperty); }
            set { SetValue(ProduitIdProperty, value); }
        }
        #endregion
        #region MillesimeId
        /// <summary>
        /// [Facultatif] Attribut produit obligatoire en utilisation et/ou en production | L'identifiant du millesime du produit.|FK (Object)
        /// </summary>
        /// <include file="FabricationFournitureView.Properties.Doc.xml" path="Doc/Columns/MillesimeId" />
        public Guid? MillesimeId
        {
            get { return GetValue(MillesimeIdProperty); }
            set { SetValue(MillesimeIdProperty, value); }
        }
        #endregion
        #region CuveeId
        /// <summary>
        /// [Facultatif] Attribut produit obligatoire en utilisation et/ou en production | L'identifiant de la cuvéee du produit.|FK.|FK (Object)
        /// </summary>
        /// <include file="FabricationFournitureView.Properties.Doc.xml" path="Doc/Columns/CuveeId" />
        public Guid? CuveeId
        {
            get { return GetValue(CuveeIdProperty); }
            set { SetValue(CuveeIdProperty, value); }
        }
        #endregion
        #region CondiId
        /// <summary>
        /// [Facultatif] Attribut produit obligatoire en utilisation et/ou en production | L'identifiant du conditionnement du produit.|FK (Object)
        /// </summary>
        /// <include file="FabricationFournitureView.Properties.Doc.xml" path="Doc/Columns/CondiId" />
        public Guid? CondiId
        {
            get { return GetValue(CondiIdProperty); }
            set { SetValue(CondiIdProperty, value); }
        }
        #endregion
        #region EtatFiscalLogeId
        /// <summary>
        /// [Facultatif] Attribut produit obligatoire en utilisation et/ou en production | Code de l'état fiscale loge | FK (LOGE)
        /// </summary>
        /// <include file="FabricationFournitureView.Properties.Doc.xml" path="Doc/Columns/EtatFiscalLogeId" />
        public string EtatFiscalLogeId
        {
            // This code and the next two are strings, while the other references are Guids.
            // Comparisons on them follow string rules, including case.
            get { return GetValue(EtatFiscalLogeIdProperty); }
            set { SetValue(EtatFiscalLogeIdProperty, value); }
        }
        #endregion
        #region DetentionDroitId
        /// <summary>
        /// [Facultatif] Attribut produit obligatoire en utilisation et/ou en production | Code du droit de la clé détention droit | FK (DRPR)
        /// </summary>
        /// <include file="FabricationFournitureView.Properties.Doc.xml" path="Doc/Columns/DetentionDroitId" />
        public string DetentionDroitId
        {
            get { return GetValue(DetentionDroitIdProperty); }
            set { SetValue(DetentionDroitIdProperty, value); }
        }
        #endregion
        #region UniteStockId
        /// <summary>
        /// [Facultatif] Attribut produit obligatoire en utilisation et/ou en production | Code de la clé unité de stock | FK (USTO)
        /// </summary>
        /// <include file="FabricationFournitureView.Properties.Doc.xml" path="Doc/Columns/UniteStockId" />
        public string UniteStockId
        {
            get { return GetValue(UniteStockIdProperty); }
            set { SetValue(UniteStockIdProperty, value); }
        }
        #endregion
        #region LotId
        /// <summary>
        /// [Facultatif] Attribut produit obligatoire en utilisation et/ou en production | L'identifiant du lot du produit.|FK (Object)
        /// </summary>
        /// <include file="FabricationFournitureView.Properties.Doc.xml" path="Doc/Columns/LotId" />
        public Guid? LotId
        {
            // The lot is optional at the type level (null means no lot). The description says it
            // becomes required depending on use or production, so that rule is checked outside
            // this property.
            get { return GetValue(LotIdProperty); }
            set { SetValue(LotIdProperty, value); }
        }
        #endregion
        #region DepotId
        /// <summary>
        /// [Obligatoire] Attribut depot obligatoire en utilisation et/ou en production | L'identifiant du depot qui possède le produit |FK (Object)
        /// </summary>
        /// <include file="FabricationFournitureView.Properties.Doc.xml" path="Doc/Columns/DepotId" />
        public Guid DepotId
        {
            // Non-nullable, so an unset depot reads as Guid.Empty rather than null. A check for a
            // chosen depot must compare against Guid.Empty.
            get { return GetValue(DepotIdProperty); }
            set { SetValue(DepotIdProperty, value); }
        }
        #endregion
        #region EmplacementId
        /// <summary>
        /// [Facultatif] Attribut depot obligatoire en utilisation et/ou en production | L'identifiant de l'emplacement qui possède le produit |FK (Object)
        /// </summary>
        /// <include file="FabricationFournitureView.Properties.Doc.xml" path="Doc/Columns/EmplacementId" />
        public Guid? EmplacementId
        {
            // Optional location within the depot. Null means the stock is taken at depot level.
            get { return GetValue(EmplacementIdProperty); }
            set { SetValue(EmplacementIdProperty, value); }
        }
        #endregion
        #region QtUtilisee
        /// <summary>
        /// [Obligatoire] Qt utilisée réellement en gestion de stock exprimée dans l'unité stock. Peut changer suivant le dosage alcool du vin
        /// </summary>
        /// <include file="FabricationFournitureView.Properties.Doc.xml" path="Doc/Columns/QtUtilisee" />
        public double? QtUtilisee
        {
            // Quantity actually consumed, in the stock unit. It is a double while volume, weight
            // and pure alcohol are decimals. Conversions between them are explicit, and
            // double-to-decimal can lose precision or throw on out-of-range values.
            get { return GetValue(QtUtiliseeProperty); }
            set { SetValue(QtUtiliseeProperty, value); }
        }
        #endregion
        #region Pmpa
        /// <summary>
        /// [Facultatif] Permet d'avoir le prix de revient unitaire du produit
        /// </summary>
        /// <include file="FabricationFournitureView.Properties.Doc.xml" path="Doc/Columns/Pmpa" />
        public double? Pmpa
        {
            // Unit cost price. Null means no cost is known, which is different from a cost of
            // zero.
            get { return GetValue(PmpaProperty); }
            set { SetValue(PmpaProperty, value); }
        }
        #endregion
        #region VolUtilise
        /// <summary>
        /// [Facultatif] Volume utilisé de l'article lors de la sortie de stock, contenue dans l'unité de manutention passé en paramère, exprimée en décalitre avec la précision de l'unité de stock.
        /// </summary>
        /// <include file="FabricationFournitureView.Properties.Doc.xml" path="Doc/Columns/VolUtilise" />
        public decimal? VolUtilise
        {
            // Volume in decalitres. For example, 75 litres taken out is 7.5 here.
            get { return GetValue(VolUtiliseProperty); }
            set { SetValue(VolUtiliseProperty, value); }
        }
        #endregion
        #region PoidsUtilise
        /// <summary>
        /// [Facultatif] Poids utilisé de l'article lors de la sortie de stock, contenue dans l'unité de manutention passé en paramère, exprimée en kilogramme avec la précision de l'unité de stock.
        /// </summary>
        /// <include file="FabricationFournitureView.Properties.Doc.xml" path="Doc/Columns/PoidsUtilise" />
        public decimal? PoidsUtilise
        {
            // Weight in kilograms, kept at the precision of the stock unit.
            get { return GetValue(PoidsUtiliseProperty); }
            set { SetValue(PoidsUtiliseProperty, value); }
        }
        #endregion
        #region VolAlcPur
        /// <summary>
        /// [Facultatif] La proportion volumique d'alcool pur contenu dans un produit
        /// </summary>
        /// <include file="FabricationFournitureView.Properties.Doc.xml" path="Doc/Columns/VolAlcPur" />
        public decimal? VolAlcPur
        {
            // Share of pure alcohol by volume, kept as a decimal beside Degre, which is a double.
            // The two are stored separately, so nothing in this class keeps them in step.
            get { return GetValue(VolAlcPurProperty); }
            set { SetValue(VolAlcPurProperty, value); }
        }
        #endregion
        #region QtDispo
        /// <summary>
        /// [Facultatif] Quantité disponible
        /// </summary>
        /// <include file="FabricationFournitureView.Properties.Doc.xml" path="Doc/Columns/QtDispo" />
        public double? QtDispo
        {
            // Available quantity, shown next to QtUtilisee. Nothing here stops the quantity used
            // from going above it.
            get { return GetValue(QtDispoProperty); }
            set { SetValue(QtDispoProperty, value); }
        }
        #endregion
        #region Degre
        /// <summary>
        /// [Facultatif] Le Degré de l'article
        /// </summary>
        /// <include file="FabricationFournitureView.Properties.Doc.xml" path="Doc/Columns/Degre" />
        public double? Degre
        {
            get { return GetValue(DegreProperty); }
            set { SetValue(DegreProperty, value); }
        }
        #endregion
        #region FournisseurId
        /// <summary>
        /// [Facultatif] L'identifiant du fournisseur
        /// </summary>
        /// <include file="FabricationFournitureView.Properties.Doc.xml" path="Doc/Columns/FournisseurId" />
        public Guid? FournisseurId
        {
            // Optional supplier. Null means no supplier is recorded for this line.
            get { return GetValue(FournisseurIdProperty); }
            set { SetValue(FournisseurIdProperty, value); }
        }
        #endregion
        #endregion
        #region Instance Property
        /// <summary>
        /// <see cref="EntityInstanceProperty<FabricationFourniture,FabricationFournitureView>"/>
        /// </summary>
        public static readonly EntityInstanceProperty<FabricationFourniture, FabricationFournitureView> FabricationFournitureViewInstance = new EntityInstanceProperty<FabricationFourniture, FabricationFournitureView>();
        #endregion
        #region Properties
        /// <summary>
        /// <see cref="EntityValueProperty<FabricationFourniture,FabricationFournitureView,Guid>"/>
        /// </summary>
        public static readonly EntityValueProperty<FabricationFourniture, FabricationFournitureView, Guid> IdProperty = new EntityValueProperty<FabricationFourniture, FabricationFournitureView, Guid>("Id");

        /// <summary>
        /// <see cref="EntityValueProperty<FabricationFourniture,FabricationFournitureView,Guid>"/>
        /// </summary>
        public static readonly EntityValueProperty<FabricationFourniture, FabricationFournitureView, Guid> FabricationIdProperty = new EntityValueProperty<FabricationFourniture, FabricationFournitureView, Guid>("FabricationId");

        /// <summary>
        /// <see cref="EntityValueProperty<FabricationFourniture,FabricationFournitureView,Guid>"/>
        /// </summary>
        public static readonly EntityValueProperty<FabricationFourniture, FabricationFournitureView, Guid> ProduitIdProperty = new EntityValueProperty<FabricationFourniture, FabricationFournitureView, Guid>("ProduitId");

        /// <summary>
        /// <see cref="EntityValueProperty<FabricationFourniture,FabricationFournitureView,Guid?>"/>
        /// </summary>
        public static readonly EntityValueProperty<FabricationFourniture, FabricationFournitureView, Guid?> MillesimeIdProperty = new EntityValueProperty<FabricationFourniture, FabricationFournitureView, Guid?>("MillesimeId");

        /// <summary>
        /// <see cref="EntityValueProperty<FabricationFourniture,FabricationFournitureView,Guid?>"/>
        /// </summary>
        public static readonly EntityValueProperty<FabricationFourniture, FabricationFournitureView, Guid?> CuveeIdProperty = new EntityValueProperty<FabricationFourniture, FabricationFournitureView, Guid?>("CuveeId");

        /// <summary>
        /// <see cref="EntityValueProperty<FabricationFourniture,FabricationFournitureView,Guid?>"/>
        /// </summary>
        public static readonly EntityValueProperty<FabricationFourniture, FabricationFournitureView, Guid?> CondiIdProperty = new EntityValueProperty<FabricationFourniture, FabricationFournitureView, Guid?>("CondiId");

        /// <summary>
        /// <see cref="EntityValueProperty<FabricationFourniture,FabricationFournitureView,string>"/>
        /// </summary>
        public static readonly EntityValueProperty<FabricationFourniture, FabricationFournitureView, string> EtatFiscalLogeIdProperty = new EntityValueProperty<FabricationFourniture, FabricationFournitureView, string>("EtatFiscalLogeId");

        /// <summary>
        /// <see cref="EntityValueProperty<FabricationFourniture,FabricationFournitureView,string>"/>
        /// </summary>
        public static readonly EntityValueProperty<FabricationFourniture, FabricationFournitureView, string> DetentionDroitIdProperty = new EntityValueProperty<FabricationFourniture, FabricationFournitureView, string>("DetentionDroitId");

        /// <summary>
        /// <see cref="EntityValueProperty<FabricationFourniture,FabricationFournitureView,string>"/>
        /// </summary>
        public static readonly EntityValueProperty<FabricationFourniture, FabricationFournitureView, string> UniteStockIdProperty = new EntityValueProperty<FabricationFourniture, FabricationFournitureView, string>("UniteStockId");

        /// <summary>
        /// <see cref="EntityValueProperty<FabricationFourniture,FabricationFournitureView,Guid?>"/>
        /// </summary>
        public static readonly EntityValueProperty<FabricationFourniture, FabricationFournitureView, Guid?> LotIdProperty = new EntityValueProperty<FabricationFourniture, FabricationFournitureView, Guid?>("LotId");

        /// <summary>
        /// <see cref="EntityValueProperty<FabricationFourniture,FabricationFournitureView,Guid>"/>
        /// </summary>
        public static readonly EntityValueProperty<FabricationFourniture, FabricationFournitureView, Guid> DepotIdProperty = new EntityValueProperty<FabricationFourniture, FabricationFournitureView, Guid>("DepotId");

        /// <summary>
        /// <see cref="EntityValueProperty<FabricationFourniture,FabricationFournitureView,Guid?>"/>
        /// </summary>
        public static readonly EntityValueProperty<FabricationFourniture, FabricationFournitureView, Guid?> EmplacementIdProperty = new EntityValueProperty<FabricationFourniture, FabricationFournitureView, Guid?>("EmplacementId");

        /// <summary>
        /// <see cref="EntityValueProperty<FabricationFourniture,FabricationFournitureView,double?>"/>
        /// </summary>
        public static readonly EntityValueProperty<FabricationFourniture, FabricationFournitureView, double?> QtUtiliseeProperty = new EntityValueProperty<FabricationFourniture, FabricationFournitureView, double?>("QtUtilisee");

        /// <summary>
        /// <see cref="EntityValueProperty<FabricationFourniture,FabricationFournitureView,double?>"/>
        /// </summary>
        public static readonly EntityValueProperty<FabricationFourniture, FabricationFournitureView, double?> PmpaProperty = new EntityValueProperty<FabricationFourniture, FabricationFournitureView, double?>("Pmpa");

        /// <summary>
        /// <see cref="EntityValueProperty<FabricationFourniture,FabricationFournitureView,decimal?>"/>
        /// </summary>
        public static readonly EntityValueProperty<FabricationFourniture, FabricationFournitureView, decimal?> VolUtiliseProperty = new EntityValueProperty<FabricationFourniture, FabricationFournitureView, decimal?>("VolUtilise");

        /// <summary>
        /// <see cref="EntityValueProperty<FabricationFourniture,FabricationFournitureView,decimal?>"/>
        /// </summary>
        public static readonly EntityValueProperty<FabricationFourniture, FabricationFournitureView, decimal?> PoidsUtiliseProperty = new EntityValueProperty<FabricationFourniture, FabricationFournitureView, decimal?>("PoidsUtilise");

        /// <summary>
        /// <see cref="EntityValueProperty<FabricationFourniture,FabricationFournitureView,decimal?>"/>
        /// </summary>
        public static readonly EntityValueProperty<FabricationFourniture, FabricationFournitureView, decimal?> VolAlcPurProperty = new EntityValueProperty<FabricationFourniture, FabricationFournitureView, decimal?>("VolAlcPur");

        /// <summary>
        /// <see cref="EntityValueProperty<FabricationFourniture,FabricationFournitureView,double?>"/>
        /// </summary>
        public static readonly EntityValueProperty<FabricationFourniture, FabricationFournitureView, double?> QtDispoProperty = new EntityValueProperty<FabricationFourniture, FabricationFournitureView, double?>("QtDispo");

        /// <summary>
        /// <see cref="EntityValueProperty<FabricationFourniture,FabricationFournitureView,double?>"/>
        /// </summary>
        public static readonly EntityValueProperty<FabricationFourniture, FabricationFournitureView, double?> DegreProperty = new EntityValueProperty<FabricationFourniture, FabricationFournitureView, double?>("Degre");

        /// <summary>
        /// <see cref="EntityValueProperty<FabricationFourniture,FabricationFournitureView,Guid?>"/>
        /// </summary>
        public static readonly EntityValueProperty<FabricationFourniture, FabricationFournitureView, Guid?> FournisseurIdProperty = new EntityValueProperty<FabricationFourniture, FabricationFournitureView, Guid?>("FournisseurId");
        #endregion
    }

}
