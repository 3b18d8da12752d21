/*
 * Adds no members of its own beyond an empty constructor, so everything it does comes from
 * FournisseurAncetreMvtBase.
 */
using Lanlavik.Data.Internal;
using static Lanlavik.Requires;
using System;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.Data;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.Cuverie.Entities;
using Lanlavik.GC.GestionCom.Produits;
using System.Data.SqlClient;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class FournisseurDeclaRepliMvtComptaMat : FournisseurAncetreMvtBase
    {
        /// <summary>
        /// Parameterless and empty, so construction only runs the base class's parameterless
        /// constructor.
        /// </summary>
        public FournisseurDeclaRepliMvtComptaMat()
        {

        }
    }
}
