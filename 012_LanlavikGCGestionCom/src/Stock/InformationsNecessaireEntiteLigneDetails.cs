/*
 * Holds five flags describing what a line detail entity requires or is: justification, exit
 * quantity, emplacement, wine/alcohol family link and strong alcohol. It has no serialization
 * attributes.
 */
using Lanlavik.GC.Common;
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class InformationsNecessaireEntiteLigneDetails
    {
        public bool EstJustificationObligatoire
        {
            get;
            set;
        }

        public bool EstQteSortieObligatoire
        {
            get;
            set;
        }

        public bool EstEmplacementObligatoire
        {
            get;
            set;
        }

        public bool EstAssocieFamVinAlc
        {
            get;
            set;
        }

        public bool EstAlcoolFort
        {
            get;
            set;
        }
    }
}
