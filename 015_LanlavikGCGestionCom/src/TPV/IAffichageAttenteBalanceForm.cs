namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Interface permettant de déclencher/interrompre la fermeture automatique du message d'attente de la balance
    /// </summary>
    public interface IAffichageAttenteBalanceForm
    {
        /// <summary>
        /// Démarre le timer de fermeture automatique
        /// </summary>
        void DemarrerFermetureAutomatique();

        /// <summary>
        /// Interrompt le timer de fermeture automatique
        /// </summary>
        void InterrompreFermetureAutomatique();
    }
}
