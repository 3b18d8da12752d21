// GC's own UI entity (Lanlavik GC client): a row of the connector list screen, written from what its view and module read and write.
using System;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur
{
    public partial class ConnecteurUIListe
    {
        public Guid Id { get; set; }

        public ConnecteurListe ConnecteurListe { get; set; }
    }
}
