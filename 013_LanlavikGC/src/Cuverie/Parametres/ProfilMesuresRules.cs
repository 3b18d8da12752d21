using Lanlavik.Data;
using Lanlavik.GC.Common;
using System;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Regles metier de ProfilMesures
    /// </summary>
    public static class ProfilMesuresRules
    {
        /// <summary>
        /// Methode d'initialisation des profils mesures
        /// </summary>
        /// <param name="profilMesuresAInitialiser">Un profil de mesures encore non initialisé </param>
        public static void Initialiser(ProfilMesures profilMesuresAInitialiser)
        {
            // On vérifie que l'objet spécifié n'est pas Null.
            Requires.NotNull(profilMesuresAInitialiser, "profilMesuresAInitialiser");

            // Every subtype initialiser calls this first and then sets its own
            // TypeProfilMesuresId, so the type is assigned after the Id.
            profilMesuresAInitialiser.Id = Guid.NewGuid();
        }

        /// <summary>
        /// Méthode pour controler les valeur d'un objet <see cref="ProfilMesures"/>.
        /// </summary>
        /// <param name="profilMesuresAControler">Le profil mesures à contrôler.</param>
        /// <returns>Un objet result avec les violations de règles éventuelles</returns>
        public static BusinessResult Controler(ProfilMesures profilMesuresAControler)
        {
            Requires.NotNull(profilMesuresAControler, "profilMesuresAControler");
            // A new result is built on every call, unlike the other Controler methods here, which
            // add to a result passed in by the caller.
            var br = new BusinessResult();

            // Le libellé est obligatoire
            if (StringHelperGc.IsNullOrEmptyWithTrim(profilMesuresAControler.Libelle))
            {
                br.EntitiesRef[profilMesuresAControler].PropertiesRef["Libelle"].Violations.Add(
                    Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire,
                    BusinessViolationLevel.Error,
                    BusinessErrorResCuverie.ErreursCommunesCV.LibelleObligatoire);
            }

            // Returned even when empty; an empty result means the label is present.
            return br;
        }

        /// <summary>
        /// Permet de faire une copie du profil de mesures.
        /// </summary>
        /// <param name="profilMesuresADupliquer">Profil de mesure à dupliquer.</param>
        /// <returns>Retourne une nouvelle instance de <see cref="ProfilMesures"/> qui est une copie du profil de mesures d'entré.</returns>
        public static ProfilMesures DupliquerEntiteProfilMesures(ProfilMesures profilMesuresADupliquer)
        {
            var copieProfilMesures = new ProfilMesures();
            // The copy keeps the source values as DeepCopy copies them, Id included, so a caller
            // that needs a distinct entity must reassign it.
            CloneableManager.DeepCopy(profilMesuresADupliquer, copieProfilMesures);
            return copieProfilMesures;
        }
    }
}
