/*
 * Empty class with only a parameterless constructor; holds no state.
 */
using System.Windows.Controls;


namespace Lanlavik.GI.GestionInterne.Comptabilite.Lookup
{
	public class IdentificationCompteView
	{
		public IdentificationCompteView ()
		{

		}
	}
}
