using System;
using System.Text;
using System.CodeDom.Compiler;
using System.CodeDom;
using System.Windows;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
    using Common = Lanlavik.GC.Common;
	/// <summary>
	/// Entit&#233; visuelle pour la vue sur la r&#233;cup&#233;ration des factures impay&#233;es du client:<br/>
	/// - Une r&#233;f&#233;rence &#224; la facture impay&#233;e la plus ancienne non solde avec montant TTC actualis&#233;, date et code devise de la facture<br/>
	/// - Nombre de factures impay&#233;es non sold&#233;es<br/>
	/// - Montant total actualis&#233; impay&#233; des factures client (non sold&#233;es)
	/// </summary>
	public class FicheInfoClientFacturesImpayeesView : Lanlavik.Windows.Data.EntityViewBase<FicheInfoClientFacturesImpayees>
	{
		#region Properties
		/// <summary>
		/// R&#233;f&#233;rence &#224; la veille facture impay&#233;e non soldee
		/// </summary>
		[DependOn("NumeroPlusAncienneFacture")]
		public string FactureImpayeeLaPlusAncienne
        {
            get
            {
                string _result = ApplicationResources.Instance.GetString("GestionCom.Tiers.FicheInformation.FicheInformationClientFournisseur.Numero");
                if(!Lanlavik.StringHelper.IsNullOrEmpty(this.NumeroPlusAncienneFacture) && !Lanlavik.StringHelper.IsNullOrEmpty(this.CodeDeviseFacture))
                {
                    var _codeDevise = this.Module.InstanceFor<Common.DeviseUIService>().DonnerElement(this.CodeDeviseFacture);
                    // R&#233;cup&#233;ration du symbole de devise grace &#224; la requetee
                    if (this.CheckBusinessResult(_codeDevise) && _codeDevise.Value != null)
                    {
                        _result += this.NumeroPlusAncienneFacture + " (" + this.DatePlusAncienneFacture.Value.ToShortDateString() + ") : " + this.MontantTTCPlusAncienneFacture.ToString() + " " + _codeDevise.Value.Symbole;   
                    }
                }
                
                return _result;
            }
        }

        [DependOn("MontantTotalDesFactures")]
        public string MontantTotalFacturesImpayees
        {
            get
            {
                string _result = string.Empty;
                var _codeDevise = this.Module.InstanceFor<Common.DeviseUIService>().DonnerElement(this.CodeDeviseFacture);
                if (this.CheckBusinessResult(_codeDevise) && _codeDevise.Value != null)
                {
                    if (NombreDeFactureImpayees > 2)
                        _result = ApplicationResources.Instance.GetString("GestionCom.Tiers.FicheInformation.FicheInfoClientFacturesImpayeesControl.FacturesMontantTotal", NombreDeFactureImpayees - 1, MontantTotalDesFactures, _codeDevise.Value.Symbole);
                    else if (NombreDeFactureImpayees == 2)
                        _result = ApplicationResources.Instance.GetString("GestionCom.Tiers.FicheInformation.FicheInfoClientFacturesImpayeesControl.FactureMontantTotal", MontantTotalDesFactures, _codeDevise.Value.Symbole);
                }
                
                
                return _result;
            }            
        }

        #region Static and instance values
        /// <summary>
        /// Instance 'FicheInfoClientFacturesImpayeesView'.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<FicheInfoClientFacturesImpayees, FicheInfoClientFacturesImpayeesView> FicheInfoClientFacturesImpayeesViewInstance = new EntityInstanceProperty<FicheInfoClientFacturesImpayees, FicheInfoClientFacturesImpayeesView>();
        
        /// <summary>
        /// Gets or sets the 'FicheInfoClientFacturesImpayeesView.CodeDeviseFacture' value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeDeviseFacture
        {
            get
            {
                return this.GetValue(CodeDeviseFactureProperty);
            }
            set
            {
                this.SetValue(CodeDeviseFactureProperty, value);
            }
        }
        /// <summary>
        /// Static property for 'CodeDeviseFacture'.
        /// Gets or sets the 'FicheInfoClientFacturesImpayeesView.CodeDeviseFacture' value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FicheInfoClientFacturesImpayees, FicheInfoClientFacturesImpayeesView, string> CodeDeviseFactureProperty = new EntityValueProperty<FicheInfoClientFacturesImpayees, FicheInfoClientFacturesImpayeesView, string>("CodeDeviseFacture");
        
        /// <summary>
        /// Data property description for 'FicheInfoClientFacturesImpayeesView.DatePlusAncienneFacture'.
        /// Gets or sets the 'FicheInfoClientFacturesImpayeesView.DatePlusAncienneFacture' value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? DatePlusAncienneFacture
        {
            get
            {
                return this.GetValue(DatePlusAncienneFactureProperty);
            }
            set
            {
                this.SetValue(DatePlusAncienneFactureProperty, value);
            }
        }
        /// <summary>
        /// Static property for 'DatePlusAncienneFacture'.
        /// Gets or sets the 'FicheInfoClientFacturesImpayeesView.DatePlusAncienneFacture' value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FicheInfoClientFacturesImpayees, FicheInfoClientFacturesImpayeesView, DateTime?> DatePlusAncienneFactureProperty = new EntityValueProperty<FicheInfoClientFacturesImpayees, FicheInfoClientFacturesImpayeesView, DateTime?>("DatePlusAncienneFacture");
        
        /// <summary>
        /// Data property description for 'FicheInfoClientFacturesImpayeesView.MontantTTCPlusAncienneFacture'.
        /// Gets or sets the 'FicheInfoClientFacturesImpayeesView.MontantTTCPlusAncienneFacture' value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public float? MontantTTCPlusAncienneFacture
        {
            get
            {
                return this.GetValue(MontantTTCPlusAncienneFactureProperty);
            }
            set
            {
                this.SetValue(MontantTTCPlusAncienneFactureProperty, value);
            }
        }
        /// <summary>
        /// Static property for 'MontantTTCPlusAncienneFacture'.
        /// Gets or sets the 'FicheInfoClientFacturesImpayeesView.MontantTTCPlusAncienneFacture' value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FicheInfoClientFacturesImpayees, FicheInfoClientFacturesImpayeesView, float?> MontantTTCPlusAncienneFactureProperty = new EntityValueProperty<FicheInfoClientFacturesImpayees, FicheInfoClientFacturesImpayeesView, float?>("MontantTTCPlusAncienneFacture");
        
        /// <summary>
        /// Data property description for 'FicheInfoClientFacturesImpayeesView.NombreDeFactureImpayees'.
        /// Gets or sets the 'FicheInfoClientFacturesImpayeesView.NombreDeFactureImpayees' value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? NombreDeFactureImpayees
        {
            get
            {
                return this.GetValue(NombreDeFactureImpayeesProperty);
            }
            set
            {
                this.SetValue(NombreDeFactureImpayeesProperty, value);
            }
        }
        /// <summary>
        /// Static property for 'NombreDeFactureImpayees'.
        /// Gets or sets the 'FicheInfoClientFacturesImpayeesView.NombreDeFactureImpayees' value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FicheInfoClientFacturesImpayees, FicheInfoClientFacturesImpayeesView, int?> NombreDeFactureImpayeesProperty = new EntityValueProperty<FicheInfoClientFacturesImpayees, FicheInfoClientFacturesImpayeesView, int?>("NombreDeFactureImpayees");
        
        /// <summary>
        /// Data property description for 'FicheInfoClientFacturesImpayeesView.NumeroPlusAncienneFacture'.
        /// Gets or sets the 'FicheInfoClientFacturesImpayeesView.NumeroPlusAncienneFacture' value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NumeroPlusAncienneFacture
        {
            get
            {
                return this.GetValue(NumeroPlusAncienneFactureProperty);
            }
            set
            {
                this.SetValue(NumeroPlusAncienneFactureProperty, value);
            }
        }
        /// <summary>
        /// Static property for 'NumeroPlusAncienneFacture'.
        /// Gets or sets the 'FicheInfoClientFacturesImpayeesView.NumeroPlusAncienneFacture' value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FicheInfoClientFacturesImpayees, FicheInfoClientFacturesImpayeesView, string> NumeroPlusAncienneFactureProperty = new EntityValueProperty<FicheInfoClientFacturesImpayees, FicheInfoClientFacturesImpayeesView, string>("NumeroPlusAncienneFacture");
        
        /// <summary>
        /// Data property description for 'FicheInfoClientFacturesImpayeesView.TypeFacturationPlusAncienneFacture'.
        /// Gets or sets the 'FicheInfoClientFacturesImpayeesView.TypeFacturationPlusAncienneFacture' value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TypeFacturationPlusAncienneFacture
        {
            get
            {
                return this.GetValue(TypeFacturationPlusAncienneFactureProperty);
            }
            set
            {
                this.SetValue(TypeFacturationPlusAncienneFactureProperty, value);
            }
        }
        /// <summary>
        /// Static property for 'TypeFacturationPlusAncienneFacture'.
        /// Gets or sets the 'FicheInfoClientFacturesImpayeesView.TypeFacturationPlusAncienneFacture' value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FicheInfoClientFacturesImpayees, FicheInfoClientFacturesImpayeesView, string> TypeFacturationPlusAncienneFactureProperty = new EntityValueProperty<FicheInfoClientFacturesImpayees, FicheInfoClientFacturesImpayeesView, string>("TypeFacturationPlusAncienneFacture");
        
        /// <summary>
        /// Data property description for 'FicheInfoClientFacturesImpayeesView.MontantTotalDesFactures'.
        /// Gets or sets the 'FicheInfoClientFacturesImpayeesView.MontantTotalDesFactures' value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public float? MontantTotalDesFactures
        {
            get
            {
                return this.GetValue(MontantTotalDesFacturesProperty);
            }
            set
            {
                this.SetValue(MontantTotalDesFacturesProperty, value);
            }
        }
        /// <summary>
        /// Static property for 'MontantTotalDesFactures'.
        /// Gets or sets the 'FicheInfoClientFacturesImpayeesView.MontantTotalDesFactures' value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FicheInfoClientFacturesImpayees, FicheInfoClientFacturesImpayeesView, float?> MontantTotalDesFacturesProperty = new EntityValueProperty<FicheInfoClientFacturesImpayees, FicheInfoClientFacturesImpayeesView, float?>("MontantTotalDesFactures");
        
        /// <summary>
        /// Data property description for 'FicheInfoClientFacturesImpayeesView.IdFictifOutils'.
        /// Gets or sets the 'FicheInfoClientFacturesImpayeesView.IdFictifOutils' value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid IdFictifOutils
        {
            get
            {
                return this.GetValue(IdFictifOutilsProperty);
            }
            set
            {
                this.SetValue(IdFictifOutilsProperty, value);
            }
        }
        /// <summary>
        /// Static property for 'IdFictifOutils'.
        /// Gets or sets the 'FicheInfoClientFacturesImpayeesView.IdFictifOutils' value.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FicheInfoClientFacturesImpayees, FicheInfoClientFacturesImpayeesView, Guid> IdFictifOutilsProperty = new EntityValueProperty<FicheInfoClientFacturesImpayees, FicheInfoClientFacturesImpayeesView, Guid>("IdFictifOutils");
        
        #endregion
        
        #endregion
        
        #region Constructors
        /// <summary>
		/// Construction de l'entit&#233; visuelle FicheInfoClientFacturesImpayeesView.
		/// </summary>
		public FicheInfoClientFacturesImpayeesView()
		{
		}
		#endregion
	}
}
