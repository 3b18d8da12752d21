using System;
using System.CodeDom.Compiler;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Utilitaires.Lookup
{
    /// <summary>
    /// Vue spécifique pour l'entité ExoComptaSocie
    /// </summary>
    public class ExoComptaSocieView : EntityViewBase<ExoComptaSocie>
    {
        #region Constructeurs

        /// <summary>
        /// Représente la propriété LibelleExercice.
        /// </summary>
        public static readonly ViewValueProperty<ExoComptaSocieView, string> LibelleExerciceProperty =
             new ViewValueProperty<ExoComptaSocieView, string>("LibelleExercice");

        /// <summary>
        /// Constructeur de la classe ExoComptaSocieView
        /// </summary>
        public ExoComptaSocieView()
        {
  
        }

        #endregion

        #region Propriétés d'interface utilisateur

        /// <summary>
        /// Représente la propriété ExoComptaSocieViewInstance.
        /// </summary> 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ExoComptaSocie, ExoComptaSocieView> ExoComptaSocieViewInstance =
             new EntityInstanceProperty<ExoComptaSocie, ExoComptaSocieView>();

        #endregion

        #region Propriétés d'entité

        /// <summary>
        /// Représente la propriété Cloture.
        /// </summary> 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExoComptaSocie, ExoComptaSocieView, Boolean?> ClotureProperty =
             new EntityValueProperty<ExoComptaSocie, ExoComptaSocieView, Boolean?>("Cloture");

        /// <summary>
        /// Représente la propriété CodeExercice.
        /// </summary> 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExoComptaSocie, ExoComptaSocieView, String> CodeExerciceProperty =
             new EntityValueProperty<ExoComptaSocie, ExoComptaSocieView, string>("CodeExercice");

        /// <summary>
        /// Représente la propriété DtDebut.
        /// </summary> 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExoComptaSocie, ExoComptaSocieView, DateTime?> DtDebutProperty =
             new EntityValueProperty<ExoComptaSocie, ExoComptaSocieView, DateTime?>("DtDebut");

        /// <summary>
        /// Représente la propriété DtFin.
        /// </summary> 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExoComptaSocie, ExoComptaSocieView, DateTime?> DtFinProperty =
             new EntityValueProperty<ExoComptaSocie, ExoComptaSocieView, DateTime?>("DtFin");

        /// <summary>
        /// Représente la propriété Id.
        /// </summary> 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExoComptaSocie, ExoComptaSocieView, Guid> IdProperty =
             new EntityValueProperty<ExoComptaSocie, ExoComptaSocieView, Guid>("Id");

        /// <summary>
        /// Représente la propriété SocieteCode.
        /// </summary> 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExoComptaSocie, ExoComptaSocieView, String> SocieteCodeProperty =
             new EntityValueProperty<ExoComptaSocie, ExoComptaSocieView, string>("SocieteCode");

        /// <summary>
        /// Représente la propriété SocieteId.
        /// </summary> 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ExoComptaSocie, ExoComptaSocieView, Guid> SocieteIdProperty =
             new EntityValueProperty<ExoComptaSocie, ExoComptaSocieView, Guid>("SocieteId");


        /// <summary>
        /// Indique si l'exercice est clos
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Boolean? Cloture
        {
            get { return GetValue(ClotureProperty); }
            set { SetValue(ClotureProperty, value); }
        }

        /// <summary>
        /// Code de l'exercice (sur 2 caractères numériques)
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String CodeExercice
        {
            get { return GetValue(CodeExerciceProperty); }
            set { SetValue(CodeExerciceProperty, value); }
        }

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

        /// <summary>
        /// Clef technique de l'entité
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        /// <summary>
        /// Code de la société
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String SocieteCode
        {
            get { return GetValue(SocieteCodeProperty); }
            set { SetValue(SocieteCodeProperty, value); }
        }

        /// <summary>
        /// ID de la société par défaut du dossier comptable
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid SocieteId
        {
            get { return GetValue(SocieteIdProperty); }
            set { SetValue(SocieteIdProperty, value); }
        }

        #endregion


        #region Partie métier non générée

        /// <summary>
        /// Permet de retourner le libelle de l'exercice.
        /// </summary>
        public string LibelleExercice
        {
            get
            {
                var exercice = new ExoComptaSocie();
                var br = this.Module.InstanceFor<ExoComptaSocieUIService>().DonnerExerciceParExerciceId(this.Entity.Id);
                this.CheckBusinessResult(br);
                if (br.IsSuccess && br.Value != null)
                {
                    exercice = br.Value;
                }
                else
                {
                    exercice.Id = this.Entity.Id;
                }
                return PurgeHistoriqueRules.FormaterLibelleExercice(exercice, ((ExerciceLookupModule)this.Module).Params.Entity.ListeExercicesPurgesOK);
            }
            set { SetValue(LibelleExerciceProperty, value); }
        }
        #endregion
    }
}
