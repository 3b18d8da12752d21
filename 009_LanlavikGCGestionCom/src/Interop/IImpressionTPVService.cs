/*
 * Three loads take the same ImpressionTPVParam and return an ImpressionTPVInfoRetour. A read and
 * save pair handles a string-valued setting identified by a ParamIFMTPVEntite. All five report
 * errors through an out BusinessResult.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface IImpressionTPVService
    {
        ImpressionTPVInfoRetour ChargerRegltPourLstEncaissement(Lanlavik.GC.GestionCom.TPV.ImpressionTPVParam paramTPV, out Lanlavik.Data.BusinessResult gestionErreurs);

        ImpressionTPVInfoRetour ChargerLstTicketsFactures(Lanlavik.GC.GestionCom.TPV.ImpressionTPVParam paramTPV, out Lanlavik.Data.BusinessResult gestionErreurs);

        ImpressionTPVInfoRetour ChargerZCaisse(Lanlavik.GC.GestionCom.TPV.ImpressionTPVParam paramTPV, out Lanlavik.Data.BusinessResult gestionErreurs);

        /// <summary>
        /// The same ParamIFMTPVEntite type identifies the setting for both the read and the save
        /// below.
        /// </summary>
        string ChargerIFMTPVDefaut(ParamIFMTPVEntite param, out Lanlavik.Data.BusinessResult gestionErreurs);

        void SauverIFMTPVDefaut(ParamIFMTPVEntite param, out Lanlavik.Data.BusinessResult gestionErreurs);

    }
}
