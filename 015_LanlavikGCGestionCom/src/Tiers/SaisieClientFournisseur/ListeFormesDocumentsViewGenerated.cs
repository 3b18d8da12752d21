using System.CodeDom.Compiler;
namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public partial class ListeFormesDocumentsView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Tiers.ListeFormesDocuments>
    {
        #region Properties

        #region ListeFormesDocumentsViewInstance
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ListeFormesDocuments, ListeFormesDocumentsView> ListeFormesDocumentsViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ListeFormesDocuments, ListeFormesDocumentsView>();
        #endregion // ListeFormesDocumentsViewInstance
        #region FormesDocuments
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.GestionCom.Tiers.ListeFormesDocuments, ListeFormesDocumentsView, Lanlavik.GC.GestionCom.Tiers.FormeDocumentTiers, FormeDocumentTiersView> FormesDocumentsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.GestionCom.Tiers.ListeFormesDocuments, ListeFormesDocumentsView, Lanlavik.GC.GestionCom.Tiers.FormeDocumentTiers, FormeDocumentTiersView>("FormesDocuments");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<FormeDocumentTiersView> FormesDocuments
        {
            get
            {
                return GetValue<Lanlavik.Windows.Data.ListView<FormeDocumentTiersView>>(FormesDocumentsProperty);
            }
        }
        #endregion // FormesDocuments
        #region IdFictifOutils
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ListeFormesDocuments, ListeFormesDocumentsView, System.Guid> IdFictifOutilsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ListeFormesDocuments, ListeFormesDocumentsView, System.Guid>("IdFictifOutils");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid IdFictifOutils
        {
            get
            {
                return GetValue<System.Guid>(IdFictifOutilsProperty);
            }
            set
            {
                SetValue(IdFictifOutilsProperty, value);
            }
        }
        #endregion // IdFictifOutils
        #region LangageId
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ListeFormesDocuments, ListeFormesDocumentsView, string> LangageIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ListeFormesDocuments, ListeFormesDocumentsView, string>("LangageId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LangageId
        {
            get
            {
                return GetValue<string>(LangageIdProperty);
            }
            set
            {
                SetValue(LangageIdProperty, value);
            }
        }
        #endregion // LangageId
        #region EstDocCompatibleEDI
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ListeFormesDocuments, ListeFormesDocumentsView, System.Nullable<bool>> EstDocCompatibleEDIProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ListeFormesDocuments, ListeFormesDocumentsView, System.Nullable<bool>>("EstDocCompatibleEDI");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EstDocCompatibleEDI
        {
            get
            {
                return GetValue<System.Nullable<bool>>(EstDocCompatibleEDIProperty);
            }
            set
            {
                SetValue(EstDocCompatibleEDIProperty, value);
            }
        }
        #endregion // EstDocCompatibleEDI
        #endregion // Properties
    }
}
