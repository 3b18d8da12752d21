// Missing from the first commit, written from its caller (part 015's inventory module, which blocks the inventory wizard
// while excise movements of the inventory's fiscal warehouses are dated after the inventory): the contract member.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial interface IMvtComptaMatService
    {
        /// <summary>Références de pièce des mouvements non annulés des entrepôts fiscaux datés après la date d'inventaire.</summary>
        [OperationContract]
        BusinessResult<List<string>> DonnerListePieceReferenceChampagneDateUlterieureInventaire(List<Guid> listeEntrFiscId, DateTime dtInventaire);
    }
}
