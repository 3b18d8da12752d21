// Missing from the first commit, written from its callers (part 013 CahierCaveRules, part 006 CuverieDataProviderService): the cellar reference data loaded once for a session (its lists are written as their callers come in).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie
{
    [DataContract]
    public partial class CuverieDonneesRef
    {
        [DataMember]
        public List<ModeleIntervention> ModelesInterventions { get; set; } = new List<ModeleIntervention>();

        [DataMember]
        public List<TypeMvt> TypesMvts { get; set; } = new List<TypeMvt>();

        [DataMember]
        public List<Batiment> Batiments { get; set; } = new List<Batiment>();

        [DataMember]
        public List<CritereMesure> CriteresMesures { get; set; } = new List<CritereMesure>();

        [DataMember]
        public List<Materiel> Materiels { get; set; } = new List<Materiel>();

        [DataMember]
        public ParamUniteContenu ParamUniteContenu { get; set; }

        [DataMember]
        public List<Produit> Produits { get; set; } = new List<Produit>();

        [DataMember]
        public List<PdtAdditionnel> PdtAdditionnels { get; set; } = new List<PdtAdditionnel>();

        [DataMember]
        public List<ProduitEntretien> ProduitsEntretiens { get; set; } = new List<ProduitEntretien>();

        [DataMember]
        public List<PdtOeno> PdtOenos { get; set; } = new List<PdtOeno>();

        [DataMember]
        public List<ProfilMesures> ProfilsMesures { get; set; } = new List<ProfilMesures>();

        [DataMember]
        public List<TypeEcart> TypesEcarts { get; set; } = new List<TypeEcart>();

        [DataMember]
        public List<TypeEntretien> TypesEntretiens { get; set; } = new List<TypeEntretien>();

        [DataMember]
        public List<TypeOperation> TypesOperations { get; set; } = new List<TypeOperation>();
    }
}
