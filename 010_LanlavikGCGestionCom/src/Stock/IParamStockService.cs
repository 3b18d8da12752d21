using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Divers;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
        /// <summary>
        /// Interface de service ParamStockService
        /// </summary>
        [ServiceContract]
        [StandardFaults]
        public interface IParamStockService : IServiceBase
        {

            #region Méthodes métier
            /// <see cref="IParamStockService.RenvoyerEtIncrementerNrPiece"/>
            [OperationContract]
            int RenvoyerEtIncrementerNrPiece(int nrPiece, out BusinessResult businessResult);

            /// <see cref="IParamStockService.VoirMsgMiseBtHabillage"/>
            [OperationContract]
            bool VoirMsgMiseBtHabillage(out BusinessResult businessResult);

            /// <see cref="IParamStockService.SauverVoirMsgMiseBtHabillage"/>
            [OperationContract]
            void SauverVoirMsgMiseBtHabillage(bool valeurParam, out BusinessResult businessResult);

            /// <see cref="IParamStockService.VoirMsgMiseBtVracCial"/>
            [OperationContract]
            bool VoirMsgMiseBtVracCial(out BusinessResult businessResult);

            /// <see cref="IParamStockService.SauverVoirMsgMiseBtVracCial"/>
            [OperationContract]
            void SauverVoirMsgMiseBtVracCial(bool valeurParam, out BusinessResult businessResult);

            /// <see cref="IParamStockService.VoirMsgMiseBtEffervescentSansAddition"/>
            [OperationContract]
            BusinessResult<bool> VoirMsgMiseBtEffervescentSansAddition();

            /// <see cref="IParamStockService.SauverVoirMsgMiseBtEffervescentSansAddition"/>
            [OperationContract]
            BusinessResult SauverVoirMsgMiseBtEffervescentSansAddition(bool valeurParam);

            /// <see cref="IParamStockService.SauverValorisationStock"/>
            [OperationContract]
            void SauverValorisationStock(bool valeurParam, out BusinessResult businessResult);

            /// <see cref="IParamStockService.ChargerParamStock"/>
            [OperationContract]
            ParamStock ChargerParamStock(out BusinessResult businessResult);

            /// <see cref="IParamStockService.ChargerParamStockComplet"/>
            [OperationContract]
            ParamStock ChargerParamStockComplet(out BusinessResult businessResult);

            /// <see cref="IParamStockService.SauverParamStock"/>
            [OperationContract]
            void SauverParamStock(ParamStock paramStock, ContexteJournal contexteJournal, out BusinessResult businessResult);

            /// <see cref="IParamStockService.ChargerParamEditionSimplParId"/>
            [OperationContract]
            ParamEditionSimpl ChargerParamEditionSimplParId(Guid id, out BusinessResult br);

            /// <see cref="IParamStockService.SauverConsultStockParam"/>
            [OperationContract]
            void SauverConsultStockParam(ConsultStockParam consultStockParam, out BusinessResult businessResult);

            /// <see cref="IParamStockService.ChargerConsultStockParam"/>
            [OperationContract]
            ConsultStockParam ChargerConsultStockParam(out BusinessResult businessResult);

            /// <see cref="IParamStockService.SauverParamImpressionCarnetCmd"/>
            [OperationContract]
            void SauverParamImpressionCarnetCmd(bool imprimerBonCommande, bool imprimerBonReservation, out BusinessResult businessResult);

            /// <see cref="IParamStockService.ModifierEmbalStockSaisieDoc"/>
            [OperationContract]
            void ModifierEmbalStockSaisieDoc(bool embalStockSaisieDoc, out BusinessResult gestionErreurs);

            /// <see cref="IParamStockService.ModifierCondiStockSaisieDoc"/>
            [OperationContract]
            void ModifierCondiStockSaisieDoc(bool condiStockSaisieDoc, out BusinessResult gestionErreurs);

            /// <see cref="IParamStockService.ModifierPalStockSaisieDoc"/>
            [OperationContract]
            void ModifierPalStockSaisieDoc(bool palStockSaisieDoc, out BusinessResult gestionErreurs);

            /// <see cref="IParamStockService.VoirMsgMiseBtBiere"/>
            [OperationContract]
            BusinessResult<bool> VoirMsgMiseBtBiere();

            /// <see cref="IParamStockService.SauverVoirMsgMiseBtBiere"/>
            [OperationContract]
            BusinessResult SauverVoirMsgMiseBtBiere(bool valeurParam);

            #endregion Méthodes métier
        }
}
