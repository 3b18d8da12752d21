/*
 * Subclass of FournisseurAncetreMvtBase adding nothing beyond a parameterless constructor.
 */
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class FournisseurHabillageMvtComptaMat : FournisseurAncetreMvtBase
    {
        public FournisseurHabillageMvtComptaMat()
            : base() { }
    }
}
