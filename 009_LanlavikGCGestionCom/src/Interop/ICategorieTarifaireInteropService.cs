/*
 * Returns the list of CategorieTarifaireInterop entries and, for a category code and a quantity, a
 * double value; both report errors through an out BusinessResult.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface ICategorieTarifaireInteropService
    {
        List<CategorieTarifaireInterop> ChargerListeCategorieTarifaire(out BusinessResult br);
        double ObtenirValeurRemiseQuantitative(string CodeCategorieTarifaire, double quantite, out BusinessResult br);
    }
}
