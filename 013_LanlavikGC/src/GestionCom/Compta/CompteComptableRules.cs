using System;

namespace Lanlavik.GC.GestionCom.Compta
{
    /// <summary>
    /// Classe fournissant règles métiers partagées par <see cref="Compte"/> et remplaçant ses membres.
    /// </summary>
    public static class CompteComptableRules
    {
        /// <summary>
        /// Builds the key of an account for a company and year.
        /// </summary>
        public static Data.EntityKey CreateCompte(string numeroCompte, Guid societeId, string codeExercice)
        {
            // codeExercice goes through Convert.ToInt32. Null gives 0, and non-numeric text throws
            // FormatException.
            return Data.EntityKey.Create(new Compte()
            {
                NumeroCompte = numeroCompte,
                Societe = societeId,
                Exercice = Convert.ToInt32(codeExercice)
            });
        }
    }
}
