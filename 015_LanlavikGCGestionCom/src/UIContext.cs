using System;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom
{
    /// <summary>
    /// Contexte UI du client : les indicateurs du logiciel (InfosAppliUIContext) et ceux du dossier et du site
    /// (InfosDossierUIContext) réunis, lus sur les contextes courants.
    /// </summary>
    public static class UIContext
    {
        private static InfosAppliUIContext Appli
        {
            get { return InfosAppliUIContext.DefaultContext; }
        }

        /// <summary>Le contexte dossier courant (lu par <c>UIContext.DefaultContext.*</c>).</summary>
        public static InfosDossierUIContext DefaultContext
        {
            get { return InfosDossierUIContext.DefaultContext; }
        }

        #region Logiciel
        public static bool EstLogicielViticole { get { return Appli.EstLogicielViticole; } }
        public static bool EstLogicielCuve { get { return Appli.EstLogicielCuve; } }
        public static bool EstAppliFrance { get { return Appli.EstAppliFrance; } }
        public static bool EstAppliBelge { get { return Appli.EstAppliBelge; } }
        public static bool EstAppliEspagne { get { return Appli.EstAppliEspagne; } }
        #endregion

        #region Dossier et site
        public static bool EstSurUnSiteCentral { get { return DefaultContext.EstSurUnSiteCentral; } }
        public static string PaysSocieteCourante { get { return DefaultContext.PaysSocieteCourante; } }
        public static bool PossedeModuleERPActif { get { return DefaultContext.PossedeModuleERPActif; } }
        public static bool PossedeModuleRegistreDeCaveActif { get { return DefaultContext.PossedeModuleRegistreDeCaveActif; } }
        public static bool PossedeModuleRegistreDeCaveAutonomeActif { get { return DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif; } }
        public static bool PossedeModuleTPVAutonomeActif { get { return DefaultContext.PossedeModuleTPVAutonomeActif; } }
        public static bool PossedeModuleTPVReseau { get { return DefaultContext.PossedeModuleTPVReseau; } }
        public static Guid SiteId { get { return DefaultContext.SiteId; } }
        public static Guid SocieteEntreeAppliId { get { return DefaultContext.SocieteEntreeAppliId; } }
        public static DateTime DateTravail { get { return DefaultContext.DateTravail; } }
        #endregion
    }
}
