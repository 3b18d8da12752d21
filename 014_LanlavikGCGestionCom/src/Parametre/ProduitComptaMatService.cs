// Missing from the first commit, written from its callers (part 005's register print, through IProduitComptaMatService, part
// 004): the products of the register lines by id, read from GCGestCom.Produit as the product service reads them
// (ProduitService.ChargerListeProduit), each as its id, code and short label.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class ProduitComptaMatService : ServiceBase, IProduitComptaMatService
    {
        public List<ProduitComptaMat> ChargerListeProduitParId(List<Guid> listeProduitId, out BusinessResult businessResult)
        {
            List<GestionCom.Produits.Produit> produits = GestionCom.Produits.ProduitService.ChargerListeProduit(listeProduitId ?? new List<Guid>(), out businessResult);
            return (produits ?? new List<GestionCom.Produits.Produit>()).Select(p => new ProduitComptaMat { Id = p.Id, Code = p.Code, LibCourt = p.LibCourt }).ToList();
        }
    }
}
