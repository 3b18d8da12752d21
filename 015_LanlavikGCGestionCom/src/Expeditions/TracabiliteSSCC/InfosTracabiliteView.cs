using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Expeditions.TracabiliteSSCC
{
    /// <summary>
    /// UIEntities des informations pour la traçabilité SSCC
    /// </summary>
    public class InfosTracabiliteView : EntityViewBase<InfosTracabilite>
    {

        #region Propriétés

        /// <summary>
        /// NrSSCC
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String NrSSCC
        {
            get { return GetValue(NrSSCCProperty); }
            set { SetValue(NrSSCCProperty, value); }
        }

        /// <summary>
        /// NrDocument
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String NrDocument
        {
            get { return GetValue(NrDocumentProperty); }
            set { SetValue(NrDocumentProperty, value); }
        }

        /// <summary>
        /// DtDocument
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DtDocument
        {
            get { return GetValue(DtDocumentProperty); }
            set { SetValue(DtDocumentProperty, value); }
        }

        /// <summary>
        /// ClientFactId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid ClientFactId
        {
            get { return GetValue(ClientFactIdProperty); }
            set { SetValue(ClientFactIdProperty, value); }
        }

        /// <summary>
        /// ClientLivId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String ClientLivId
        {
            get { return GetValue(ClientLivIdProperty); }
            set { SetValue(ClientLivIdProperty, value); }
        }

        /// <summary>
        /// DtLivLigne
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DtLivLigne
        {
            get { return GetValue(DtLivLigneProperty); }
            set { SetValue(DtLivLigneProperty, value); }
        }

        /// <summary>
        /// NrLivraison
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<int> NrLivraison
        {
            get { return GetValue(NrLivraisonProperty); }
            set { SetValue(NrLivraisonProperty, value); }
        }

        /// <summary>
        /// DocDetailId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid DocDetailId
        {
            get { return GetValue(DocDetailIdProperty); }
            set { SetValue(DocDetailIdProperty, value); }
        }

        #endregion

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public InfosTracabiliteView()
        {
        }

        #region Propriétés Statique

        /// <summary>
        /// Propriété décrivant InfosTracabiliteView
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<InfosTracabilite, InfosTracabiliteView> InfosTracabiliteViewInstance =
            new EntityInstanceProperty<InfosTracabilite, InfosTracabiliteView>();

        /// <summary>
        /// Propriété décrivant NrSSCC
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<InfosTracabilite, InfosTracabiliteView, String> NrSSCCProperty =
            new EntityValueProperty<InfosTracabilite, InfosTracabiliteView, String>(
            "NrSSCC");

        /// <summary>
        /// Propriété décrivant NrDocument
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<InfosTracabilite, InfosTracabiliteView, String> NrDocumentProperty =
            new EntityValueProperty<InfosTracabilite, InfosTracabiliteView, String>(
            "NrDocument");

        /// <summary>
        /// Propriété décrivant DtDocument
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<InfosTracabilite, InfosTracabiliteView, System.Nullable<System.DateTime>> DtDocumentProperty =
            new EntityValueProperty<InfosTracabilite, InfosTracabiliteView, System.Nullable<System.DateTime>>(
            "DtDocument");

        /// <summary>
        /// Propriété décrivant ClientFactId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<InfosTracabilite, InfosTracabiliteView, Guid> ClientFactIdProperty =
            new EntityValueProperty<InfosTracabilite, InfosTracabiliteView, Guid>(
            "ClientFactId");

        /// <summary>
        /// Propriété décrivant ClientLivId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<InfosTracabilite, InfosTracabiliteView, String> ClientLivIdProperty =
            new EntityValueProperty<InfosTracabilite, InfosTracabiliteView, String>(
            "ClientLivId");

        /// <summary>
        /// Propriété décrivant DtLivLigne
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<InfosTracabilite, InfosTracabiliteView, System.Nullable<System.DateTime>> DtLivLigneProperty =
            new EntityValueProperty<InfosTracabilite, InfosTracabiliteView, System.Nullable<System.DateTime>>(
            "DtLivLigne");

        /// <summary>
        /// Propriété décrivant NrLivraison
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<InfosTracabilite, InfosTracabiliteView, Nullable<int>> NrLivraisonProperty =
            new EntityValueProperty<InfosTracabilite, InfosTracabiliteView, Nullable<int>>(
            "NrLivraison");

        /// <summary>
        /// Propriété décrivant DocDetailId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<InfosTracabilite, InfosTracabiliteView, Guid> DocDetailIdProperty =
            new EntityValueProperty<InfosTracabilite, InfosTracabiliteView, Guid>(
            "DocDetailId");
        #endregion
    }
}
