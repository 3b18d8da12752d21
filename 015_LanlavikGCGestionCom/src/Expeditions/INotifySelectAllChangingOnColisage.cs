namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Delegue OnSelectOrUnSelectAllColisageEventHandler
    /// Evenement sur le BarcodeViewSelectOrUnSelectAll
    /// </summary>
    public delegate void OnSelectOrUnSelectAllColisageEventHandler(object sender, OnSelectOrUnSelectAllColisageEventArgs e);

    /// <summary>
    /// Interface INotifySelectAllChanginOnColisage
    /// Notifier pour changer le check sur le BarcodeViewSelectOrUnSelectAll sur le formulaire SaisieColisageForm.
    /// </summary>
    internal interface INotifySelectAllChanginOnColisage
    {
        /// <summary>
        /// CheckSelectOrUnSelectAllColisage
        /// </summary>
        /// <param name="e">OnSelectOrUnSelectAllColisageEventArgs</param>
        void CheckSelectOrUnSelectAllColisage(OnSelectOrUnSelectAllColisageEventArgs e);
    }
}
