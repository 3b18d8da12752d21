using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common.UIEntities;

namespace Lanlavik.GC.GestionCom.Compta.Lookup.Compte
{
    public class CompteParamsView : EntityViewBase<CompteParams>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<CompteParams, CompteParamsView> CompteParamsViewInstance
            = new EntityInstanceProperty<CompteParams, CompteParamsView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CompteParams, CompteParamsView, System.Nullable<System.Guid>> SocieteProperty = new EntityValueProperty<CompteParams, CompteParamsView, System.Nullable<System.Guid>>(@"Societe");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> Societe
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(SocieteProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(SocieteProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CompteParams, CompteParamsView, System.Nullable<int>> ExerciceProperty = new EntityValueProperty<CompteParams, CompteParamsView, System.Nullable<int>>(@"Exercice");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> Exercice
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(ExerciceProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(ExerciceProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CompteParams, CompteParamsView, string> CompteDebutProperty = new EntityValueProperty<CompteParams, CompteParamsView, string>(@"CompteDebut");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CompteDebut
        {
            get
            {
                return this.GetValue<string>(CompteDebutProperty);
            }
            set
            {
                this.SetValue<string>(CompteDebutProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CompteParams, CompteParamsView, string> CompteFinProperty = new EntityValueProperty<CompteParams, CompteParamsView, string>(@"CompteFin");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CompteFin
        {
            get
            {
                return this.GetValue<string>(CompteFinProperty);
            }
            set
            {
                this.SetValue<string>(CompteFinProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CompteParams, CompteParamsView, TypeCompte> TypeCompteProperty = new EntityValueProperty<CompteParams, CompteParamsView, TypeCompte>(@"TypeCompte");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TypeCompte TypeCompte
        {
            get
            {
                return this.GetValue<TypeCompte>(TypeCompteProperty);
            }
            set
            {
                this.SetValue<TypeCompte>(TypeCompteProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CompteParams, CompteParamsView, System.Nullable<bool>> AutoriserNouvellesValeursProperty = new EntityValueProperty<CompteParams, CompteParamsView, System.Nullable<bool>>(@"AutoriserNouvellesValeurs");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> AutoriserNouvellesValeurs
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(AutoriserNouvellesValeursProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(AutoriserNouvellesValeursProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CompteParams, CompteParamsView, System.Nullable<bool>> EtalonVisibleProperty = new EntityValueProperty<CompteParams, CompteParamsView, System.Nullable<bool>>(@"EtalonVisible");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EtalonVisible
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(EtalonVisibleProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(EtalonVisibleProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CompteParams, CompteParamsView, System.Nullable<bool>> TousLesComptesVisiblesProperty = new EntityValueProperty<CompteParams, CompteParamsView, System.Nullable<bool>>(@"TousLesComptesVisibles");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> TousLesComptesVisibles
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(TousLesComptesVisiblesProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(TousLesComptesVisiblesProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CompteParams, CompteParamsView, System.Nullable<bool>> ChangementSocieteInterditProperty = new EntityValueProperty<CompteParams, CompteParamsView, System.Nullable<bool>>(@"ChangementSocieteInterdit");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> ChangementSocieteInterdit
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(ChangementSocieteInterditProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(ChangementSocieteInterditProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CompteParams, CompteParamsView, System.Nullable<bool>> MasquerComptesVisiblesProperty = new EntityValueProperty<CompteParams, CompteParamsView, System.Nullable<bool>>(@"MasquerComptesVisibles");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> MasquerComptesVisibles
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(MasquerComptesVisiblesProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(MasquerComptesVisiblesProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CompteParams, CompteParamsView, IntervalleCompteEnum> IntervalleCompteProperty = new EntityValueProperty<CompteParams, CompteParamsView, IntervalleCompteEnum>(@"IntervalleCompte");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public IntervalleCompteEnum IntervalleCompte
        {
            get
            {
                return this.GetValue<IntervalleCompteEnum>(IntervalleCompteProperty);
            }
            set
            {
                this.SetValue<IntervalleCompteEnum>(IntervalleCompteProperty, value);
            }
        }
    }
}
