using System;
using System.Windows.Media;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Compta.Lookup.ActiviteAnalytique
{
    public class ActiviteAnalytiqueView : EntityViewBase<GC.GestionCom.Compta.ActiviteAnalytique>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<GC.GestionCom.Compta.ActiviteAnalytique, ActiviteAnalytiqueView> ActiviteAnalytiqueViewInstance
            = new EntityInstanceProperty<GC.GestionCom.Compta.ActiviteAnalytique, ActiviteAnalytiqueView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<GC.GestionCom.Compta.ActiviteAnalytique, ActiviteAnalytiqueView, string> ActiviteProperty = new EntityValueProperty<GC.GestionCom.Compta.ActiviteAnalytique, ActiviteAnalytiqueView, string>(@"Activite");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Activite
        {
            get
            {
                return this.GetValue<string>(ActiviteProperty);
            }
            set
            {
                this.SetValue<string>(ActiviteProperty, value);
            }
        }

        [DependOn("EstActiviteEtalon")]
        public Brush CouleurActivite
        {
            get { return this.EstActiviteEtalon == true ? Brushes.Blue : Brushes.Black; }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<GC.GestionCom.Compta.ActiviteAnalytique, ActiviteAnalytiqueView, string> DecoupeProperty = new EntityValueProperty<GC.GestionCom.Compta.ActiviteAnalytique, ActiviteAnalytiqueView, string>(@"Decoupe");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Decoupe
        {
            get
            {
                return this.GetValue<string>(DecoupeProperty);
            }
            set
            {
                this.SetValue<string>(DecoupeProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<GC.GestionCom.Compta.ActiviteAnalytique, ActiviteAnalytiqueView, string> LibelleProperty = new EntityValueProperty<GC.GestionCom.Compta.ActiviteAnalytique, ActiviteAnalytiqueView, string>(@"Libelle");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Libelle
        {
            get
            {
                return this.GetValue<string>(LibelleProperty);
            }
            set
            {
                this.SetValue<string>(LibelleProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<GC.GestionCom.Compta.ActiviteAnalytique, ActiviteAnalytiqueView, Guid> SocieteIdProperty = new EntityValueProperty<GC.GestionCom.Compta.ActiviteAnalytique, ActiviteAnalytiqueView, Guid>(@"SocieteId");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid SocieteId
        {
            get
            {
                return this.GetValue<Guid>(SocieteIdProperty);
            }
            set
            {
                this.SetValue<Guid>(SocieteIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<GC.GestionCom.Compta.ActiviteAnalytique, ActiviteAnalytiqueView, Nullable<Guid>> ExerciceIdProperty = new EntityValueProperty<GC.GestionCom.Compta.ActiviteAnalytique, ActiviteAnalytiqueView, Nullable<Guid>>(@"ExerciceId");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<Guid> ExerciceId
        {
            get
            {
                return this.GetValue<Nullable<Guid>>(ExerciceIdProperty);
            }
            set
            {
                this.SetValue<Nullable<Guid>>(ExerciceIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<GC.GestionCom.Compta.ActiviteAnalytique, ActiviteAnalytiqueView, Nullable<bool>> EstActiviteEtalonProperty = new EntityValueProperty<GC.GestionCom.Compta.ActiviteAnalytique, ActiviteAnalytiqueView, Nullable<bool>>(@"EstActiviteEtalon");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstActiviteEtalon
        {
            get
            {
                return this.GetValue<Nullable<bool>>(EstActiviteEtalonProperty);
            }
            set
            {
                this.SetValue<Nullable<bool>>(EstActiviteEtalonProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<GC.GestionCom.Compta.ActiviteAnalytique, ActiviteAnalytiqueView, Nullable<bool>> EstActiviteAffectableProperty = new EntityValueProperty<GC.GestionCom.Compta.ActiviteAnalytique, ActiviteAnalytiqueView, Nullable<bool>>(@"EstActiviteAffectable");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<bool> EstActiviteAffectable
        {
            get
            {
                return this.GetValue<Nullable<bool>>(EstActiviteAffectableProperty);
            }
            set
            {
                this.SetValue<Nullable<bool>>(EstActiviteAffectableProperty, value);
            }
        }
    }
}
