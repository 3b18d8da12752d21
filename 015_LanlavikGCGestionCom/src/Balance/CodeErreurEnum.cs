// GC's own scale driver (Lanlavik.GC.GestionCom.Balance, shipped as GC.GestionCom.Balance.dll), written from its callers in
// the till (LienBalanceUIRules, TPVUIRules, the waiting-for-weight screen): the scale's answer codes, combinable flags.
// No file shows their values: chosen as one bit each, SuccesReponse being the empty set (another name of Aucune).
using System;

namespace Lanlavik.GC.GestionCom.Balance
{
    [Flags]
    public enum CodeErreurEnum
    {
        Aucune = 0,
        SuccesReponse = 0,
        BalanceEtLogicielIncompatibles = 1,
        ImpossibleEffacerDemandeBalance = 2,
        PortCOMIntrouvable = 4,
        PrixUnitaireTropGrand = 8,
        BalanceIncompatible = 16,
        ImpossibleConvertirRetourBalance = 32,
        ImpossibleDecoderRetourBalance = 64,
        ImpossibleEcrireBalance = 128,
        ImpossibleLireBalance = 256,
        ImpossibleObtenirPoidsBalanceInstable = 512,
        BalanceTropCharge = 1024,
        BalanceIntrouvable = 2048,
        BalanceNonConnectee = 4096,
        DemandeInvalide = 8192,
        PoidsNegatif = 16384,
    }

    /// <summary>How the till talks to the scale.</summary>
    public enum ProtocoleCommunicationEnum
    {
        Filaire = 0,
    }
}
