namespace Lanlavik.GC.GestionCom.Interop {
    /// <summary>
    /// Façade du service interop utilitaire.
    /// </summary>
    public class UtilitaireInteropServiceProxy {
	/// <summary>
	/// Obtient l'instance du service.
	/// </summary>
	public static IUtilitaireInteropService Instance {
	    // One shared instance is created when the type is first used; the private constructor
	    // prevents other copies.
	    get { return _instance; }
	}

	/// <summary>
	/// Instance locale du service.
	/// </summary>
	private static IUtilitaireInteropService _instance = new UtilitaireInteropUIManager();

	/// <summary>
	/// Constructeur.
	/// </summary>
	private UtilitaireInteropServiceProxy() {
	}
    }
}
