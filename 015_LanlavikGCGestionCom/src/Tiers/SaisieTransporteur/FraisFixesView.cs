using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;

using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur
{
    /// <summary>
    /// Interface de présentation pour l'entité <c>FraisFixes</c>.
    /// </summary>
    public class FraisFixesView : EntityViewBase<FraisFixes>
    {
        #region Properties
        /// <summary>
        /// Propriété statique de la classe FraisFixesView enveloppant l'instance courante de la classe FraisFixes.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<FraisFixes, FraisFixesView> FraisFixesViewInstance = new EntityInstanceProperty<FraisFixes, FraisFixesView>();
        /// <summary>
        /// Propriété statique manipulée par la propriété dépendance Du.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FraisFixes, FraisFixesView, double?> DuProperty = new EntityValueProperty<FraisFixes, FraisFixesView, double?>("Du");
        /// <summary>
        /// Propriété statique manipulée par la propriété dépendance FrancoPort.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FraisFixes, FraisFixesView, double?> FrancoPortProperty = new EntityValueProperty<FraisFixes, FraisFixesView, double?>("FrancoPort");
        /// <summary>
        /// Propriété statique manipulée par la propriété dépendance ContreRemboursement.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FraisFixes, FraisFixesView, double?> ContreRemboursementProperty = new EntityValueProperty<FraisFixes, FraisFixesView, double?>("ContreRemboursement");
        /// <summary>
        /// Propriété statique manipulée par la propriété dépendance Fixe.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FraisFixes, FraisFixesView, double?> FixeProperty = new EntityValueProperty<FraisFixes, FraisFixesView, double?>("Fixe");
        /// <summary>
        /// Propriété statique manipulée par la propriété dépendance Avance.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FraisFixes, FraisFixesView, double?> AvanceProperty = new EntityValueProperty<FraisFixes, FraisFixesView, double?>("Avance");
        #endregion

        /// <summary>
        /// Obtient ou définit la valeur la propriété dépendance Du.
        /// </summary>
        /// <remarks>
        /// Valeur par défaut : null.
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? Du
        {
            get
            {
                return GetValue<double?>(DuProperty);
            }
            set
            {
                SetValue(DuProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit la valeur la propriété dépendance FrancoPort.
        /// </summary>
        /// <remarks>
        /// Valeur par défaut : null.
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? FrancoPort
        {
            get
            {
                return GetValue<double?>(FrancoPortProperty);
            }
            set
            {
                SetValue(FrancoPortProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit la valeur la propriété dépendance ContreRemboursement.
        /// </summary>
        /// <remarks>
        /// Valeur par défaut : null.
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? ContreRemboursement
        {
            get
            {
                return GetValue<double?>(ContreRemboursementProperty);
            }
            set
            {
                SetValue(ContreRemboursementProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit la valeur la propriété dépendance Fixe.
        /// </summary>
        /// <remarks>
        /// Valeur par défaut : null.
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? Fixe
        {
            get
            {
                return GetValue<double?>(FixeProperty);
            }
            set
            {
                SetValue(FixeProperty, value);
            }
        }
        /// <summary>
        /// Obtient ou définit la valeur la propriété dépendance Avance.
        /// </summary>
        /// <remarks>
        /// Valeur par défaut : null.
        /// </remarks>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? Avance
        {
            get
            {
                return GetValue<double?>(AvanceProperty);
            }
            set
            {
                SetValue(AvanceProperty, value);
            }
        }
    }
}
