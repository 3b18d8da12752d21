using System;
using System.Data;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Reglements.DAL;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    public class TPVMvtEspeceLectureTests
    {
        [Fact]
        public void Rule_CashMovementRowReadsItsTypeCodeAndTakesAnOutgoingDirectionWhenNoneIsStored()
        {
            var table = new DataTable();
            foreach (string colonne in new[] { "Id", "Mt", "Dt", "TPVCaisseId", "TPVJourneeCaisseId", "SocieteId", "TPVMvtEspeceSensId", "Libelle", "CollaborateurTiersId", "TypeMvtEspeceId" })
            {
                table.Columns.Add(colonne, typeof(object));
            }
            table.Rows.Add(Guid.NewGuid(), 12.5M, new DateTime(2026, 1, 2), DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, "Fond", DBNull.Value, "Reglement ");
            using (DataTableReader lecteur = table.CreateDataReader())
            {
                lecteur.Read();
                TPVMvtEspece mvt = MvtEspeceDAL.RenvoyerMvtEspeceAPartirDataReader(lecteur);
                Assert.Equal(ReglementCst.SensMvtEspece.Sortie, mvt.SensId);
                Assert.Equal(ReglementCst.TypeMvtEspece.Reglement, mvt.TypeMvtEspeceId);
                Assert.Equal(12.5M, mvt.Montant);
            }
        }
    }
}
