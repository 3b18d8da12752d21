using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Service des listes code/libellé : chaque service dérivé décrit dans InitialiserContexte sa table
    /// (SchemaBDD.NomTable, lignes du domaine) et ses champs (Code, Libelle, Couleur, Ordre, visibilité, donnée
    /// système : saisissable, obligatoire, unique). Un champ ni saisissable, ni obligatoire, ni unique n'est ni lu
    /// ni écrit (sauf le libellé, toujours lu et écrit) ; une donnée système ne se supprime pas.
    /// </summary>
    public abstract class CodeLibelleServiceBase<T> : ServiceBase where T : ICodeLibelle, new()
    {
        protected abstract void InitialiserContexte(CodeLibelleContexte contexte);

        private CodeLibelleContexte DonnerContexte()
        {
            CodeLibelleContexte contexte = new CodeLibelleContexte
            {
                CodeDescription = new DescriptionChampCodeLibelle { NomChamp = "Code" },
                LibelleDescription = new DescriptionChampCodeLibelle { NomChamp = "Libelle" },
                CouleurDescription = new DescriptionChampCodeLibelle { NomChamp = "Couleur" },
                OrdreDescritpion = new DescriptionChampCodeLibelle { NomChamp = "Ordre" },
                VisibiliteDescription = new DescriptionChampCodeLibelle { NomChamp = "Visibilite" },
                DonneeSystemeIdDescription = new DescriptionChampCodeLibelle { NomChamp = "DonneeSystemeId" },
                TypeDescription = new DescriptionChampCodeLibelle(),
            };
            InitialiserContexte(contexte);
            return contexte;
        }

        private static bool EstUtilise(DescriptionChampCodeLibelle d)
        {
            return d.EstSaisissable || d.EstObligatoire || d.EstUnique || d.EstDonneeSysteme;
        }

        /// <summary>Les champs lus et écrits, hors Id : libellé d'abord.</summary>
        private static List<DescriptionChampCodeLibelle> Champs(CodeLibelleContexte c)
        {
            var champs = new List<DescriptionChampCodeLibelle> { c.LibelleDescription };
            champs.AddRange(new[] { c.CodeDescription, c.CouleurDescription, c.OrdreDescritpion, c.VisibiliteDescription, c.DonneeSystemeIdDescription }.Where(EstUtilise));
            return champs;
        }

        public List<T> ChargerCodesLibelles(out BusinessResult br)
        {
            br = new BusinessResult();
            return Charger(DonnerContexte(), null, br);
        }

        public T ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br)
        {
            br = new BusinessResult();
            return Charger(DonnerContexte(), codeLibelleId, br).FirstOrDefault();
        }

        public void SauverCodesLibelles(IList<T> codesLibellesAjoutes, IList<T> codesLibellesModifies, IList<T> codesLibellesSupprimes, out BusinessResult br)
        {
            br = new BusinessResult();
            CodeLibelleContexte c = DonnerContexte();
            using (GCDataAccessSession session = new GCDataAccessSession(br, GetType()))
            {
                foreach (T supprime in codesLibellesSupprimes)
                {
                    if (c.DonneeSystemeIdDescription.EstDonneeSysteme && !string.IsNullOrEmpty((supprime as IDonneeSystemeEntite)?.DonneeSystemeId))
                    {
                        br.AddError(BusinessErrorKindsCommon.ErreursCommunes.SuppressionDonneeSystemeImpossible, BusinessErrorResCommon.ErreursCommunes.SuppressionDonneeSystemeImpossible, supprime.Libelle);
                        continue;
                    }
                    using (DataAccessCommand cmd = session.CreateSqlCommand("DELETE FROM " + Table(c) + " WHERE DomaineId = @DOMAINEID AND Id = @ID"))
                    using (new GCDataAccessSessionDelete(session, cmd, c.SchemaBDD, c.NomTable, supprime.Id))
                    {
                        cmd.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                        cmd.SetParam("@ID", supprime.Id);
                        cmd.ExecuteNonQuery();
                    }
                }
                if (!br.IsSuccess)
                {
                    return;
                }
                List<T> enBase = Charger(c, null, br);
                Controler(c, codesLibellesAjoutes.Concat(codesLibellesModifies).ToList(), enBase, br);
                if (!br.IsSuccess)
                {
                    return;
                }
                List<DescriptionChampCodeLibelle> champs = Champs(c);
                foreach (T modifie in codesLibellesModifies)
                {
                    Ecrire(session, "UPDATE " + Table(c) + " SET " + string.Join(", ", champs.Select((d, i) => "[" + d.NomChamp + "] = @P" + i)) + " WHERE DomaineId = @DOMAINEID AND Id = @ID", c, champs, modifie);
                }
                foreach (T ajoute in codesLibellesAjoutes)
                {
                    if (ajoute.Id == Guid.Empty)
                    {
                        ajoute.Id = Guid.NewGuid();
                    }
                    Ecrire(session, "INSERT INTO " + Table(c) + " (Id, DomaineId, " + string.Join(", ", champs.Select(d => "[" + d.NomChamp + "]")) + ") VALUES (@ID, @DOMAINEID, " + string.Join(", ", champs.Select((d, i) => "@P" + i)) + ")", c, champs, ajoute);
                }
                c.MethodeSauvegardeInterop?.Invoke();
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        private static string Table(CodeLibelleContexte c)
        {
            return "[" + c.SchemaBDD + "].[" + c.NomTable + "]";
        }

        private List<T> Charger(CodeLibelleContexte c, Guid? id, BusinessResult br)
        {
            List<DescriptionChampCodeLibelle> champs = Champs(c);
            string ordre = EstUtilise(c.OrdreDescritpion) ? "[" + c.OrdreDescritpion.NomChamp + "], " : string.Empty;
            string sql = "SELECT Id, " + string.Join(", ", champs.Select(d => "[" + d.NomChamp + "]")) + " FROM " + Table(c)
                + " WHERE DomaineId = @DOMAINEID" + (id.HasValue ? " AND Id = @ID" : string.Empty) + " ORDER BY " + ordre + "[" + c.LibelleDescription.NomChamp + "]";
            var liste = new List<T>();
            using (GCDataAccessSession session = new GCDataAccessSession(br, GetType()))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    cmd.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    if (id.HasValue)
                    {
                        cmd.SetParam("@ID", id.Value);
                    }
                    using (DataAccessReaderResult lecteur = cmd.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            T element = new T { Id = lecteur.GetGuidValue("Id") };
                            foreach (DescriptionChampCodeLibelle d in champs)
                            {
                                Affecter(c, d, element, lecteur[d.NomChamp] is DBNull ? null : lecteur[d.NomChamp]);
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

        private static void Affecter(CodeLibelleContexte c, DescriptionChampCodeLibelle d, T element, object valeur)
        {
            if (d == c.LibelleDescription) element.Libelle = (string)valeur;
            else if (d == c.CodeDescription) element.Code = (string)valeur;
            else if (d == c.CouleurDescription && element is ICouleurEntite couleur) couleur.Couleur = (string)valeur;
            else if (d == c.OrdreDescritpion && element is IOrdreEntite ordre) ordre.Ordre = valeur == null ? (int?)null : Convert.ToInt32(valeur);
            else if (d == c.VisibiliteDescription && element is IVisibiliteEntite visibilite) visibilite.Visibilite = valeur != null && Convert.ToBoolean(valeur);
            else if (d == c.DonneeSystemeIdDescription && element is IDonneeSystemeEntite systeme) systeme.DonneeSystemeId = (string)valeur;
        }

        private static object Valeur(CodeLibelleContexte c, DescriptionChampCodeLibelle d, T element)
        {
            if (d == c.LibelleDescription) return element.Libelle;
            if (d == c.CodeDescription) return element.Code;
            if (d == c.CouleurDescription) return (element as ICouleurEntite)?.Couleur;
            if (d == c.OrdreDescritpion) return (element as IOrdreEntite)?.Ordre;
            if (d == c.VisibiliteDescription) return (element as IVisibiliteEntite)?.Visibilite;
            return (element as IDonneeSystemeEntite)?.DonneeSystemeId;
        }

        private static void Ecrire(GCDataAccessSession session, string sql, CodeLibelleContexte c, List<DescriptionChampCodeLibelle> champs, T element)
        {
            using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
            {
                cmd.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                cmd.SetParam("@ID", element.Id);
                for (int i = 0; i < champs.Count; i++)
                {
                    cmd.SetParam("@P" + i, Valeur(c, champs[i], element));
                }
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Champs obligatoires renseignés ; code, libellé et donnée système uniques (quand le contexte le dit) parmi
        /// les lignes en base (hors l'élément lui-même) et les autres éléments sauvés.
        /// </summary>
        protected virtual void Controler(CodeLibelleContexte c, List<T> aSauver, List<T> enBase, BusinessResult br)
        {
            foreach (T element in aSauver)
            {
                if (c.CodeDescription.EstObligatoire && string.IsNullOrWhiteSpace(element.Code))
                    br.AddError(BusinessErrorKindsCommon.ErreursCommunes.CodeObligatoire, BusinessErrorResCommon.ErreursCommunes.CodeObligatoire);
                if (c.LibelleDescription.EstObligatoire && string.IsNullOrWhiteSpace(element.Libelle))
                    br.AddError(BusinessErrorKindsCommon.ErreursCommunes.LibelleObligatoire, BusinessErrorResCommon.ErreursCommunes.LibelleObligatoire);
                if (c.OrdreDescritpion.EstObligatoire && (element as IOrdreEntite)?.Ordre == null)
                    br.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResCommon.ErreursCommunes.DonneeObligatoire, c.OrdreDescritpion.NomChamp);
                IEnumerable<T> autres = enBase.Where(e => e.Id != element.Id && !aSauver.Any(s => s.Id == e.Id)).Concat(aSauver.Where(s => !ReferenceEquals(s, element)));
                if (c.CodeDescription.EstUnique && !string.IsNullOrEmpty(element.Code) && autres.Any(a => a.Code == element.Code))
                    br.AddError(BusinessErrorKindsCommon.ErreursCommunes.CodeExisteDeja, BusinessErrorResCommon.ErreursCommunes.CodeExisteDeja, element.Code);
                if (c.LibelleDescription.EstUnique && !string.IsNullOrEmpty(element.Libelle) && autres.Any(a => a.Libelle == element.Libelle))
                    br.AddError(BusinessErrorKindsCommon.ErreursCommunes.LibelleExisteDeja, BusinessErrorResCommon.ErreursCommunes.LibelleExisteDeja, element.Libelle);
                string systeme = (element as IDonneeSystemeEntite)?.DonneeSystemeId;
                if (c.DonneeSystemeIdDescription.EstUnique && !string.IsNullOrEmpty(systeme) && autres.Any(a => (a as IDonneeSystemeEntite)?.DonneeSystemeId == systeme))
                    br.AddError(BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, BusinessErrorResCommon.ErreursCommunes.CodeExisteDeja, systeme);
            }
        }
    }
}
