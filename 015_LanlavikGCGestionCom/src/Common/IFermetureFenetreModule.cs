namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Fenêtre qu'un module ferme lui-même (avec OK ou Annuler) une fois son travail fait.
    /// </summary>
    public interface IFermetureFenetreModule
    {
        /// <summary>Ferme la fenêtre comme validée.</summary>
        void FermerFenetreOk(object param);

        /// <summary>Ferme la fenêtre comme annulée.</summary>
        void FermerFenetreCancel(object param);
    }
}
