using System;
using System.CodeDom.Compiler;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Utilitaires.Lookup
{
    /// <summary>
    /// Vue spécifique pour l'entité ExoComptaMat
    /// </summary>
    public class ExoComptaMatView : EntityViewBase<ExoComptaMat>
    {
        #region Propriétés d'interface utilisateur

        /// <summary>
        /// Représente la propriété ExoComptaMatViewInstance.
        /// </summary> 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ExoComptaMat, ExoComptaMatView> ExoComptaMatViewInstance =
             new EntityInstanceProperty<ExoComptaMat, ExoComptaMatView>();

        #endregion

        #region Propriétés d'entité

        /// <summary>
        /// Représente la propriété DtDebut.
        /// </summary> 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExoComptaMat, ExoComptaMatView, DateTime?> DtDebutProperty =
             new EntityValueProperty<ExoComptaMat, ExoComptaMatView, DateTime?>("DtDebut");

        /// <summary>
        /// Représente la propriété DtFin.
        /// </summary> 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExoComptaMat, ExoComptaMatView, DateTime?> DtFinProperty =
             new EntityValueProperty<ExoComptaMat, ExoComptaMatView, DateTime?>("DtFin");

        /// <summary>
        /// Date de début d'exercice (en localisation)
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? DtDebut
        {
            get { return GetValue(DtDebutProperty); }
            set { SetValue(DtDebutProperty, value); }
        }

        /// <summary>
        /// Date de fin d'exercice (en localisation)
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? DtFin
        {
            get { return GetValue(DtFinProperty); }
            set { SetValue(DtFinProperty, value); }
        }
        #endregion

    }
}
