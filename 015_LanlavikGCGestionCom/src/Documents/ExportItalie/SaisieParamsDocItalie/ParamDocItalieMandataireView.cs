/*
 * Edits how a mandataire is tied to one document: DocumentId, MandataireId and a NrSection text
 * limited to 30 characters. MandataireIdSelectionne is declared through ViewBase's
 * ViewValueProperty and not as an entity value property. The derived Document, Client, address
 * text and number-plus-type label are built the same way as in the document parameters view: the
 * document is loaded by DocumentId, the client by the document's TiersId, and a failed business
 * result gives null.
 */
namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie
{
	using System;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.Tiers;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	
	public class ParamDocItalieMandataireView : EntityViewBase<ParamDocItalieMandataire>
	{
		public static readonly EntityInstanceProperty<ParamDocItalieMandataire, ParamDocItalieMandataireView> ParamDocItalieMandataireViewInstance = new EntityInstanceProperty<ParamDocItalieMandataire, ParamDocItalieMandataireView>();
		
		public static readonly EntityValueProperty<ParamDocItalieMandataire, ParamDocItalieMandataireView, Guid> DocumentIdProperty = new EntityValueProperty<ParamDocItalieMandataire, ParamDocItalieMandataireView, Guid>("DocumentId");
		
		public static readonly EntityValueProperty<ParamDocItalieMandataire, ParamDocItalieMandataireView, Guid> MandataireIdProperty = new EntityValueProperty<ParamDocItalieMandataire, ParamDocItalieMandataireView, Guid>("MandataireId");
		
		public static readonly EntityValueProperty<ParamDocItalieMandataire, ParamDocItalieMandataireView, string> NrSectionProperty = new EntityValueProperty<ParamDocItalieMandataire, ParamDocItalieMandataireView, string>("NrSection");
		
		/// <summary>
		/// Unlike the other descriptors, this is a ViewValueProperty of the view base and is not
		/// bound to an entity value name.
		/// </summary>
		public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ParamDocItalieMandataire>.ViewValueProperty<ParamDocItalieMandataireView, Guid> MandataireIdSelectionneProperty = new Lanlavik.Windows.Data.Internal.ViewBase<ParamDocItalieMandataire>.ViewValueProperty<ParamDocItalieMandataireView, Guid>("MandataireIdSelectionne");
		
		[Lanlavik.Data.DependOnAttribute("DocumentId")]
		public Lanlavik.GC.GestionCom.Documents.DocumentBase Document
		{
			get
			{
				Lanlavik.Data.BusinessResult result;
				// Loads the document through DocumentUIService. If CheckBusinessResult fails, the
				// getter returns null.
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
			get
			{
				Lanlavik.Data.BusinessResult result;
				// Loads the client by the TiersId of the loaded document's DocumentTiers. A failed
				// result gives null.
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
			get
			{
				// The address text comes from AdressePostaleRules, applied to the document's
				// billing postal address.
				return Lanlavik.GC.Common.AdressePostaleRules.AdresseVilleCp(this.Document.AdresseFacturation.AdressePostale);
			}
		}
		
		[Lanlavik.Data.DependOnAttribute("Document.TypeDocument")]
		public string CodeTypeDocEtNumero
		{
			get
			{
				// Joins the document number and the type's data value with one space. For example,
				// number A001 and type code X give "A001 X".
				return this.Document.NrDocument + " " + Lanlavik.Data.EnumHelper.GetDataValue<Lanlavik.GC.GestionCom.Documents.DocumentCst.TypeDocumentEnum>(this.Document.TypeDocument);
			}
		}
		
		public Guid MandataireIdSelectionne
		{
			get
			{
				return this.GetValue(MandataireIdSelectionneProperty);
			}
			set
			{
				this.SetValue(MandataireIdSelectionneProperty, value);
			}
		}
		
		/// <summary>
		/// MaxLength is set on the static descriptor, so each construction sets the same limit of
		/// 30 again for every view of this type.
		/// </summary>
		public ParamDocItalieMandataireView()
		{
			NrSectionProperty.MaxLength = 30;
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
		
		public Guid MandataireId
		{
			get
			{
				return this.GetValue(MandataireIdProperty);
			}
			set
			{
				this.SetValue(MandataireIdProperty, value);
			}
		}
		
		/// <summary>
		/// Text edited for this document and mandataire; the constructor caps it at 30 characters
		/// through NrSectionProperty.
		/// </summary>
		public string NrSection
		{
			get
			{
				return this.GetValue(NrSectionProperty);
			}
			set
			{
				this.SetValue(NrSectionProperty, value);
			}
		}
	}
}
