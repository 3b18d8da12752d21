// GC's own entity (Lanlavik GC), written from its caller (the shipment entry's label recaps, which hand the shipment's single
// fields to the native labels): the single fields as their interop form (ChampsUniqueExpeditionInterop, the same fields; the
// delivery remarks, a list here, are not among the interop's fields).
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class ChampsUniquesExpedition
    {
        public ChampsUniqueExpeditionInterop ChampsUniqueEnChampsUniqueInterop()
        {
            return new ChampsUniqueExpeditionInterop
            {
                PoidsNet = PoidsNet,
                PoidsBrut = PoidsBrut,
                ConsignesPreparation = ConsignesPreparation,
                ConsignesExpedition = ConsignesExpedition,
                NbPalette = NbPalette,
                NbColis = NbColis,
                Volume = Volume,
                Equivalent75 = Equivalent75,
                CodeVolume = CodeVolume,
                CodeQtColis = CodeQtColis,
                CommentaireCommunPalette = CommentaireCommunPalette,
            };
        }
    }
}
