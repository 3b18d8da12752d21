using Lanlavik.GC.Common.DAL;
using System;
using Lanlavik.GC.GestionCom.Divers.Archive;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.GC.GestionCom.Divers.Archive.DAL
{
    [System.CodeDom.Compiler.GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteDAL.tt", "1.0.0.0")]
    internal class ArchiveEntiteTPVRemboursementDAL : ArchiveEntiteDALBase
    {
        internal override string[] AlimenterDepuisDataReader(System.Data.IDataReader dataReader)
        {
            return new string[]{dataReader.GetString(0),
            dataReader.GetString(1),
            DataReaderExtensions.GetNullableGuidStringValue(dataReader,2),
            DataReaderExtensions.GetNullableGuidStringValue(dataReader,3),
            dataReader.GetString(4),
            DataReaderExtensions.GetNullableDateStringValue(dataReader,5,System.Globalization.CultureInfo.InvariantCulture),
            DataReaderExtensions.GetNullableDecimalStringValue(dataReader,6,System.Globalization.CultureInfo.InvariantCulture),
            DataReaderExtensions.GetNullableStringValue(dataReader,7),
            dataReader.GetString(8),
            DataReaderExtensions.GetNullableBoolStringValue(dataReader,9,System.Globalization.CultureInfo.InvariantCulture),
            DataReaderExtensions.GetNullableDateTimeStringValue(dataReader,10,System.Globalization.CultureInfo.InvariantCulture)};
        }

        internal override void AlimenterRequeteParam(Lanlavik.Data.SqlClient.DataAccessCommand commande, Lanlavik.GC.GestionCom.Divers.ArchiveExerciceListe filtre)
        {
            commande.SetParam("DOMAINEID",Lanlavik.GC.Common.GCService.RenvoyerDomaine());
            commande.SetParam("DtMin",filtre.DateIntervaleExercice.StartDate);
            commande.SetParam("DtMax",filtre.DateIntervaleExercice.EndDate);
            commande.SetParam("SocieteId",filtre.EntrepriseFacturanteId);
        }

        internal override string DonnerRequeteTexte(Lanlavik.GC.GestionCom.Divers.ArchiveExerciceListe filtre)
        {
            return "SELECT d.NrDocument AS NrDoc, c2.Code AS CodeColla, t.TPVJourneeCaisseId, t.SocieteId, s.Code AS Socie, t.Dt, Mt, Libelle, ModeReglement, Validation, t.DtSysteme " +
                                "FROM GCGestCom.TPVRemboursement t " +
                                "JOIN GCGestCom.Document d ON d.DomaineId = t.DomaineId AND d.Id = t.DocumentId " +
                                "JOIN GCGestCom.Collaborateur c ON c.DomaineId = t.DomaineId AND c.Id = t.CollaborateurTiersId " +
                                "JOIN CFGIP.Collaborateur c2 ON c2.DomaineId = c.DomaineId AND c2.PersonnePhysiqueTiersId = c.Id " +
                                "JOIN GCGestCom.TPVJourneeCaisseSociete tcs ON tcs.DomaineId = t.DomaineId AND tcs.TPVCaisseId = t.TPVCaisseId AND tcs.TPVJourneeCaisseId = t.TPVJourneeCaisseId AND tcs.SocieteId = t.SocieteId " +
                                "JOIN Commun.Societe s ON s.DomaineId = tcs.DomaineId AND s.Id = tcs.SocieteId " +
                                "WHERE t.DomaineId = @DOMAINEID AND d.Dt BETWEEN @DtMin AND @DtMax AND t.SocieteId = @SocieteId";
        }

        internal override void FormaterLigne(string[] elements)
        {
            if (elements[0] != null)
            {
                elements[0] = elements[0].PadRight(8);
            }
            if (elements[1] != null)
            {
                elements[1] = elements[1].PadRight(10);
            }
            if (elements[2] != null)
            {
                elements[2] = elements[2].PadRight(36);
            }
            if (elements[3] != null)
            {
                elements[3] = elements[3].PadRight(36);
            }
            if (elements[4] != null)
            {
                elements[4] = elements[4].PadRight(10);
            }
            if (elements[5] != null)
            {
                elements[5] = elements[5].PadRight(20);
            }
            if (elements[6] != null)
            {
                elements[6] = elements[6].PadRight(20);
            }
            if (elements[7] != null)
            {
                elements[7] = elements[7].PadRight(90);
            }
            if (elements[8] != null)
            {
                elements[8] = elements[8].PadRight(5);
            }
            if (elements[9] != null)
            {
                elements[9] = elements[9].PadRight(8);
            }
            if (elements[10] != null)
            {
                elements[10] = elements[10].PadRight(20);
            }
        }
    }

}
