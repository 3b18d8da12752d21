/*
 * Declares a WCF contract for harvest entry: it loads, saves and deletes Recolte records and
 * initialises the entry parameters. It also prepares a new Recolte for a given depot, company,
 * date and optional input unit, and refreshes the mutage-linked volume in cellar for a VinAlc.
 * Some operations report errors through an out BusinessResult, and others return it.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// InitialiserParametres returns all its data, including the list of Manipulation, through out
    /// parameters. ActualiserVolEnCaveMutage can return a null volEnCaveIssuMutage, since its type
    /// is decimal?.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ISaisieRecolteService :
        IServiceBase
    {
        #region Méthodes Métier

        /// <see cref="ISaisieRecolteService.ChargerRecolteParId"/>
        [OperationContract]
        Recolte ChargerRecolteParId(Guid Id, out BusinessResult businessResult);

        /// <see cref="ISaisieRecolteService.SupprimerRecolteParId"/>
        [OperationContract]
        void SupprimerRecolteParId(Guid Id, out BusinessResult businessResult);

        /// <see cref="ISaisieRecolteService.SauverRecolte"/>
        [OperationContract]
        void SauverRecolte(Recolte RecolteASauver, ExoComptaMat exoComptaNegociant, out int NrPiece, out BusinessResult businessResult);

        /// <see cref="ISaisieRecolteService.InitialiserParametres"/>
        [OperationContract]
        void InitialiserParametres(
            out Boolean ExisteVinAlcDifferentVDT,
            out Boolean ExisteVinAlcMillesime,
            out List<Manipulation> ManipulationListe,
            out BusinessResult businessResult);

        /// <see cref="ISaisieRecolteService.InitialiserSaisieRecolte"/>
        [OperationContract]
        BusinessResult<Recolte> InitialiserSaisieRecolte(Guid depotId, Guid societeId, DateTime dtRecolte, StockCst.UnitesVolEnum? uniteSaisie);

        /// <see cref="ISaisieRecolteService.ActualiserVolEnCaveMutage"/>
        [OperationContract]
        BusinessResult ActualiserVolEnCaveMutage(Guid vinAlcId, Guid depotId, Guid societeId, DateTime dt, out decimal? volEnCaveIssuMutage);

        #endregion Méthodes Métier
    }
}
