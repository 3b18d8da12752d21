// Written from its caller (part 015's history purge): the native shell's backup of the dossier's files into a folder,
// a command of the native menu manager like the others; the native managers are not available here, so the call
// refuses.
namespace Lanlavik.GC.Menus
{
    public partial class MenuInterop
    {
        /// <summary>Backs the dossier's files up into this folder; true when the native shell says it did.</summary>
        public bool LancerSauvegarde(string cheminDossier)
        {
            string reponse = ExecuteToNativeWorld("LancerSauvegarde", Lanlavik.Runtime.InteropServices.Serialization.SerializeHelper.Serialize(new ParametresMenuInterop { Modal = Modal, CodeDossier = cheminDossier }));
            bool reussi;
            return bool.TryParse(reponse, out reussi) && reussi;
        }
    }
}
