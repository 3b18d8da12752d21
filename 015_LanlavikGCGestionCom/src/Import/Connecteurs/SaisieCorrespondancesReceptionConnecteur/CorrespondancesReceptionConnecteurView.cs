using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieCorrespondancesReceptionConnecteur
{
    /// <summary>
    /// Vue sur un paramétrage de correspondances de réception d'un connecteur
    /// </summary>
    public class CorrespondancesReceptionConnecteurView : EntityViewBase<CorrespondancesReceptionConnecteur>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<CorrespondancesReceptionConnecteur, CorrespondancesReceptionConnecteurView> CorrespondancesReceptionConnecteurViewInstance = new EntityInstanceProperty<CorrespondancesReceptionConnecteur, CorrespondancesReceptionConnecteurView>();
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CorrespondancesReceptionConnecteur, CorrespondancesReceptionConnecteurView, Guid> ConnecteurIdProperty = new EntityValueProperty<CorrespondancesReceptionConnecteur, CorrespondancesReceptionConnecteurView, Guid>("ConnecteurId");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<CorrespondancesReceptionConnecteur, CorrespondancesReceptionConnecteurView, CorrespondanceModeReglementConnecteur, CorrespondanceModeReglementConnecteurView> ListeCorrespondancesModesReglementProperty = new EntityListProperty<CorrespondancesReceptionConnecteur, CorrespondancesReceptionConnecteurView, CorrespondanceModeReglementConnecteur, CorrespondanceModeReglementConnecteurView>("ListeCorrespondancesModesReglement");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<CorrespondancesReceptionConnecteur, CorrespondancesReceptionConnecteurView, CorrespondancePaysConnecteur, CorrespondancePaysConnecteurView> ListeCorrespondancesPaysProperty = new EntityListProperty<CorrespondancesReceptionConnecteur, CorrespondancesReceptionConnecteurView, CorrespondancePaysConnecteur, CorrespondancePaysConnecteurView>("ListeCorrespondancesPays");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<CorrespondancesReceptionConnecteur, CorrespondancesReceptionConnecteurView, CorrespondanceTVAConnecteur, CorrespondanceTVAConnecteurView> ListeCorrespondancesTVAProperty = new EntityListProperty<CorrespondancesReceptionConnecteur, CorrespondancesReceptionConnecteurView, CorrespondanceTVAConnecteur, CorrespondanceTVAConnecteurView>("ListeCorrespondancesTVA");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<CorrespondancesReceptionConnecteur, CorrespondancesReceptionConnecteurView, CorrespondanceUniteVenteConnecteur, CorrespondanceUniteVenteConnecteurView> ListeCorrespondancesUniteVenteProperty = new EntityListProperty<CorrespondancesReceptionConnecteur, CorrespondancesReceptionConnecteurView, CorrespondanceUniteVenteConnecteur, CorrespondanceUniteVenteConnecteurView>("ListeCorrespondancesUniteVente");

        /// <summary>
        /// Constructeur
        /// </summary>
        static CorrespondancesReceptionConnecteurView()
        {
            CorrespondancesReceptionConnecteurViewInstance.Validating += CorrespondancesReceptionConnecteurViewInstance_Validating;
        }

        /// <summary>
        /// Evènement déclenché avant la validation de l'objet
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void CorrespondancesReceptionConnecteurViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<CorrespondancesReceptionConnecteur, CorrespondancesReceptionConnecteurView> e)
        {
            e.BusinessResult.Merge(ConnecteurRules.ControlerCorrespondancesReception(e.EntityView.UpdatingEntity));
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ConnecteurId
        {
            get
            {
                return this.GetValue<System.Guid>(ConnecteurIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(ConnecteurIdProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<CorrespondanceModeReglementConnecteurView> ListeCorrespondancesModesReglement
        {
            get
            {
                return this.GetValue<ListView<CorrespondanceModeReglementConnecteurView>>(ListeCorrespondancesModesReglementProperty);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<CorrespondancePaysConnecteurView> ListeCorrespondancesPays
        {
            get
            {
                return this.GetValue<ListView<CorrespondancePaysConnecteurView>>(ListeCorrespondancesPaysProperty);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<CorrespondanceTVAConnecteurView> ListeCorrespondancesTVA
        {
            get
            {
                return this.GetValue<ListView<CorrespondanceTVAConnecteurView>>(ListeCorrespondancesTVAProperty);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<CorrespondanceUniteVenteConnecteurView> ListeCorrespondancesUniteVente
        {
            get
            {
                return this.GetValue<ListView<CorrespondanceUniteVenteConnecteurView>>(ListeCorrespondancesUniteVenteProperty);
            }
        }
    }
}
