/*
 * Base rules for starting a new sale document. The document gets a fresh Guid, a delivery date
 * equal to its date, TTC invoicing, stock management switched on, and the site of the current
 * dossier context.
 */
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Data.PropertyDescription;
using System;
using System.Windows;
using Lanlavik.GC.GestionCom.RulesProviders;
using Lanlavik.GC.Entities.Tarifs;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Common.Client;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Documents
{
	public abstract class DocumentVenteClientRules : BusinessDataProviderBase
	{
		protected DocumentVenteClientRules()
		{
		}

		public virtual void InitialiserDocumentVente(IDocument<DocDetailUI> document, out BusinessResult br)
		{
			br = new BusinessResult();
			document.Id = Guid.NewGuid();
		    // Dt must already be set before this call, or its default value is copied as the
		    // delivery date.
		    document.DtLivraison = document.Dt;
		    document.TypeFacturation = DocumentCst.TypeFacturation.TYPE_FACTURATION_TTC;
		    document.GestionStock = true;
            document.SiteId = InfosDossierUIContext.DefaultContext.SiteId;
        }
    }
}
