using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Compta.UI.Entities;

namespace Lanlavik.GC.GestionCom.Compta.Lookup.Compte
{
    public class IdentificationCompteView : EntityViewBase<IdentificationCompte>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<IdentificationCompte, IdentificationCompteView> IdentificationCompteViewInstance
            = new EntityInstanceProperty<IdentificationCompte, IdentificationCompteView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<IdentificationCompte, IdentificationCompteView, string> LibelleProperty = new EntityValueProperty<IdentificationCompte, IdentificationCompteView, string>(@"Libelle");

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
        public static readonly EntityValueProperty<IdentificationCompte, IdentificationCompteView, string> CodeAlphaProperty = new EntityValueProperty<IdentificationCompte, IdentificationCompteView, string>(@"CodeAlpha");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeAlpha
        {
            get
            {
                return this.GetValue<string>(CodeAlphaProperty);
            }
            set
            {
                this.SetValue<string>(CodeAlphaProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<IdentificationCompte, IdentificationCompteView, System.Nullable<bool>> EstAccesColonneTVAProperty = new EntityValueProperty<IdentificationCompte, IdentificationCompteView, System.Nullable<bool>>(@"EstAccesColonneTVA");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> EstAccesColonneTVA
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(EstAccesColonneTVAProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(EstAccesColonneTVAProperty, value);
            }
        }
    }
}
