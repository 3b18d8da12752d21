using System;
using System.CodeDom.Compiler;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
namespace Lanlavik.GC.GestionCom.Stock.Views
{
	public class AchatCinqPourcentView : EntityViewBase<AchatCinqPourcent>
	{
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<AchatCinqPourcent, AchatCinqPourcentView> AchatCinqPourcentViewInstance = new EntityInstanceProperty<AchatCinqPourcent, AchatCinqPourcentView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, string> CommentaireProperty = new EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, string>("Commentaire");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, DateTime?> DtProperty = new EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, DateTime?>("Dt");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, DateTime?> DtSystemeProperty = new EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, DateTime?>("DtSysteme");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, Guid> IdProperty = new EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, Guid> DepotIdProperty = new EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, Guid>("DepotId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, StockCst.UnitesVolEnum> UniteVolumeProperty = new EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, StockCst.UnitesVolEnum>("UniteVolume");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, Guid> MillesimeIdProperty = new EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, Guid>("MillesimeId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, int?> NrPieceProperty = new EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, int?>("NrPiece");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<AchatCinqPourcent, AchatCinqPourcentView, AchatCinqPourcentDetail, AchatCinqPourcentDetailView> ListeDetailsProperty = new EntityListProperty<AchatCinqPourcent, AchatCinqPourcentView, AchatCinqPourcentDetail, AchatCinqPourcentDetailView>("ListeDetails");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, Guid> SocieteIdProperty = new EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, Guid>("SocieteId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, string> TypeTitreMvtIdProperty = new EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, string>("TypeTitreMvtId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, string> NrTitreMvtProperty = new EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, string>("NrTitreMvt");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, Guid> MvtComptaMatIdProperty = new EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, Guid>("MvtComptaMatId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, Guid> MvtStockIdProperty = new EntityValueProperty<AchatCinqPourcent, AchatCinqPourcentView, Guid>("MvtStockId");

        static AchatCinqPourcentView()
        {
            ((ValuePropertyDescriptor<AchatCinqPourcent, AchatCinqPourcentView, string>)NrTitreMvtProperty).MaxLength = ProduitCst.TailleDonnees.NrTitreMvtTaille;
            AchatCinqPourcentViewInstance.SetDefaultValues += AchatCinqPourcentViewInstance_SetDefaultValues;
            DtProperty.Changed += DateProperty_Changed;
            MillesimeIdProperty.Changed += MillesimeIdProperty_Changed;
            AchatCinqPourcentViewInstance.Validating += AchatCinqPourcentViewInstance_Validating;

        }


		#region Constructor

		public AchatCinqPourcentView()
			: base()
		{

        }

        private static void MillesimeIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<AchatCinqPourcent, AchatCinqPourcentView, Guid> e)
        {
            foreach (AchatCinqPourcentDetailView detail in e.EntityView.ListeDetails)
            {
                detail.MettreAJourPrixUnitaire();
            }
        }

        private static void AchatCinqPourcentViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<AchatCinqPourcent, AchatCinqPourcentView> e)
        {
            e.BusinessResult.Merge(AchatCinqPourcentRules.ControlerAchatCinqPourcent(e.EntityView.UpdatingEntity));
        }

        #endregion

        #region Events (Add your view-specified event handlers here if needed)

        #region DateProperty
        private static void DateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<AchatCinqPourcent, AchatCinqPourcentView, DateTime?> e)
        {
            e.EntityView.MillesimeId = e.EntityView.ChercherMillesimeId(e.EntityView.UpdatingEntity);
        }
        #endregion

        #region AchatCinqPourcentInstance
        private static void AchatCinqPourcentViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<AchatCinqPourcent, AchatCinqPourcentView> e)
        {
            e.EntityView.InitialiserAchatCinqPourcent(e.NewEntity);
        }
        #endregion

        #endregion
        private void InitialiserAchatCinqPourcent(AchatCinqPourcent achatAInitialiser)
        {
            AchatCinqPourcentRules.Initialiser(achatAInitialiser, InfosDossierUIContext.DefaultContext.DateTravail);
            CheckBusinessResult(InitialiserAchatDepotSociete(achatAInitialiser));
            achatAInitialiser.MillesimeId = ChercherMillesimeId(achatAInitialiser);
        }

        private Guid ChercherMillesimeId(AchatCinqPourcent achatCinqPourcent)
        {
            var millesimeService = ((IObjectProvider)Module).InstanceFor<MillesimeUIService>(MillesimeUIService.DefaultDescription);
            var businessResult = millesimeService.DonnerListe();
            if (CheckBusinessResult(businessResult))
            {
                return AchatCinqPourcentRules.ChercherMillesimeId(achatCinqPourcent, businessResult.Value);
            }

            return Guid.Empty;
        }

        private BusinessResult InitialiserAchatDepotSociete(AchatCinqPourcent achatAInitialiser)
        {
            BusinessResult result = new BusinessResult();
            var businessResult = ((IObjectProvider)Module).InstanceFor<DepotSocieteUIService>(DepotSocieteUIService.DefaultDescription).DonnerDepotSocieteEntreeApplication();
            result.Merge(businessResult);
            if (result.IsSuccess && businessResult.Value != null && !businessResult.Value.EntrFiscId.IsNullOrEmpty())
            {
                achatAInitialiser.DepotId = businessResult.Value.DepotId;
                achatAInitialiser.SocieteId = businessResult.Value.SocieteId;
            }
            return result;

        }



        [DependOn("MillesimeId")]
        public string MillesimeCode
        {
            get
            {
                var millesimeService = ((IObjectProvider)Module).InstanceFor<MillesimeUIService>(MillesimeUIService.DefaultDescription);
                var businessResult = millesimeService.DonnerListe();
                CheckBusinessResult(businessResult);

                return AchatCinqPourcentRules.ChercherCodeMillesime(UpdatingEntity,businessResult.Value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commentaire
        {
            get { return GetValue<string>(CommentaireProperty); }
            set { SetValue<string>(CommentaireProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? Dt
        {
            get { return GetValue<DateTime?>(DtProperty); }
            set { SetValue<DateTime?>(DtProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? DtSysteme
        {
            get { return GetValue<DateTime?>(DtSystemeProperty); }
            set { SetValue<DateTime?>(DtSystemeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return GetValue<Guid>(IdProperty); }
            set { SetValue<Guid>(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid DepotId
        {
            get { return GetValue<Guid>(DepotIdProperty); }
            set { SetValue<Guid>(DepotIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public StockCst.UnitesVolEnum UniteVolume
        {
            get { return GetValue<StockCst.UnitesVolEnum>(UniteVolumeProperty); }
            set { SetValue<StockCst.UnitesVolEnum>(UniteVolumeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid MillesimeId
        {
            get { return GetValue<Guid>(MillesimeIdProperty); }
            set { SetValue<Guid>(MillesimeIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? NrPiece
        {
            get { return GetValue<int?>(NrPieceProperty); }
            set { SetValue<int?>(NrPieceProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<AchatCinqPourcentDetailView> ListeDetails
        {
            get { return GetValue<ListView<AchatCinqPourcentDetailView>>(ListeDetailsProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid SocieteId
        {
            get { return GetValue<Guid>(SocieteIdProperty); }
            set { SetValue<Guid>(SocieteIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TypeTitreMvtId
        {
            get { return GetValue<string>(TypeTitreMvtIdProperty); }
            set { SetValue<string>(TypeTitreMvtIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrTitreMvt
        {
            get { return GetValue<string>(NrTitreMvtProperty); }
            set { SetValue<string>(NrTitreMvtProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid MvtComptaMatId
        {
            get { return GetValue<Guid>(MvtComptaMatIdProperty); }
            set { SetValue<Guid>(MvtComptaMatIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid MvtStockId
        {
            get { return GetValue<Guid>(MvtStockIdProperty); }
            set { SetValue<Guid>(MvtStockIdProperty, value); }
        }

    }
}
