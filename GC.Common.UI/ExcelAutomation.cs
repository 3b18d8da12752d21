using System;
using System.Collections.Generic;
using System.Reflection;

namespace Lanlavik.GC.Common.Divers
{
    /// <summary>Une cellule à exporter : la colonne d'où elle vient et sa valeur.</summary>
    public class CelluleExcel
    {
        public CelluleExcel(string nomColonne, object valeur)
        {
            NomColonne = nomColonne;
            Valeur = valeur;
        }

        public string NomColonne { get; private set; }

        public object Valeur { get; private set; }
    }

    /// <summary>Une ligne de la feuille à exporter, ses cellules dans l'ordre des colonnes.</summary>
    public class DonneesAExporterDansExcel
    {
        public DonneesAExporterDansExcel()
        {
            LigneExcel = new List<CelluleExcel>();
        }

        public List<CelluleExcel> LigneExcel { get; private set; }
    }

    /// <summary>Pilote Excel par son automation COM (Excel.Application) : une ligne de la liste par ligne de la feuille.</summary>
    public static class ExcelAutomation
    {
        private const string ProgIdExcel = "Excel.Application";

        /// <summary>Vrai quand Excel est enregistré sur le poste.</summary>
        public static bool EstExcelInstalle()
        {
            return Type.GetTypeFromProgID(ProgIdExcel) != null;
        }

        /// <summary>Ouvre Excel sur un nouveau classeur et y écrit les lignes, à partir de la cellule A1.</summary>
        public static void ExporteListe(List<DonneesAExporterDansExcel> lignes)
        {
            Type typeExcel = Type.GetTypeFromProgID(ProgIdExcel);
            if (typeExcel == null)
            {
                throw new InvalidOperationException("Excel n'est pas installé.");
            }
            object application = Activator.CreateInstance(typeExcel);
            object classeurs = Lire(application, "Workbooks");
            object classeur = Appeler(classeurs, "Add");
            object feuille = Lire(classeur, "ActiveSheet");
            object cellules = Lire(feuille, "Cells");
            for (int ligne = 0; ligne < lignes.Count; ligne++)
            {
                List<CelluleExcel> cellulesLigne = lignes[ligne].LigneExcel;
                for (int colonne = 0; colonne < cellulesLigne.Count; colonne++)
                {
                    object cellule = cellules.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, cellules, new object[] { ligne + 1, colonne + 1 });
                    cellule.GetType().InvokeMember("Value2", BindingFlags.SetProperty, null, cellule, new[] { cellulesLigne[colonne].Valeur });
                }
            }
            application.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, application, new object[] { true });
        }

        private static object Lire(object objet, string propriete)
        {
            return objet.GetType().InvokeMember(propriete, BindingFlags.GetProperty, null, objet, null);
        }

        private static object Appeler(object objet, string methode)
        {
            return objet.GetType().InvokeMember(methode, BindingFlags.InvokeMethod, null, objet, null);
        }
    }
}
