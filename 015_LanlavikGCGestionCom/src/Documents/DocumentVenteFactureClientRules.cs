/*
 * Invoice variant of the sale document rules. It only runs the base initialisation, so a new
 * invoice gets the same Guid, dates, TTC invoicing, stock flag and site.
 */
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Data.PropertyDescription;
using System;
using System.Windows;
using Lanlavik.GC.GestionCom.RulesProviders;
using Lanlavik.GC.Entities.Tarifs;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Documents
{
	public class DocumentVenteFactureClientRules : DocumentVenteClientRules
	{
		public override void InitialiserDocumentVente(IDocument<DocDetailUI> document, out BusinessResult br)
		{
			base.InitialiserDocumentVente(document, out br);			
		}

		/// <summary>
		/// Module-scoped description of this provider, the kind of handle passed to InstanceFor to
		/// obtain an instance.
		/// </summary>
		public static BusinessDataProviderDescription<DocumentVenteFactureClientRules> DefaultDescription = new BusinessDataProviderDescription<DocumentVenteFactureClientRules>(ObjectScope.Module);
	}
}
