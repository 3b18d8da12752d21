using Lanlavik.GC.Common.DAL;
using System;
using Lanlavik.GC.GestionCom.Divers.Archive;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.GC.GestionCom.Divers.Archive.DAL
{
    [System.CodeDom.Compiler.GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteDAL.tt", "1.0.0.0")]
    internal class ArchiveEntiteHistoOpeSPDocDetailDAL : ArchiveEntiteDALBase
    {
        internal override string[] AlimenterDepuisDataReader(System.Data.IDataReader dataReader)
        {
            return new string[]{DataReaderExtensions.GetNullableGuidStringValue(dataReader,0),
            dataReader.GetString(1),
            dataReader.GetString(2),
            DataReaderExtensions.GetNullableGuidStringValue(dataReader,3),
            DataReaderExtensions.GetNullableDateTimeStringValue(dataReader,4,System.Globalization.CultureInfo.InvariantCulture),
            dataReader.GetString(5),
            dataReader.GetString(6)};
        }

        internal override void AlimenterRequeteParam(Lanlavik.Data.SqlClient.DataAccessCommand commande, Lanlavik.GC.GestionCom.Divers.ArchiveExerciceListe filtre)
        {
            commande.SetParam("DOMAINEID",Lanlavik.GC.Common.GCService.RenvoyerDomaine());
            commande.SetParam("SocieteId",filtre.EntrepriseFacturanteId);
            commande.SetParam("DtMin",filtre.DateIntervaleExercice.StartDate);
            commande.SetParam("DtMax",filtre.DateIntervaleExercice.EndDate);
        }

        internal override string DonnerRequeteTexte(Lanlavik.GC.GestionCom.Divers.ArchiveExerciceListe filtre)
        {
            return "SELECT Id, TypeHistoriqueOperationId, ProprieteDocDetailId, HistoriqueEtatDocDetailId, Date, CodeUtilisateur, Valeur " +
                    "FROM GCGestCom.HistoriqueOperationSurProprieteDocDetail v " +
                    "JOIN GCGestCom.IntegriteHistoriqueOperationSurProprieteDocDetail ihospdd ON ihospdd.DomaineId = v.DomaineId AND ihospdd.HistoriqueOperationSurProprieteDocDetailId = v.Id " +
                    "WHERE v.DomaineId = @DOMAINEID AND ihospdd.DtSysteme BETWEEN @DtMin AND @DtMax AND ihospdd.SocieteId = @SocieteId";
        }

        internal override void FormaterLigne(string[] elements)
        {
            if (elements[0] != null)
            {
                elements[0] = elements[0].PadRight(36);
            }
            if (elements[1] != null)
            {
                elements[1] = elements[1].PadRight(5);
            }
            if (elements[2] != null)
            {
                elements[2] = elements[2].PadRight(5);
            }
            if (elements[3] != null)
            {
                elements[3] = elements[3].PadRight(5);
            }
            if (elements[4] != null)
            {
                elements[4] = elements[4].PadRight(20);
            }
            if (elements[5] != null)
            {
                elements[5] = elements[5].PadRight(10);
            }
            if (elements[6] != null)
            {
                elements[6] = elements[6].PadRight(255);
            }
        }

    }

}
