// Missing from the first commit, written from its callers (CodeLibelleServiceBaseCV1270, StadeService1270), modelled on
// CodeLibelleServiceBase: the base of the 1270 code-label services. The derived service describes its table and fields in a
// CodeLibelleContexte1270; the base loads the rows (the migration reads them, it does not write them).
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common.Moulinette
{
    public abstract class CodeLibelleServiceBase1270<T> : ServiceBase where T : ICodeLibelle1270, new()
    {
        protected abstract void InitialiserContexte(CodeLibelleContexte1270 contexte);

        public List<T> ChargerCodesLibelles(out BusinessResult br)
        {
            br = new BusinessResult();
            CodeLibelleContexte1270 c = new CodeLibelleContexte1270
            {
                CodeDescription = new DescriptionChampCodeLibelle { NomChamp = "Code" },
                LibelleDescription = new DescriptionChampCodeLibelle { NomChamp = "Libelle" },
                CouleurDescription = new DescriptionChampCodeLibelle { NomChamp = "Couleur" },
                OrdreDescritpion = new DescriptionChampCodeLibelle { NomChamp = "Ordre" },
                VisibiliteDescription = new DescriptionChampCodeLibelle { NomChamp = "Visibilite" },
                DonneeSystemeIdDescription = new DescriptionChampCodeLibelle { NomChamp = "DonneeSystemeId" },
                TypeDescription = new DescriptionChampCodeLibelle(),
            };
            InitialiserContexte(c);
            List<DescriptionChampCodeLibelle> champs = new[] { c.LibelleDescription, c.CodeDescription, c.CouleurDescription, c.OrdreDescritpion, c.VisibiliteDescription, c.DonneeSystemeIdDescription }
                .Where(d => d == c.LibelleDescription || d.EstSaisissable || d.EstObligatoire || d.EstUnique || d.EstDonneeSysteme).ToList();
            string sql = "SELECT Id, " + string.Join(", ", champs.Select(d => "[" + d.NomChamp + "]")) + " FROM [" + c.SchemaBDD + "].[" + c.NomTable + "] WHERE DomaineId = @DOMAINEID";
            List<T> liste = new List<T>();
            using (GCDataAccessSession session = new GCDataAccessSession(br, GetType()))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    cmd.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult lecteur = cmd.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            T element = new T { Id = lecteur.GetGuidValue("Id") };
                            foreach (DescriptionChampCodeLibelle d in champs)
                            {
                                object valeur = lecteur[d.NomChamp] is DBNull ? null : lecteur[d.NomChamp];
                                if (d == c.LibelleDescription) element.Libelle = (string)valeur;
                                else if (d == c.CodeDescription) element.Code = (string)valeur;
                                else if (d == c.CouleurDescription && element is ICouleurEntite1270 couleur) couleur.Couleur = (string)valeur;
                                else if (d == c.OrdreDescritpion && element is IOrdreEntite1270 ordre) ordre.Ordre = valeur == null ? (int?)null : Convert.ToInt32(valeur);
                                else if (d == c.VisibiliteDescription && element is IVisibiliteEntite1270 visibilite) visibilite.Visibilite = valeur != null && Convert.ToBoolean(valeur);
                                else if (d == c.DonneeSystemeIdDescription && element is IDonneeSystemeEntite1270 systeme) systeme.DonneeSystemeId = (string)valeur;
                            }
                            liste.Add(element);
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return liste;
        }
    }
}
