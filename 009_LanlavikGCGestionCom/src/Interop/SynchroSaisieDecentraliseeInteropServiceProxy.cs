/*
 * Holds one shared ISynchroSaisieDecentraliseeInteropService, created in a static field
 * initializer, and exposes it through a read-only static property. Callers reach the
 * synchronisation interop service only through Instance.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Data.Clauses;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Entities.Documents;
using Lanlavik.GC.Common.Entities.GestionTiers;
using Lanlavik.GC.Common.Entities.Security;
using Lanlavik.GC.Common.GestionCaisse;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.Main;
using Lanlavik.GC.Common.Messages;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.Common.Utilisateurs;
using Lanlavik.GC.Contracts.Synchronisation;
using Lanlavik.GC.Entities.Documents;
using Lanlavik.GC.Entities.Gestion;
using Lanlavik.GC.Entities.Synchronisation;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.Avancement;
using Lanlavik.GC.GestionCom.Documents.Reglements;
using Lanlavik.GC.GestionCom.PointDeVenteLocal;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.GestionCom.UIEntities.Documents;
using Lanlavik.GC.GestionCom.UIEntities.Reglements;
using Lanlavik.GC.GestionCom.UIEntities.Synchronisation;
using Lanlavik.Progiciel.Data.APIComptabilisationGC;
using Lanlavik.Progiciel.Data.Taxe;
using Lanlavik.Progiciel.DataProvider.GC;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Clauses;
using Lanlavik.ServiceModel.ContinousIntegrationManager;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Interop
{
	/// <summary>
	/// Cette classe implement le proxy du service SynchroSaisieDecentraliseInteropService
	/// </summary>
	public static class SynchroSaisieDecentraliseeInteropServiceProxy
	{
		/// <summary>
		/// Retourne l'instance de la classe ISynchroSaisieDecentraliseeService
		/// </summary>
		public static ISynchroSaisieDecentraliseeInteropService Instance
		{
			// Every read returns the same object, and no setter exists, so the instance cannot be
			// replaced.
			get { return _instance; }
		}

		#region Attributes
        /// <summary>
        /// Created once, when the static field initializer runs, before Instance is first read. The
        /// field is typed as the interface, so callers see only the interface members.
        /// </summary>
        private static ISynchroSaisieDecentraliseeInteropService _instance = new SynchroSaisieDecentraliseeInteropService();
		#endregion

	}
}
