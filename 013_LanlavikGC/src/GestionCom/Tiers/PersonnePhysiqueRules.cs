namespace Lanlavik.GC.GestionCom.Tiers
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.CFGIP.General.Parametres.Tiers;
    using Lanlavik.CFGIP.General.Tiers;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Internal;
    using Lanlavik.GC.GestionCom;

    /// <summary>
    /// Classe contenant des règles liées aux personnes physiques.
    /// </summary>
    public static class PersonnePhysiqueRules
    {
        /// <summary>
        /// Initialise la personne physique passée en paramètre.
        /// </summary>
        /// <param name="personnePhysiqueAInitialiser">Personne physique à initialiser.</param>
        public static void Initialiser(PersonnePhysique personnePhysiqueAInitialiser)
        {
            // Each entity gets its own fresh identifier, except the export record, which reuses
            // the person's identifier so the two stay linked one to one.
            personnePhysiqueAInitialiser.Id = Guid.NewGuid();

            personnePhysiqueAInitialiser.Coordonnees = new Coordonnees { Id = Guid.NewGuid() };
            // This must run after the identifier is assigned above, otherwise the export record
            // would carry the old or empty identifier.
            personnePhysiqueAInitialiser.TiersExport = new TiersExport { Id = personnePhysiqueAInitialiser.Id };
            // The description date is today's date at midnight, not the current time.
            personnePhysiqueAInitialiser.Description = new PersonnePhysiqueDescription() { DateDescription = DateTime.Today };
            personnePhysiqueAInitialiser.Description.Adresse = new Adresse() { Id = Guid.NewGuid() };
            personnePhysiqueAInitialiser.ComptesBancaires = new List<CompteBancaire>();
        }

        /// <summary>
        /// Génère le code d'une personne physique.
        /// </summary>
        /// <param name="personnePhysique">Personne physique dont il faut générer le code.</param>
        /// <param name="nombreCaracteresPrenom">Nombre de caractères du prénom.</param>
        /// <param name="nombreCaracteresNom">Nombre de caractères du nom.</param>
        /// <param name="nombreCaracteresNomSeul">Nombre de caractères du nom quand le prénom est vide.</param>
        /// <param name="listeMotsASupprimer"> Liste des mots à supprimer.</param>
        /// <returns>Le code généré.</returns>
        public static string GenererCodePersonnePhysique(PersonnePhysique personnePhysique, int nombreCaracteresPrenom, int nombreCaracteresNom, int nombreCaracteresNomSeul, List<string> listeMotsASupprimer)
        {
            // The usage name is cleaned with the same word list and allowed characters as the
            // first name, so both parts of the code follow one character set.
            var codePersonnePhysique = StringHelperGc.NettoyerChaineSelonMotsEtCaracteresAutorisesInsensibleDiacritiques(
                personnePhysique.Description.NomUsage,
                listeMotsASupprimer,
                CommonCst.CARACTERES_AUTORISES_CODE_TIERS,
                false,
                true,
                true);

            string codeFinal;
            // A whitespace-only first name counts as absent, so the code falls back to the longer
            // name-only length.
            if (!string.IsNullOrWhiteSpace(personnePhysique.Prenom))
            {
                var prenomProgramme = StringHelperGc.NettoyerChaineSelonMotsEtCaracteresAutorisesInsensibleDiacritiques(
                    personnePhysique.Prenom,
                    listeMotsASupprimer,
                    CommonCst.CARACTERES_AUTORISES_CODE_TIERS,
                    false,
                    true,
                    true);

                // Each part is cut to at most its configured length, and shorter parts are kept
                // whole. Example: name "DUPONT" with 3 characters and first name "Jean" with 2
                // gives "DUPJE".
                codeFinal = codePersonnePhysique.Substring(0, Math.Min(nombreCaracteresNom, codePersonnePhysique.Length))
                                                  + prenomProgramme.Substring(0, Math.Min(nombreCaracteresPrenom, prenomProgramme.Length));
            }
            else
            {
                // If the cleaned name is empty, the code is empty too, because no minimum length
                // is enforced.
                codeFinal = codePersonnePhysique.Substring(0, Math.Min(nombreCaracteresNomSeul, codePersonnePhysique.Length));
            }

            // Upper-casing uses the current culture, so the same name can give different codes
            // under different cultures.
            return codeFinal.ToUpper(System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Concatène les chaines nom et prénom d'une personne physique.
        /// </summary>
        /// <param name="personnePhysique">Personne physique pour laquelle il faut concaténer nom et prénom.</param>
        /// <returns>Le nom et prénom concaténés.</returns>
        public static string NomPrenom(PersonnePhysique personnePhysique)
        {
            // A single space is always inserted, so an empty first name leaves a trailing space.
            string nomPrenom = personnePhysique.Description.NomUsage + " " + personnePhysique.Prenom;
            return nomPrenom;
        }

        /// <summary>
        /// Vérifie que la personne physique est valide.
        /// </summary>
        /// <param name="tiersPersonnePhysique">Elément de type <see cref="ITiersPersonnePhysique"/> dont on veut vérifier la validité.</param>
        /// <returns>Les erreurs liée à la validation.</returns>
        public static BusinessResult Valider(ITiersPersonnePhysique tiersPersonnePhysique)
        {
            BusinessResult bresult = new BusinessResult();

            // Only the usage name is required; the first name is not checked.
            if (string.IsNullOrWhiteSpace(tiersPersonnePhysique.PersonnePhysique.Description.NomUsage))
            {
                bresult.AddError(() => tiersPersonnePhysique.PersonnePhysique.Description.NomUsage, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Tiers.NomObligatoire);
            }

            return bresult;
        }

        /// <summary>
        /// Récupère le nom, titre et prénom d'un tiers.
        /// </summary>
        /// <param name="idTitre"> Identifiant du titre du tiers.</param>
        /// <param name="prenom">Prénom du tiers.</param>
        /// <param name="nom">Nom du tiers.</param>
        /// <param name="titreProvider">IProvider de <see cref="Titre"/>.</param>
        /// <returns>La concaténation du prénom, titre et nom du tiers, ainsi que les éventuelles erreurs rencontrées.</returns>
        public static BusinessResult<string> ObtenirTitrePrenomNom(Guid? idTitre, string prenom, string nom, Func<Titre, BusinessResult<Titre>> titreProvider)
        {
            BusinessResult<string> bresult = new BusinessResult<string> { Value = string.Empty };

            string titreEtPrenom = string.Empty;

            BusinessResult<string> brTitre = ObtenirLibelleTitre(idTitre, titreProvider);
            bresult.Merge(brTitre);
            // A failure while reading the title stops the build and returns an empty value along
            // with the title errors.
            if (!bresult.IsSuccess)
            {
                return bresult;
            }

            if (!string.IsNullOrEmpty(brTitre.Value))
            {
                titreEtPrenom = brTitre.Value + " ";
            }

            // Each part is followed by a space only when it is present, so no double spaces
            // appear. Example: no title, "Jean", "Dupont" gives "Jean Dupont".
            prenom = !string.IsNullOrEmpty(prenom) ? prenom + " " : string.Empty;
            bresult.Value = titreEtPrenom + prenom + nom;

            return bresult;
        }

        /// <summary>
        /// Récupère le libellé du titre d'une personne physique.
        /// </summary>
        /// <param name="idTitre">Identifiant du titre.</param>
        /// <param name="titreProvider">IProvider de <see cref="Titre"/>.</param>
        /// <returns>Le libellé récupéré.</returns>
        private static BusinessResult<string> ObtenirLibelleTitre(Guid? idTitre, Func<Titre, BusinessResult<Titre>> titreProvider)
        {
            BusinessResult<string> result = new BusinessResult<string> { Value = string.Empty };

            // Without a title identifier the provider is never called and the label stays empty.
            if (idTitre.HasValue)
            {
                BusinessResult<Titre> titre = titreProvider(new Titre() { Id = idTitre.Value });
                result.Merge(titre);

                // A missing title with no errors is not treated as a failure and simply gives an
                // empty label.
                if (result.IsSuccess && titre.Value != null)
                {
                    result.Value = titre.Value.Libelle;
                }
            }

            return result;
        }
    }
}
