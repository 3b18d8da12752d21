using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.FicheInfo;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Xunit;
using Produit = Lanlavik.GC.Cuverie.Produit;

namespace LanlavikGC.Tests.Part013
{
    public class FicheInfoTransformationTests
    {
        /// <summary>Grapes turned into must in a Spanish fiscal warehouse: the old product leaves and the new one enters register 17.</summary>
        [Fact]
        public void Job_RaisinDevenuMout_DeuxMouvementsDuRegistre17()
        {
            var raisin = new Produit { Id = Guid.NewGuid(), Code = "RAIS", TypeProduitId = "RAIS" };
            var mout = new Produit { Id = Guid.NewGuid(), Code = "MOUT", TypeProduitId = "MOUT" };
            Func<Produit, ContenuListe> contenu = p => new ContenuListe { Id = Guid.NewGuid(), ProduitId = p.Id, QuantiteInitiale = 1000, ContenantListe = new ContenantListe() };
            var entrFisc = new EntrFisc { Id = Guid.NewGuid(), AdressePostale = new AdressePostale { Pays = "ES" } };
            var fournisseur = new FournisseurCuverieMvtComptaMat
            {
                CritereMesureDegre = new CritereMesure { Id = Guid.NewGuid() },
                DictionnaireMoisClotureDematDRM = new Dictionary<Guid, DateTime>(),
            };
            fournisseur.ListeProduit.AddRange(new[] { raisin, mout });
            fournisseur.ListeContenu.Add(contenu(raisin));
            fournisseur.ListeInfosLieesEntrFisc.Add(new InfosLieesEntrFiscInterv { EntrFisc = entrFisc, CampagneCourante = new Campagne { Id = Guid.NewGuid() } });

            var br = FicheInfoTransformation.VersMvtComptaMat(contenu(mout), new DateTime(2026, 9, 20), fournisseur);

            var details = br.Value.Details;
            Assert.Equal(2, details.Count);
            Assert.All(details, d => Assert.Equal(Lanlavik.Data.EnumHelper.GetDataValue(ParametreCst.Registre.MvtCai17), d.RegistreId));
            Assert.Equal(DeclarationCst.TypeMvtRegistreEnum.CV_PerteService17, details[0].TypeMvtRegistreId);
            Assert.Equal(DeclarationCst.TypeMvtRegistreEnum.CV_Sortie, details[1].TypeMvtRegistreId);
            Assert.Equal(1000d, details[0].Quantite);
        }
    }
}
