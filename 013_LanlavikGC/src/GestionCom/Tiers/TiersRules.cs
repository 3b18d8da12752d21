using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.CFGIP.General.Parametres.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Business rules for third parties that carry GC roles: code checks, code shortening,
    /// initialisation, role loading and filling a third party from a depot.
    /// </summary>
    public static class TiersRules
    {
        /// <summary>
        /// Méthode qui vérifie si le code dans l'entité respecte les KO
        /// </summary>
        /// <param name="entite"></param>
        /// <param name="typeCodification">Type de codification du code.</param>
        /// <returns></returns>
        public static BusinessResult ValiderCode(ITiersGC entite, TypeCodificationTiersEnum typeCodification)
        {
            var result = new BusinessResult();
            // A blank code skips the length check, so an empty code is reported only by the
            // manual-codification rule below, never as too long.
            if(!string.IsNullOrWhiteSpace(entite.Code) && entite.Code.Length > CommonCst.TailleDonnees.CODE_TIERS_TAILLE)
            {
                result.AddError( () => entite.Code, BusinessErrorKindsGestionCom.Tiers.CodeTropLong, BusinessErrorResGestionCom.Tiers.CodeTropLong);
            }
            // Under any other codification an empty code passes, so a blank code is accepted here.
            if(typeCodification == TypeCodificationTiersEnum.Libre && string.IsNullOrWhiteSpace(entite.Code))
            {
                result.AddError(() => entite.Code, BusinessErrorKindsCommon.ErreursCommunes.CodeObligatoire, BusinessErrorResCommon.ErreursCommunes.CodeObligatoire);
            }

            return result;
        }

        public static string CouperCodeEtCompteur(string codeSansCompteur, string codeAvecCompteur)
        {
            return CouperCodeEtCompteur(codeSansCompteur, codeAvecCompteur, CommonCst.TailleDonnees.CODE_TIERS_TAILLE);
        }

        /// <summary>
        /// Shortens a code to tailleMax by cutting the end of the base code together with the whole
        /// counter. Example: base "ABCDEFGH" (8), with counter "ABCDEFGH0012" (12), tailleMax 10:
        /// counter 4, excess 2, cut starts at 6 and removes 6 characters, giving "ABCDEF". The
        /// counter is dropped, not kept.
        /// </summary>
        public static string CouperCodeEtCompteur(string codeSansCompteur, string codeAvecCompteur, int tailleMax)
        {
            // Vérification des arguments
            Requires.NotNull(codeAvecCompteur, "codeAvecCompteur");
            // Both codes must be non-null. If the counted code already fits, the excess is zero or
            // negative and the cut start can pass the base length. In that case, or when the base
            // code is shorter than the excess, String.Remove throws ArgumentOutOfRangeException.
            Requires.NotNull(codeSansCompteur, "codeSansCompteur");

            // Récupération des diffèrences de longeur entre le code avec compteur et le code sans compteur
            var tailleCompteur = codeAvecCompteur.Length - codeSansCompteur.Length;
            // Récupération de la taille à retirer
            var resteATrouver = codeAvecCompteur.Length - tailleMax;

            // On retire la différence entre les tailles des codes et le reste à trouver
            var premiereLongueur = codeSansCompteur.Length - resteATrouver;
            // Calcul de la taille totale à retirer
            var tailleTotalASupprimer = resteATrouver + tailleCompteur;

            // Retirer les caractères et remplacer le code dans le tiers
            return codeAvecCompteur.Remove(premiereLongueur, tailleTotalASupprimer);

        }

        /// <summary>
        /// Prepares a new third party: it is visible, and it gets an empty roles object, so later
        /// code can read GestionRolesTiers without a null check.
        /// </summary>
        public static void Initialiser<TTiers>(TTiers tiers)
            where TTiers : ITiersGC, IVisibiliteEntite
        {
            if(null == tiers)
            {
                throw new ArgumentNullException("tiers");
            }

            tiers.Visibilite = true;
            tiers.GestionRolesTiers = new RolesTiers();
        }

        public static InfosTiersGC ObtenirInfosTiers<TTiers>(TTiers tiers)
            where TTiers : ITiersGC, IVisibiliteEntite, IInutilisableEntite
        {
            if(null == tiers)
            {
                throw new ArgumentNullException("tiers");
            }

            // The roles object is shared by reference with the source, not copied. Emails and
            // phones are appended to the collections that InfosTiersGC starts with.
            InfosTiersGC infosTiersGC = new InfosTiersGC
            {
                Code = tiers.Code,
                GestionRolesTiers = tiers.GestionRolesTiers,
                Id = tiers.Id,
                Inutilisable = tiers.Inutilisable,
                Visibilite = tiers.Visibilite
            };

            // Ajout des collections dans les infosTiers
            infosTiersGC.Emails.AddRange(tiers.Emails);
            infosTiersGC.Telephones.AddRange(tiers.Telephones);

            return infosTiersGC;
        }

        /// <summary>
        /// Loads the roles of every third party in one call and assigns them. An empty input never
        /// calls the loader.
        /// </summary>
        public static BusinessResult AssignerAutresRolesDesTiers(Func<IEnumerable<Guid>, BusinessResult<Dictionary<Guid, RolesTiers>>> functionObtenirRoles, IEnumerable<ITiersGC> tiers)
        {
            if(null == tiers)
            {
                throw new ArgumentNullException("tiers");
            }
            var resultat = new BusinessResult();

            if(tiers.IsEmpty())
            {
                return resultat;
            }

            // The same sequence is enumerated again in the loop below, so a lazy sequence is
            // evaluated twice and must yield the same items.
            var resultOperation = functionObtenirRoles(tiers.Select(t => t.Id));

            resultat.Merge(resultOperation);
            // On a loader failure no third party is modified; the merged errors are returned.
            if(!resultat.IsSuccess)
            {
                return resultat;
            }


            foreach(var item in tiers)
            {
                // The dictionary must hold every Id that was asked for; a missing Id throws
                // KeyNotFoundException.
                item.GestionRolesTiers = resultOperation.Value[item.Id];
            }

            return resultat;
        }

        /// <summary>
        /// Alimente les propriétés du <see cref="ITiersGC"/> passé en paramètre avec les propriétés du dépôt renseigné en paramètre.
        /// </summary>
        /// <param name="tiers">L'objet tiers à alimenter.</param>
        /// <param name="depot">Le dépôt à utiliser pour l'alimentation.</param>
        public static void RemplirTiersGCAvecInfosDepot(ITiersGC tiers, Depot depot)
        {
            if(tiers == null)
            {
                throw new ArgumentNullException("tiers");
            }
            Requires.NotNull(depot, "depot");

            // Remplissage tiers
            tiers.Id = depot.Id;
            // The depot's Id and Code become those of the third party.
            tiers.Code = depot.Code;

            // Remplissage email ET remplissage telephone
            if(!string.IsNullOrWhiteSpace(depot.Coordonnees.Email))
            {
                // Only a non-blank depot email is added, as the default email with a new Id. The
                // existing emails are kept, so each call appends one more.
                tiers.Emails.Add(new Email
                {
                    Adresse = depot.Coordonnees.Email,
                    Defaut = true,
                    Id = Guid.NewGuid()
                });
            }
            // Depot.Coordonnees must be non-null, as it is read above without a check.
            tiers.Telephones.AddRange(depot.Telephones);
        }

        /// <summary>
        /// Mettre à jour le type dénomination du tiers.
        /// </summary>
        /// <param name="personnePhysique">La personne physique associée au tiers ou null</param>
        /// <param name="entreprise">L'entreprise associée au tiers ou null.</param>
        /// <returns>Le type dénomination calculé.</returns>
        public static TypeDenomination MettreAjourTypeDenomination(PersonnePhysique personnePhysique, Entreprise entreprise)
        {
            // Cas C.F.G.I.P : Il ne peut jamais y avoir valeur NULL en enregistrement. Mais les règles ne doivent pas bloquer
            if(personnePhysique != null)
            {
                // A natural person takes priority; the company is then ignored, even if it is set.
                return TypeDenomination.PersonnePhysique;
            }

            // Without a natural person the company is required, and its type gives the result.
            Requires.NotNull(entreprise, "entreprise");

            return entreprise.Description.TypeEntreprise;
        }
    }
}
