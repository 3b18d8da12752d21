/*
 * Reads ParamGamma with an out error report, gets and sets a directory string, and maps codes
 * through a dictionary and correspondence lookups. Only ChargerParamGamma has an error channel.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface IParamGammaInteropService
    {
        ParamGamma ChargerParamGamma(out Lanlavik.Data.BusinessResult gestionErreurs);

        string DonnerRepertoireCreationDTI();

        void SauverRepertoireCreationDTI(string repertoire);

        Dictionary<string, string> DonnerListeNomencConcerto();

        string DonnerNomencConcerto(string nomencUE);

        List<CorrespondanceGammaInterop> DonnerListeCorrespondanceGamma(string typeDonnee);
    }
}
