namespace Lanlavik.GC.GestionCom.Tiers
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using ResxGc = Lanlavik.GC.GestionCom.BusinessErrorResGestionCom;
    using ErroursGc = Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom;
    using ResxGcCommon = Lanlavik.GC.Common.BusinessErrorResCommon;
    using ErroursGcCommon = Lanlavik.GC.Common.BusinessErrorKindsCommon;
    using Lanlavik.GC.Common;

    /// <summary>
    /// Classe contenant les règles applicatives liées aux paramètres généraux des tiers.
    /// </summary>
    public static class ParamGenTiersRules
    {
        /// <summary>
        /// Initialise les donnée par défaut de <see cref="ParamGenTiers"/>.
        /// </summary>
        /// <param name="paramGenTierAInitialiser"> L'entité à initialiser.</param>
        public static void Initialiser(ParamGenTiers paramGenTierAInitialiser)
        {
            // The defaults of 3 name characters and 2 first-name characters give a code length of
            // 5, which must stay within the limit checked in
            // ControllerNbDeCaracteresCodificationAuto.
            paramGenTierAInitialiser.NbCaracteresNom = 3;
            paramGenTierAInitialiser.NbCaracteresPrenom = 2;
            paramGenTierAInitialiser.TypeCodification = TypeCodificationTiersEnum.Auto;
            paramGenTierAInitialiser.ModeCalculStat = ModeCalculStatClientEnum.CalculesAPartirCAHT;
        }

        /// <summary>
        /// Contrôle que le nombre total de caractères de la codification automatique ne dépasse pas la taille autorisée.
        /// </summary>
        /// <param name="paramGenTierAVerifier">Objet contenant les paramètres généraux des tiers.</param>
        /// <returns>Un <see cref="BusinessResult"/> contenant d'éventuelles violations.</returns>
        private static BusinessResult ControllerNbDeCaracteresCodificationAuto(ParamGenTiers paramGenTierAVerifier)
        {
            BusinessResult brNbCaracteres = new BusinessResult();

            // Only the sum of the name and first-name lengths is checked; the name-only length is
            // not part of this check.
            if (paramGenTierAVerifier.NbCaracteresNom + paramGenTierAVerifier.NbCaracteresPrenom > CommonCst.TailleDonnees.CODE_CODIFICATION_AUTO_TAILLE)
            {
                brNbCaracteres.AddError(() => paramGenTierAVerifier, ErroursGc.CodificationTiers.CodeTropLong, ResxGc.CodificationTiers.CodeTropLong);
            }

            return brNbCaracteres;
        }

        /// <summary>
        /// Vérifie que les paramètres généraux des tiers sont cohérent.
        /// </summary>
        /// <param name="paramGenTierAVerifier">Objet contenant les paramètres généraux des tiers.</param>
        /// <returns>Un <see cref="BusinessResult"/> contenant d'éventuelles violations.</returns>
        public static BusinessResult Valider(ParamGenTiers paramGenTierAVerifier)
        {
            return ControllerNbDeCaracteresCodificationAuto(paramGenTierAVerifier);
        }

        /// <summary>
        /// Contrôle la validité d'un mot à supprimer pour la codification automatique d'un tiers.
        /// </summary>
        /// <param name="motASupprimer">Le mot à supprimer.</param>
        /// <param name="listeMotASupprimer">La liste des mots à supprimer.</param>
        /// <returns>Un <see cref="BusinessResult"/> contenant d'éventuelles violations.</returns>
        public static BusinessResult ValiderCodification(MotASupprimerCodification motASupprimer, List<MotASupprimerCodification> listeMotASupprimer)
        {
            // The duplicate check runs first, and the required and length checks only run when no
            // duplicate is found, so at most one kind of error is reported at a time.
            BusinessResult brValidationMotCodif = ControlerSiLibelleDejaUtilisesMotASupprimer(motASupprimer, listeMotASupprimer);

            if (brValidationMotCodif.IsSuccess)
            {
                // An empty label can still pass the duplicate check only if no other entry is also
                // empty after trimming.
                if (string.IsNullOrWhiteSpace(motASupprimer.Libelle))
                {
                    brValidationMotCodif.AddError(() => motASupprimer.Libelle, ErroursGc.CodificationTiers.LibelleObligatoire, ResxGc.CodificationTiers.LibelleObligatoire);
                }

                if (brValidationMotCodif.IsSuccess)
                {
                    // The length check measures the untrimmed label, while the duplicate check
                    // compares trimmed labels.
                    brValidationMotCodif.Merge(ControlerTailleChampsMotASupprimer(motASupprimer));
                }
            }

            return brValidationMotCodif;
        }

        /// <summary>
        /// Contrôle si le libellé d'un mot à supprimer a déjà été utilisé.
        /// </summary>
        /// <param name="motAVerifier">Le mot à supprimer à vérifier.</param>
        /// <param name="listeMotExistante">La liste des mots à supprimer existants.</param>
        /// <returns>Un <see cref="BusinessResult"/> contenant d'éventuelles violations.</returns>
        private static BusinessResult ControlerSiLibelleDejaUtilisesMotASupprimer(MotASupprimerCodification motAVerifier, List<MotASupprimerCodification> listeMotExistante)
        {
            BusinessResult brMotDejaUtilise = new BusinessResult();

            foreach (MotASupprimerCodification motExistant in listeMotExistante)
            {
                // The entry being checked is skipped by identifier, so editing a word without
                // changing it is not flagged as a duplicate of itself. Labels are compared trimmed
                // and case-insensitively.
                if (motAVerifier.Libelle != null &&
                    !GuidHelper.IsEqual(motAVerifier.Id, motExistant.Id) &&
                    string.Compare(motAVerifier.Libelle.Trim(), motExistant.Libelle.Trim(), StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // Each matching entry adds its own error, so several duplicates produce
                    // several errors.
                    brMotDejaUtilise.AddError(() => motAVerifier.Libelle, ErroursGc.CodificationTiers.LibelleDejaUtilise, ResxGc.CodificationTiers.LibelleDejaUtilise);
                }
            }

            return brMotDejaUtilise;
        }

        /// <summary>
        /// Contrôle la taille des champs d'un mot à supprimer pour la codification automatique d'un tiers.
        /// </summary>
        /// <param name="motAVerifier">Le mot à supprimer.</param>
        /// <returns>Un <see cref="BusinessResult"/> contenant d'éventuelles violations.</returns>
        private static BusinessResult ControlerTailleChampsMotASupprimer(MotASupprimerCodification motAVerifier)
        {
            BusinessResult brTailleChampsMotCodif = new BusinessResult();

            if (motAVerifier.Libelle.Length > CommonCst.TailleDonnees.LIBELLE_MOTASUPPRIMER_CODIFICATION_AUTO)
            {
                // This reuses the error kind and message of the title code length, not one
                // specific to the codification word.
                brTailleChampsMotCodif.AddError<string>(
                    () => motAVerifier.Libelle,
                    ErroursGc.TitresTiers.CodeTropLong,
                    ResxGc.TitresTiers.CodeTropLong);
            }

            return brTailleChampsMotCodif;
        }

        /// <summary>
        /// Initialise les données de <see cref="TiersZoneLibre"/>.
        /// </summary>
        /// <param name="listeActuelle">Liste actuelle de zones libres.</param>
        /// <param name="nouvelleZoneLibre">Nouvelle zone libre.</param>
        /// <param name="typeZoneLibre"> Type de zone libre.</param>
        public static void InitialiserZoneLibre(List<TiersZoneLibre> listeActuelle, TiersZoneLibre nouvelleZoneLibre, TypeZoneLibreTiersEnum typeZoneLibre)
        {
            // Only an order of zero or below is replaced; a positive order that is already set is
            // kept even if another zone uses it.
            if (nouvelleZoneLibre.Ordre <= 0)
            {
                int indexOrdre = 1;
                // The loop takes the smallest unused order starting from 1, filling gaps. Example:
                // existing orders 1, 2 and 4 give 3.
                while (nouvelleZoneLibre.Ordre <= 0)
                {
                    if (listeActuelle.Find(x => x.Ordre == indexOrdre) != null)
                    {
                        indexOrdre++;
                    }
                    else
                    {
                        nouvelleZoneLibre.Ordre = indexOrdre;
                    }
                }
            }

            nouvelleZoneLibre.TypeZoneLibre = typeZoneLibre;
        }

        /// <summary>
        /// Valide les informations d'une zone libre d'un tiers.
        /// </summary>
        /// <param name="zoneLibreAVerifier">Zone libre à vérifier.</param>
        /// <param name="listeZonesLibres"> Liste des zone libre pour vérifier le libellé.</param>
        /// <returns>Un <see cref="BusinessResult"/> contenant d'éventuelles violations.</returns>
        public static BusinessResult ValiderZonesLibres(TiersZoneLibre zoneLibreAVerifier, List<TiersZoneLibre> listeZonesLibres)
        {
            // The duplicate check runs before the required check, so a blank label is compared
            // against the others first.
            BusinessResult brValiderZoneLibre = ControlerSiLibelleDejaUtilisesZoneLibre(zoneLibreAVerifier, listeZonesLibres);

            if (brValiderZoneLibre.IsSuccess)
            {
                brValiderZoneLibre.Merge(ValiderUnLibelleZoneLibre(zoneLibreAVerifier));
            }

            return brValiderZoneLibre;
        }

        /// <summary>
        /// Valide le libellé d'une zone libre d'un tiers.
        /// </summary>
        /// <param name="zoneLibreAVerifier">Zone libre à vérifier.</param>
        /// <returns>Un <see cref="BusinessResult"/> contenant d'éventuelles violations.</returns>
        public static BusinessResult ValiderUnLibelleZoneLibre(TiersZoneLibre zoneLibreAVerifier)
        {
            BusinessResult brZoneLibre = new BusinessResult();

            if (string.IsNullOrWhiteSpace(zoneLibreAVerifier.Libelle))
            {
                brZoneLibre.AddError(() => zoneLibreAVerifier.Libelle, ErroursGc.ZonesLibresTiers.LibelleObligatoire, ResxGc.ZonesLibresTiers.LibelleObligatoire);
            }

            if (brZoneLibre.IsSuccess)
            {
                brZoneLibre.Merge(ControlerTailleChampsZoneLibre(zoneLibreAVerifier));
            }

            return brZoneLibre;
        }

        /// <summary>
        /// Contrôle la taille des champs d'une zone libre d'un tiers.
        /// </summary>
        /// <param name="zoneLibreAVerifier">Zone libre d'un tiers à vérifier.</param>
        /// <returns>Un <see cref="BusinessResult"/> contenant d'éventuelles violations.</returns>
        private static BusinessResult ControlerTailleChampsZoneLibre(TiersZoneLibre zoneLibreAVerifier)
        {
            BusinessResult brTailleChampsZoneLibre = new BusinessResult();

            // The label length is checked untrimmed.
            if (zoneLibreAVerifier.Libelle.Length > CommonCst.TailleDonnees.LIBELLE_ZONESLIBRES_LISTE_TIERS_TAILLE)
            {
                brTailleChampsZoneLibre.AddError<string>(
                    () => zoneLibreAVerifier.Libelle,
                    ErroursGc.ZonesLibresTiers.LibelleTropLong,
                    ResxGc.ZonesLibresTiers.LibelleTropLong);
            }

            return brTailleChampsZoneLibre;
        }

        /// <summary>
        /// Contrôle si le libellé de la zone libre d'un tiers a déjà été utilisé.
        /// </summary>
        /// <param name="zoneLibreAVerifier">Zone libre d'un tiers à vérifier.</param>
        /// <param name="listeZonesLibres">Liste des zones libre d'un tiers pour contrôle.</param>
        /// <returns>Un <see cref="BusinessResult"/> contenant d'éventuelles violations.</returns>
        private static BusinessResult ControlerSiLibelleDejaUtilisesZoneLibre(TiersZoneLibre zoneLibreAVerifier, List<TiersZoneLibre> listeZonesLibres)
        {
            BusinessResult brZoneLibreDejaUtilisee = new BusinessResult();

            foreach (TiersZoneLibre zoneLibre in listeZonesLibres)
            {
                // The zone is skipped by its own identifier, and the other labels are compared
                // trimmed and case-insensitively.
                if (zoneLibreAVerifier.Libelle != null &&
                    !GuidHelper.IsEqual(zoneLibreAVerifier.Id, zoneLibre.Id) &&
                    string.Compare(zoneLibreAVerifier.Libelle.Trim(), zoneLibre.Libelle.Trim(), StringComparison.OrdinalIgnoreCase) == 0)
                {
                    brZoneLibreDejaUtilisee.AddError(() => zoneLibreAVerifier.Libelle, ErroursGc.ZonesLibresTiers.LibelleDejaUtilise, ResxGc.ZonesLibresTiers.LibelleDejaUtilise);
                }
            }

            return brZoneLibreDejaUtilisee;
        }

        /// <summary>
        /// Convertit une liste de <see cref="MotASupprimerCodification"/> en liste de libellé de mot à supprimer.
        /// </summary>
        /// <param name="listeMotsASupprimer">La liste de mots à supprimer.</param>
        /// <returns>La liste de libellé de mot à supprimer.</returns>
        public static List<string> ListeMotASupprimerVersListeLibellesMotsASupprimer(List<MotASupprimerCodification> listeMotsASupprimer)
        {
            List<string> result = new List<string>();
            // Labels are copied as they are, untrimmed and including duplicates; a null list
            // throws.
            foreach (MotASupprimerCodification motASupprimerCodif in listeMotsASupprimer)
            {
                result.Add(motASupprimerCodif.Libelle);
            }

            return result;
        }

        /// <summary>
        /// Donne le nombre maximal que de zones libres en fonction du type.
        /// </summary>
        /// <param name="typeZoneLibre">Type de zone libre.</param>
        /// <returns>Le nombre maximal de zone libre pour le type donné en paramètre.</returns>
        public static int DonnerNbMaxZoneLibre(TypeZoneLibreTiersEnum typeZoneLibre)
        {
            switch (typeZoneLibre)
            {
                // A custom zone allows no entries, and any type not listed here also gives 0.
                case TypeZoneLibreTiersEnum.Personnalisable:
                    return 0;
                case TypeZoneLibreTiersEnum.Alpha:
                    return 6;
                case TypeZoneLibreTiersEnum.Liste:
                    return 4;
                case TypeZoneLibreTiersEnum.Num:
                    return 4;
                case TypeZoneLibreTiersEnum.Date:
                    return 2;
                default:
                    return 0;
            }
        }
    }
}
