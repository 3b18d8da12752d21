using Lanlavik.GC.Common.DAL;
using System;
using Lanlavik.GC.GestionCom.Divers.Archive;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.GC.GestionCom.Divers.Archive.DAL
{
    [System.CodeDom.Compiler.GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteDAL.tt", "1.0.0.0")]
    internal class ArchiveEntiteHistoEtatDocDetailDAL : ArchiveEntiteDALBase
    {
        internal override string[] AlimenterDepuisDataReader(System.Data.IDataReader dataReader)
        {
            return new string[]{DataReaderExtensions.GetNullableGuidStringValue(dataReader,0),
            DataReaderExtensions.GetNullableGuidStringValue(dataReader,1),
            DataReaderExtensions.GetNullableGuidStringValue(dataReader,2),
            DataReaderExtensions.GetNullableInt32StringValue(dataReader,3,System.Globalization.CultureInfo.InvariantCulture),
            dataReader.GetString(4),
            DataReaderExtensions.GetNullableFloatStringValue(dataReader,5,System.Globalization.CultureInfo.InvariantCulture),
            DataReaderExtensions.GetNullableFloatStringValue(dataReader,6,System.Globalization.CultureInfo.InvariantCulture),
            DataReaderExtensions.GetNullableDecimalStringValue(dataReader,7,System.Globalization.CultureInfo.InvariantCulture),
            DataReaderExtensions.GetNullableStringValue(dataReader,8),
            DataReaderExtensions.GetNullableDecimalStringValue(dataReader,9,System.Globalization.CultureInfo.InvariantCulture)};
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
            return "SELECT Id, HistoriqueEtatDocumentId, DocDetailId, NrLigne, CodeArticle, QuantiteUnitaire, PrixUnitaire, MontantTTC, LibelleArticle, TauxRemise " +
                    "FROM GcGestcom.HistoriqueEtatDocDetail v " +
                    "JOIN GCGestCom.IntegriteHistoriqueEtatDocDetail ihedd ON ihedd.DomaineId = v.DomaineId AND ihedd.HistoriqueEtatDocDetailId = v.Id " +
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
                elements[1] = elements[1].PadRight(36);
            }
            if (elements[2] != null)
            {
                elements[2] = elements[2].PadRight(36);
            }
            if (elements[3] != null)
            {
                elements[3] = elements[3].PadRight(8);
            }
            if (elements[4] != null)
            {
                elements[4] = elements[4].PadRight(15);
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
                elements[7] = elements[7].PadRight(20);
            }
            if (elements[8] != null)
            {
                elements[8] = elements[8].PadRight(90);
            }
            if (elements[9] != null)
            {
                elements[9] = elements[9].PadRight(20);
            }
        }

    }

}
