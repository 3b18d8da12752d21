using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Lanlavik.Controls;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.UI;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.Common;
using System.Linq.Expressions;
using Lanlavik.Resources;
using Lanlavik.Windows;
using System.Windows;
using System.Globalization;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock.SaisieDistillerie
{
    /// <summary>
    /// Vue des distilleries
    /// </summary>
    public class DistillerieView : EntityViewBase<Distillerie>
    {
        #region Descriptions des propriétés

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Distillerie, DistillerieView> DistillerieViewInstance;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Distillerie, DistillerieView, Guid> IdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Distillerie, DistillerieView, Guid> MvtComptaMatIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Distillerie, DistillerieView, Guid> MvtStockIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Distillerie, DistillerieView, int?> NrPieceProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Distillerie, DistillerieView, DateTime?> DtProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Distillerie, DistillerieView, Guid> SocieteIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Distillerie, DistillerieView, Guid> DepotIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Distillerie, DistillerieView, Guid?> EmplacementIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Distillerie, DistillerieView, decimal?> VolumeLiesProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Distillerie, DistillerieView, decimal?> VolumeBVDProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Distillerie, DistillerieView, decimal?> VolumeDRARougeProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Distillerie, DistillerieView, decimal?> VolumeDRABlancProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Distillerie, DistillerieView, decimal?> VolumeRebecheProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Distillerie, DistillerieView, decimal?> VolumeBourbeProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Distillerie, DistillerieView, DateTime?> DtSystemeProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Distillerie, DistillerieView, string> CommentaireProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Distillerie, DistillerieView, string> NrTitreMvtProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Distillerie, DistillerieView, string> TypeTitreMvtIdProperty;

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur statique : initialisation des descriptions des propriétés
        /// </summary>
        static DistillerieView()
        {
            DistillerieViewInstance = new EntityInstanceProperty<Distillerie, DistillerieView>();
            IdProperty = new EntityValueProperty<Distillerie, DistillerieView, Guid>("Id");
            MvtComptaMatIdProperty = new EntityValueProperty<Distillerie, DistillerieView, Guid>("MvtComptaMatId");
            MvtStockIdProperty = new EntityValueProperty<Distillerie, DistillerieView, Guid>("MvtStockId");
            NrPieceProperty = new EntityValueProperty<Distillerie, DistillerieView, int?>("NrPiece");
            DtProperty = new EntityValueProperty<Distillerie, DistillerieView, DateTime?>("Dt");
            SocieteIdProperty = new EntityValueProperty<Distillerie, DistillerieView, Guid>("SocieteId");
            DepotIdProperty = new EntityValueProperty<Distillerie, DistillerieView, Guid>("DepotId");
            EmplacementIdProperty = new EntityValueProperty<Distillerie, DistillerieView, Guid?>("EmplacementId");
            VolumeLiesProperty = new EntityValueProperty<Distillerie, DistillerieView, decimal?>("VolumeLies");
            VolumeBVDProperty = new EntityValueProperty<Distillerie, DistillerieView, decimal?>("VolumeBVD");
            VolumeDRARougeProperty = new EntityValueProperty<Distillerie, DistillerieView, decimal?>("VolumeDRARouge");
            VolumeDRABlancProperty = new EntityValueProperty<Distillerie, DistillerieView, decimal?>("VolumeDRABlanc");
            VolumeRebecheProperty = new EntityValueProperty<Distillerie, DistillerieView, decimal?>("VolumeRebeche");
            VolumeBourbeProperty = new EntityValueProperty<Distillerie, DistillerieView, decimal?>("VolumeBourbe");
            DtSystemeProperty = new EntityValueProperty<Distillerie, DistillerieView, DateTime?>("DtSysteme");
            CommentaireProperty = new EntityValueProperty<Distillerie, DistillerieView, string>("Commentaire");
            NrTitreMvtProperty = new EntityValueProperty<Distillerie, DistillerieView, string>("NrTitreMvt");
            TypeTitreMvtIdProperty = new EntityValueProperty<Distillerie, DistillerieView, string>("TypeTitreMvtId");

            NrTitreMvtProperty.MaxLength = 21;
            CommentaireProperty.MaxLength = 200;

            VolumeDRABlancProperty.MinValue = 0;
            VolumeDRABlancProperty.FormatText = CommonCst.FormatageTexteGC.QuatreDecimales;

            VolumeDRARougeProperty.MinValue = 0;
            VolumeDRARougeProperty.FormatText = CommonCst.FormatageTexteGC.QuatreDecimales;

            VolumeLiesProperty.MinValue = 0;
            VolumeLiesProperty.FormatText = CommonCst.FormatageTexteGC.QuatreDecimales;

            VolumeRebecheProperty.MinValue = 0;
            VolumeRebecheProperty.FormatText = CommonCst.FormatageTexteGC.QuatreDecimales;

            VolumeBVDProperty.MinValue = 0;
            VolumeBVDProperty.FormatText = CommonCst.FormatageTexteGC.QuatreDecimales;
            VolumeBVDProperty.MaxLength = CommonCst.TailleDonnees.VOLUMES;
            VolumeBVDProperty.FilterChar = CommonCst.CARACTERESCHIFFREVIRGULE;
            VolumeBVDProperty.FilterCharMode = default(FilterCharMode);
            VolumeBVDProperty.FixedDecimal = true;

            VolumeBourbeProperty.MinValue = 0;
            VolumeBourbeProperty.FormatText = CommonCst.FormatageTexteGC.QuatreDecimales;
            VolumeBourbeProperty.MaxLength = CommonCst.TailleDonnees.VOLUMES;
            VolumeBourbeProperty.FilterChar = CommonCst.CARACTERESCHIFFREVIRGULE;
            VolumeBourbeProperty.FilterCharMode = default(FilterCharMode);
            VolumeBourbeProperty.FixedDecimal = true;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public DistillerieView()
        {
            DistillerieViewInstance.Validating += this.DistillerieViewInstance_Validating;
            DistillerieViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<Distillerie, DistillerieView>>(this.DistillerieViewInstance_SetDefaultValues);
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// Donner l'identifiant du Domaine sélectionné
        /// </summary>
        private InfosDomaine InfosDomaine
        {
            get
            {
                BusinessResult result;
                InfosDomaine infosDomaine = this.Module.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).InfosDomaineUIService.DonnerElement(out result);
                this.CheckBusinessResult(result);
                return infosDomaine;
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return this.GetValue<Guid>(IdProperty); }
            set { this.SetValue<Guid>(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid MvtComptaMatId
        {
            get { return this.GetValue<Guid>(MvtComptaMatIdProperty); }
            set { this.SetValue<Guid>(MvtComptaMatIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid MvtStockId
        {
            get { return this.GetValue<Guid>(MvtStockIdProperty); }
            set { this.SetValue<Guid>(MvtStockIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? NrPiece
        {
            get { return this.GetValue<int?>(NrPieceProperty); }
            set { this.SetValue<int?>(NrPieceProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? Dt
        {
            get { return this.GetValue<DateTime?>(DtProperty); }
            set { this.SetValue<DateTime?>(DtProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid SocieteId
        {
            get { return this.GetValue<Guid>(SocieteIdProperty); }
            set { this.SetValue<Guid>(SocieteIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid DepotId
        {
            get { return this.GetValue<Guid>(DepotIdProperty); }
            set { this.SetValue<Guid>(DepotIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? EmplacementId
        {
            get { return this.GetValue<Guid?>(EmplacementIdProperty); }
            set { this.SetValue<Guid?>(EmplacementIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? VolumeLies
        {
            get { return this.GetValue<decimal?>(VolumeLiesProperty); }
            set { this.SetValue<decimal?>(VolumeLiesProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? VolumeBVD
        {
            get { return this.GetValue<decimal?>(VolumeBVDProperty); }
            set { this.SetValue<decimal?>(VolumeBVDProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? VolumeDRARouge
        {
            get { return this.GetValue<decimal?>(VolumeDRARougeProperty); }
            set { this.SetValue<decimal?>(VolumeDRARougeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? VolumeDRABlanc
        {
            get { return this.GetValue<decimal?>(VolumeDRABlancProperty); }
            set { this.SetValue<decimal?>(VolumeDRABlancProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? VolumeRebeche
        {
            get { return this.GetValue<decimal?>(VolumeRebecheProperty); }
            set { this.SetValue<decimal?>(VolumeRebecheProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? VolumeBourbe
        {
            get { return this.GetValue<decimal?>(VolumeBourbeProperty); }
            set { this.SetValue<decimal?>(VolumeBourbeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? DtSysteme
        {
            get { return this.GetValue<DateTime?>(DtSystemeProperty); }
            set { this.SetValue<DateTime?>(DtSystemeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commentaire
        {
            get { return this.GetValue<string>(CommentaireProperty); }
            set { this.SetValue<string>(CommentaireProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrTitreMvt
        {
            get { return this.GetValue<string>(NrTitreMvtProperty); }
            set { this.SetValue<string>(NrTitreMvtProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TypeTitreMvtId
        {
            get { return this.GetValue<string>(TypeTitreMvtIdProperty); }
            set { this.SetValue<string>(TypeTitreMvtIdProperty, value); }
        }

        #endregion

        #region Gestion d'événements

        /// <summary>
        /// Gestion de l'événement <see cref="DistillerieViewInstance" />.<see cref="EntityInstanceProperty{T, TView}.SetDefaultValues"/>
        /// </summary>
        /// <param name="sender">L'objet à l'origine de l'événement.</param>
        /// <param name="e">Les informations associées à l'événement.</param>
        private void DistillerieViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Distillerie, DistillerieView> e)
        {
            e.NewEntity.SocieteId = this.InfosDomaine.SocieteId;
            e.NewEntity.DepotId = this.InfosDomaine.DepotId;
        }

        /// <summary>
        /// Méthode permettant de contrôler la date de saisie des mouvements en fonction de la campagne fiscale.
        /// Si elle n'appartient pas à la campagne fiscale une erreur est retournée.
        /// </summary>
        /// <param name="e">Arguments de l'événements</param>
        private void ControlerDateSaisieCampagneEtDrm(EntityInstancePropertyValidatingEventArgs<Distillerie, DistillerieView> e)
        {
            //Vérification que la date saisie est dans les campagnes fiscales définies pour l'écran SMV
            if (e.EntityView.Dt.HasValue)
            {
                List<Guid> depotSelectionne = new List<Guid>() { e.EntityView.DepotId };

                BusinessResult<Boolean> resultat = ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientCampagneOuverte(
                    e.EntityView.SocieteId,
                    depotSelectionne,
                    e.EntityView.Dt.Value);

                e.BusinessResult.Merge(resultat);

                if (e.BusinessResult.IsSuccess && !resultat.Value)
                {
                    Distillerie entite = e.EntityView.Entity;
                    e.BusinessResult.AddError<DateTime>(() => entite.Dt,
                        BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsCampagne,
                        BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsCampagne);
                }

                //Vérification que la date saisie appartient à une DRM (Brouillon, Déclarée ou Acquittée )
                if (e.BusinessResult.IsSuccess)
                {
                    Boolean dateLibre;
                    DateTime periode;

                    BusinessResult<Boolean> result = ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientDRMEnCours(
                        e.EntityView.SocieteId,
                        depotSelectionne,
                        e.EntityView.Dt.Value,
                        out dateLibre,
                        out periode);

                    e.BusinessResult.Merge(result);

                    if (e.BusinessResult.IsSuccess && !result.Value)
                    {
                        Distillerie entite = e.EntityView.Entity;
                        if (dateLibre)
                        {
                            if (DialogBox.ShowMessage(
                                ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.QuestionDateSaisieHorsDRM",
                                                                         periode.ToString("MM/yyyy", CultureInfo.CurrentCulture),
                                                                         e.EntityView.Dt.Value.ToShortDateString()),
                                                                         MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                            {
                                e.BusinessResult.AddError<DateTime>(() => entite.Dt,
                                    BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM,
                                    BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
                            }
                            else
                            {
                                e.BusinessResult.AddWarning<DateTime>(() => entite.Dt,
                                   BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM,
                                   BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
                            }
                        }
                    }
                }

            }
        }


        /// <summary>
        /// Gérer l'événement <see cref="DistillerieViewInstance" />.Validating
        /// </summary>
        /// <param name="sender">Objet à l'origine de l'évènement.</param>
        /// <param name="e">Argument de l'événément.</param>
        private void DistillerieViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Distillerie, DistillerieView> e)
        {
            if (e.EntityView != this)
                return;
            // Controler la date de saisie en fonction de la campagne fiscale et de la DRM en cours
            this.ControlerDateSaisieCampagneEtDrm(e);

            //Verification sur les volumes si tous à null ou zero
            if (!(e.EntityView.UpdatingEntity.VolumeDRARouge > decimal.Zero)
                && !(e.EntityView.UpdatingEntity.VolumeDRABlanc > decimal.Zero)
                && !(e.EntityView.UpdatingEntity.VolumeLies > decimal.Zero)
                && !(e.EntityView.UpdatingEntity.VolumeRebeche > decimal.Zero)
                && !(e.EntityView.UpdatingEntity.VolumeBVD > decimal.Zero)
                && !(e.EntityView.UpdatingEntity.VolumeBourbe > decimal.Zero))
            {
                e.BusinessResult.AddError(
                    BusinessErrorKindsGestionCom.Stock.VolumeObligatoire,
                    BusinessErrorResGestionCom.Stock.VolumeObligatoire);
            }

            //Verification que le depot est renseigné
            if (GuidHelper.IsNullOrEmpty(e.EntityView.UpdatingEntity.DepotId))
            {
                e.BusinessResult.AddError(() => e.EntityView.DepotId,
                    BusinessErrorKindsGestionCom.Depot.DepotObligatoire,
                    BusinessErrorResGestionCom.Depot.DepotObligatoire);
            }
        }
        #endregion
    }
}
