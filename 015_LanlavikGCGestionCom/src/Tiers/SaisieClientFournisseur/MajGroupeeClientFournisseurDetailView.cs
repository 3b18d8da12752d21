using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Windows;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    public partial class MajGroupeeClientFournisseurDetailView : EntityViewBase<MajGroupeeClientFournisseurDetail>
    {
        private bool _actionVider;
        private bool _annulationEnCours;

        /// <summary>
        /// Initialisation de la classe
        /// </summary>
        static MajGroupeeClientFournisseurDetailView()
        {
            MajGroupeeClientFournisseurDetailViewInstance.Validating += MajGroupeeClientFournisseurDetailViewInstance_Validating;
        }

        /// <summary>
        /// Permet d'annuler les modifications
        /// </summary>
        public void AnnulerModifications()
        {
            bool hasEndEdit = false;

            if (!this.IsEditing)
            {
                hasEndEdit = true;
                this.BeginEdit();
            }
            this.ValeurBooleen = false;
            this.ValeurDt = null;
            this.ValeurGuid = null;
            this.ValeurListGuid.Clear();
            this.ValeurNum = null;
            this.ValeurStatutMvtPrdtSoumisAccise = null;
            this.ValeurString = string.Empty;
            this.ValeurTypeDeFacturation = null;
            this.ValeurTypeDenomination = null;

            if (hasEndEdit == true)
            {
                this.EndEdit();
            }
        }

        /// <summary>
        /// Validation de la nouvelle instance pour le détails de modifications groupées
        /// </summary>
        /// <param name="sender">Source de l'évènement</param>
        /// <param name="e">Argument de l'évènement</param>
        private static void MajGroupeeClientFournisseurDetailViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView> e)
        {
            BusinessResult br = new BusinessResult();

            switch (e.EntityView.ProprieteAModifier)
            {
                case ProprieteMajGroupeeClientFournisseurEnum.RistournePied:
                    br = PourcentageRules.VerifierPourcentageCompriseEntreZeroEtCent(Convert.ToDecimal(e.EntityView.ValeurNum), BusinessErrorResGestionCom.MajGroupeeClientFournisseur.RistournePiedDoitEtrePourcentage);
                    break;
                case ProprieteMajGroupeeClientFournisseurEnum.RemiseALaLigne:
                    br = PourcentageRules.VerifierPourcentageCompriseEntreZeroEtCent(Convert.ToDecimal(e.EntityView.ValeurNum), BusinessErrorResGestionCom.MajGroupeeClientFournisseur.RemiseALaLigneDoitEtrePourcentage);
                    break;
            }

            e.EntityView.CheckBusinessResult(br);
        }

        /// <summary>
        /// Acceseur pour savoir si il faut vider la propriété
        /// </summary>
        public bool ActionVider
        {
            get
            {
                return this._actionVider;
            }
            set
            {
                this._actionVider = value;
            }
        }

        /// <summary>
        /// Acceseur pour savoir si il faut vider testé si l'annulation est en cours
        /// </summary>
        public bool AnnulationEnCours
        {
            get
            {
                return this._annulationEnCours;
            }
            set
            {
                this._annulationEnCours = value;
            }
        }
    }


    #region DO NOT MODIFY THIS CODE MANUALLY: this code is completly generated to bootstrap your view
    public partial class MajGroupeeClientFournisseurDetailView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView> MajGroupeeClientFournisseurDetailViewInstance =
            new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, Lanlavik.GC.GestionCom.Tiers.ProprieteMajGroupeeClientFournisseurEnum> ProprieteAModifierProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, Lanlavik.GC.GestionCom.Tiers.ProprieteMajGroupeeClientFournisseurEnum>("ProprieteAModifier");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, System.Nullable<System.Boolean>> ValeurBooleenProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, System.Nullable<System.Boolean>>("ValeurBooleen");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, System.Nullable<System.DateTime>> ValeurDtProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, System.Nullable<System.DateTime>>("ValeurDt");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, System.Nullable<System.Guid>> ValeurGuidProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, System.Nullable<System.Guid>>("ValeurGuid");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, System.Guid> ValeurListGuidProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, System.Guid>("ValeurListGuid");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, System.Nullable<System.Double>> ValeurNumProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, System.Nullable<System.Double>>("ValeurNum");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, System.Nullable<Lanlavik.GC.GestionCom.Tiers.StatutMvtProduitSoumisAccisesEnum>> ValeurStatutMvtPrdtSoumisAcciseProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, System.Nullable<Lanlavik.GC.GestionCom.Tiers.StatutMvtProduitSoumisAccisesEnum>>("ValeurStatutMvtPrdtSoumisAccise");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, System.String> ValeurStringProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, System.String>("ValeurString");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, System.Nullable<Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFacturationEnum>> ValeurTypeDeFacturationProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, System.Nullable<Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFacturationEnum>>("ValeurTypeDeFacturation");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, System.Nullable<Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination>> ValeurTypeDenominationProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, System.Nullable<Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination>>("ValeurTypeDenomination");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, System.Nullable<System.Boolean>> ValeurVideProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, System.Nullable<System.Boolean>>("ValeurVide");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, System.Nullable<System.Guid>> ZoneLibreIdProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, System.Nullable<System.Guid>>("ZoneLibreId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, System.Guid> IdFictifOutilsProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, System.Guid>("IdFictifOutils");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Tiers.ProprieteMajGroupeeClientFournisseurEnum ProprieteAModifier
        {
            get { return GetValue<Lanlavik.GC.GestionCom.Tiers.ProprieteMajGroupeeClientFournisseurEnum>(ProprieteAModifierProperty); }
            set { SetValue(ProprieteAModifierProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Boolean> ValeurBooleen
        {
            get { return GetValue<System.Nullable<System.Boolean>>(ValeurBooleenProperty); }
            set { SetValue(ValeurBooleenProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> ValeurDt
        {
            get { return GetValue<System.Nullable<System.DateTime>>(ValeurDtProperty); }
            set { SetValue(ValeurDtProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> ValeurGuid
        {
            get { return GetValue<System.Nullable<System.Guid>>(ValeurGuidProperty); }
            set { SetValue(ValeurGuidProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<System.Guid> ValeurListGuid
        {
            get { return GetValue<System.Collections.Generic.IList<System.Guid>>(ValeurListGuidProperty); }
            set { SetValue(ValeurListGuidProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Double> ValeurNum
        {
            get { return GetValue<System.Nullable<System.Double>>(ValeurNumProperty); }
            set { SetValue(ValeurNumProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<Lanlavik.GC.GestionCom.Tiers.StatutMvtProduitSoumisAccisesEnum> ValeurStatutMvtPrdtSoumisAccise
        {
            get { return GetValue<System.Nullable<Lanlavik.GC.GestionCom.Tiers.StatutMvtProduitSoumisAccisesEnum>>(ValeurStatutMvtPrdtSoumisAcciseProperty); }
            set { SetValue(ValeurStatutMvtPrdtSoumisAcciseProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String ValeurString
        {
            get { return GetValue<System.String>(ValeurStringProperty); }
            set { SetValue(ValeurStringProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFacturationEnum> ValeurTypeDeFacturation
        {
            get { return GetValue<System.Nullable<Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFacturationEnum>>(ValeurTypeDeFacturationProperty); }
            set { SetValue(ValeurTypeDeFacturationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination> ValeurTypeDenomination
        {
            get { return GetValue<System.Nullable<Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination>>(ValeurTypeDenominationProperty); }
            set { SetValue(ValeurTypeDenominationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Boolean> ValeurVide
        {
            get { return GetValue<System.Nullable<System.Boolean>>(ValeurVideProperty); }
            set { SetValue(ValeurVideProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> ZoneLibreId
        {
            get { return GetValue<System.Nullable<System.Guid>>(ZoneLibreIdProperty); }
            set { SetValue(ZoneLibreIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid IdFictifOutils
        {
            get { return GetValue<System.Guid>(IdFictifOutilsProperty); }
            set { SetValue(IdFictifOutilsProperty, value); }
        }
} 
#endregion
}
