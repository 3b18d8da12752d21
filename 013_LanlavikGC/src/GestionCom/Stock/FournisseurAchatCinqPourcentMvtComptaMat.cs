/*
 * Adds nothing to FournisseurAncetreMvtBase but a public parameterless constructor calling the
 * base one.
 */
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class FournisseurAchatCinqPourcentMvtComptaMat : FournisseurAncetreMvtBase
    {
        public FournisseurAchatCinqPourcentMvtComptaMat() : base()
        {
        }
    }
}
