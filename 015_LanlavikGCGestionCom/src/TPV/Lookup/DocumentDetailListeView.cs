using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
	public class DocumentDetailListeView : EntityViewBase<DocumentDetailListe>
	{
		public DocumentDetailListeView()
		{

		}

		//Aide-data
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<DocumentDetailListe, DocumentDetailListeView> DocumentDetailListeViewInstance = new EntityInstanceProperty<DocumentDetailListe, DocumentDetailListeView>();
		//Scalaires


		//Libellée court du produit.
		[DependOn("ProduitId")]
		public string LibelleCourt
		{
			get
			{
				BusinessResult result;
				Article articleTypeSac = this.Module.InstanceFor<InteropDataProvider>(InteropDataProvider.DefaultDescription).ArticleUIService.DonnerElement(this.ProduitId, out result);
				this.ThrowBusinessResult(result);
				return articleTypeSac != null ? articleTypeSac.LibCourt : String.Empty;
			}
		}

		//Qté emballée
		[DependOn("QuantiteUnitaire")]
		public string QuantiteFormat
		{
			get
			{
				BusinessResult result;
				// Obtention des paramètres de format de quantité
				ParamQuantite paramQuantite = this.Module.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).ParamQuantiteUIService.DonnerElement(out result);
				this.ThrowBusinessResult(result);

				string sValeurLibre = ((decimal)QuantiteUnitaire.Value).ToString(CultureInfo.CurrentUICulture);
				string qteEmballee = ((decimal)QuantiteUnitaire.Value).ToString(StringFormatHelperGC.FormatTextQuantite(paramQuantite.Quantite1, true), CultureInfo.CurrentUICulture);

				if (sValeurLibre.Length <= qteEmballee.Length)
				{
					return sValeurLibre;
				}
				else
				{ 
					return qteEmballee;
				}
			}
		}

		//Prix unitaire TTC apres remise
		[DependOn("PrixUnitaireTTC")]
		[DependOn("PourcentageRemise")]
		public decimal? PrixUnitaireTTCRemise
		{
			get
			{
				BusinessResult result;
				// Obtenir la devise courante
				Devise devise = this.Module.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).DeviseUIService.DonnerDeviseCourante(out result);
				this.ThrowBusinessResult(result);
				decimal prixUnitaireTTCRemise = DocumentRules.CalculerMontantRemise(PourcentageRemise.Value, PrixUnitaireTTC.Value);
				return Convert.ToDecimal(Math.Round(Math.RoundKind.Arithmetic, PrixUnitaireTTC.Value - prixUnitaireTTCRemise, devise != null ? devise.NbDecimalesPrixUnitaires : 2));
			}
		}

		[DependOn("PrixUnitaireTTCRemise")]
		public string PrixUnitaireTTCRemiseFormat
		{
			get
			{
				BusinessResult result;
				Devise devise = this.Module.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).DeviseUIService.DonnerDeviseCourante(out result);
				this.ThrowBusinessResult(result);

				return PrixUnitaireTTCRemise.Value.ToString(StringFormatHelperGC.FormatTextPrixUnitaire(devise, false), System.Globalization.CultureInfo.CurrentUICulture);
			}
		}
		/// <summary>
		/// Montant total TTC
		/// </summary>
		[DependOn("MontantTTC")]
		public string MontantTTCFormat
		{
			get
			{
				BusinessResult result;
				Devise devise = this.Module.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).DeviseUIService.DonnerDeviseCourante(out result);
				this.ThrowBusinessResult(result);
				return MontantTTC.Value.ToString(StringFormatHelperGC.FormatTextMonetaire(devise, false), System.Globalization.CultureInfo.CurrentUICulture);
			}
		}
		//Forward Properties
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Guid> IdProperty = new EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Guid>("Id");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id
		{
			get
			{
				return this.GetValue(IdProperty);
			}
			set
			{
				this.SetValue(IdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Guid> DocumentIdProperty = new EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Guid>("DocumentId");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid DocumentId
		{
			get
			{
				return this.GetValue(DocumentIdProperty);
			}
			set
			{
				this.SetValue(DocumentIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Guid> ProduitIdProperty = new EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Guid>("ProduitId");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid ProduitId
		{
			get
			{
				return this.GetValue(ProduitIdProperty);
			}
			set
			{
				this.SetValue(ProduitIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Guid> LotIdProperty = new EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Guid>("LotId");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid LotId
		{
			get
			{
				return this.GetValue(LotIdProperty);
			}
			set
			{
				this.SetValue(LotIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Guid> EmballageIdProperty = new EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Guid>("EmballageId");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid EmballageId
		{
			get
			{
				return this.GetValue(EmballageIdProperty);
			}
			set
			{
				this.SetValue(EmballageIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Guid> GratuiteIdProperty = new EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Guid>("GratuiteId");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid GratuiteId
		{
			get
			{
				return this.GetValue(GratuiteIdProperty);
			}
			set
			{
				this.SetValue(GratuiteIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Nullable<double>> QuantiteUnitaireProperty = new EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Nullable<double>>("QuantiteUnitaire");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<double> QuantiteUnitaire
		{
			get
			{
				return this.GetValue(QuantiteUnitaireProperty);
			}
			set
			{
				this.SetValue(QuantiteUnitaireProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Nullable<decimal>> PrixUnitaireTTCProperty = new EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Nullable<decimal>>("PrixUnitaireTTC");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<decimal> PrixUnitaireTTC
		{
			get
			{
				return this.GetValue(PrixUnitaireTTCProperty);
			}
			set
			{
				this.SetValue(PrixUnitaireTTCProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Nullable<double>> PourcentageRemiseProperty = new EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Nullable<double>>("PourcentageRemise");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<double> PourcentageRemise
		{
			get
			{
				return this.GetValue(PourcentageRemiseProperty);
			}
			set
			{
				this.SetValue(PourcentageRemiseProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Nullable<decimal>> MontantHTProperty = new EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Nullable<decimal>>("MontantHT");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<decimal> MontantHT
		{
			get
			{
				return this.GetValue(MontantHTProperty);
			}
			set
			{
				this.SetValue(MontantHTProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Nullable<decimal>> MontantTTCProperty = new EntityValueProperty<DocumentDetailListe, DocumentDetailListeView, System.Nullable<decimal>>("MontantTTC");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<decimal> MontantTTC
		{
			get
			{
				return this.GetValue(MontantTTCProperty);
			}
			set
			{
				this.SetValue(MontantTTCProperty, value);
			}
		}
	}
}
