using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres.Import;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Cuverie.CuverieCst;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    /// <summary>
    /// Classe permettant l'import des cépages
    /// </summary>
    public static class ImportCepagesRules
    {
        /// <summary>
        /// Méthode qui permet de créer une entité cépage importée à partir d'une ligne à importer
        /// </summary>
        /// <param name="ligneAImporter">Ligne à importer</param>
        /// <param name="codeCepagesImporte">Liste des codes des Cépages importées déjà traitées</param>
        /// <returns>Retourne un résultat métier qui contient ou pas l'entité à importer et un message d'erreur éventuellement</returns>
        public static BusinessResult<CepageImporte> CreerEntiteCepageImporte(string[] ligneAImporter, List<string> codeCepagesImporte)
        { // On créé un résultat métier qui contiendra l'entité à retourner ou des erreurs
            // Same flow as the barrel import: only a bad mandatory field or a duplicate code
            // rejects the line.
            BusinessResult<CepageImporte> result = new BusinessResult<CepageImporte>();

            // On effectue une vérification du nombre de propriété à importer
            BusinessResult<string[]> nbProprietesVerifiees = ImportEntitesRules.VerifierLigne(ligneAImporter, CuverieCst.NbreProprietesImport.ImportCepage);
            result.Merge(nbProprietesVerifiees);

            if (!nbProprietesVerifiees.IsSuccess)
                return result;

            // On Vérifie le respect des propriétés et on récupère si c'est réussi une instance de l'entité à l'intérieur
            BusinessResult<CepageImporte> ResultVerificationProprietes = VerifierProprietesCepageImporte(nbProprietesVerifiees.Value,codeCepagesImporte);
            result.Merge(ResultVerificationProprietes);

            if (ResultVerificationProprietes.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte) || ResultVerificationProprietes.HasViolations(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple))
            { // On ajoute un message d'erreur classique pour informer l'utilisateur de l'erreur avec le numéro de ligne
                result.AddError(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur);
            }
            else
                result.Value = ResultVerificationProprietes.Value; 

            return result;
        }
    
        /// <summary>
        /// Méthode qui permet de construire une entité cépage importée à partir du tableau contenant les informations
        /// </summary>
        /// <param name="champs">Un tableau de String qui contient les informations du fichier CSV à importer</param>
        private static BusinessResult<CepageImporte> VerifierProprietesCepageImporte(string[] champs, List<string> codesCepagesImporte)
        {
            BusinessResult<CepageImporte> result = new BusinessResult<CepageImporte>();

            CepageImporte cepageImporte = new CepageImporte();

            #region Propriétés

            BusinessResult<string> resultatCode = ImportEntitesRules.VerifierProprieteCode(champs[0],TailleDonnees.CODE_INTERNE_CV_TAILLE); //code
            cepageImporte.Code = resultatCode.Value;

            // On vérifie que son code n'a pas été rencontré dans les précédents cépages importés
            if (!resultatCode.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte) && codesCepagesImporte.Exists(x => string.Equals(x, cepageImporte.Code, System.StringComparison.OrdinalIgnoreCase)))
            {
                // A duplicate returns at once, leaving the label and grape type unchecked.
                result.AddError(BusinessErrorKindsCommon.ErreursImport.CodeIdentiqueMultiple, BusinessErrorResCommon.ErreursImport.CodeIdentiqueMultiple, cepageImporte.Code);
                return result;
            }
            
            result.Merge(resultatCode);

            // On vérifie et on caste le commentaire/libellé
            if (StringHelperGc.IsNullOrEmptyWithTrim(champs[1]))
            {
                // A blank label falls back to the code text as given, untrimmed.
                cepageImporte.Libelle =  champs[0];
            }
            else
            {
                cepageImporte.Libelle = champs[1];
                // Labels over 90 characters are a mandatory-field error and reject the line.
                if(cepageImporte.Libelle.Length > 90)
                {
                    result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, (ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Libelle")), champs[1]);
                }
            };

            // on vérifie et caste le type de raisin
            if (StringHelperGc.IsNullOrEmptyWithTrim(champs[2]))
            {
                // A blank grape type defaults to TypeRaisin.SPDTS.
                cepageImporte.TypeRaisinId = TypeRaisin.SPDTS;  //type Raisin
            }
            else
            {

                string typeRaisin = champs[2];
                // Longer input is cut to the code length before matching, so extra trailing
                // characters are ignored; for example, with a length of 2, "ABC" is matched as
                // "AB".
                if (champs[2].Length > TailleDonnees.CODE_TYPE_RAISIN)
                {
                    typeRaisin = champs[2].Substring(0, TailleDonnees.CODE_TYPE_RAISIN);
                }

                
                foreach (object typeRaisinPotentiel in ConstanteHelper.DonnerListeConstantes(typeof(TypeRaisin)))
                {

                    // Object.Equals matches only when the constant is a string with the same exact
                    // case.
                    if (Object.Equals(typeRaisin, typeRaisinPotentiel))
                    {
                        cepageImporte.TypeRaisinId = (typeRaisinPotentiel).ToString();
                    }
                }


                // No matching constant leaves the id null, which is a mandatory-field error.
                if (cepageImporte.TypeRaisinId == null)
                {
                    result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, (ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.TypeRaisin")), champs[2]);
                }
            }
            #endregion Propriétés

            result.Value = cepageImporte;
            return result;
        }     
    }
}
