using Lanlavik.Data;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Parametres.DAL;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Service for tank curve profiles; the label must be unique among profiles.
    /// </summary>
    public class ProfilCourbesService : Lanlavik.ServiceModel.ServiceBase, IProfilCourbesService
    {
        /// <summary>
        /// Charge la liste des profils de courbes
        /// </summary>
        public System.Collections.Generic.List<ProfilCourbes> ChargerProfilsCourbes(out BusinessResult br)
        {
            br = new BusinessResult();

            return ProfilCourbesDAL.ChargerProfilsCourbes(br);
        }

        /// <summary>
        /// Sauvegarde un profil de cuve
        /// </summary>
        /// <param name="profilCourbes">Le profil à sauvegarder</param>
        /// <param name="br">Le result de la sauvegarde</param>
        private void SauverProfilCourbes(ProfilCourbes profilCourbes, out BusinessResult br)
        {
            br = new BusinessResult();

            // Sauvegarde de la courbe
            Controler(profilCourbes, br);

            if (!br.IsSuccess)
            {
                return;
            }

            // The update reports whether the profile existed; false means it is new and is
            // inserted below.
            bool existeEnBase = ProfilCourbesDAL.ModifierProfilCourbes(profilCourbes, br);

            if (!br.IsSuccess)
            {
                return;
            }

            if (!existeEnBase)
            {
                ProfilCourbesDAL.AjouterProfilCourbes(profilCourbes, br);
            }
        }

        /// <summary>
        /// Sauvegarde un profil de cuve en ne renvoyant aucune valeur, pour permettre l'utilisation en auto asynchrone sur le MOM
        /// </summary>
        public void SauverProfilCourbesOneWay(ProfilCourbes profilCourbes)
        {
            // The result is dropped because a one-way call returns nothing, so failures are not
            // reported to the caller.
            BusinessResult br;
            this.SauverProfilCourbes(profilCourbes, out br);
        }

        /// <summary>
        /// Effectue les contrôles spécifiques à un profil de cuve
        /// </summary>
        /// <param name="profilCourbes">Le profil de cuve à contrôler</param>
        /// <param name="br">Le résultat du contrôle</param>
        private void Controler(ProfilCourbes profilCourbes, BusinessResult br)
        {

            // The label is checked for duplicates in storage before any write; the DAL lookup is
            // expected to exclude the profile itself.
            bool existeLibelleEnBase = ProfilCourbesDAL.ExisterLibelleProfilCourbes(profilCourbes, br);

            if (!br.IsSuccess)
            {
                return;
            }

            if (existeLibelleEnBase)
            {
                // A duplicate label is recorded as an error on the Libelle property, which stops
                // the save.
                br.EntitiesRef[profilCourbes].PropertiesRef["Libelle"].Violations.Add(Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, BusinessViolationLevel.Error, BusinessErrorResCuverie.ErreursCommunesCV.LibelleExisteDeja, profilCourbes.Libelle);
            }
        }
    }
}
