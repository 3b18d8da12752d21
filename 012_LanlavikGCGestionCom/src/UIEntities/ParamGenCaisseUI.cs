// GC's own UI entity (Lanlavik GC client): the data that the ParamGenCaisse screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using Lanlavik.GC.GestionCom.TPV;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Reglements;

namespace Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse
{
    public partial class ParamGenCaisseUI
    {
        public string CommentaireLibelle { get; set; }
        public List<FiltreCatalogue> ListeFiltreCatalogue { get; set; } = new List<FiltreCatalogue>();
        public string TypeForm { get; set; }
        public ParamLienBalance LienBalanceParametres { get; set; }
        public List<CodeBarreInfoMultCodeArticlePoidsPrixUI> CodesBarresInfoMultCodeArticlePoidsPrixUI { get; set; } = new List<CodeBarreInfoMultCodeArticlePoidsPrixUI>();
        public ParamGenCaisse ParamGenCaisse { get; set; }
        public List<TPVCategorieMvtEspece> ListeCategorieMvtEspeceApport { get; set; } = new List<TPVCategorieMvtEspece>();
        public List<TPVCategorieMvtEspece> ListeCategorieMvtEspeceDepense { get; set; } = new List<TPVCategorieMvtEspece>();
        public List<ModeReglement> ModesReglements { get; set; } = new List<ModeReglement>();
        public List<TPVCategorieMvtEspece> ListeCategorieMvtEspeceSortie { get; set; } = new List<TPVCategorieMvtEspece>();
    }
}
