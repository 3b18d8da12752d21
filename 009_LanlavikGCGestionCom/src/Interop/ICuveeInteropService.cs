/*
 * A single save call for Cuvee changes. It takes the added, modified and deleted entries as three
 * separate lists and returns errors through an out BusinessResult.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface ICuveeInteropService
    {
        void Sauver(IList<Cuvee> listeCuveesAjoutees, IList<Cuvee> listeCuveesModifiees, IList<Cuvee> listeCuveesSupprimees, out BusinessResult businessResult);
    }
}
