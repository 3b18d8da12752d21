using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.Main;
using Lanlavik.GC.Common.RechercheMem;
using Lanlavik.GC.Entities;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Interop
{
	/// <summary>
	/// Proxy du service reportT
	/// </summary>
	public class ReportTInteropServiceProxy
	{
		private ReportTInteropServiceProxy()
		{
		}

		/// <summary>
		/// There is one shared instance, created when the type is first used.
		/// </summary>
		private static IReportTInteropService _instance = new ReportTInteropService();
		/// <summary>
		/// Sous jacent ar le service COM
		/// </summary>
		public static IReportTInteropService Instance { get { return _instance; } }
	}
	/// <summary>
	/// Classe d'interopérabilité COM
	/// Service de gestion des report Gestion Commerciale et trésorerie
	/// </summary>
	public class ReportTInteropService : InteropServiceBase, IReportTInteropService
	{

		/// <summary>
		/// Nom de la classe COM pour accéder aux méthodes d'interopérabilité
		/// </summary>
		private const String ClassNameInterop = "TReportTInteropManager";

		/// <summary>
		/// Traitement côté natif
		/// </summary>
		/// <param name="sender">l'objet sender</param>
		/// <param name="e">les arguments venant de l'objet appelant</param>
		protected override void CallFromNativeWorld(object sender, Lanlavik.ComponentModel.CallBackEventArgs e)
		{
		}

		/// <summary>
		/// Imprimer le stock avance
		/// </summary>
		/// <param name="LstColonnesAEditer">liste colonne à éditer</param>
		/// <param name="LstColonnesARegrouper">liste colonne sur lesquelles effectuer un regroupement</param>
		/// <param name="titreEdition">titre d'edition</param>
		/// <param name="mentionUniteTotalisation">unité de totalisation à afficher</param>
		/// <param name="gestionErreurs">gestion erreur</param>
		public string ImprimerStockAvance(List<ImpressionStockAvanceColonneAEditer> LstColonnesAEditer, List<ImpressionStockAvanceColonneARegrouper> LstColonnesARegrouper,String titreEdition, String mentionUniteTotalisation, out BusinessResult gestionErreurs)
		{
			// gestionErreurs is always empty and the return value is always null, because the
			// native call reports nothing back.
			gestionErreurs = new BusinessResult();

			var param = new ImpressionStockParam();
			param.LstColonnesAEditer = LstColonnesAEditer;
			param.LstColonnesARegrouper = LstColonnesARegrouper;
			param.TitreStockAvance = titreEdition;
			param.MentionUniteTotalisation = mentionUniteTotalisation;

			this.ExecuteToNativeWorld(
				"ImprimerStockAvance",
				InteropHelper.SerializerObjet(param)
			);

			return null;
		}

		/// <summary>
		/// Imprimer l'Inventaire
		/// </summary>
		/// <param name="LstColonnesAEditer">liste colonne à éditer</param>
		/// <param name="LstColonnesARegrouper">liste colonne sur lesquelles effectuer un regroupement</param>
		/// <param name="gestionErreurs">gestion erreur</param>
		public string ImprimerInventaire(List<ImpressionStockAvanceColonneAEditer> LstColonnesAEditer, List<ImpressionStockAvanceColonneARegrouper> LstColonnesARegrouper, out BusinessResult gestionErreurs)
		{
			gestionErreurs = new BusinessResult();

			// The title and totalisation unit are left unset for the inventory; only the column
			// lists are sent.
			var param = new ImpressionStockParam();
			param.LstColonnesAEditer = LstColonnesAEditer;
			param.LstColonnesARegrouper = LstColonnesARegrouper;

			this.ExecuteToNativeWorld(
				"ImprimerInventaire",
				InteropHelper.SerializerObjet(param)
			);

			return null;
		}
	}
}
