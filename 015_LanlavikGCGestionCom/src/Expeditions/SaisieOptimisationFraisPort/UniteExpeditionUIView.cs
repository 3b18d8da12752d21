using GC.GestionCom.Entities;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Synchro;
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort
{
    /// <summary>
    /// Vue de l'entité UniteExpeditionUI.
    /// </summary>
    public class UniteExpeditionUIView : EntityViewBase<UniteExpeditionUI>
    {
        #region Champs statiques

        /// <summary>
        /// Propriété statique représentant l'instance du modèle associé.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<UniteExpeditionUI, UniteExpeditionUIView> UniteExpeditionUIViewInstance = new EntityInstanceProperty<UniteExpeditionUI, UniteExpeditionUIView>();

        /// <summary>
        /// Propriété statique représentant <see cref="Code">la propriété Code</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<UniteExpeditionUI, UniteExpeditionUIView, ExpeditionCst.UniteTransportEnum> CodeProperty = new EntityValueProperty<UniteExpeditionUI, UniteExpeditionUIView, ExpeditionCst.UniteTransportEnum>("Code");

        /// <summary>
        /// Propriété statique représentant <see cref="Quantite">la propriété Quantite</see>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<UniteExpeditionUI, UniteExpeditionUIView, Nullable<double>> QuantiteProperty = new EntityValueProperty<UniteExpeditionUI, UniteExpeditionUIView, Nullable<double>>("Quantite");
        #endregion
        #region Propriétés

        /// <summary>
        /// Unité d'expédition.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ExpeditionCst.UniteTransportEnum Code 
        { 
            get 
            { 
                return GetValue<ExpeditionCst.UniteTransportEnum>(CodeProperty); 
            } 
            set 
            { 
                SetValue<ExpeditionCst.UniteTransportEnum>(CodeProperty, value); 
            } 
        }
        
        /// <summary>
        /// Quantité en unité d'expédition.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<double> Quantite 
        { 
            get 
            { 
                return GetValue<Nullable<double>>(QuantiteProperty); 
            } 
            set 
            { 
                SetValue<Nullable<double>>(QuantiteProperty, value); 
            } 
        }
        #endregion
        #region Constructeurs

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public UniteExpeditionUIView()
        {
        }
        #endregion
    }
}
