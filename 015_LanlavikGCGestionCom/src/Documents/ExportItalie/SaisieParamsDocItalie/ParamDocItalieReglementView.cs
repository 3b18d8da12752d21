using System;
using System.CodeDom.Compiler;
using Lanlavik;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.Windows.Data.Controls;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.UI.Parametrage.Differe;
using Lanlavik.GC.Common.UI.ControlRulesProviders;
using Lanlavik.GC.GestionCom.UIEntities;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie
{
    public class ParamDocItalieReglementView : EntityViewBase<ParamDocItalieReglement>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ParamDocItalieReglement, ParamDocItalieReglementView> ParamDocItalieReglementViewInstance = new EntityInstanceProperty<ParamDocItalieReglement, ParamDocItalieReglementView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamDocItalieReglement, ParamDocItalieReglementView, Nullable<ITAModalitePaiementEnum>> ModalitePaiementProperty = new EntityValueProperty<ParamDocItalieReglement, ParamDocItalieReglementView, Nullable<ITAModalitePaiementEnum>>("ModalitePaiement");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamDocItalieReglement, ParamDocItalieReglementView, string> CodeModeReglementProperty = new EntityValueProperty<ParamDocItalieReglement, ParamDocItalieReglementView, string>("CodeModeReglement");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamDocItalieReglement, ParamDocItalieReglementView, Guid> IdFictifOutilsProperty = new EntityValueProperty<ParamDocItalieReglement, ParamDocItalieReglementView, Guid>("IdFictifOutils");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<ITAModalitePaiementEnum> ModalitePaiement
        {
            get { return this.GetValue<Nullable<ITAModalitePaiementEnum>>(ModalitePaiementProperty); }
            set { this.SetValue<Nullable<ITAModalitePaiementEnum>>(ModalitePaiementProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeModeReglement
        {
            get { return this.GetValue<string>(CodeModeReglementProperty); }
            set { this.SetValue<string>(CodeModeReglementProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid IdFictifOutils
        {
            get { return this.GetValue<Guid>(IdFictifOutilsProperty); }
            set { this.SetValue<Guid>(IdFictifOutilsProperty, value); }
        }
        #region Propriétés déportées

        #region Déportées

        /// <summary>
        /// Le mode de réglement courant
        /// </summary>
        public ModeReglement ModeReglementCourant
        {
            get
            {
                BusinessResult lBusinessResult = new BusinessResult();
                ModeReglement lModeReg = new ModeReglement();

                if (!StringHelper.IsNullOrEmpty(this.CodeModeReglement))
                    lModeReg = ((IObjectProvider)this.Module).InstanceFor<ModeReglementUIService>(ModeReglementUIService.DefaultDescription).DonnerElement(this.CodeModeReglement, out lBusinessResult);

                this.CheckBusinessResult(lBusinessResult);

                return lModeReg;
            }
        }

        /// <summary>
        /// Représente le libelle du mode de réglement - Déportée de ModeReglementCourant
        /// </summary>
        public string LibelleModeReglement
        {
            get
            {
                if (!StringHelper.IsNullOrEmpty(this.ModeReglementCourant.Libelle))
                    return this.ModeReglementCourant.Libelle;
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Représente le type du mode de réglement - Déportée de ModeReglementCourant
        /// </summary>
        public string TypeModeReglement
        {
            get
            {
                return EnumHelper.GetResourceString<Lanlavik.GC.GestionCom.Reglements.ReglementCst.TypeReglementEnum>(this.ModeReglementCourant.TypeReglement);
            }
        }
        #endregion
        #endregion
    }
}
