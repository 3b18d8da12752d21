using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Runtime.InteropServices.Serialization;

namespace Lanlavik.GC.Menus
{
    /// <summary>
    /// Paramètres des actions du menu natif : les droits recalculés sont envoyés au gestionnaire
    /// natif des menus, qui rafraîchit son menu.
    /// </summary>
    public class GestParamAction : InteropServiceBase
    {
        private const string ClassNameInterop = "TGestParamActionInteropManager";
        private const string CommandRafraichirMenu = "RafraichirMenu";

        private static readonly GestParamAction _instance = new GestParamAction();

        private GestParamAction()
        {
            InteropObject interopConnector = new InteropObject();
            interopConnector.TypeName = ClassNameInterop;
            interopConnector.DllName = NativeFormManagers.DllName;
            interopConnector.Load();
            SetNativeWorldConnector(interopConnector);
        }

        public static GestParamAction Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Envoie au menu natif le contexte du dossier et de l'application, et si la purge de
        /// l'historique est active.
        /// </summary>
        public void RafraichirMenu(InfosDossierInterop infosDossierInterop, InfoAppli infoAppli, InfoDossier infoDossier, bool activationPurge)
        {
            var parametres = new ParametresRafraichirMenu
            {
                InfosDossier = infosDossierInterop,
                InfoAppli = infoAppli,
                InfoDossier = infoDossier,
                ActivationPurge = activationPurge,
            };
            ExecuteToNativeWorld(CommandRafraichirMenu, SerializeHelper.Serialize(parametres));
        }
    }

    /// <summary>Ce que reçoit le menu natif quand il se rafraîchit.</summary>
    public class ParametresRafraichirMenu
    {
        public InfosDossierInterop InfosDossier { get; set; }
        public InfoAppli InfoAppli { get; set; }
        public InfoDossier InfoDossier { get; set; }
        public bool ActivationPurge { get; set; }
    }

    /// <summary>État des commandes routées vers le monde natif.</summary>
    public static partial class GestCmdRouteesInterop
    {
        /// <summary>Vrai pendant qu'un autre dossier est remonté sur un poste distant.</summary>
        public static bool RemonterUnAutreDossierSurDistant { get; set; }

        /// <summary>Vrai quand la sortie de l'application est demandée pendant cette remontée.</summary>
        public static bool SortieAppliDepuisRemonterSurDistant { get; set; }
    }
}
