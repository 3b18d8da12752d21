namespace Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur
{
    public class ClientVentesFiltreView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Tiers.ClientVentesFiltre>
    {
        #region InstanceProperty

        /// <summary>
        /// Property describing ClientVentesFiltreViewInstance
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ClientVentesFiltre, ClientVentesFiltreView> ClientVentesFiltreViewInstance =
            new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ClientVentesFiltre, ClientVentesFiltreView>();

        #endregion

        #region Properties

        /// <summary>
        /// Property describing AucunDocumentDepuisLe
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientVentesFiltre, ClientVentesFiltreView, System.Nullable<System.DateTime>> AucunDocumentDepuisLeProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientVentesFiltre, ClientVentesFiltreView, System.Nullable<System.DateTime>>("AucunDocumentDepuisLe");

        /// <summary>
        /// Property describing ListeEntrepriseId
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<ClientVentesFiltre, ClientVentesFiltreView, System.Guid> ListeEntrepriseIdProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<ClientVentesFiltre, ClientVentesFiltreView, System.Guid>("ListeEntrepriseId");

        /// <summary>
        /// Property describing TypesDocument
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientVentesFiltre, ClientVentesFiltreView, System.Nullable<Lanlavik.GC.Common.CommonCst.TypeDocumentEnum>> TypesDocumentProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ClientVentesFiltre, ClientVentesFiltreView, System.Nullable<Lanlavik.GC.Common.CommonCst.TypeDocumentEnum>>("TypesDocument");

        /// <summary>
        /// Property describing FiltreArticle
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientVentesFiltre, ClientVentesFiltreView, Lanlavik.GC.GestionCom.Tiers.ClientDocumentFiltre, ClientDocumentFiltreView> FiltreArticleProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ClientVentesFiltre, ClientVentesFiltreView, Lanlavik.GC.GestionCom.Tiers.ClientDocumentFiltre, ClientDocumentFiltreView>("FiltreArticle");

        #endregion

        #region PropertiesAccessor

        /// <summary>
        /// Get / Set AucunDocumentDepuisLe value
        /// </summary>
        public System.Nullable<System.DateTime> AucunDocumentDepuisLe
        {
            get
            {
                return this.GetValue(AucunDocumentDepuisLeProperty);
            }
			set
			{
                this.SetValue(AucunDocumentDepuisLeProperty, value);
			}
        }

        /// <summary>
        /// Get / Set ListeEntrepriseId value
        /// </summary>
        public System.Collections.Generic.IList<System.Guid> ListeEntrepriseId
        {
            get
            {
                return this.GetValue(ListeEntrepriseIdProperty);
            }
			set
			{
                this.SetValue(ListeEntrepriseIdProperty, value);
			}
        }

        /// <summary>
        /// Get / Set TypesDocument value
        /// </summary>
        public System.Nullable<Lanlavik.GC.Common.CommonCst.TypeDocumentEnum> TypesDocument
        {
            get
            {
                return this.GetValue(TypesDocumentProperty);
            }
			set
			{
                this.SetValue(TypesDocumentProperty, value);
			}
        }

        /// <summary>
        /// Get FiltreArticle value
        /// </summary>
        public ClientDocumentFiltreView FiltreArticle
        {
            get
            {
                return this.GetValue(FiltreArticleProperty);
            }
        }

        #endregion

        static ClientVentesFiltreView()
        {
            ClientVentesFiltreView.ClientVentesFiltreViewInstance.Validating += ClientVentesFiltreViewInstance_Validating;
        }

        private static void ClientVentesFiltreViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<ClientVentesFiltre, ClientVentesFiltreView> e)
        {
            Lanlavik.Data.BusinessResult result = TravauxClientFournisseurRules.ControlerClientVenteFiltre(e.EntityView.UpdatingEntity);
            e.EntityView.CheckBusinessResult(result);
        }

        #region TechnicalProperties

        public System.Windows.Visibility EntrepriseRightType
        {
            get
            {
                return this.BoolToVisibility(Lanlavik.GC.Common.InfosDossierUIContext.DefaultContext.PossedePlusieursSocietes);
            }
        }

        public System.Windows.Visibility AnneeConsoOptimaleRightType 
        { 
            get
            {
                return this.BoolToVisibility(Lanlavik.GC.Common.InfosAppliUIContext.DefaultContext.EstLogicielViticole);
            }
        }

        public System.Windows.Visibility VisibiliteTicketRightType
        {
            get
            {
                return this.BoolToVisibility(Lanlavik.GC.Common.InfosDossierUIContext.DefaultContext.EstCompteursTicketParametresAuMoinsUnSite);
            }
        }
        
        public System.Windows.Visibility VisibiliteDevisRightType
        {
            get
            {
                return this.BoolToVisibility(Lanlavik.GC.Common.InfosDossierUIContext.DefaultContext.PossedeModuleDevisActif);
            }
        }

        public System.Windows.Visibility VisibiliteCommandeReservationRightType
        {
            get
            {
                return this.BoolToVisibility(Lanlavik.GC.Common.InfosDossierUIContext.DefaultContext.PossedeModuleBCResaPrimActif);
            }
        }

        public System.Windows.Visibility VisibiliteLivraisonRightType
        {
            get
            {
                return this.BoolToVisibility(Lanlavik.GC.Common.InfosDossierUIContext.DefaultContext.PossedeModuleBLActif);
            }
        }
        #endregion TechnicalProperties
    }
}
