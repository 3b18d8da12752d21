using System;
using System.Collections.Generic;
using System.ServiceModel;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Interface de service RegistreCaveService.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IRegistreCaveService : IServiceBase
    {
        #region Méthodes métier

        /// <see cref="IRegistreCaveService.ChargerListeCorresDetail"/>
        [OperationContract]
        List<CorresDetail> ChargerListeCorresDetail(
            String codeFonctionnalite,
            out BusinessResult businessResult);

        /// <see cref="IRegistreCaveService.SauverListeCorresDetail"/>
        [OperationContract]
        void SauverListeCorresDetail(
            List<CorresDetail> listeCorresDetailASauver,
            out BusinessResult businessResult);

        /// <see cref="IRegistreCaveService.AjouterListeCorresDetail"/>
        [OperationContract]
        void AjouterListeCorresDetail(
            List<CorresDetail> listeCorresDetailAAjouter,
            out BusinessResult businessResult);

        /// <see cref="IRegistreCaveService.ChargerListeRegCaveHisto"/>
        [OperationContract]
        List<RegCaveHisto> ChargerListeRegCaveHisto(out BusinessResult businessResult);

        /// <see cref="IRegistreCaveService.AjouterRegCaveHisto"/>
        [OperationContract]
        void AjouterRegCaveHisto(
            RegCaveHisto RegCaveHistoAAjouter,
            out BusinessResult businessResult);

        /// <see cref="IRegistreCaveService.ChargerListeRegCaveIterationMVTCM"/>
        [OperationContract]
        List<RegCaveIterationMVTCM> ChargerListeRegCaveIterationMVTCM(
            Guid entrFiscId,
            StockCst.ChoixMvtComptaMatEnum choixMvtComptaMat,
            DateTime dtLiaison,
            DateTime dtMoisCourant,
            out Guid marquageEditionId,
            out int nbEcritures,
            out DateTime dtSystemeMax,
            out List<CorresDetail> listeCorresAbs,
            out Boolean marquerEcritures,
            out BusinessResult businessResult);

        /// <see cref="IRegistreCaveService.VerifierRegCaveCloture"/>
        [OperationContract]
        Boolean VerifierRegCaveCloture(
            Guid entrFiscId,
            DateTime dtFinDeclaration,
            Guid marquageEditionId,
            out BusinessResult businessResult);

        /// <see cref="IRegistreCaveService.MarquerRegCaveNrLiaison"/>
        [OperationContract]
        void MarquerRegCaveNrLiaison(
            Guid entrFiscId,
            StockCst.ChoixMvtComptaMatEnum choixMvtComptaMat,
            DateTime dtLiaison,
            Guid marquageEditionId,
            int nbEcrituresMarquees,
            DateTime dtSystemeMax,
            int nouveauNrLiaison,
            out BusinessResult businessResult);

        /// <see cref="IRegistreCaveService.MajExport"/>
        [OperationContract]
        void MajExport(
            Guid entrFiscId,
            StockCst.ChoixMvtComptaMatEnum choixMvtComptaMat,
            DateTime dtLiaison,
            Guid marquageEditionId,
            int nbEcrituresMarquees,
            DateTime dtSystemeMax,
            DateTime dateExport,
            String nomFichier,
            String commentaire,
            int nrLiaison,
            out BusinessResult businessResult);

        /// <see cref="IRegistreCaveService.DemarquerFichier"/>
        [OperationContract]
        Boolean DemarquerFichier(
            List<int> listeNrLiaisonSelectionne,
            DateTime dateJour,
            ContexteJournal contexteJournal,
            out List<RegCaveHisto> listeFichierASupp,
            out BusinessResult businessResult);


        /// <see cref="IRegistreCaveService.MettreAJourSuiteActivationRegistreDeCave"/>
        [OperationContract]
        BusinessResult<ResteAFaireSuiteActivationRegistreDeCave> MettreAJourSuiteActivationRegistreDeCave();


        #endregion Méthodes métier
    }
}
