/*
 * Edits the settings for one document: the action to carry out, the type of document to produce,
 * the EstAGenerer flag and a processing date. Static Changed handlers link these values. Setting
 * ActionARealiser recomputes TypeDocAGenerer through ParamsDocItalieRules from the document's type
 * code. TypeDocAGenerer's own handler sets EstAGenerer to false for RelevéDeCompteCompta.
 * Read-only properties load the linked document and client through UI services, format the address
 * and type code, and turn rule results into RightType values for the screen. DependOn attributes
 * list the values each of these is read from.
 */
namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie
{
	using System;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.Documents;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Rights;
	
	public class ParamDocItalieDocumentView : EntityViewBase<ParamDocItalieDocument>
	{
		public static readonly EntityInstanceProperty<ParamDocItalieDocument, ParamDocItalieDocumentView> ParamDocItalieDocumentViewInstance = new EntityInstanceProperty<ParamDocItalieDocument, ParamDocItalieDocumentView>();
		
		public static readonly EntityValueProperty<ParamDocItalieDocument, ParamDocItalieDocumentView, Guid> IdFictifOutilsProperty = new EntityValueProperty<ParamDocItalieDocument, ParamDocItalieDocumentView, Guid>("IdFictifOutils");
		
		public static readonly EntityValueProperty<ParamDocItalieDocument, ParamDocItalieDocumentView, ITATypeActionARealiserEnum?> ActionARealiserProperty = new EntityValueProperty<ParamDocItalieDocument, ParamDocItalieDocumentView, ITATypeActionARealiserEnum?>("ActionARealiser");
		
		public static readonly EntityValueProperty<ParamDocItalieDocument, ParamDocItalieDocumentView, Guid> DocumentIdProperty = new EntityValueProperty<ParamDocItalieDocument, ParamDocItalieDocumentView, Guid>("DocumentId");
		
		public static readonly EntityValueProperty<ParamDocItalieDocument, ParamDocItalieDocumentView, bool?> EstAGenererProperty = new EntityValueProperty<ParamDocItalieDocument, ParamDocItalieDocumentView, bool?>("EstAGenerer");
		
		public static readonly EntityValueProperty<ParamDocItalieDocument, ParamDocItalieDocumentView, DateTime?> DateTraitementProperty = new EntityValueProperty<ParamDocItalieDocument, ParamDocItalieDocumentView, DateTime?>("DateTraitement");
		
		public static readonly EntityValueProperty<ParamDocItalieDocument, ParamDocItalieDocumentView, ITATypeDocumentAGenererEnum?> TypeDocAGenererProperty = new EntityValueProperty<ParamDocItalieDocument, ParamDocItalieDocumentView, ITATypeDocumentAGenererEnum?>("TypeDocAGenerer");
		
		static ParamDocItalieDocumentView()
		{
			// The handlers are attached once to the static property descriptors and act on the
			// view carried by the event arguments.
			ActionARealiserProperty.Changed += ActionARealiserProperty_Changed;
			TypeDocAGenererProperty.Changed += TypeDocAGenererProperty_Changed;
		}
		
		/// <summary>
		/// Only RelevéDeCompteCompta changes anything here: EstAGenerer becomes false. Any other
		/// new value, including null, leaves the flag as it is.
		/// </summary>
		private static void TypeDocAGenererProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<ParamDocItalieDocument, ParamDocItalieDocumentView, ITATypeDocumentAGenererEnum?> e)
		{
			if (((Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptorEventArgs<ParamDocItalieDocument, ParamDocItalieDocumentView, ITATypeDocumentAGenererEnum?>)(e)).CurrentValue == ITATypeDocumentAGenererEnum.RelevéDeCompteCompta)
			{
				((Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptorEventArgs<ParamDocItalieDocument, ParamDocItalieDocumentView>)(e)).EntityView.EstAGenerer = false;
			}
		}
		
		/// <summary>
		/// Takes the document's TypeDocument data value and the ActionARealiser now on the view,
		/// and stores in TypeDocAGenerer the type the rules return for that pair. Because this
		/// assignment goes through the setter, TypeDocAGenerer's handler can run next and clear
		/// EstAGenerer.
		/// </summary>
		private static void ActionARealiserProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<ParamDocItalieDocument, ParamDocItalieDocumentView, ITATypeActionARealiserEnum?> e)
		{
			((Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptorEventArgs<ParamDocItalieDocument, ParamDocItalieDocumentView>)(e)).EntityView.TypeDocAGenerer = Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieRules.MettreAJourDocumentActionModifiee(Lanlavik.Data.EnumHelper.GetDataValue<Lanlavik.GC.GestionCom.Documents.DocumentCst.TypeDocumentEnum>(((Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptorEventArgs<ParamDocItalieDocument, ParamDocItalieDocumentView>)(e)).EntityView.Document.TypeDocument), ((Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptorEventArgs<ParamDocItalieDocument, ParamDocItalieDocumentView>)(e)).EntityView.ActionARealiser);
			// While IsInitialized is false the handler changes only the type, so an EstAGenerer
			// value loaded with the entity is not forced to true.
			if (((Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptorEventArgs<ParamDocItalieDocument, ParamDocItalieDocumentView>)(e)).EntityView.IsInitialized)
			{
				// Excluding RelevéDeCompteCompta keeps this branch from setting the flag back to
				// true after the other handler has set it to false for that type.
				if (((Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptorEventArgs<ParamDocItalieDocument, ParamDocItalieDocumentView>)(e)).EntityView.TypeDocAGenerer != ITATypeDocumentAGenererEnum.RelevéDeCompteCompta)
				{
					((Lanlavik.Windows.Data.PropertyDescription.InputPropertyDescriptorEventArgs<ParamDocItalieDocument, ParamDocItalieDocumentView>)(e)).EntityView.EstAGenerer = true;
				}
			}
		}
		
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
		
		public ITATypeActionARealiserEnum? ActionARealiser
		{
			get
			{
				return this.GetValue(ActionARealiserProperty);
			}
			set
			{
				this.SetValue(ActionARealiserProperty, value);
			}
		}
		
		public Guid DocumentId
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
		
		/// <summary>
		/// This flag is written by both Changed handlers as well as by the user, so a value that
		/// was set can be overwritten when the action or the type changes.
		/// </summary>
		public bool? EstAGenerer
		{
			get
			{
				return this.GetValue(EstAGenererProperty);
			}
			set
			{
				this.SetValue(EstAGenererProperty, value);
			}
		}
		
		public DateTime? DateTraitement
		{
			get
			{
				return this.GetValue(DateTraitementProperty);
			}
			set
			{
				this.SetValue(DateTraitementProperty, value);
			}
		}
		
		/// <summary>
		/// Besides direct edits, this value is set every time ActionARealiser changes.
		/// </summary>
		public ITATypeDocumentAGenererEnum? TypeDocAGenerer
		{
			get
			{
				return this.GetValue(TypeDocAGenererProperty);
			}
			set
			{
				this.SetValue(TypeDocAGenererProperty, value);
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("DocumentId")]
		public Lanlavik.GC.GestionCom.Documents.DocumentBase Document
		{
			// Looks up the document by DocumentId through the module's DocumentUIService. When
			// CheckBusinessResult rejects the result, the getter returns null and not the partial
			// document.
			get
			{
				Lanlavik.Data.BusinessResult result;
				Lanlavik.GC.GestionCom.Documents.DocumentBase document = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Documents.DocumentUIService>(Lanlavik.GC.GestionCom.Documents.DocumentUIService.DefaultDescription).DonnerElement(this.DocumentId, out result);
				if (this.CheckBusinessResult(result))
				{
					return document;
				}
				return null;
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("Document.DocumentTiers.TiersId")]
		public Lanlavik.GC.GestionCom.Tiers.Client Client
		{
			// Goes through Document, so every read loads the document first and then the client by
			// its TiersId. A failed business result gives null.
			get
			{
				Lanlavik.Data.BusinessResult result;
				Lanlavik.GC.GestionCom.Tiers.Client client = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Tiers.ClientUIService>(Lanlavik.GC.GestionCom.Tiers.ClientUIService.DefaultDescription).DonnerElement(this.Document.DocumentTiers.TiersId, out result);
				if (this.CheckBusinessResult(result))
				{
					return client;
				}
				return null;
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("Document.AdresseFacturation.AdressePostale.Ville")]
		[Lanlavik.Data.DependOnAttribute("Document.AdresseFacturation.AdressePostale.CodePostal")]
		[Lanlavik.Data.DependOnAttribute("Document.AdresseFacturation.AdressePostale.Libelle")]
		public string AdresseVilleCp
		{
			// Passes the billing postal address of the loaded document to AdressePostaleRules,
			// which builds the text.
			get
			{
				return Lanlavik.GC.Common.AdressePostaleRules.AdresseVilleCp(this.Document.AdresseFacturation.AdressePostale);
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("Document.TypeDocument")]
		public string CodeTypeDoc
		{
			// This is the same data value of TypeDocument that the ActionARealiser handler passes
			// to the rules.
			get
			{
				return Lanlavik.Data.EnumHelper.GetDataValue<Lanlavik.GC.GestionCom.Documents.DocumentCst.TypeDocumentEnum>(this.Document.TypeDocument);
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("TypeDocAGenerer")]
		public Lanlavik.Rights.RightType EstActionModifiable
		{
			// ReadOnlyToRightType takes a read-only flag, so the rule result is negated: an action
			// the rule reports as modifiable gives a non-read-only right. With no action set, the
			// right is not read-only.
			get
			{
				if (this.ActionARealiser != null)
				{
					return Lanlavik.Windows.Rights.RightTypeHelper.ReadOnlyToRightType(!Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieRules.InitialiserEstActionModifiable(this.ActionARealiser.Value));
				}
				return Lanlavik.Windows.Rights.RightTypeHelper.ReadOnlyToRightType(false);
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("TypeDocAGenerer")]
		[Lanlavik.Data.DependOnAttribute("ActionARealiser")]
		public Lanlavik.Rights.RightType EstTypeModifiable
		{
			// A null ActionARealiser is treated as TéléchargerImprimer before the rule is asked
			// whether the type can be changed.
			get
			{
				return Lanlavik.Windows.Rights.RightTypeHelper.ReadOnlyToRightType(!Lanlavik.GC.GestionCom.Documents.ExportItalie.ParamsDocItalieRules.EstTypeDocumentModifiable(this.ActionARealiser != null ? this.ActionARealiser.Value : ITATypeActionARealiserEnum.TéléchargerImprimer));
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("ActionARealiser")]
		[Lanlavik.Data.DependOnAttribute("TypeDocAGenerer")]
		public Lanlavik.Rights.RightType EstAGenererRightType
		{
			// The flag is read-only when the action is TéléchargerImprimer or the type is
			// RelevéDeCompteCompta. Comparing null to an enum gives false, so when both values are
			// null the flag stays editable.
			get
			{
				return Lanlavik.Windows.Rights.RightTypeHelper.ReadOnlyToRightType(this.ActionARealiser == ITATypeActionARealiserEnum.TéléchargerImprimer || this.TypeDocAGenerer == ITATypeDocumentAGenererEnum.RelevéDeCompteCompta);
			}
		}
	}
}
