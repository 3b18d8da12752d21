namespace Lanlavik.GC.GestionCom.Interop {
    using System;
    using System.Collections.Generic;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.GC.Common.Interop;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.GestionCom.Assistance;
    using Lanlavik.Runtime.InteropServices.Serialization;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Host;

    /// <summary>
    /// Interop de l'utilitaire.
    /// </summary>
    public class UtilitaireInteropUIManager : Lanlavik.GC.Common.Interop.InteropServiceBase, IUtilitaireInteropService {
	/// <summary>
	/// Nom de la classe dans l'interop
	/// </summary>
	private const string ClassNameInterop = "TUtilitaireInteropUIManager";

	/// <summary>
	/// Nom de la commande pour l'écran saisie des types de capsules.
	/// </summary>
	private const string CommandeMettreAJourTypesCapsules = "MettreAJourTypesCapsules";

	/// <summary>
	/// Nom de la commande de mise à jour BIB/BT des capsules.
	/// </summary>
	private const string CommandeMettreAJourBibBtCapsules = "MettreAJourBibBtCapsules";

	/// <summary>
	/// Permet de réceptionner l'appel depuis un autre module (exemple : l'interop en environnement natif).
	/// </summary>
	/// <param name="sender">Obligatoire.</param>
	/// <param name="e">Obligatoire.</param>
	protected override void CallFromNativeWorld(object sender, CallBackEventArgs e) {
	    // Commands other than the two screen openers are ignored without any reply.
	    Requires.NotNull(e, "e");

	    if (e.Command.Equals("OuvrirMajCapsules", StringComparison.OrdinalIgnoreCase)) {
		// Both screens open as modal dialogs with OK and Cancel, so the native call returns only
		// after the user closes them.
		SaisieMiseAJourTypeCapsuleFormProxy.Instance.ShowDialog(DialogHostButton.OKCancel);
	    } else if (e.Command.Equals("OuvrirMajBibBtCapsules", StringComparison.OrdinalIgnoreCase)) {
		SaisieMiseAJourBibBtCapsuleFormProxy.Instance.ShowDialog(DialogHostButton.OKCancel);
	    }
	}

	#region IUtilitaireInteropService Membres

	/// <summary>
	/// Met à jour les types de capsules.
	/// </summary>
	/// <param name="typeCapsuleSource">Type de capsule que l'on souhaite modifier.</param>
	/// <param name="listeCapsulesSource">Les capsules de type issues.</param>
	/// <param name="typeCapsuleDestination">Le le type vers lequel sera changé la capsule.</param>
	/// <returns>L'erreur MAJ</returns>
	public BusinessResult MettreAJourTypesCapsules(ParametreCst.TypeCapsuleEnum typeCapsuleSource, List<string> listeCapsulesSource, ParametreCst.TypeCapsuleEnum typeCapsuleDestination) {
	    // Codes are joined with ";" for the native side, so a code containing ";" would be split
	    // there; an empty list sends an empty string.
	    MettreAJourTypesCapsulesInterop maj =
			new MettreAJourTypesCapsulesInterop {
			    TypeCapsuleOrigine = typeCapsuleSource.GetDataValue(),
			    TypeCapsuleDestination = typeCapsuleDestination.GetDataValue(),
			    ListeCodesCapsules = String.Join(";", listeCapsulesSource)
			};

	    BusinessResult result;
	    // Sends the update to the native module; the native result is handed back to the caller
	    // unchanged.
	    ExecuteToNativeWorld(CommandeMettreAJourTypesCapsules,
							 SerializeHelper.Serialize(maj),
							 out result);
	    return result;
	}

	/// <summary>
	/// Met à jour le conditionnement BIB/BT d'une capsule.
	/// </summary>
	/// <param name="capsuleId">Identifiant à rechercher.</param>
	/// <param name="conditionnementId">conditionnementId à mettre à jour.</param>
	/// <param name="estBib">estBib à mettre à jour.</param>
	/// <returns>L'erreur MAJ</returns>
	public BusinessResult MettreAJourBibBtCapsule(Guid capsuleId, Guid? conditionnementId, bool estBib) {
	    MettreAJourBibBtCapsuleInterop maj = new MettreAJourBibBtCapsuleInterop();
	    // Format "B" gives the braced form, for example {00000000-0000-0000-0000-000000000000},
	    // the form used for the native payload.
	    maj.CapsuleId = capsuleId.ToString("B");
	    // A null packaging identifier leaves the field unset instead of sending an empty Guid.
	    if (conditionnementId != null) {
		maj.ConditionnementId = conditionnementId.Value.ToString("B");
	    }
	    maj.EstBib = estBib;

	    BusinessResult result;
	    ExecuteToNativeWorld(CommandeMettreAJourBibBtCapsules,
							 SerializeHelper.Serialize(maj),
							 out result);
	    return result;
	}
	#endregion
    }
}
