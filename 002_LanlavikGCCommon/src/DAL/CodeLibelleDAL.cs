// Missing from the first commit, written from its caller (part 006 LegendeDAL): loads the code/label rows of the table that
// a context describes, as CodeLibelleServiceBase does for its own context.
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.GC.Common.DAL
{
    public static partial class CodeLibelleDAL
    {
        public static List<T> ChargerCodesLibelles<T>(CodeLibelleContexte contexte, BusinessResult br) where T : ICodeLibelle, new()
        {
            BusinessResult brChargement;
            List<T> resultat = new ServiceContexteDonne<T>(contexte).ChargerCodesLibelles(out brChargement);
            br.Merge(brChargement);
            return resultat;
        }

        private sealed class ServiceContexteDonne<T> : CodeLibelleServiceBase<T> where T : ICodeLibelle, new()
        {
            private readonly CodeLibelleContexte _contexte;

            public ServiceContexteDonne(CodeLibelleContexte contexte)
            {
                _contexte = contexte;
            }

            protected override void InitialiserContexte(CodeLibelleContexte contexte)
            {
                contexte.CodeDescription = _contexte.CodeDescription;
                contexte.LibelleDescription = _contexte.LibelleDescription;
                contexte.CouleurDescription = _contexte.CouleurDescription;
                contexte.OrdreDescritpion = _contexte.OrdreDescritpion;
                contexte.VisibiliteDescription = _contexte.VisibiliteDescription;
                contexte.DonneeSystemeIdDescription = _contexte.DonneeSystemeIdDescription;
                contexte.TypeDescription = _contexte.TypeDescription;
                contexte.SchemaBDD = _contexte.SchemaBDD;
                contexte.NomTable = _contexte.NomTable;
                contexte.TypeId = _contexte.TypeId;
            }
        }
    }
}
