using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Compta
{
    public partial class ComptesBusinessDataProvider
    {
        /// <summary>
        /// Lit un compte sans contrôle d'existence : un compte introuvable donne un résultat sans valeur et sans erreur
        /// (la recherche de comptes s'en sert pour retrouver la saisie de l'utilisateur).
        /// </summary>
        public BusinessResult<Compte> LireCompte(Compte compte, CriteresListeComptes criteres)
        {
            return LireCompte(compte, criteres, false);
        }
    }
}
