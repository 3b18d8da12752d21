/*
 * Declares one void member that takes a NomencSortie value and returns two VisibiliteGestionCom
 * objects and a BusinessResult through out parameters.
 */
using System;

using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface IVisibiliteGestionComInteropService
    {
        #region Méthodes

        void ChargerVisibiliteNomencMultiple(GC.GestionCom.Produits.ProduitCst.NomencSortie nomencSortie, out VisibiliteGestionCom visibiliteNomencMultiple, out VisibiliteGestionCom visibiliteNomencMultipleClient, out BusinessResult gestionErreurs);

        #endregion
    }
}
