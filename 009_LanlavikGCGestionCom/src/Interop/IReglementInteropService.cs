/*
 * Declares reglement operations: saving a list, reading parameters and modes, TPV amount queries
 * and usage checks on bank accounts. Error handling varies. Several methods set an out
 * BusinessResult and two return a BusinessResult directly. The bool checks and the securing read
 * have none.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Reglements;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface IReglementInteropService
    {
        void SauverListeReglement(IList<ReglementInterop> listeReglementASauver, out BusinessResult businessResult);

        /// <summary>
        /// Returns a double, while DonnerMtCaisse returns a decimal, so combining the two needs an
        /// explicit conversion.
        /// </summary>
        double DonnerParamRgltMontantEcart(out BusinessResult businessResult);

        List<ModeReglementInterop> ChargerListeModeReglement(out Lanlavik.Data.BusinessResult br);

        List<TPVMtReglement> DonnerTPVMtReglement(TPVMtReglementParam param, out Lanlavik.Data.BusinessResult br);

        /// <summary>
        /// Uses the same param type as DonnerTPVMtReglement plus an estOuverte flag; DonnerMtCaisse
        /// takes the same inputs but returns a single decimal instead of a list.
        /// </summary>
        List<TPVMtReglement> DonnerTPVMtCaisse(TPVMtReglementParam param, bool estOuverte, out Lanlavik.Data.BusinessResult br);

        decimal DonnerMtCaisse(TPVMtReglementParam param, bool estOuverte, out Lanlavik.Data.BusinessResult br);

        Lanlavik.Data.BusinessResult<List<TPVReglementInterop>> DonnerReglementsParDocument(Guid documentId);

        bool EstCompteBancaireUtiliser(Guid compteBancaireId);

        bool EstRUMUtiliser(Guid compteBancaireId, string nrRum);

        bool EstCompteBancaireLieATraiteNonComptabilise(Guid compteBancaireId);

        ControleIntegriteReglementInteropCollectionContainer DonnerListeReglementsSecuriser(List<Guid> ids);

        Lanlavik.Data.BusinessResult ComptabiliserReglement(TPVComptabiliserReglement param);
    }
}
