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
    internal class ArchiveEntiteTPVMvtEspeceDAL : ArchiveEntiteDALBase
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
            return "SELECT TPVMvtEspeceSensId, s2.Code AS Site, te.TPVJourneeCaisseId, s.Code AS Socie, te.Dt, Mt, Libelle, c2.Code AS CodeColla, Validation, DtSysteme, TypeMvtEspeceId, TauxTVA FROM GCGestCom.TPVMvtEspece te JOIN GCGestCom.TPVJourneeCaisse tc ON tc.DomaineId = te.DomaineId AND tc.TPVCaisseId = te.TPVCaisseId AND tc.Id = te.TPVJourneeCaisseId JOIN GCGestCom.TPVCaisse t ON t.DomaineId = tc.DomaineId AND t.Id = tc.TPVCaisseId JOIN GCGestCom.Site s2 ON s2.DomaineId = t.DomaineId AND s2.Id = t.SiteId JOIN Commun.Societe s ON s.DomaineId = te.DomaineId AND s.Id = te.SocieteId JOIN GCGestCom.Collaborateur c ON c.DomaineId = te.DomaineId AND c.Id = te.CollaborateurTiersId JOIN CFGIP.VueCollaborateur c2 ON c2.DomaineId = c.DomaineId AND c2.PersonnePhysiqueTiersId = c.Id WHERE te.DomaineId = @DOMAINEID AND te.Dt BETWEEN @DtMin AND @DtMax AND te.SocieteId = @SocieteId";
        }

        internal override string[] AlimenterDepuisDataReader(IDataReader dataReader)
        {
            return new string[]
            {
                dataReader.GetString(0),
                dataReader.GetNullableStringValue(1),
                dataReader.GetNullableGuidStringValue(2),
                dataReader.GetNullableStringValue(3),
                dataReader.GetNullableDateStringValue(4, CultureInfo.InvariantCulture),
                dataReader.GetNullableDecimalStringValue(5, CultureInfo.InvariantCulture),
                dataReader.GetNullableStringValue(6),
                dataReader.GetString(7),
                dataReader.GetNullableBoolStringValue(8, CultureInfo.InvariantCulture),
                dataReader.GetNullableDateTimeStringValue(9, CultureInfo.InvariantCulture),
                dataReader.GetString(10),
                dataReader.GetNullableDecimalStringValue(11, CultureInfo.InvariantCulture),
            };
        }

        internal override void FormaterLigne(string[] elements)
        {
            if (elements[0] != null)
            {
                elements[0] = elements[0].PadRight(5);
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
                elements[3] = elements[3].PadRight(7);
            }
            if (elements[4] != null)
            {
                elements[4] = elements[4].PadRight(20);
            }
            if (elements[5] != null)
            {
                elements[5] = elements[5].PadRight(8);
            }
            if (elements[6] != null)
            {
                elements[6] = elements[6].PadRight(90);
            }
            if (elements[7] != null)
            {
                elements[7] = elements[7].PadRight(10);
            }
            if (elements[8] != null)
            {
                elements[8] = elements[8].PadRight(8);
            }
            if (elements[9] != null)
            {
                elements[9] = elements[9].PadRight(20);
            }
            if (elements[10] != null)
            {
                elements[10] = elements[10].PadRight(5);
            }
            if (elements[11] != null)
            {
                elements[11] = elements[11].PadRight(20);
            }
        }


    }
}
