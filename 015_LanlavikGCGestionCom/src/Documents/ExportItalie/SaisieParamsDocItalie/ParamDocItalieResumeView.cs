using System;
using System.CodeDom.Compiler;
using Lanlavik;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Data;
using Lanlavik.ComponentModel;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie
{
    public class ParamDocItalieResumeView : EntityViewBase<ParamDocItalieResume>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ParamDocItalieResume, ParamDocItalieResumeView> ParamDocItalieResumeViewInstance = new EntityInstanceProperty<ParamDocItalieResume, ParamDocItalieResumeView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamDocItalieResume, ParamDocItalieResumeView, Nullable<int>> NbAGenererEnMonNomProperty = new EntityValueProperty<ParamDocItalieResume, ParamDocItalieResumeView, Nullable<int>>("NbAGenererEnMonNom");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamDocItalieResume, ParamDocItalieResumeView, int?> NbDejaGenererEnMonNomProperty = new EntityValueProperty<ParamDocItalieResume, ParamDocItalieResumeView, int?>("NbDejaGenererEnMonNom");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamDocItalieResume, ParamDocItalieResumeView, Nullable<int>> NbAGenererMandataireProperty = new EntityValueProperty<ParamDocItalieResume, ParamDocItalieResumeView, Nullable<int>>("NbAGenererMandataire");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamDocItalieResume, ParamDocItalieResumeView, Nullable<int>> NbDejaGenererMandataireProperty = new EntityValueProperty<ParamDocItalieResume, ParamDocItalieResumeView, Nullable<int>>("NbDejaGenererMandataire");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ParamDocItalieResume, ParamDocItalieResumeView, int?> NbNonGereProperty = new EntityValueProperty<ParamDocItalieResume, ParamDocItalieResumeView, int?>("NbNonGere");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<int> NbAGenererEnMonNom
        {
            get { return this.GetValue<Nullable<int>>(NbAGenererEnMonNomProperty); }
            set { this.SetValue<Nullable<int>>(NbAGenererEnMonNomProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<int> NbDejaGenererEnMonNom
        {
            get { return this.GetValue<Nullable<int>>(NbDejaGenererEnMonNomProperty); }
            set { this.SetValue<Nullable<int>>(NbDejaGenererEnMonNomProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<int> NbAGenererMandataire
        {
            get { return this.GetValue<Nullable<int>>(NbAGenererMandataireProperty); }
            set { this.SetValue<Nullable<int>>(NbAGenererMandataireProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<int> NbDejaGenererMandataire
        {
            get { return this.GetValue<Nullable<int>>(NbDejaGenererMandataireProperty); }
            set { this.SetValue<Nullable<int>>(NbDejaGenererMandataireProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<int> NbNonGere
        {
            get { return this.GetValue<Nullable<int>>(NbNonGereProperty); }
            set { this.SetValue<Nullable<int>>(NbNonGereProperty, value); }
        }
    }
}
