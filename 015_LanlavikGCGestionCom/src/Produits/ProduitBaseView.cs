using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Produits
{
    public class ProduitBaseView : EntityViewBase<ProduitBase>
    {
        /// <summary>
        ///     Currently bound instance of entity <see cref="Lanlavik.GC.GestionCom.Produits.ProduitBase" />
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView> ProduitBaseViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView>();

        /// <summary>
        ///     <see cref="IProperty{T}" /> backing the <see cref="Id" /> property.
        /// If you must create additional constructions with this property and its expressions (bindings), you must use this field, not the property for performance reasons (avoid copies).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, ProduitBaseView, System.Guid> IdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, ProduitBaseView, System.Guid>("Id");

        /// <summary>
        ///     The property <see cref="Id" /> is mapped on property <see cref="Lanlavik.GC.GestionCom.Produits.ProduitBase.Id" />.
        /// 
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get { return base.GetValue(IdProperty); }
            set { base.SetValue(IdProperty, value); }
        }

        /// <summary>
        ///     <see cref="IProperty{T}" /> backing the <see cref="Code" /> property.
        /// If you must create additional constructions with this property and its expressions (bindings), you must use this field, not the property for performance reasons (avoid copies).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, ProduitBaseView, string> CodeProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, ProduitBaseView, string>("Code");

        /// <summary>
        ///     The property <see cref="Code" /> is mapped on property <see cref="Lanlavik.GC.GestionCom.Produits.ProduitBase.Code" />.
        /// 
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Code
        {
            get { return base.GetValue(CodeProperty); }
            set { base.SetValue(CodeProperty, value); }
        }

        /// <summary>
        ///     <see cref="IProperty{T}" /> backing the <see cref="LibCourt" /> property.
        /// If you must create additional constructions with this property and its expressions (bindings), you must use this field, not the property for performance reasons (avoid copies).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, ProduitBaseView, string> LibCourtProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, ProduitBaseView, string>("LibCourt");

        /// <summary>
        ///     The property <see cref="LibCourt" /> is mapped on property <see cref="Lanlavik.GC.GestionCom.Produits.ProduitBase.LibCourt" />.
        /// 
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibCourt
        {
            get { return base.GetValue(LibCourtProperty); }
            set { base.SetValue(LibCourtProperty, value); }
        }

        /// <summary>
        ///     <see cref="IProperty{T}" /> backing the <see cref="TypeProduitId" /> property.
        /// If you must create additional constructions with this property and its expressions (bindings), you must use this field, not the property for performance reasons (avoid copies).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, ProduitBaseView, string> TypeProduitIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, ProduitBaseView, string>("TypeProduitId");

        /// <summary>
        ///     The property <see cref="TypeProduitId" /> is mapped on property <see cref="Lanlavik.GC.GestionCom.Produits.ProduitBase.TypeProduitId" />.
        /// 
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TypeProduitId
        {
            get { return base.GetValue(TypeProduitIdProperty); }
            set { base.SetValue(TypeProduitIdProperty, value); }
        }

        /// <summary>
        ///     <see cref="IProperty{T}" /> backing the <see cref="UniteStockId" /> property.
        /// If you must create additional constructions with this property and its expressions (bindings), you must use this field, not the property for performance reasons (avoid copies).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, ProduitBaseView, string> UniteStockIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, ProduitBaseView, string>("UniteStockId");

        /// <summary>
        ///     The property <see cref="UniteStockId" /> is mapped on property <see cref="Lanlavik.GC.GestionCom.Produits.ProduitBase.UniteStockId" />.
        /// 
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string UniteStockId
        {
            get { return base.GetValue(UniteStockIdProperty); }
            set { base.SetValue(UniteStockIdProperty, value); }
        }

        /// <summary>
        ///     <see cref="IProperty{T}" /> backing the <see cref="UniteVenteCode" /> property.
        /// If you must create additional constructions with this property and its expressions (bindings), you must use this field, not the property for performance reasons (avoid copies).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, ProduitBaseView, string> UniteVenteCodeProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, ProduitBaseView, string>("UniteVenteCode");

        /// <summary>
        ///     The property <see cref="UniteVenteCode" /> is mapped on property <see cref="Lanlavik.GC.GestionCom.Produits.ProduitBase.UniteVenteCode" />.
        /// 
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string UniteVenteCode
        {
            get { return base.GetValue(UniteVenteCodeProperty); }
            set { base.SetValue(UniteVenteCodeProperty, value); }
        }

        /// <summary>
        ///     <see cref="IProperty{T}" /> backing the <see cref="EstVisible" /> property.
        /// If you must create additional constructions with this property and its expressions (bindings), you must use this field, not the property for performance reasons (avoid copies).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, ProduitBaseView, System.Nullable<bool>> EstVisibleProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, ProduitBaseView, System.Nullable<bool>>("EstVisible");

        /// <summary>
        ///     The property <see cref="EstVisible" /> is mapped on property <see cref="Lanlavik.GC.GestionCom.Produits.ProduitBase.EstVisible" />.
        /// 
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EstVisible
        {
            get { return base.GetValue(EstVisibleProperty); }
            set { base.SetValue(EstVisibleProperty, value); }
        }

        /// <summary>
        ///     <see cref="IProperty{T}" /> backing the <see cref="EstInutilisable" /> property.
        /// If you must create additional constructions with this property and its expressions (bindings), you must use this field, not the property for performance reasons (avoid copies).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, ProduitBaseView, System.Nullable<bool>> EstInutilisableProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, ProduitBaseView, System.Nullable<bool>>("EstInutilisable");

        /// <summary>
        ///     The property <see cref="EstInutilisable" /> is mapped on property <see cref="Lanlavik.GC.GestionCom.Produits.ProduitBase.EstInutilisable" />.
        /// 
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EstInutilisable
        {
            get { return base.GetValue(EstInutilisableProperty); }
            set { base.SetValue(EstInutilisableProperty, value); }
        }

        /// <summary>
        ///     <see cref="IProperty{T}" /> backing the <see cref="ListeProduitTarifNullable" /> property.
        /// If you must create additional constructions with this property and its expressions (bindings), you must use this field, not the property for performance reasons (avoid copies).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Produits.ProduitTarif, Lanlavik.GC.GestionCom.Produits.ProduitTarifView> ListeProduitTarifNullableProperty = new EntityListProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Produits.ProduitTarif, Lanlavik.GC.GestionCom.Produits.ProduitTarifView>("ListeProduitTarifNullable");

        /// <summary>
        ///     The property <see cref="ListeProduitTarifNullable" /> is mapped on property <see cref="Lanlavik.GC.GestionCom.Produits.ProduitBase.ListeProduitTarifNullable" />.
        /// 
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<Lanlavik.GC.GestionCom.Produits.ProduitTarifView> ListeProduitTarifNullable
        {
            get { return base.GetValue(ListeProduitTarifNullableProperty); }
        }

        /// <summary>
        ///     <see cref="IProperty{T}" /> backing the <see cref="ProduitIdentification" /> property.
        /// If you must create additional constructions with this property and its expressions (bindings), you must use this field, not the property for performance reasons (avoid copies).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Produits.ProduitIdentification, Lanlavik.GC.GestionCom.Produits.ProduitIdentificationView> ProduitIdentificationProperty = new EntityReferenceProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Produits.ProduitIdentification, Lanlavik.GC.GestionCom.Produits.ProduitIdentificationView>("ProduitIdentification");

        /// <summary>
        ///     The property <see cref="ProduitIdentification" /> is mapped on property <see cref="Lanlavik.GC.GestionCom.Produits.ProduitBase.ProduitIdentification" />.
        /// 
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Produits.ProduitIdentificationView ProduitIdentification
        {
            get { return base.GetValue(ProduitIdentificationProperty); }
        }

        /// <summary>
        ///     <see cref="IProperty{T}" /> backing the <see cref="ProduitCaracteristique" /> property.
        /// If you must create additional constructions with this property and its expressions (bindings), you must use this field, not the property for performance reasons (avoid copies).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Produits.ProduitCaracteristique, Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueView> ProduitCaracteristiqueProperty = new EntityReferenceProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Produits.ProduitCaracteristique, Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueView>("ProduitCaracteristique");

        /// <summary>
        ///     The property <see cref="ProduitCaracteristique" /> is mapped on property <see cref="Lanlavik.GC.GestionCom.Produits.ProduitBase.ProduitCaracteristique" />.
        /// 
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Produits.ProduitCaracteristiqueView ProduitCaracteristique
        {
            get { return base.GetValue(ProduitCaracteristiqueProperty); }
        }

        /// <summary>
        ///     <see cref="IProperty{T}" /> backing the <see cref="ProduitImage" /> property.
        /// If you must create additional constructions with this property and its expressions (bindings), you must use this field, not the property for performance reasons (avoid copies).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Produits.ProduitImage, Lanlavik.GC.GestionCom.Produits.ProduitImageView> ProduitImageProperty = new EntityReferenceProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Produits.ProduitImage, Lanlavik.GC.GestionCom.Produits.ProduitImageView>("ProduitImage");

        /// <summary>
        ///     The property <see cref="ProduitImage" /> is mapped on property <see cref="Lanlavik.GC.GestionCom.Produits.ProduitBase.ProduitImage" />.
        /// 
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Produits.ProduitImageView ProduitImage
        {
            get { return base.GetValue(ProduitImageProperty); }
        }

        /// <summary>
        ///     <see cref="IProperty{T}" /> backing the <see cref="ProduitInfos" /> property.
        /// If you must create additional constructions with this property and its expressions (bindings), you must use this field, not the property for performance reasons (avoid copies).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Produits.ProduitInfos, Lanlavik.GC.GestionCom.Produits.ProduitInfosView> ProduitInfosProperty = new EntityReferenceProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Produits.ProduitInfos, Lanlavik.GC.GestionCom.Produits.ProduitInfosView>("ProduitInfos");

        /// <summary>
        ///     The property <see cref="ProduitInfos" /> is mapped on property <see cref="Lanlavik.GC.GestionCom.Produits.ProduitBase.ProduitInfos" />.
        /// 
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Produits.ProduitInfosView ProduitInfos
        {
            get { return base.GetValue(ProduitInfosProperty); }
        }

        /// <summary>
        ///     <see cref="IProperty{T}" /> backing the <see cref="ProduitPublication" /> property.
        /// If you must create additional constructions with this property and its expressions (bindings), you must use this field, not the property for performance reasons (avoid copies).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Produits.ProduitPublication, Lanlavik.GC.GestionCom.Produits.ProduitPublicationView> ProduitPublicationProperty = new EntityReferenceProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Produits.ProduitPublication, Lanlavik.GC.GestionCom.Produits.ProduitPublicationView>("ProduitPublication");

        /// <summary>
        ///     The property <see cref="ProduitPublication" /> is mapped on property <see cref="Lanlavik.GC.GestionCom.Produits.ProduitBase.ProduitPublication" />.
        /// 
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Produits.ProduitPublicationView ProduitPublication
        {
            get { return base.GetValue(ProduitPublicationProperty); }
        }

        /// <summary>
        ///     <see cref="IProperty{T}" /> backing the <see cref="ListeLotNullable" /> property.
        /// If you must create additional constructions with this property and its expressions (bindings), you must use this field, not the property for performance reasons (avoid copies).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Produits.Lot, Lanlavik.GC.GestionCom.Produits.LotView> ListeLotNullableProperty = new EntityListProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Produits.Lot, Lanlavik.GC.GestionCom.Produits.LotView>("ListeLotNullable");

        /// <summary>
        ///     The property <see cref="ListeLotNullable" /> is mapped on property <see cref="Lanlavik.GC.GestionCom.Produits.ProduitBase.ListeLotNullable" />.
        /// 
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<Lanlavik.GC.GestionCom.Produits.LotView> ListeLotNullable
        {
            get { return base.GetValue(ListeLotNullableProperty); }
        }

        /// <summary>
        ///     <see cref="IProperty{T}" /> backing the <see cref="ListeProduitInfosComptablesNullable" /> property.
        /// If you must create additional constructions with this property and its expressions (bindings), you must use this field, not the property for performance reasons (avoid copies).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Produits.ProduitInfosComptables, Lanlavik.GC.GestionCom.Produits.ProduitInfosComptablesView> ListeProduitInfosComptablesNullableProperty = new EntityListProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Produits.ProduitInfosComptables, Lanlavik.GC.GestionCom.Produits.ProduitInfosComptablesView>("ListeProduitInfosComptablesNullable");

        /// <summary>
        ///     The property <see cref="ListeProduitInfosComptablesNullable" /> is mapped on property <see cref="Lanlavik.GC.GestionCom.Produits.ProduitBase.ListeProduitInfosComptablesNullable" />.
        /// 
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<Lanlavik.GC.GestionCom.Produits.ProduitInfosComptablesView> ListeProduitInfosComptablesNullable
        {
            get { return base.GetValue(ListeProduitInfosComptablesNullableProperty); }
        }

        /// <summary>
        ///     <see cref="IProperty{T}" /> backing the <see cref="ListeStockNullable" /> property.
        /// If you must create additional constructions with this property and its expressions (bindings), you must use this field, not the property for performance reasons (avoid copies).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Stock.Stock, Lanlavik.GC.GestionCom.Produits.StockView> ListeStockNullableProperty = new EntityListProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Stock.Stock, Lanlavik.GC.GestionCom.Produits.StockView>("ListeStockNullable");

        /// <summary>
        ///     The property <see cref="ListeStockNullable" /> is mapped on property <see cref="Lanlavik.GC.GestionCom.Produits.ProduitBase.ListeStockNullable" />.
        /// 
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<Lanlavik.GC.GestionCom.Produits.StockView> ListeStockNullable
        {
            get { return base.GetValue(ListeStockNullableProperty); }
        }

        /// <summary>
        ///     <see cref="IProperty{T}" /> backing the <see cref="ListeProduitDescriptionNullable" /> property.
        /// If you must create additional constructions with this property and its expressions (bindings), you must use this field, not the property for performance reasons (avoid copies).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Produits.ProduitDescription, Lanlavik.GC.GestionCom.Produits.ProduitDescriptionView> ListeProduitDescriptionNullableProperty = new EntityListProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Produits.ProduitDescription, Lanlavik.GC.GestionCom.Produits.ProduitDescriptionView>("ListeProduitDescriptionNullable");

        /// <summary>
        ///     The property <see cref="ListeProduitDescriptionNullable" /> is mapped on property <see cref="Lanlavik.GC.GestionCom.Produits.ProduitBase.ListeProduitDescriptionNullable" />.
        /// 
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<Lanlavik.GC.GestionCom.Produits.ProduitDescriptionView> ListeProduitDescriptionNullable
        {
            get { return base.GetValue(ListeProduitDescriptionNullableProperty); }
        }

        /// <summary>
        ///     <see cref="IProperty{T}" /> backing the <see cref="ProduitZonesLibres" /> property.
        /// If you must create additional constructions with this property and its expressions (bindings), you must use this field, not the property for performance reasons (avoid copies).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Produits.ProduitZonesLibres, Lanlavik.GC.GestionCom.Produits.ProduitZonesLibresView> ProduitZonesLibresProperty = new EntityReferenceProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Produits.ProduitZonesLibres, Lanlavik.GC.GestionCom.Produits.ProduitZonesLibresView>("ProduitZonesLibres");

        /// <summary>
        ///     The property <see cref="ProduitZonesLibres" /> is mapped on property <see cref="Lanlavik.GC.GestionCom.Produits.ProduitBase.ProduitZonesLibres" />.
        /// 
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Produits.ProduitZonesLibresView ProduitZonesLibres
        {
            get { return base.GetValue(ProduitZonesLibresProperty); }
        }

        /// <summary>
        ///     <see cref="IProperty{T}" /> backing the <see cref="ProduitComplementeInterop" /> property.
        /// If you must create additional constructions with this property and its expressions (bindings), you must use this field, not the property for performance reasons (avoid copies).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Produits.ProduitComplementInterop, Lanlavik.GC.GestionCom.Produits.ProduitComplementInteropView> ProduitComplementeInteropProperty = new EntityReferenceProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Produits.ProduitComplementInterop, Lanlavik.GC.GestionCom.Produits.ProduitComplementInteropView>("ProduitComplementeInterop");

        /// <summary>
        ///     The property <see cref="ProduitComplementeInterop" /> is mapped on property <see cref="Lanlavik.GC.GestionCom.Produits.ProduitBase.ProduitComplementeInterop" />.
        /// 
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Produits.ProduitComplementInteropView ProduitComplementeInterop
        {
            get { return base.GetValue(ProduitComplementeInteropProperty); }
        }

        /// <summary>
        ///     <see cref="IProperty{T}" /> backing the <see cref="ProduitParamStockEtLot" /> property.
        /// If you must create additional constructions with this property and its expressions (bindings), you must use this field, not the property for performance reasons (avoid copies).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Produits.ProduitParamStockEtLot, Lanlavik.GC.GestionCom.Produits.ProduitParamStockEtLotView> ProduitParamStockEtLotProperty = new EntityReferenceProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, Lanlavik.GC.GestionCom.Produits.ProduitBaseView, Lanlavik.GC.GestionCom.Produits.ProduitParamStockEtLot, Lanlavik.GC.GestionCom.Produits.ProduitParamStockEtLotView>("ProduitParamStockEtLot");

        /// <summary>
        ///     The property <see cref="ProduitParamStockEtLot" /> is mapped on property <see cref="Lanlavik.GC.GestionCom.Produits.ProduitBase.ProduitParamStockEtLot" />.
        /// 
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Produits.ProduitParamStockEtLotView ProduitParamStockEtLot
        {
            get { return base.GetValue(ProduitParamStockEtLotProperty); }
        }

        /// <summary>
        ///     <see cref="IProperty{T}" /> backing the <see cref="DepotDefautId" /> property.
        /// If you must create additional constructions with this property and its expressions (bindings), you must use this field, not the property for performance reasons (avoid copies).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, ProduitBaseView, System.Nullable<System.Guid>> DepotDefautIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Produits.ProduitBase, ProduitBaseView, System.Nullable<System.Guid>>("DepotDefautId");

        /// <summary>
        ///     The property <see cref="DepotDefautId" /> is mapped on property <see cref="Lanlavik.GC.GestionCom.Produits.ProduitBase.DepotDefautId" />.
        /// 
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> DepotDefautId
        {
            get { return base.GetValue(DepotDefautIdProperty); }
            set { base.SetValue(DepotDefautIdProperty, value); }
        }
    }
}
