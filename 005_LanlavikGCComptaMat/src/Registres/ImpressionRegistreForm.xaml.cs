/*
 * A screen form that, once built, assigns a new ImpressionRegistreModule as its business module
 * through the typed Module property.
 */
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Registres
{
	public partial class ImpressionRegistreForm : UIFormGC
	{
		#region Membres privés

		#region Propriétés
		/// <summary>
		/// Obtient ou définit la représentation métier de l'écran "ImpressionRegistreForm"
		/// </summary>
		public ImpressionRegistreModule Module
		{
			// An explicit cast of the base InternalModule: a null gives null, and a module of
			// another type makes this getter throw InvalidCastException.
			get { return (ImpressionRegistreModule)InternalModule; }
			set { InternalModule = value; }
		}
		#endregion


		#endregion

		#region Constructeur
		public ImpressionRegistreForm()
		{
			InitializeComponent();
			// Runs after InitializeComponent, so the module is assigned only once the
			// designer-built controls exist.
			InitializeModule();
		}

		private void InitializeModule()
		{
			this.Module = new ImpressionRegistreModule();
		}

		#endregion
	}
}
