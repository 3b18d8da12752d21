using Lanlavik.CodeGeneration.EntityViews;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition
{
    /// <summary>
    /// EntityView pour PaletteIdentite
    /// </summary>
    /// Script de génération de la PaletteIdentiteView
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public class PaletteIdentiteView : EntityViewBase<PaletteIdentite>
    {

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<PaletteIdentite, PaletteIdentiteView> PaletteIdentiteViewInstance = new EntityInstanceProperty<PaletteIdentite, PaletteIdentiteView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<PaletteIdentite, PaletteIdentiteView, System.Guid> IdProperty = new EntityValueProperty<PaletteIdentite, PaletteIdentiteView, System.Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<PaletteIdentite, PaletteIdentiteView, string> SSCCProperty = new EntityValueProperty<PaletteIdentite, PaletteIdentiteView, string>("SSCC");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<PaletteIdentite, PaletteIdentiteView, System.Nullable<int>> NrProperty = new EntityValueProperty<PaletteIdentite, PaletteIdentiteView, System.Nullable<int>>("Nr");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<PaletteIdentite, PaletteIdentiteView, System.Guid> PalettisationIdProperty = new EntityValueProperty<PaletteIdentite, PaletteIdentiteView, System.Guid>("PalettisationId");

        /// <summary>
        /// Initialise une nouvelle instance de la classe PaletteIdentiteView.
        /// </summary>
        public PaletteIdentiteView() : 
                base()
        {
        }

        /// <summary>
        /// Récupère ou affecte Id.
        /// </summary>
        /// <remarks>
        /// Utilisé pour la liaison entre la fenêtre et l'entité concernée exemple: <code>IdProperty.Value</code>
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get
            {
                return GetValue(IdProperty);
            }
            set
            {
                SetValue(IdProperty, value);
            }
        }

        /// <summary>
        /// Récupère ou affecte SSCC.
        /// </summary>
        /// <remarks>
        /// Utilisé pour la liaison entre la fenêtre et l'entité concernée exemple: <code>SSCCProperty.Value</code>
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string SSCC
        {
            get
            {
                return GetValue(SSCCProperty);
            }
            set
            {
                SetValue(SSCCProperty, value);
            }
        }

        /// <summary>
        /// Récupère ou affecte Nr.
        /// </summary>
        /// <remarks>
        /// Utilisé pour la liaison entre la fenêtre et l'entité concernée exemple: <code>NrProperty.Value</code>
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> Nr
        {
            get
            {
                return GetValue(NrProperty);
            }
            set
            {
                SetValue(NrProperty, value);
            }
        }

        /// <summary>
        /// Récupère ou affecte PalettisationId.
        /// </summary>
        /// <remarks>
        /// Utilisé pour la liaison entre la fenêtre et l'entité concernée exemple: <code>PalettisationIdProperty.Value</code>
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid PalettisationId
        {
            get
            {
                return GetValue(PalettisationIdProperty);
            }
            set
            {
                SetValue(PalettisationIdProperty, value);
            }
        }
    }
}
