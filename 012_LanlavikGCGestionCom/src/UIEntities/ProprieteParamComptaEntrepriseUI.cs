// GC's own UI entities (Lanlavik GC client): the company's accounting settings shown as a property list (journals,
// quantity entry types, file number), written from ParamComptaEntrepriseUIRules and the views of part 015.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Compta
{
    public class LigneProprieteParamComptaEntrepriseUI : LigneProprieteEntityUI<TypeProprieteParamComptaEntrepriseEnum, GroupeProprieteParamComptaEntrepriseEnum>
    {
    }

    public class ProprieteParamComptaEntrepriseUI
    {
        private List<LigneProprieteParamComptaEntrepriseUI> _listeLigneProprieteParamComptaEntreprise = new List<LigneProprieteParamComptaEntrepriseUI>();

        public Guid EntrepriseFacturanteId { get; set; }

        public List<LigneProprieteParamComptaEntrepriseUI> ListeLigneProprieteParamComptaEntreprise
        {
            get { return _listeLigneProprieteParamComptaEntreprise; }
            set { _listeLigneProprieteParamComptaEntreprise = value; }
        }
    }
}
