/*
 * Offers a lookup over GAMMA reference data limited to one table, whose code comes from the
 * lookup's DonneesRefGAMMALookupFilter parameters. LoadEntities fetches the whole list from the UI
 * service and keeps only that table's entries, while KeyToEntity resolves one code within the same
 * table. Entries show their Libelle as text but are keyed by their Code.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Criteria;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Windows.Editors;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.WPFRes;
using Lanlavik.GC.Common;

using Lanlavik.GC.GestionCom.Declarations;
using Lanlavik.GC.GestionCom.Referentiels;
using Lanlavik.GC.GestionCom.Referentiels.Contracts;
using Lanlavik.GC.GestionCom.Gammes;

using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups.Builders;

#endregion

namespace Lanlavik.GC.GestionCom.Documents.Lookup
{
	public class DonneesRefGAMMALookupModule : UICustomLookupModule<DonneesRefGAMMALookupModule,
		DonneesRefGAMMA, string, DonneesRefGAMMALookupFilter>
	{
		#region Overrides

        protected override IEnumerable<DonneesRefGAMMA> LoadEntities()
        {
            BusinessResult result;
            List<DonneesRefGAMMA> lstDonnees = InstanceFor<DonneesRefGAMMAUIService>(DonneesRefGAMMAUIService.DefaultDescription).DonnerListe(out result).ToList();
            ThrowBusinessResult(result);
            
            List<DonneesRefGAMMA> lst = new List<DonneesRefGAMMA>();
            foreach (DonneesRefGAMMA elem in lstDonnees)
                {
                    // Null entries are dropped; with a null CodeTable in the filter, only entries
                    // whose table code is also null pass.
                    if (elem != null && (elem.CodeTable == this.Entity.Params.CodeTable))
                        lst.Add(elem);
                }
            return lst;
        }

		protected override DonneesRefGAMMA KeyToEntity(string key)
		{
		    // The probe pairs the code with the filter's table code, so the key built by
		    // EntityKey.Create names an entry of that one table.
		    var instance = new DonneesRefGAMMA() { Code = key, CodeTable = Entity.Params.CodeTable };
			
            BusinessResult result;//Appel de UI plutot que du service pour voir ce qu'il y a dans le cache
			DonneesRefGAMMA donnee = InstanceFor<DonneesRefGAMMAUIService>(DonneesRefGAMMAUIService.DefaultDescription).DonnerElement(EntityKey.Create(instance), out result);
			ThrowBusinessResult(result);
			return donnee;
		}

		/// <summary>
		/// Text shown is the label, while EntityToKey below keeps the code as the stored value.
		/// </summary>
		protected override string ViewToText(EntityViewBase<DonneesRefGAMMA> view)
		{
			return view.Entity.Libelle;
		}

		protected override string EntityToKey(DonneesRefGAMMA entity)
		{
			return entity.Code;
		}

		#endregion
	}
}
