namespace Lanlavik.GC.Cuverie.Parametres
{
    using Lanlavik.Data;
    using System;

    /// <summary>
    /// <para>Description :</para>
    /// <para>Règles de gestion des barriques</para>
    /// </summary>
    public static class BarriqueRules
    {
        /// <summary>
        /// Controle d'une barrique
        /// </summary>
        /// <param name="barriqueAControler">barrique à controler</param>
        /// <param name="br">resultat de business trap</param>
        public static void Controler(Barrique barriqueAControler, BusinessResult br)
        {   
            // Controles effectués
            //-------------------------------------------------
            // - DateReforme > DateAchat
            // - DateReforme > DateFabrication
            // - NbPassagesVins > = 0
            
            // Controle preliminaire
            ContenantRules.Controler(barriqueAControler, br);

            // Controle des champs Obligatoires
            if (barriqueAControler.ModeleBarriqueId.IsNullOrEmpty())
            {
                br.EntitiesRef[barriqueAControler].PropertiesRef["ModeleBarriqueId"].Violations.Add(
                    Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessViolationLevel.Blocking,
                    Lanlavik.GC.Cuverie.BusinessErrorResCuverie.Contenants.ModeleBarriqueObligatoire);
            }

            // Controle du Nombre Passages Vins doit etre positif
            if ((barriqueAControler.NbPassagesVins.HasValue) && (barriqueAControler.NbPassagesVins.Value < 0))
            {
                br.EntitiesRef[barriqueAControler].PropertiesRef["NbPassagesVins"].Violations.Add(Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursGeneriques.NombreDoitEtrePositif,
                    BusinessViolationLevel.Blocking,
                    Lanlavik.GC.Cuverie.BusinessErrorResCuverie.Contenants.NbPassagesVinsDoitEtrePositif);
            }
         
            // Controle des dates
            // -------------------------------------------------------------------

            // Controle Date Reforme doit etre superieure a Date Achat.
            if (barriqueAControler.DtAchat.HasValue && barriqueAControler.DtAchat.Value > DateTime.MinValue && barriqueAControler.DtReforme.HasValue && barriqueAControler.DtReforme.Value <= barriqueAControler.DtAchat.Value)
            {
                br.AddError(
                    () => barriqueAControler.DtReforme,
                    Lanlavik.GC.Cuverie.BusinessErrorKindsCuverie.Contenants.DateReformeSuperieureDateAchat,
                    Lanlavik.GC.Cuverie.BusinessErrorResCuverie.Contenants.DateReformeDoitEtreSuperieureADateAchat);
            }
                
            // Controle Date Reforme doit etre superieure a Date de Fabrication.
            if (barriqueAControler.DtFabrication.HasValue && barriqueAControler.DtFabrication.Value > DateTime.MinValue && barriqueAControler.DtReforme.HasValue && barriqueAControler.DtReforme.Value <= barriqueAControler.DtFabrication.Value)
            {
                br.AddError(
                    () => barriqueAControler.DtReforme,
                    Lanlavik.GC.Cuverie.BusinessErrorKindsCuverie.Contenants.DateReformeSuperieureDateFabrication,
                    Lanlavik.GC.Cuverie.BusinessErrorResCuverie.Contenants.DateReformeDoitEtreSuperieureADateFabrication);
            }
        }

        /// <summary>
        /// Initialisation d'une barrique
        /// </summary>
        /// <param name="barriqueAInitialiser">barrique à initialiser</param>
        public static void Initialiser(IContenant barriqueAInitialiser)
        {
            ContenantRules.Initialiser(barriqueAInitialiser);
        }

        /// <summary>
        /// Duplication objet Barrique
        /// </summary>
        /// <param name="barriqueADupliquer">Barrique original pour duplication</param>
        /// <returns>Objet cloné</returns>
        public static Barrique DupliquerEntiteBarrique(Barrique barriqueADupliquer)
        {
            // The copy goes into a fresh instance, so changes to the clone do not reach the source
            // through the fields DeepCopy copies.
            Barrique barriqueClone = new Barrique();
            CloneableManager.DeepCopy(barriqueADupliquer, barriqueClone);
            return barriqueClone;
        }
    }
}
