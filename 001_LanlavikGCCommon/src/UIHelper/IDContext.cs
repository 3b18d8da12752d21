namespace Lanlavik.GC.Common.UIHelper
{
    /// <summary>
    /// Accès court au contexte du dossier ouvert sur le poste (InfosDossierUIContext.DefaultContext).
    /// </summary>
    public static class IDContext
    {
        /// <summary>Notion de cuvée du dossier.</summary>
        public static string NotionCuvee
        {
            get { return InfosDossierUIContext.DefaultContext.NotionCuvee; }
        }

        /// <summary>Le dossier possède un module ERP actif (cuverie et général).</summary>
        public static bool PossedeModuleERPActif
        {
            get { return InfosDossierUIContext.DefaultContext.PossedeModuleERPActif; }
        }
    }
}
