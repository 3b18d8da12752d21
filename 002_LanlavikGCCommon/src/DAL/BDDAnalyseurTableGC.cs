// Missing from the first commit, written from its subclasses (part 006's and 014's BDDAnalyseurTable*) and their factories: the
// GC's analyser of a table, the one a table without rules of its own gets. Such a table has no constraint beyond its foreign keys;
// a row of it that refers to deleted data is named by the table's reference message, with the row's business key (CleMetierSQL)
// read from the constraint command's first result (the referring rows) and the count of them from its second.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Lanlavik.Data;

namespace Lanlavik.GC.Common.DAL
{
    public class BDDAnalyseurTableGC : BDDAnalyseurTableBase
    {
        public BDDAnalyseurTableGC(BDDInfoTable infoTable)
            : base(infoTable)
        {
        }

        /// <summary>No constraint of its own: a success whose value (false) says none was analysed.</summary>
        public override BusinessResult<bool> AnalyserContraintesSpecifiquesTable(Guid id)
        {
            return new BusinessResult<bool>();
        }

        protected override bool ConstruireMessageReference(ConnectBase connectBDD, SqlCommand cmdContrainte, BusinessResult gestionErreurs,
            out string idMessageContrainte, out List<string> parametres, out int nbOccurrences)
        {
            idMessageContrainte = string.Empty;
            parametres = null;
            nbOccurrences = 0;
            bool trouve = false;
            using (SqlDataReader lecteur = cmdContrainte.ExecuteReader())
            {
                if (lecteur.Read())
                {
                    trouve = true;
                    if (!string.IsNullOrEmpty(_InfoTable.CleMetierSQL))
                    {
                        parametres = new List<string> { Convert.ToString(lecteur[_InfoTable.CleMetierSQL]) };
                    }
                    if (lecteur.NextResult() && lecteur.Read())
                    {
                        nbOccurrences = Convert.ToInt32(lecteur["NbOccurrences"]);
                    }
                }
            }
            if (trouve)
            {
                idMessageContrainte = _InfoTable.MessageDonneeReference;
            }
            return nbOccurrences > 0;
        }
    }
}
