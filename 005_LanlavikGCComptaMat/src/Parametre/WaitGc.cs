using System;
using Lanlavik.Windows;

namespace Lanlavik.GC.ComptaMat.Parametre
{
	/// <summary>
	/// Classe WaitGc permettant d'afficher un attente lors de la saisie.
	/// </summary>
	public class WaitGc : Wait, IDisposable
	{
		/// <summary>
		/// Methode permettant de libérer les ressources utilisées pendant l'attente
		/// </summary>
		public void Dispose()
		{
			// Stop runs on Dispose, so a using block ends the wait display even when an exception
			// leaves it.
			this.Stop();
		}
	}
}
