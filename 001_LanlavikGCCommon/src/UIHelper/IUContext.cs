namespace Lanlavik.GC.Common.UIHelper
{
    /// <summary>
    /// Accès court au contexte de l'application sur le poste (InfosAppliUIContext.DefaultContext).
    /// </summary>
    public static class IUContext
    {
        /// <summary>Le logiciel est le logiciel viticole.</summary>
        public static bool EstLogicielViticole
        {
            get { return InfosAppliUIContext.DefaultContext.EstLogicielViticole; }
        }
    }
}
