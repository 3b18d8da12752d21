using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Compta.Lookup.TVA;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieCorrespondancesReceptionConnecteur
{
    public class CorrespondanceTVAConnecteurView : EntityViewBase<CorrespondanceTVAConnecteur>
    {
        public CorrespondanceTVAConnecteurView()
        {
            TvaLookupModule.LookupEvents[CodeGCProperty].Initialize += CodeTVAInitialize;
        }

        private void CodeTVAInitialize(object sender, InitializeLookupModuleEventArgs<TvaParams> e)
        {
            // Non affichées les Tvas en Taux non défini
            e.Params.AfficherToutesLesTva = false;
            e.Params.TypeTva = TypeTVA.NonTypee;
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return GetValue<Guid>(IdProperty); }
            set { SetValue<Guid>(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid ConnecteurId
        {
            get { return GetValue<Guid>(ConnecteurIdProperty); }
            set { SetValue<Guid>(ConnecteurIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeGC
        {
            get { return GetValue<string>(CodeGCProperty); }
            set { SetValue<string>(CodeGCProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibelleExterne
        {
            get { return GetValue<string>(LibelleExterneProperty); }
            set { SetValue<string>(LibelleExterneProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string IdentifiantExterne
        {
            get { return GetValue<string>(IdentifiantExterneProperty); }
            set { SetValue<string>(IdentifiantExterneProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? Taux
        {
            get { return GetValue<decimal?>(TauxProperty); }
            set { SetValue<decimal?>(TauxProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<CorrespondanceTVAConnecteur, CorrespondanceTVAConnecteurView> CorrespondanceTVAConnecteurViewInstance = new EntityInstanceProperty<CorrespondanceTVAConnecteur, CorrespondanceTVAConnecteurView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondanceTVAConnecteur, CorrespondanceTVAConnecteurView, Guid> IdProperty = new EntityValueProperty<CorrespondanceTVAConnecteur, CorrespondanceTVAConnecteurView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondanceTVAConnecteur, CorrespondanceTVAConnecteurView, Guid> ConnecteurIdProperty = new EntityValueProperty<CorrespondanceTVAConnecteur, CorrespondanceTVAConnecteurView, Guid>("ConnecteurId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondanceTVAConnecteur, CorrespondanceTVAConnecteurView, string> CodeGCProperty = new EntityValueProperty<CorrespondanceTVAConnecteur, CorrespondanceTVAConnecteurView, string>("CodeGC");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondanceTVAConnecteur, CorrespondanceTVAConnecteurView, string> LibelleExterneProperty = new EntityValueProperty<CorrespondanceTVAConnecteur, CorrespondanceTVAConnecteurView, string>("LibelleExterne");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondanceTVAConnecteur, CorrespondanceTVAConnecteurView, string> IdentifiantExterneProperty = new EntityValueProperty<CorrespondanceTVAConnecteur, CorrespondanceTVAConnecteurView, string>("IdentifiantExterne");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondanceTVAConnecteur, CorrespondanceTVAConnecteurView, decimal?> TauxProperty = new EntityValueProperty<CorrespondanceTVAConnecteur, CorrespondanceTVAConnecteurView, decimal?>("Taux");
    }
}
