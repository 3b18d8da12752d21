/*
 * Builds a lookup of past months that can still be closed for the fiscal company of the edited
 * entity, keyed by each month's first day. The cached list property is the single source:
 * KeyToEntity, LoadEntities and, through the entities, ViewToText all read it, so the first of
 * these calls triggers the service load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

using Lanlavik.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ServiceModel;
using IT = Lanlavik.GC.ControlesCommuns.InterfaceTransverse;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Archivage;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.DeclarationsPropDefiniiveAchat;
using Lanlavik.GC.ComptaMat.DeclarationsPropSusp;
using Lanlavik.GC.ComptaMat.Improd;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Data.EntityLinq.DataProvider.SqlServer;
using Lanlavik.Data.EntityLinq.DescriptionSql.LimitedQueryFilter;
using Lanlavik.Data.EntityLinq.DescriptionSql.TableDefinition;
using Lanlavik.Data.EntityLinq.Internal;
using TED = Lanlavik.GC.ComptaMat.TransEntreeDRM;
using Lanlavik.GC.ComptaMat.ProduitFlux;
using Lanlavik.GC.ComptaMat.Controles;
using LPROP = Lanlavik.GC.ComptaMat.ProduitFlux;

using Lanlavik.GC.ControlesCommuns.Securite;
using APP_RES = Lanlavik.ApplicationResources;
using CUV_LIB = Lanlavik.GC.Cuverie.Entities.GC_LIB_CIEL_BDX;
using Lanlavik.GC.Common.Entities;

namespace Lanlavik.GC.ComptaMat.Declarations.Lookup
{
	public class DRMClotureMoisAncienCloturableLookupModule : UICustomLookupModule<DRMClotureMoisAncienCloturableLookupModule, DRMClotureMoisAncienCloturable, DateTime, DRMClotureMoisAncienCloturableFilter>
	{
		/// <summary>
		/// Récupérer la liste des mois clôturable
		/// </summary>
		private List<DRMClotureMoisAncienCloturable> _listeMoisAncienCloturable;

		/// <summary>
		/// Liste des mois d'entreprise clôturable
		/// </summary>
		private List<DRMClotureMoisAncienCloturable> ListeMoisAncienCloturable
		{
			get
			{
				// The list is built once and kept for the life of this module instance, even when
				// it ends up empty.
				if (_listeMoisAncienCloturable == null)
				{
					_listeMoisAncienCloturable = new List<DRMClotureMoisAncienCloturable>();

					// With no company id, the list stays empty and no service call is made.
					if (!GuidHelper.IsNullOrEmpty(this.Params.Entity.EntrFiscId))
					{
						BusinessResult result;
						DateTime dr = DRMRules.MoisAncienCloturable(ServiceProviderHelper<IImpressionDRMService>.Instance.ChargerListeMoisDRM(this.Params.Entity.EntrFiscId, out result), this.Params.Entity.MoisDeclaration);

						// A result equal to DateHelper.SqlMinValue means no cut-off month was
						// found, so nothing is added.
						if (DateTime.Compare(DateHelper.SqlMinValue, dr) != 0)
						{
							DateTime debutMois = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
							// Candidates run backwards from three months before the current month,
							// down to the cut-off month dr inclusive, and stop after iMois -23, so
							// there are at most 21 entries. Example: if dr is five months before
							// the current month, offsets -3, -4 and -5 give three entries, newest
							// first.
							for (int iMois = -3; DateTime.Compare(debutMois.AddMonths(iMois), dr) >= 0 && iMois > -24; iMois--)
							{
								DRMClotureMoisAncienCloturable mois = new DRMClotureMoisAncienCloturable();
								_listeMoisAncienCloturable.Add(mois);
								mois.Mois = debutMois.AddMonths(iMois);
								mois.MoisLib = mois.Mois.ToString("MMMM yyyy", System.Globalization.CultureInfo.CurrentUICulture);
							}
						}
					}

				}

				return _listeMoisAncienCloturable;
			}
		}

		/// <summary>
		/// Méthode de transcodage des infos de l'entité en fonction de leur identifiant.
		/// </summary>
		protected override DRMClotureMoisAncienCloturable KeyToEntity(DateTime key)
		{
			// An exact DateTime match is required, so a key only matches a first-of-month value at
			// midnight; otherwise Find returns null.
			return ListeMoisAncienCloturable.Find(delegate(DRMClotureMoisAncienCloturable l) { return DateTime.Compare(l.Mois, key) == 0; });
		}

		/// <summary>
		/// Méthode de transcodage des informations en fonction de la vue.
		/// </summary>
		protected override string ViewToText(EntityViewBase<DRMClotureMoisAncienCloturable> view)
		{
			return view.Entity.MoisLib;
		}

		protected override IEnumerable<DRMClotureMoisAncienCloturable> LoadEntities()
		{
			return ListeMoisAncienCloturable;
		}
	}
}
