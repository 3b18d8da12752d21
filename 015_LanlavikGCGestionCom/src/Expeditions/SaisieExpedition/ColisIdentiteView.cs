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
    /// EntityView pour ColisIdentite
    /// </summary>
    /// Script de génération de la colisIdentiteView
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public class ColisIdentiteView : EntityViewBase<ColisIdentite>
    {

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ColisIdentite, ColisIdentiteView> ColisIdentiteViewInstance = new EntityInstanceProperty<ColisIdentite, ColisIdentiteView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ColisIdentite, ColisIdentiteView, System.Guid> IdProperty = new EntityValueProperty<ColisIdentite, ColisIdentiteView, System.Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ColisIdentite, ColisIdentiteView, string> SSCCProperty = new EntityValueProperty<ColisIdentite, ColisIdentiteView, string>("SSCC");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ColisIdentite, ColisIdentiteView, System.Nullable<int>> NrProperty = new EntityValueProperty<ColisIdentite, ColisIdentiteView, System.Nullable<int>>("Nr");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ColisIdentite, ColisIdentiteView, System.Guid> ColisageIdProperty = new EntityValueProperty<ColisIdentite, ColisIdentiteView, System.Guid>("ColisageId");

        /// <summary>
        /// Initialise une nouvelle instance de la classe ColisIdentiteView.
        /// </summary>
        public ColisIdentiteView() : 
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
        /// Récupère ou affecte ColisageId.
        /// </summary>
        /// <remarks>
        /// Utilisé pour la liaison entre la fenêtre et l'entité concernée exemple: <code>ColisageIdProperty.Value</code>
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ColisageId
        {
            get
            {
                return GetValue(ColisageIdProperty);
            }
            set
            {
                SetValue(ColisageIdProperty, value);
            }
        }
    }
}
