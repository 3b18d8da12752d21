/*
 * Picks the constraint analyser that checks whether a row can be deleted, based on the schema and
 * table name in the table info. Only tables of the Cuverie schema get an analyser. Several tables
 * have their own class, five movement tables share one, and any other Cuverie table falls back to
 * the generic BDDAnalyseurTableGC. A table from any other schema gets null.
 */
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.Cuverie.Divers.DAL
{
    public class BDDAnalyseurCuverieFactory : BDDAnalyseurFactoryBase
    {
        /// <summary>
        /// Renvoi l'analyseur de la table contenue dans infoTable
        /// </summary>
        /// <param name="infoTable">Info de la table</param>
        /// <returns>L'analyseur correpondant</returns>
        public override BDDAnalyseurTableBase GetBDDAnalyseurTable(BDDInfoTable infoTable)
        {
            // A table outside the Cuverie schema skips every branch and ends on the null return,
            // so callers must allow for receiving no analyser.
            if (infoTable.NomSchema.Equals(SchemaBDDGC.Cuverie))
            {
                // Table names are tested one after another with Equals, and the first match
                // decides which analyser is built.
                if (infoTable.NomTable.Equals(TablesGC.Cuverie.GroupeMesures))
                {
                    return new BDDAnalyseurTableGroupeMesures(infoTable);
                }
                else if (infoTable.NomTable.Equals(TablesGC.Cuverie.Mesure))
                {
                    return new BDDAnalyseurTableMesure(infoTable);
                }
                else if (infoTable.NomTable.Equals(TablesGC.Cuverie.ModeleOperation))
                {
                    return new BDDAnalyseurTableModeleOperation(infoTable);
                }
                else if (infoTable.NomTable.Equals(TablesGC.Cuverie.MvtDetail))
                {
                    return new BDDAnalyseurTableMvtDetail(infoTable);
                }
                else if (infoTable.NomTable.Equals(TablesGC.Cuverie.MvtDetailContenu))
                {
                    return new BDDAnalyseurTableMvtDetailContenu(infoTable);
                }
                else if (infoTable.NomTable.Equals(TablesGC.Cuverie.MvtDetailRemplissage))
                {
                    return new BDDAnalyseurTableMvtDetailRemplissage(infoTable);
                }
                else if (infoTable.NomTable.Equals(TablesGC.Cuverie.Figure))
                {
                    return new BDDAnalyseurTableFigure(infoTable);
                }
                else if (infoTable.NomTable.Equals(TablesGC.Cuverie.Assemblage) 
                    || infoTable.NomTable.Equals(TablesGC.Cuverie.InventaireDepart) 
                    || infoTable.NomTable.Equals(TablesGC.Cuverie.Perte) 
                    || infoTable.NomTable.Equals(TablesGC.Cuverie.Sortie) 
                    || infoTable.NomTable.Equals(TablesGC.Cuverie.Transfert)) 
                {
                    // Assemblage, InventaireDepart, Perte, Sortie and Transfert all share this
                    // analyser, which reads a MvtId column from the constraint query and reports
                    // the date of the linked intervention.
                    return new BDDAnalyseurTableMouvement(infoTable);
                }
                else if (infoTable.NomTable.Equals(TablesGC.Cuverie.Contenu))
                {
                    return new BDDAnalyseurTableContenu(infoTable);
                }

                // Fallback for a Cuverie table with no dedicated class: it gets only the behaviour
                // of the generic base analyser.
                return new BDDAnalyseurTableGC(infoTable);
            }
            return null;
        }
    }
}
