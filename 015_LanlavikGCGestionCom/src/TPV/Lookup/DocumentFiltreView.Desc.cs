using System;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    #region  DocumentFiltreView
    public partial class DocumentFiltreView
    {
        #region Champs 

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView  > DocumentFiltreViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView  >();


        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, string> TypeDocumentProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, string>("TypeDocument");


        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public string TypeDocument
        {
            get { return GetValue<string>(TypeDocumentProperty); }
            set { SetValue<string>(TypeDocumentProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, string> NrDocumentProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, string>("NrDocument");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public string NrDocument
        {
            get { return GetValue<string>(NrDocumentProperty); }
            set { SetValue<string>(NrDocumentProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, System.Guid?> ClientIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, System.Guid?>("ClientId");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public System.Guid? ClientId
        {
            get { return GetValue<System.Guid?>(ClientIdProperty); }
            set { SetValue<System.Guid?>(ClientIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, string> ClientCodeProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, string>("ClientCode");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public string ClientCode
        {
            get { return GetValue<string>(ClientCodeProperty); }
            set { SetValue<string>(ClientCodeProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, System.DateTime?> DtDebutProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, System.DateTime?>("DtDebut");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public System.DateTime? DtDebut
        {
            get { return GetValue<System.DateTime?>(DtDebutProperty); }
            set { SetValue<System.DateTime?>(DtDebutProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, System.DateTime?> DtFinProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, System.DateTime?>("DtFin");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public System.DateTime? DtFin
        {
            get { return GetValue<System.DateTime?>(DtFinProperty); }
            set { SetValue<System.DateTime?>(DtFinProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, decimal?> MontantTTCMiniProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, decimal?>("MontantTTCMini");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public decimal? MontantTTCMini
        {
            get { return GetValue<decimal?>(MontantTTCMiniProperty); }
            set { SetValue<decimal?>(MontantTTCMiniProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, decimal?> MontantTTCMaxiProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, decimal?>("MontantTTCMaxi");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public decimal? MontantTTCMaxi
        {
            get { return GetValue<decimal?>(MontantTTCMaxiProperty); }
            set { SetValue<decimal?>(MontantTTCMaxiProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, System.Guid?> VendeurIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, System.Guid?>("VendeurId");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public System.Guid? VendeurId
        {
            get { return GetValue<System.Guid?>(VendeurIdProperty); }
            set { SetValue<System.Guid?>(VendeurIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, string> VendeurCodeProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, string>("VendeurCode");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public string VendeurCode
        {
            get { return GetValue<string>(VendeurCodeProperty); }
            set { SetValue<string>(VendeurCodeProperty, value); }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, string> ModeSaisieProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, string>("ModeSaisie");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public string ModeSaisie
        {
            get { return GetValue<string>(ModeSaisieProperty); }
            set { SetValue<string>(ModeSaisieProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, string> SiteCodeProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, string>("SiteCode");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public string SiteCode
        {
            get { return GetValue<string>(SiteCodeProperty); }
            set { SetValue<string>(SiteCodeProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, bool?> UniquementNonAnnulesProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, bool?>("UniquementNonAnnules");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public bool? UniquementNonAnnules
        {
            get { return GetValue<bool?>(UniquementNonAnnulesProperty); }
            set { SetValue<bool?>(UniquementNonAnnulesProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, bool?> ExclureDocumentNotifieProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Documents.DocumentFiltre, DocumentFiltreView, bool?>("ExclureDocumentNotifie");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","10.66.26.0")]
        public bool? ExclureDocumentNotifie
        {
            get { return GetValue<bool?>(ExclureDocumentNotifieProperty); }
            set { SetValue<bool?>(ExclureDocumentNotifieProperty, value); }
        }        


        #endregion
    }
    #endregion
}
