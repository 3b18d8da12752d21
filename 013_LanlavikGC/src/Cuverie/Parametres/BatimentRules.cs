namespace Lanlavik.GC.Cuverie.Parametres
{
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// <para>Description :</para>
    /// <para>Règles de gestion du batiment</para>
    /// </summary>
    public static class BatimentRules
    {
        /// <summary>
        /// Initiale les valeurs par defaut du batiment
        /// </summary>
        /// <param name="batimentAInitialiser">batiment à Initiale</param>
        public static void Initialiser(Batiment batimentAInitialiser)
        {
            // Identifiant Technique
            batimentAInitialiser.Id = Guid.NewGuid();           
        }

        /// <summary>
        /// Controle le batiment
        /// </summary>
        /// <param name="batimentAControler">Batiment à controler</param>
        /// <param name="br">Resultat de BT</param>
        public static void Controler(Batiment batimentAControler, BusinessResult br)
        {   
            // Code Batiment Obligatoire
            if (batimentAControler.Code.IsNullOrEmptyWithTrim())
            {
                br.EntitiesRef[batimentAControler].PropertiesRef["Code"].Violations.Add(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Blocking, BusinessErrorResCuverie.ErreursCommunesCV.CodeObligatoire);
            }

            // Nom Batiment Obligatoire
            if (batimentAControler.Nom.IsNullOrEmptyWithTrim())
            {
                br.EntitiesRef[batimentAControler].PropertiesRef["Nom"].Violations.Add(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Blocking, BusinessErrorResCuverie.ErreursCommunesCV.NomObligatoire);
            }

            // Lieu Obligatoire
            if (batimentAControler.LieuId.IsNullOrEmpty())
            {
                br.EntitiesRef[batimentAControler].PropertiesRef["LieuId"].Violations.Add(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessViolationLevel.Blocking, BusinessErrorResCuverie.ErreursCommunesCV.LieuObligatoire);
            }
           
            // Date Premiere Utilisation superieure à Date Reforme
            if (batimentAControler.DtPremUti.HasValue)
            {
                if (batimentAControler.DtReforme.HasValue)
                {
                    // The reform date must be strictly after the first-use date. The check runs
                    // only when both dates are set.
                    if (batimentAControler.DtReforme <= batimentAControler.DtPremUti)
                    {
                        br.EntitiesRef[batimentAControler].PropertiesRef["DtReforme"].Violations.Add(Lanlavik.GC.Cuverie.BusinessErrorKindsCuverie.Batiments.DateReformeSuperieureDatePremUti,
                                BusinessViolationLevel.Blocking,
                                BusinessErrorResCuverie.ErreursCommunesCV.DateReformeDoitEtreSuperieureADatePremUti);
                    }
                }
            }
        }

        /// <summary>
        /// Controle que le code ne soit pas deja utilisé
        /// </summary>
        /// <param name="batimentAControler">Batiment à controler</param>
        /// <param name="listeBatiments">Liste des batiments</param>
        /// <param name="br">Business trap</param>
        public static void ControlerUniciteCode(Batiment batimentAControler, IEnumerable<Batiment> listeBatiments, BusinessResult br)
        {
            // The list is expected to exclude the building being checked, or it would match
            // itself. Codes are compared case-insensitively in the current culture, against the
            // trimmed code. A list entry with a null Code throws.
            foreach (Batiment batiment in listeBatiments)
            {
                if (batiment.Code.Equals(batimentAControler.Code.Trim(), StringComparison.CurrentCultureIgnoreCase))
                {
                    br.EntitiesRef[batimentAControler].PropertiesRef["Code"].Violations.Add(
                        BusinessErrorKindsCommon.ErreursCommunes.CodeExisteDeja,
                        BusinessViolationLevel.Blocking,
                        BusinessErrorResCuverie.ErreursCommunesCV.CodeExisteDeja,
                        batimentAControler.Code);
                    // Only one duplicate violation is added, however many buildings share the
                    // code.
                    return;
                }
            }
        }

        /// <summary>
        /// Controle que le nom ne soit pas deja utilisé
        /// </summary>
        /// <param name="batimentAControler">Batiment à controler</param>
        /// <param name="listeBatiments">Liste des batiments</param>
        /// <param name="br">Business trap</param>
        public static void ControlerUniciteNom(Batiment batimentAControler, IEnumerable<Batiment> listeBatiments, BusinessResult br)
        {
            // The same rules as the code check apply: the building itself is excluded by the
            // caller, the trimmed name is compared case-insensitively, a null Nom in the list
            // throws, and only one violation is added.
            foreach (Batiment batiment in listeBatiments)
            {
                if (batiment.Nom.Equals(batimentAControler.Nom.Trim(), StringComparison.CurrentCultureIgnoreCase))
                {
                    br.EntitiesRef[batimentAControler].PropertiesRef["Nom"].Violations.Add(
                        BusinessErrorKindsCommon.ErreursCommunes.NomExisteDeja,
                        BusinessViolationLevel.Blocking,
                        BusinessErrorResCuverie.ErreursCommunesCV.NomExisteDeja,
                        batimentAControler.Nom);
                    return;
                }
            }
        }
    }
}
