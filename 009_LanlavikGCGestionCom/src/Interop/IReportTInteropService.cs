/*
 * Two report calls that both take a list of columns to edit and a list of columns to group by, and
 * return a string, with errors through an out BusinessResult. The stock version also takes a title
 * and a totalisation unit label.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface IReportTInteropService
    {
        string ImprimerStockAvance(List<ImpressionStockAvanceColonneAEditer> LstColonnesAEditer, List<ImpressionStockAvanceColonneARegrouper> LstColonnesARegrouper, string titreEdition, string mentionUniteTotalisation, out BusinessResult gestionErreurs);

        string ImprimerInventaire(List<ImpressionStockAvanceColonneAEditer> LstColonnesAEditer, List<ImpressionStockAvanceColonneARegrouper> LstColonnesARegrouper, out BusinessResult gestionErreurs);
    }
}
