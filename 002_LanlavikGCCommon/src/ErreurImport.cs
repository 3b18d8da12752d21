namespace Lanlavik.GC.Common
{
    /// <summary>Classe model du probleme rencontre lors de l'import de donnees.</summary>
    public class ErreurImport
    {
        /// <summary>
        /// Id de la Base de donnees.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Code du message d'erreur a traduire.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Libelle ou description de l'erreur.
        /// </summary>
        public string LibelleErreur { get; set; }
    }
}
