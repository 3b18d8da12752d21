using Lanlavik.CodeGeneration.EntityViews;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisiePalettisation
{
    /// <summary>
    ///  Représente les propriétés et les droits associées à l'entité principale de la saisie de palettisation.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public class SaisiePalettisationUIView : EntityViewBase<SaisiePalettisationUI>
    {

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<SaisiePalettisationUI, SaisiePalettisationUIView> SaisiePalettisationUIViewInstance = new EntityInstanceProperty<SaisiePalettisationUI, SaisiePalettisationUIView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<SaisiePalettisationUI, SaisiePalettisationUIView, PalettisationUI, PalettisationUIView> PalettisationUIProperty = new EntityReferenceProperty<SaisiePalettisationUI, SaisiePalettisationUIView, PalettisationUI, PalettisationUIView>("PalettisationUI");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<SaisiePalettisationUI, SaisiePalettisationUIView, ExpeditionCst.ModeSaisiePaletEnum> ModeSaisiePaletProperty = new EntityValueProperty<SaisiePalettisationUI, SaisiePalettisationUIView, ExpeditionCst.ModeSaisiePaletEnum>("ModeSaisiePalet");

        /// <summary>
        /// Récupère le type de droits associé au mode de la palette.
        /// </summary>
        // Lecture seule en mode Ultra, modification dans les autres modes.
        [DependOn("ModeSaisiePalet")]
        public RightType ModeSaisieRightType
        {
            get
            {
                if (ModeSaisiePalet == ExpeditionCst.ModeSaisiePaletEnum.ModeUltra)
                    return RightType.Read;

                return RightType.Edit;
            }
        }

        /// <summary>
        /// Récupère le mode de saisie des palettes.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ExpeditionCst.ModeSaisiePaletEnum ModeSaisiePalet
        {
            get
            {
                return GetValue(ModeSaisiePaletProperty);
            }
            set
            {
                SetValue(ModeSaisiePaletProperty, value);
            }
        }

        /// <summary>
        /// Récupère le PalettisationUI principal.
        /// </summary>
        /// <remarks>
        /// Utilisé pour la liaison entre la fenêtre et l'entité concernée exemple: <code>PalettisationUIProperty.Value</code>
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public PalettisationUIView PalettisationUI
        {
            get
            {
                return GetValue(PalettisationUIProperty);
            }
        }
        /// <summary>
        /// Récupère les droits associés à la navigation dans la liste des palettes.
        /// </summary>
        [DependOn("ModeSaisiePalet")]
        public RightType ListeNavigationRightType
        {
            get 
            {
                if(ModeSaisiePalet == ExpeditionCst.ModeSaisiePaletEnum.ModeUltra)
                {
                    return RightType.Edit;
                }
                return RightType.None;
            }
        }
    }
}
