using Lanlavik.GC;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Stock.WPF;
using Lanlavik.GC.Menus;
using System;

namespace Lanlavik.GC.GestionCom.Compta
{
	/// <summary>
	/// Consultation grand livre.
	/// </summary>
	public class ConsultationGrandLivreModule : IModuleProxy
	{
        /// <summary>
        /// Méthode pour gérer le démarrage de la consultation du grand livre depuis l'espace client
        /// </summary>
		public object Execute(object param)
		{
            // The ledger opening result is handed back unchanged to the caller.
            return ComptaUIRules.OuvrirGrandLivre();
		}
	}
}
