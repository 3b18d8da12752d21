/*
 * Empty subclass of FournisseurAncetreMvtBase that inherits all its behaviour.
 */
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class FournisseurMutageMvtComptaMat : FournisseurAncetreMvtBase
    {
        public FournisseurMutageMvtComptaMat()
        {

        }
    }
}
