// Missing from the first commit, written from its caller (part 006 CuverieDataProviderService, which fills each from its service):
// the rest of the cellar reference data of a session, and the common and excise-accounting reference data loaded with it.
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie
{
    public partial class CuverieDonneesRef : Lanlavik.GC.Common.DonneesRefBase
    {
        [DataMember] public List<Inventaire.ContenantListe> ListeContenants { get; set; } = new List<Inventaire.ContenantListe>();
        [DataMember] public List<Parametres.Cepage> Cepages { get; set; } = new List<Parametres.Cepage>();
        [DataMember] public List<CahierCharges> CahiersCharges { get; set; } = new List<CahierCharges>();
        [DataMember] public List<DestinationSortie> DestinationsSorties { get; set; } = new List<DestinationSortie>();
        [DataMember] public List<Encepagement> Encepagements { get; set; } = new List<Encepagement>();
        [DataMember] public List<Lanlavik.GC.Common.Entities.EtatOrigine> EtatsOrigines { get; set; } = new List<Lanlavik.GC.Common.Entities.EtatOrigine>();
        [DataMember] public List<JustificationOperation> JustificationsOperations { get; set; } = new List<JustificationOperation>();
        [DataMember] public List<ModeleBarrique> ModelesBarriques { get; set; } = new List<ModeleBarrique>();
        [DataMember] public List<ModeleCuve> ModelesCuves { get; set; } = new List<ModeleCuve>();
        [DataMember] public List<OrigineBois> OriginesBois { get; set; } = new List<OrigineBois>();
        [DataMember] public List<Parcelle> Parcelles { get; set; } = new List<Parcelle>();
        [DataMember] public List<ProfilCourbes> ProfilsCourbes { get; set; } = new List<ProfilCourbes>();
        [DataMember] public List<Stade> Stades { get; set; } = new List<Stade>();
        [DataMember] public List<TypeBois> TypesBois { get; set; } = new List<TypeBois>();
        [DataMember] public List<TypeChauffe> TypesChauffes { get; set; } = new List<TypeChauffe>();
        [DataMember] public List<TypeCuve> TypesCuves { get; set; } = new List<TypeCuve>();
        [DataMember] public List<QualiteVendange> ListeQualiteVendange { get; set; } = new List<QualiteVendange>();
        [DataMember] public List<TypeVendange> TypesVendanges { get; set; } = new List<TypeVendange>();
        [DataMember] public List<EtatVigne> ListeEtatVigne { get; set; } = new List<EtatVigne>();
        [DataMember] public List<TypeRemplissage> TypesRemplissage { get; set; } = new List<TypeRemplissage>();
        [DataMember] public List<TypeJus> TypesJus { get; set; } = new List<TypeJus>();
        [DataMember] public List<TypeFroid> TypesFroids { get; set; } = new List<TypeFroid>();
        [DataMember] public List<TypeGrain> TypesGrains { get; set; } = new List<TypeGrain>();
        [DataMember] public List<TypeZoneLibre> TypesZonesLibres { get; set; } = new List<TypeZoneLibre>();
        [DataMember] public List<Unite> Unites { get; set; } = new List<Unite>();
        [DataMember] public List<UniteMesure> UnitesMesure { get; set; } = new List<UniteMesure>();
        [DataMember] public List<UniteUtilPdtOeno> UnitesUtilPdtOeno { get; set; } = new List<UniteUtilPdtOeno>();
        [DataMember] public List<ValeurZoneLibre> ValeursZonesLibres { get; set; } = new List<ValeurZoneLibre>();
        [DataMember] public ParamCampagne ParamCampagne { get; set; }
        [DataMember] public Lanlavik.GC.GestionCom.Stock.ParamChaptalisation ParamChaptalisation { get; set; }
        [DataMember] public ParamDegorgement ParamDegorgement { get; set; }
        [DataMember] public Interventions.ParamFonteSucre ParamFonteSucre { get; set; }
        [DataMember] public ParamIntervention ParamIntervention { get; set; }
        [DataMember] public ParamLegendes ParamLegendes { get; set; }
        [DataMember] public ParamGeneral ParamGeneral { get; set; }
        [DataMember] public ParamUniteRaisins ParamUniteRaisins { get; set; }
        [DataMember] public Lanlavik.GC.Common.CommonDonneesRef CommonDonneesRef { get; set; }
        [DataMember] public Lanlavik.GC.ComptaMat.ComptaMatDonneesRef ComptaMatDonneesRef { get; set; }
    }
}
