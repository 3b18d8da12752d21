// Stand-in for the maker's accounting product reached from the GC (Lanlavik.Compta.External.*): its general preferences,
// account balances and account recoding check (V1), as ComptaInteropService calls them. The product is outside these
// sources; its services are reached through the ServiceProvider.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Compta.External.Preferences
{
    [DataContract]
    public partial class PrefGeneraleV1
    {
        [DataMember] public bool? GestAnal { get; set; }
    }

    [ServiceContract]
    public partial interface IPreferenceServiceV1
    {
        [OperationContract]
        SimpleBusinessResultV2<PrefGeneraleV1> ChargerSynthesePrefGenerale(ExternalContextV1 contexte, Guid entrepriseId);
    }
}

namespace Lanlavik.Compta.External.ComptaGenerale.Consultations.Balances
{
    public enum TypeSoldeV1 { Debiteur, Crediteur }

    public enum ModeCalculSoldeV1 { Velo }

    [DataContract]
    public partial class SoldeCompteV1
    {
        [DataMember] public string Compte { get; set; }
        [DataMember] public decimal Solde { get; set; }
        [DataMember] public TypeSoldeV1 TypeSolde { get; set; }
    }

    [ServiceContract]
    public partial interface IBalanceServiceV1
    {
        [OperationContract]
        SimpleBusinessResultV2<SoldeCompteV1> DonnerSoldeCompte(ExternalContextV1 contexte, Guid entrepriseId, string compte, DateTime dateFin, ModeCalculSoldeV1 modeCalcul);

        [OperationContract]
        SimpleBusinessResultV2<List<SoldeCompteV1>> DonnerSoldeComptes(ExternalContextV1 contexte, Guid entrepriseId, short intervalleCompte, DateTime dateFin, ModeCalculSoldeV1 modeCalcul);
    }
}

namespace Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.Comptes
{
    public partial interface ICompteServiceV1
    {
        [OperationContract]
        SimpleBusinessResultV2 EstCompteRecodifiable(ExternalContextV1 contexte, string ancienCompte, string nouveauCompte, Guid entrepriseId);
    }
}

namespace Lanlavik.Data
{
    public partial class SimpleBusinessResultV2
    {
        /// <summary>Whether the result holds a violation of this level.</summary>
        public bool HasViolations(SimpleViolationLevelV2 level)
        {
            return Violations.Any(v => v.Level == level);
        }
    }
}
