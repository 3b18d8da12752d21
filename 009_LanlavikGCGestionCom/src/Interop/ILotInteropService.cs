/*
 * Declares operations on Lot data keyed by Guid or code: single and batch reads, creation and
 * association from a ListeLotParam, and batch state changes on Guid lists. Error handling varies.
 * Some methods set an out BusinessResult, the three batch state changes return one, and the list
 * reads and pickers have none.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface ILotInteropService
    {
        /// <summary>
        /// Returns a plain Guid, not Guid?, so the signature has no null to mark an empty choice.
        /// </summary>
        Guid OuvrirListeLot(ListeLotParam listeLotParam);

        Lot ChargerLotParCode(string codeLot, out BusinessResult gestionErreur);

        LotInterop DonnerLotInteropParId(Guid lotId, out BusinessResult gestionErreurs);

        List<Guid> OuvrirListeLotMultiSelect(List<Guid> listeLotId);

        void CreerLotLibre(ListeLotParam lotInterop, out BusinessResult gestionErreurs);

        void AssocierLotArtic(ListeLotParam lotInterop, out BusinessResult gestionErreurs);

        List<LotInterop> DonnerListeLotComplete();

        List<LotInterop> DonnerListeLotAssocieArtic(string code);

        List<LotInterop> RenseignerInfosLots(List<Guid> listeLotId);

        List<Guid> DonnerListeArticlesIdAssociesACodeLot(string codeLot);

        BusinessResult InscrireLotComptaMatiere(List<Guid> listeLotId);

        BusinessResult RendreLotInutilisable(List<Guid> listeLotId);

        BusinessResult SupprimerLots(List<Guid> listeLotId);

    }
}
