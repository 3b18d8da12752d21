/*
 * Covers product characteristic data: a read of the label characteristics, a check and a save that
 * both take the same ProduitCaracContainerInterop, a follow-up step with no input, and a read
 * filtered by a CompoCodeNotion value. Every method reports errors only through its out
 * BusinessResult.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Interop
{
    public interface ICompositionCodePdtService
    {
        CaracteristiquesLibellePdt ChargerListeCaracLib(out BusinessResult businessResult);

        void ControlerAvantEnregCarac(ProduitCaracContainerInterop conteneurListesCaracMaJ, out BusinessResult businessResult);

        void SauverCarac(ProduitCaracContainerInterop conteneurListesCaracMaJ, out BusinessResult businessResult);

        void ApresSauverCarac(out BusinessResult businessResult);

        List<ProduitCarac> ChargerListeProduitCaracSuivantNotion(ProduitCst.CompoCodeNotion notion, out BusinessResult businessResult);
    }
}
