using Lanlavik.GC.Common.DAL;
using System;
using Lanlavik.GC.GestionCom.Divers.Archive;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.GC.GestionCom.Divers.Archive.DAL
{
    [System.CodeDom.Compiler.GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteDAL.tt", "1.0.0.0")]
    internal class ArchiveEntiteEntrepriseDAL : ArchiveEntiteDALBase
    {
        internal override string[] AlimenterDepuisDataReader(System.Data.IDataReader dataReader)
        {
            return new string[]{dataReader.GetString(0),
            DataReaderExtensions.GetNullableStringValue(dataReader,1),
            DataReaderExtensions.GetNullableStringValue(dataReader,2),
            DataReaderExtensions.GetNullableStringValue(dataReader,3),
            DataReaderExtensions.GetNullableStringValue(dataReader,4),
            dataReader.GetString(5),
            DataReaderExtensions.GetNullableStringValue(dataReader,6),
            DataReaderExtensions.GetNullableStringValue(dataReader,7),
            DataReaderExtensions.GetNullableDateStringValue(dataReader,8,System.Globalization.CultureInfo.InvariantCulture),
            DataReaderExtensions.GetNullableDateStringValue(dataReader,9,System.Globalization.CultureInfo.InvariantCulture)};
        }

        internal override void AlimenterRequeteParam(Lanlavik.Data.SqlClient.DataAccessCommand commande, Lanlavik.GC.GestionCom.Divers.ArchiveExerciceListe filtre)
        {
            commande.SetParam("DOMAINEID",Lanlavik.GC.Common.GCService.RenvoyerDomaine());
            commande.SetParam("Principal",true);
        }

        internal override string DonnerRequeteTexte(Lanlavik.GC.GestionCom.Divers.ArchiveExerciceListe filtre)
        {
            return "SELECT s.Code, s.RaisonSociale AS Lib, a.Adresse AS Adr, a.CodePostal AS CP, a.Commune AS Ville, a.CountryId AS Pays, e.NrTvaIntracommunautaire AS NrTva, e.Siren + e2.Nic AS Siret, e.CreationDate, e.CessationDate" +
                    @"
                    FROM CFGIP.VueEntreprise e
                    JOIN CFGIP.VueDossier d ON d.DomaineId = e.DomaineId AND d.EntrepriseTiersId = e.TiersId
                    JOIN Commun.Societe s ON s.DomaineId = d.DomaineId AND s.Id = d.EntrepriseTiersId
                    JOIN CFGIP.VueEntrepriseDescription ed ON ed.DomaineId = e.DomaineId AND ed.EntrepriseTiersId = e.DerniereDescriptionEntrepriseId AND ed.ADate = e.DerniereDescriptionADate
                    JOIN CFGIP.VueAdresse a ON a.DomaineId = ed.DomaineId AND a.Id = ed.SiegeSocialId
                    LEFT JOIN (
                        CFGIP.VueRepartitionEtablissement re
                        JOIN CFGIP.VueEtablissement e2 ON e2.DomaineId = re.DomaineId AND e2.Id = re.EtablissementId
                    ) ON re.DomaineId = e.DomaineId AND re.EntrepriseTiersId = e.TiersId
                    WHERE e.DomaineId = @DOMAINEID AND re.Principal = @Principal";
        }

        internal override void FormaterLigne(string[] elements)
        {
            if (elements[0] != null)
            {
                elements[0] = elements[0].PadRight(10);
            }
            if (elements[1] != null)
            {
                elements[1] = elements[1].PadRight(90);
            }
            if (elements[2] != null)
            {
                elements[2] = elements[2].PadRight(100);
            }
            if (elements[3] != null)
            {
                elements[3] = elements[3].PadRight(9);
            }
            if (elements[4] != null)
            {
                elements[4] = elements[4].PadRight(55);
            }
            if (elements[5] != null)
            {
                elements[5] = elements[5].PadRight(2);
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
            if (elements[9] != null)
            {
                elements[9] = elements[9].PadRight(20);
            }
        }
    }

}
