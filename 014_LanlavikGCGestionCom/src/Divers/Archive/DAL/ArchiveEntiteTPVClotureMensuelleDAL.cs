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
    internal class ArchiveEntiteTPVClotureMensuelleDAL : ArchiveEntiteDALBase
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
            return "SELECT TPVCaisseID, s.Code AS Socie, s2.Code AS Site, MoisAnnee, CollaborateurID, c2.Code AS CodeColla, DtSystemeCloture, GrandTotal, GrandTotalPerpetuel FROM GCGestCom.TPVClotureMensuelle tm JOIN GCGestCom.TPVClotureMensuelleSociete tms ON tms.DomaineId = tm.DomaineId AND tms.TPVClotureMensuelleTPVCaisseId = tm.TPVCaisseId AND tms.TPVClotureMensuelleMoisAnnee = tm.MoisAnnee JOIN Commun.Societe s ON s.DomaineId = tms.DomaineId AND s.Id = tms.SocieteId JOIN GCGestCom.Collaborateur c ON c.DomaineId = tm.DomaineId AND c.Id = tm.CollaborateurId JOIN CFGIP.Collaborateur c2 ON c2.DomaineId = c.DomaineId AND c2.PersonnePhysiqueTiersId = c.Id JOIN GCGestCom.TPVCaisse t ON t.DomaineId = tm.DomaineId AND t.Id = tm.TPVCaisseId JOIN GCGestCom.Site s2 ON s2.DomaineId = t.DomaineId AND s2.Id = t.SiteId WHERE tm.DomaineId = @DOMAINEID AND tm.MoisAnnee BETWEEN @DtMin AND @DtMax AND tms.SocieteId = @SocieteId";
        }

        internal override string[] AlimenterDepuisDataReader(IDataReader dataReader)
        {
            return new string[]
            {
                dataReader.GetNullableGuidStringValue(0),
                dataReader.GetNullableStringValue(1),
                dataReader.GetNullableStringValue(2),
                dataReader.GetNullableDateStringValue(3, CultureInfo.InvariantCulture),
                dataReader.GetNullableGuidStringValue(4),
                dataReader.GetString(5),
                dataReader.GetNullableDateTimeStringValue(6, CultureInfo.InvariantCulture),
                dataReader.GetNullableDecimalStringValue(7, CultureInfo.InvariantCulture),
                dataReader.GetNullableDecimalStringValue(8, CultureInfo.InvariantCulture),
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
                elements[2] = elements[2].PadRight(7);
            }
            if (elements[3] != null)
            {
                elements[3] = elements[3].PadRight(20);
            }
            if (elements[4] != null)
            {
                elements[4] = elements[4].PadRight(36);
            }
            if (elements[5] != null)
            {
                elements[5] = elements[5].PadRight(10);
            }
            if (elements[6] != null)
            {
                elements[6] = elements[6].PadRight(20);
            }
            if (elements[7] != null)
            {
                elements[7] = elements[7].PadRight(20);
            }
            if (elements[8] != null)
            {
                elements[8] = elements[8].PadRight(20);
            }
        }


    }
}
