using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.CuverieCst;
using Lanlavik.GC.GestionCom.Parametres.Import;
using Lanlavik.GC.Common.Import;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    /// <summary>
    /// Classe permettant l'import des conditionnements
    /// </summary>
    public static class ImportConditionnementRules
    {
        /// <summary>
        /// Méthode qui permet de créer une entité conditionnement importée à partir d'une ligne à importer
        /// </summary>
        /// <param name="ligneAImporter">Ligne à importer</param>
        ///<param name="codesConditionnementImportes">Liste des codes des conditionnement importées déjà traitées</param>
        /// <returns>Retourne un résultat métier qui contient ou pas l'entité à importer et un message d'erreur éventuellement</returns>
        public static BusinessResult<ConditionnementImporte> CreerEntiteConditionnementImporte(string[] ligneAImporter, List<string> codesConditionnementImportes, List<string> codesEnBase)
        { // On créé un résultat métier qui contiendra l'entité à retourner ou des erreurs
            // Same flow as the barrel import, but here any violation, even a warning, withholds
            // the entity.
            BusinessResult<ConditionnementImporte> result = new BusinessResult<ConditionnementImporte>();

            // On effectue une vérification du nombre de propriété à importer
            BusinessResult<string[]> nbProprietesVerifiees = ImportEntitesRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportLotBouteilles);
            result.Merge(nbProprietesVerifiees);

            if (!nbProprietesVerifiees.IsSuccess)
                return result;

            // On Vérifie le respect des propriétés et on récupère si c'est réussi une instance de l'entité à l'intérieur
            BusinessResult<ConditionnementImporte> verificationProprietes = VerifierProprietesConditionnementImporte(nbProprietesVerifiees.Value, codesConditionnementImportes, codesEnBase);
            result.Merge(verificationProprietes);

            // On récupère l'entité vérifiée si le résultat est un succès
            if (result.IsSuccess)
            {
                result.Value = verificationProprietes.Value;
            }

            return result;
        }

        /// <summary>
        /// Méthode qui permet de construire une entité conditionnement importée à partir du tableau contenant les informations
        /// </summary>
        /// <param name="champs">Un tableau de String qui contient les informations du fichier CSV à importer</param>
        private static BusinessResult<ConditionnementImporte> VerifierProprietesConditionnementImporte(string[] champs, List<string> centilisationsImportees, List<string> codesEnBase)
        {
            BusinessResult<ConditionnementImporte> result = new BusinessResult<ConditionnementImporte>();

            ConditionnementImporte conditionnementImporte = new ConditionnementImporte();

            #region Propriétés

            decimal volume;
            // The comma is swapped for a point only for this numeric check; the raw text with its
            // comma is what is matched below, so "0.75" passes here but fails the lookup.
            if (decimal.TryParse(champs[1].Replace(',', '.'), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out volume))//IW76 correction erreur nombre de décimal
            {
                // Stored before the conversion so the duplicate test below can use the raw text if
                // the lookup fails.
                conditionnementImporte.VolumeEnL = champs[1];
                BusinessResult<ConditionnementImporte> result3 = ConversionVolumeEnLitre(conditionnementImporte.VolumeEnL);
                result.Merge(result3);

                if (result3.IsSuccess)
                {
                    // Replaces the whole object with the one built from the table, which already
                    // carries VolumeEnL.
                    conditionnementImporte = result3.Value;
                }
            }
            else
            {
                result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, (ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.VolumeConditionnement")), champs[1]);
            }

            // On vérifie que son code n'a pas été rencontré dans les précédents conditionnements importés
            if (!result.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte))
            {
                // Duplicates are found by comparing the raw volume text with the volumes already
                // imported; the message reports the derived code.
                if (centilisationsImportees.Exists(x => string.Equals(x, conditionnementImporte.VolumeEnL, System.StringComparison.OrdinalIgnoreCase)))
                {
                    // A repeated volume is only a warning, not a rejection as for barrels and
                    // grape varieties.
                    result.AddWarning(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple, BusinessErrorResCommon.ErreursImport.CodeIdentiqueMultiple, conditionnementImporte.Code);
                }

                // A code already in the database is also only a warning.
                if (codesEnBase.Exists(x => string.Equals(x, conditionnementImporte.Code, System.StringComparison.OrdinalIgnoreCase)))
                {
                    result.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante, BusinessErrorResCommon.ErreursImport.CodeConditionnementDejaExistant, conditionnementImporte.Code);
                }
            }

            #endregion Propriétés

            // Any violation, warnings included, withholds the entity and adds the line error.
            if (!result.HasViolations())
                result.Value = conditionnementImporte;
            else
            { // On ajoute un message d'erreur classique pour informer l'utilisateur de l'erreur avec le numéro de ligne
                result.AddError(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur);
            }

            return result;
        }

        /// <summary>
        ///  Méthode qui permet de re-générer l'objet conditionnement à partir de l'objet désérialisé et retourne un objet conditionnement recomposé 
        /// </summary>
        /// <param name="centilisation">Centilisation saisie par l'utilisateur</param>
        /// <returns> Objet de type conditinnement importé</returns>
        public static BusinessResult<ConditionnementImporte> ConversionVolumeEnLitre(string centilisation)
        {
            BusinessResult<ConditionnementImporte> result = new BusinessResult<ConditionnementImporte>();
            ConditionnementImporte conditionnement = new ConditionnementImporte() { VolumeEnL = centilisation };

            // Sizes from 2,25 L upward are marked EstBib; all sizes are marked Loge.
            switch (centilisation)
            {
                case "0,10":
                    conditionnement = new ConditionnementImporte() { Code = "10CL", LibCourt = "10 CL", Loge = true, EstBib = false, Volume = 0.1m };
                    break;
                case "0,125":
                    conditionnement = new ConditionnementImporte() { Code = "125ML", LibCourt = "12,5 CL", Loge = true, EstBib = false, Volume = 0.125m };
                    break;
                case "0,187":
                    conditionnement = new ConditionnementImporte() { Code = "187ML", LibCourt = "18,7 CL", Loge = true, EstBib = false, Volume = 0.187m };
                    break;
                case "0,20":
                    conditionnement = new ConditionnementImporte() { Code = "20CL", LibCourt = "20 CL", Loge = true, EstBib = false, Volume = 0.2m };
                    break;
                case "0,25":
                    conditionnement = new ConditionnementImporte() { Code = "25CL", LibCourt = "25 CL", Loge = true, EstBib = false, Volume = 0.25m };
                    break;
                case "0,35":
                    conditionnement = new ConditionnementImporte() { Code = "35CL", LibCourt = "35 CL", Loge = true, EstBib = false, Volume = 0.35m };
                    break;
                case "0,375":
                    conditionnement = new ConditionnementImporte() { Code = "375ML", LibCourt = "37,5 CL", Loge = true, EstBib = false, Volume = 0.375m };
                    break;
                case "0,50":
                    conditionnement = new ConditionnementImporte() { Code = "50CL", LibCourt = "50 CL", Loge = true, EstBib = false, Volume = 0.5m };
                    break;
                case "0,62":
                    conditionnement = new ConditionnementImporte() { Code = "62CL", LibCourt = "62 CL", Loge = true, EstBib = false, Volume = 0.62m };
                    break;
                case "0,70":
                    conditionnement = new ConditionnementImporte() { Code = "70CL", LibCourt = "70 CL", Loge = true, EstBib = false, Volume = 0.7m };
                    break;
                case "0,75":
                    conditionnement = new ConditionnementImporte() { Code = "75CL", LibCourt = "75 CL", Loge = true, EstBib = false, Volume = 0.75m };
                    break;
                case "1,00":
                    conditionnement = new ConditionnementImporte() { Code = "1L", LibCourt = "1 L", Loge = true, EstBib = false, Volume = 1m };
                    break;
                case "1,50":
                    conditionnement = new ConditionnementImporte() { Code = "1L5", LibCourt = "1,5 L", Loge = true, EstBib = false, Volume = 1.5m };
                    break;
                case "1,75":
                    conditionnement = new ConditionnementImporte() { Code = "1L75", LibCourt = "1,75 L", Loge = true, EstBib = false, Volume = 1.75m };
                    break;
                case "2,00":
                    conditionnement = new ConditionnementImporte() { Code = "2L", LibCourt = "2 L", Loge = true, EstBib = false, Volume = 2m };
                    break;
                case "2,25":
                    conditionnement = new ConditionnementImporte() { Code = "BI225", LibCourt = "2,25 L", Loge = true, EstBib = true, Volume = 2.25m };
                    break;
                case "3,00":
                    conditionnement = new ConditionnementImporte() { Code = "BI3L", LibCourt = "3 L", Loge = true, EstBib = true, Volume = 3m };
                    break;
                case "4,00":
                    conditionnement = new ConditionnementImporte() { Code = "BI4L", LibCourt = "4 L", Loge = true, EstBib = true, Volume = 4m };
                    break;
                case "5,00":
                    conditionnement = new ConditionnementImporte() { Code = "BI5L", LibCourt = "5 L", Loge = true, EstBib = true, Volume = 5m };
                    break;
                case "8,00":
                    conditionnement = new ConditionnementImporte() { Code = "BI8L", LibCourt = "8 L", Loge = true, EstBib = true, Volume = 8m };
                    break;
                case "10,00":
                    conditionnement = new ConditionnementImporte() { Code = "BI10L", LibCourt = "10 L", Loge = true, EstBib = true, Volume = 10m };
                    break;
                default:
                    // An unknown volume is a mandatory-field error, so the caller refuses the
                    // line.
                    result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, (ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.VolumeConditionnement")), centilisation);
                    break;
            }

            if (!result.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte))
            {
                // Resets the raw text, since the objects built in the table do not set VolumeEnL.
                conditionnement.VolumeEnL = centilisation;

                result.Value = conditionnement;
            }
            return result;
        }
    }
}
