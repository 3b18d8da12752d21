using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieCorrespondancesReceptionConnecteur
{
    public class CorrespondanceUniteVenteConnecteurView : EntityViewBase<CorrespondanceUniteVenteConnecteur>
    {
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
        public static readonly EntityInstanceProperty<CorrespondanceUniteVenteConnecteur, CorrespondanceUniteVenteConnecteurView> CorrespondanceUniteVenteConnecteurViewInstance = new EntityInstanceProperty<CorrespondanceUniteVenteConnecteur, CorrespondanceUniteVenteConnecteurView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondanceUniteVenteConnecteur, CorrespondanceUniteVenteConnecteurView, Guid> IdProperty = new EntityValueProperty<CorrespondanceUniteVenteConnecteur, CorrespondanceUniteVenteConnecteurView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondanceUniteVenteConnecteur, CorrespondanceUniteVenteConnecteurView, Guid> ConnecteurIdProperty = new EntityValueProperty<CorrespondanceUniteVenteConnecteur, CorrespondanceUniteVenteConnecteurView, Guid>("ConnecteurId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondanceUniteVenteConnecteur, CorrespondanceUniteVenteConnecteurView, string> CodeGCProperty = new EntityValueProperty<CorrespondanceUniteVenteConnecteur, CorrespondanceUniteVenteConnecteurView, string>("CodeGC");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondanceUniteVenteConnecteur, CorrespondanceUniteVenteConnecteurView, string> LibelleExterneProperty = new EntityValueProperty<CorrespondanceUniteVenteConnecteur, CorrespondanceUniteVenteConnecteurView, string>("LibelleExterne");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondanceUniteVenteConnecteur, CorrespondanceUniteVenteConnecteurView, string> IdentifiantExterneProperty = new EntityValueProperty<CorrespondanceUniteVenteConnecteur, CorrespondanceUniteVenteConnecteurView, string>("IdentifiantExterne");
    }
}
