using Lanlavik.GC.Common.DAL;
using System;
using Lanlavik.GC.GestionCom.Divers.Archive;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.GC.GestionCom.Divers.Archive.DAL
{
    [System.CodeDom.Compiler.GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteDAL.tt", "1.0.0.0")]
    internal class ArchiveEntiteHistoOpeDocDetailDAL : ArchiveEntiteDALBase
    {
        internal override string[] AlimenterDepuisDataReader(System.Data.IDataReader dataReader)
        {
            return new string[]{DataReaderExtensions.GetNullableGuidStringValue(dataReader,0),
            dataReader.GetString(1),
            DataReaderExtensions.GetNullableDateTimeStringValue(dataReader,2,System.Globalization.CultureInfo.InvariantCulture),
            dataReader.GetString(3)};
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
            return "SELECT v.HistoriqueEtatDocDetailId, TypeHistoriqueOperationId, Date, CodeUtilisateur " +
                    "FROM GCGestCom.HistoriqueOperationMetaDocDetail v " +
                    "JOIN GCGestCom.HistoriqueEtatDocDetail hedd ON hedd.DomaineId = v.DomaineId AND hedd.Id = v.HistoriqueEtatDocDetailId JOIN GCGestCom.IntegriteHistoriqueEtatDocDetail ihedd ON ihedd.DomaineId = hedd.DomaineId AND ihedd.HistoriqueEtatDocDetailId = hedd.Id " +
                    "WHERE v.DomaineId = @DOMAINEID AND ihedd.DtSysteme BETWEEN @DtMin AND @DtMax AND ihedd.SocieteId = @SocieteId";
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
                elements[2] = elements[2].PadRight(20);
            }
            if (elements[3] != null)
            {
                elements[3] = elements[3].PadRight(10);
            }
        }

    }

}
