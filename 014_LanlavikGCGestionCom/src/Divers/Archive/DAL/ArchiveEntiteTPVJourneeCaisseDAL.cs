namespace Lanlavik.GC.GestionCom.Divers.Archive.DAL
{
    using System;
    using System.Data;
    using System.Globalization;
    using System.Text;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Rules;
    using Lanlavik.GC.Common.DAL;
    using Lanlavik.GC.Common.Description;
    using System.CodeDom.Compiler;
    using Lanlavik.GC.GestionCom.Divers;

    [GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteDAL.tt", "1.0.0.0")]
    internal class ArchiveEntiteTPVJourneeCaisseDAL : ArchiveEntiteDALBase
    {
        internal override void AlimenterRequeteParam(DataAccessCommand commande, ArchiveExerciceListe filtre)
        {
            commande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
            commande.SetParam("DtMin", filtre.DateIntervaleExercice.StartDate);
            commande.SetParam("DtMax", filtre.DateIntervaleExercice.EndDate);
            commande.SetParam("SocieteId", filtre.EntrepriseFacturanteId);
        }

        internal override string DonnerRequeteTexte(ArchiveExerciceListe filtre)
        {
            return "SELECT tc.TPVCaisseId, s.Code AS Site, tc.Id, tc.Dt, tc.DtSystemeOuverture, tc.DtSystemeCloture, tcs.MtOuvertureTheorique, tcs.MtClotureConstate, tc.EstOuverte, c3.Code AS CollaCodeOuv, c4.Code AS CodeCollaClo FROM GCGestCom.TPVJourneeCaisse tc INNER JOIN GCGestCom.TPVCaisse t ON t.DomaineId = tc.DomaineId AND t.Id = tc.TPVCaisseId INNER JOIN GCGestCom.Site s ON s.DomaineId = t.DomaineId AND s.Id = t.SiteId INNER JOIN GCGestCom.TPVJourneeCaisseSociete tcs ON tcs.DomaineId = tc.DomaineId AND tcs.TPVCaisseId = tc.TPVCaisseId AND tcs.TPVJourneeCaisseId = tc.Id INNER JOIN GCGestCom.Collaborateur c ON c.DomaineId = tc.DomaineId AND c.Id = tc.CollaborateurOuvTiersId INNER JOIN CFGIP.VueCollaborateur c3 ON c3.DomaineId = c.DomaineId AND c3.PersonnePhysiqueTiersId = c.Id INNER JOIN GCGestCom.Collaborateur c2 ON c2.DomaineId = tc.DomaineId AND c2.Id = tc.CollaborateurCloTiersId INNER JOIN CFGIP.VueCollaborateur c4 ON c4.DomaineId = c2.DomaineId AND c4.PersonnePhysiqueTiersId = c2.Id WHERE tc.DomaineId = @DOMAINEID AND tc.Dt BETWEEN @DtMin AND @DtMax AND tcs.SocieteId = @SocieteId";
        }

        internal override string[] AlimenterDepuisDataReader(IDataReader dataReader)
        {
            return new string[]
            {
                dataReader.GetNullableGuidStringValue(0),
                dataReader.GetNullableStringValue(1),
                dataReader.GetNullableGuidStringValue(2),
                dataReader.GetNullableDateStringValue(3, CultureInfo.InvariantCulture),
                dataReader.GetNullableDateTimeStringValue(4, CultureInfo.InvariantCulture),
                dataReader.GetNullableDateTimeStringValue(5, CultureInfo.InvariantCulture),
                dataReader.GetNullableDecimalStringValue(6, CultureInfo.InvariantCulture),
                dataReader.GetNullableDecimalStringValue(7, CultureInfo.InvariantCulture),
                dataReader.GetNullableBoolStringValue(8, CultureInfo.InvariantCulture),
                dataReader.GetString(9),
                dataReader.GetString(10),
            };
        }

        internal override void FormaterLigne(string[] elements)
        {
            if (elements[0] != null)
            {
                elements[0] = elements[0].PadRight(36);
            }
            if (elements[1] != null)
            {
                elements[1] = elements[1].PadRight(7);
            }
            if (elements[2] != null)
            {
                elements[2] = elements[2].PadRight(36);
            }
            if (elements[3] != null)
            {
                elements[3] = elements[3].PadRight(20);
            }
            if (elements[4] != null)
            {
                elements[4] = elements[4].PadRight(20);
            }
            if (elements[5] != null)
            {
                elements[5] = elements[5].PadRight(20);
            }
            if (elements[6] != null)
            {
                elements[6] = elements[6].PadRight(8);
            }
            if (elements[7] != null)
            {
                elements[7] = elements[7].PadRight(8);
            }
            if (elements[8] != null)
            {
                elements[8] = elements[8].PadRight(8);
            }
            if (elements[9] != null)
            {
                elements[9] = elements[9].PadRight(10);
            }
            if (elements[10] != null)
            {
                elements[10] = elements[10].PadRight(10);
            }
        }


    }
}
