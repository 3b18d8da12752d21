namespace Lanlavik.GC.GestionCom.Stock.SaisieParamMenuStock
{
    using System;
    using System.CodeDom.Compiler;
    using System.Windows;
    using GC.GestionCom.Entities;
    using Lanlavik.GC;
    using Lanlavik.GC.Common;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Data.Validation;
    using Lanlavik.Windows.Helpers;
    using Lanlavik.Windows.Validation;
    
    
    /// <summary>
    /// Represents the view of the entity<br />
    /// <see cref="ParamMenuStock"/>.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public class ParamMenuStockView : EntityViewBase<ParamMenuStock>
    {
        
        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.PreferenceMenuStock"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, PreferenceMenuStockEnum> PreferenceMenuStockProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstVentesRCAVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstVentesRCAVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstMiseBtVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstMiseBtVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstDeconditionnementVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstDeconditionnementVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstReconditionnementVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstReconditionnementVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstDegorgementVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstDegorgementVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstCapsuleAchatVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstCapsuleAchatVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstHabillageVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstHabillageVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstReceptionFournitureVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstReceptionFournitureVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstRecolteVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstRecolteVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstAchatCinqPourCentVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstAchatCinqPourCentVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstDegustationVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstDegustationVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstReceptionSucreVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstReceptionSucreVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstChaptalisationVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstChaptalisationVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstFonteSucreVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstFonteSucreVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstCoupageVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstCoupageVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstMutageVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstMutageVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstPerteVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstPerteVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstDistillerieVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstDistillerieVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstTravailAFaconVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstTravailAFaconVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstReintegrationCooperativeVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstReintegrationCooperativeVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstDeclassementRepliVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstDeclassementRepliVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstVinBloqueVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstVinBloqueVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstCapsuleDestructionVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstCapsuleDestructionVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstReintegrationVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstReintegrationVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstMvtProduitOenoVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstMvtProduitOenoVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.EstMouvementDiversVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>> EstMouvementDiversVisibleProperty;

        /// <summary>
        /// Accesses the property <see cref="ParamMenuStockView.ParamMenuStockViewInstance"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ParamMenuStock, ParamMenuStockView> ParamMenuStockViewInstance;

        static ParamMenuStockView()
        {
            ParamMenuStockViewInstance = new EntityInstanceProperty<ParamMenuStock, ParamMenuStockView>();
            PreferenceMenuStockProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, PreferenceMenuStockEnum>("PreferenceMenuStock");
            EstVentesRCAVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstVentesRCAVisible");
            EstMiseBtVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstMiseBtVisible");
            EstDeconditionnementVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstDeconditionnementVisible");
            EstReconditionnementVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstReconditionnementVisible");
            EstDegorgementVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstDegorgementVisible");
            EstCapsuleAchatVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstCapsuleAchatVisible");
            EstHabillageVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstHabillageVisible");
            EstReceptionFournitureVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstReceptionFournitureVisible");
            EstRecolteVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstRecolteVisible");
            EstAchatCinqPourCentVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstAchatCinqPourCentVisible");
            EstDegustationVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstDegustationVisible");
            EstReceptionSucreVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstReceptionSucreVisible");
            EstChaptalisationVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstChaptalisationVisible");
            EstFonteSucreVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstFonteSucreVisible");
            EstCoupageVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstCoupageVisible");
            EstMutageVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstMutageVisible");
            EstPerteVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstPerteVisible");
            EstDistillerieVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstDistillerieVisible");
            EstTravailAFaconVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstTravailAFaconVisible");
            EstReintegrationCooperativeVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstReintegrationCooperativeVisible");
            EstDeclassementRepliVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstDeclassementRepliVisible");
            EstVinBloqueVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstVinBloqueVisible");
            EstCapsuleDestructionVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstCapsuleDestructionVisible");
            EstReintegrationVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstReintegrationVisible");
            EstMvtProduitOenoVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstMvtProduitOenoVisible");
            EstMouvementDiversVisibleProperty = new EntityValueProperty<ParamMenuStock, ParamMenuStockView, Nullable<bool>>("EstMouvementDiversVisible");
            PreferenceMenuStockProperty.Changed += PreferenceMenuStockProperty_Changed;
            EstMiseBtVisibleProperty.Changed += EstMiseBtVisibleProperty_Changed;
            EstReconditionnementVisibleProperty.Changed += EstReconditionnementVisibleProperty_Changed;
            EstDeconditionnementVisibleProperty.Changed += EstDeconditionnementVisibleProperty_Changed;
            EstAchatCinqPourCentVisibleProperty.Changed += EstAchatCinqPourCentVisibleProperty_Changed;
            EstRecolteVisibleProperty.Changed += EstRecolteVisibleProperty_Changed;
        }
        
        private static void EstRecolteVisibleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamMenuStock, ParamMenuStockView, Nullable<bool>> e)
        {
            if (e.CurrentValue.HasValue)
            {
                if ((e.CurrentValue.Value == false))
                {
                    e.EntityView.EstAchatCinqPourCentVisible = false;
                }
            }
        }
        
        private static void EstAchatCinqPourCentVisibleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamMenuStock, ParamMenuStockView, Nullable<bool>> e)
        {
            if (e.CurrentValue.HasValue)
            {
                if (e.CurrentValue.Value)
                {
                    e.EntityView.EstRecolteVisible = true;
                }
            }
        }
        
        private static void EstDeconditionnementVisibleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamMenuStock, ParamMenuStockView, Nullable<bool>> e)
        {
            if (e.CurrentValue.HasValue)
            {
                if (e.CurrentValue.Value)
                {
                    e.EntityView.EstMiseBtVisible = true;
                }
            }
        }
        
        private static void EstReconditionnementVisibleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamMenuStock, ParamMenuStockView, Nullable<bool>> e)
        {
            if (e.CurrentValue.HasValue)
            {
                if (e.CurrentValue.Value)
                {
                    e.EntityView.EstMiseBtVisible = true;
                }
            }
        }
        
        private static void EstMiseBtVisibleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamMenuStock, ParamMenuStockView, Nullable<bool>> e)
        {
            //Si "Mise en bouteille" est décochée, "Déconditionnement" et "Reconditionnement" doivent être décochés également. 
            if (e.CurrentValue.HasValue)
            {
                if ((e.CurrentValue.Value == false))
                {
                    e.EntityView.EstDeconditionnementVisible = false;
                    e.EntityView.EstReconditionnementVisible = false;
                }
            }
        }
        
        private static void PreferenceMenuStockProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamMenuStock, ParamMenuStockView, PreferenceMenuStockEnum> e)
        {
            e.EntityView.SetValues(ParamMenuStockRules.Initialiser(e.CurrentValue), false);
        }
        
        public static Visibility VisibiliteVente
        {
            get
            {
                if ((UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif == true))
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.PreferenceMenuStock"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public PreferenceMenuStockEnum PreferenceMenuStock
        {
            get
            {
                return GetValue<PreferenceMenuStockEnum>(PreferenceMenuStockProperty);
            }
            set
            {
                SetValue(PreferenceMenuStockProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstVentesRCAVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstVentesRCAVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstVentesRCAVisibleProperty);
            }
            set
            {
                SetValue(EstVentesRCAVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstMiseBtVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstMiseBtVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstMiseBtVisibleProperty);
            }
            set
            {
                SetValue(EstMiseBtVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstDeconditionnementVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstDeconditionnementVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstDeconditionnementVisibleProperty);
            }
            set
            {
                SetValue(EstDeconditionnementVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstReconditionnementVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstReconditionnementVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstReconditionnementVisibleProperty);
            }
            set
            {
                SetValue(EstReconditionnementVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstDegorgementVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstDegorgementVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstDegorgementVisibleProperty);
            }
            set
            {
                SetValue(EstDegorgementVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstCapsuleAchatVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstCapsuleAchatVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstCapsuleAchatVisibleProperty);
            }
            set
            {
                SetValue(EstCapsuleAchatVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstHabillageVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstHabillageVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstHabillageVisibleProperty);
            }
            set
            {
                SetValue(EstHabillageVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstReceptionFournitureVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstReceptionFournitureVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstReceptionFournitureVisibleProperty);
            }
            set
            {
                SetValue(EstReceptionFournitureVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstRecolteVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstRecolteVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstRecolteVisibleProperty);
            }
            set
            {
                SetValue(EstRecolteVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstAchatCinqPourCentVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstAchatCinqPourCentVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstAchatCinqPourCentVisibleProperty);
            }
            set
            {
                SetValue(EstAchatCinqPourCentVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstDegustationVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstDegustationVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstDegustationVisibleProperty);
            }
            set
            {
                SetValue(EstDegustationVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstReceptionSucreVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstReceptionSucreVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstReceptionSucreVisibleProperty);
            }
            set
            {
                SetValue(EstReceptionSucreVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstChaptalisationVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstChaptalisationVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstChaptalisationVisibleProperty);
            }
            set
            {
                SetValue(EstChaptalisationVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstFonteSucreVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstFonteSucreVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstFonteSucreVisibleProperty);
            }
            set
            {
                SetValue(EstFonteSucreVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstCoupageVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstCoupageVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstCoupageVisibleProperty);
            }
            set
            {
                SetValue(EstCoupageVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstMutageVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstMutageVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstMutageVisibleProperty);
            }
            set
            {
                SetValue(EstMutageVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstPerteVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstPerteVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstPerteVisibleProperty);
            }
            set
            {
                SetValue(EstPerteVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstDistillerieVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstDistillerieVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstDistillerieVisibleProperty);
            }
            set
            {
                SetValue(EstDistillerieVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstTravailAFaconVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstTravailAFaconVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstTravailAFaconVisibleProperty);
            }
            set
            {
                SetValue(EstTravailAFaconVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstReintegrationCooperativeVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstReintegrationCooperativeVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstReintegrationCooperativeVisibleProperty);
            }
            set
            {
                SetValue(EstReintegrationCooperativeVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstDeclassementRepliVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstDeclassementRepliVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstDeclassementRepliVisibleProperty);
            }
            set
            {
                SetValue(EstDeclassementRepliVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstVinBloqueVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstVinBloqueVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstVinBloqueVisibleProperty);
            }
            set
            {
                SetValue(EstVinBloqueVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstCapsuleDestructionVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstCapsuleDestructionVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstCapsuleDestructionVisibleProperty);
            }
            set
            {
                SetValue(EstCapsuleDestructionVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstReintegrationVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstReintegrationVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstReintegrationVisibleProperty);
            }
            set
            {
                SetValue(EstReintegrationVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstMvtProduitOenoVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstMvtProduitOenoVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstMvtProduitOenoVisibleProperty);
            }
            set
            {
                SetValue(EstMvtProduitOenoVisibleProperty, value);
            }
        }
        
        /// <summary>
        /// Accesses the table <see cref="ParamMenuStockView.EstMouvementDiversVisible"/> .
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstMouvementDiversVisible
        {
            get
            {
                return GetValue<Nullable<bool>>(EstMouvementDiversVisibleProperty);
            }
            set
            {
                SetValue(EstMouvementDiversVisibleProperty, value);
            }
        }
    }
}
