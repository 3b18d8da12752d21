/*
 * Adds read-only values to a wine-unblocking line, looked up from the blocked wine whose id is
 * VinBloqueId. VinBloquePdt and VinBloque each query a data-provider service on every read and
 * pass the returned business result to ThrowBusinessResult. ProduitLib, Millesime and DtEcheance
 * read through VinBloquePdt. Every lookup property is marked as depending on VinBloqueId.
 */
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Stock.SaisieVinDebloque
{
    public partial class VinDebloqueUILigneView : Lanlavik.Windows.Data.EntityViewBase<VinDebloqueUILigne>
    {
        /// <summary>
        /// Resolved from Module on each access rather than held in a field.
        /// </summary>
        public StockDataProvider StockDataProvider { get { return Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription); } }

        [DependOn("VinBloqueId")]
        public string ProduitLib
        {
            get
            {
                // VinBloquePdt is read twice here, and each read runs a fresh service lookup.
                if (VinBloquePdt == null) return String.Empty;
                else return VinBloquePdt.LibelleProduit;
            }
        }

        [DependOn("VinBloqueId")]
        public string Millesime
        {
            get
            {
                if (VinBloquePdt == null) return String.Empty;
                else return VinBloquePdt.CodeMillesime;
            }
        }

        [DependOn("VinBloqueId")]
        public DateTime? DtEcheance
        {
            get
            {
                // Null when no record comes back or the record has no due date.
                if (VinBloquePdt == null || VinBloquePdt.DtEcheance == null) return null;
                else return VinBloquePdt.DtEcheance.Value;
            }
        }

        [DependOn("VinBloqueId")]
        public VinBloquePdt VinBloquePdt
        {
            get
            {
                Lanlavik.Data.BusinessResult businessResult;
                VinBloquePdt vinBloquePdt = StockDataProvider.VinBloquePdtUIService.DonnerElement(VinBloqueId, out businessResult);
                // The business result is checked before the record is returned.
                this.ThrowBusinessResult(businessResult);
                return vinBloquePdt;
            }
        }

        [DependOn("VinBloqueId")]
        public VinBloque VinBloque
        {
            get
            {
                Lanlavik.Data.BusinessResult businessResult;
                VinBloque vinBloque = StockDataProvider.VinBloqueUIService.DonnerElement(VinBloqueId, out businessResult);
                this.ThrowBusinessResult(businessResult);
                return vinBloque;
            }
        }
    }
}
