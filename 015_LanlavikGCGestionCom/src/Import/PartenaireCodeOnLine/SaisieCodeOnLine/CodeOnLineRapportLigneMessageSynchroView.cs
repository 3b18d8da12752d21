using System;
using System.CodeDom.Compiler;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLine;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;




namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLine
{
    public class CodeOnLineRapportLigneMessageSynchroView : EntityViewBase<CodeOnLineRapportLigneMessageSynchro>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<CodeOnLineRapportLigneMessageSynchro, CodeOnLineRapportLigneMessageSynchroView> CodeOnLineRapportLigneMessageSynchroViewInstance = new EntityInstanceProperty<CodeOnLineRapportLigneMessageSynchro, CodeOnLineRapportLigneMessageSynchroView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CodeOnLineRapportLigneMessageSynchro, CodeOnLineRapportLigneMessageSynchroView, Guid> IdFictifProperty = new EntityValueProperty<CodeOnLineRapportLigneMessageSynchro, CodeOnLineRapportLigneMessageSynchroView, Guid>("IdFictif");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CodeOnLineRapportLigneMessageSynchro, CodeOnLineRapportLigneMessageSynchroView, Guid?> ProduitIdProperty = new EntityValueProperty<CodeOnLineRapportLigneMessageSynchro, CodeOnLineRapportLigneMessageSynchroView, Guid?>("ProduitId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CodeOnLineRapportLigneMessageSynchro, CodeOnLineRapportLigneMessageSynchroView, CodeOnLineRapportTypeLigneMessageSynchro> TypeMessageProperty = new EntityValueProperty<CodeOnLineRapportLigneMessageSynchro, CodeOnLineRapportLigneMessageSynchroView, CodeOnLineRapportTypeLigneMessageSynchro>("TypeMessage");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CodeOnLineRapportLigneMessageSynchro, CodeOnLineRapportLigneMessageSynchroView, string> TexteProperty = new EntityValueProperty<CodeOnLineRapportLigneMessageSynchro, CodeOnLineRapportLigneMessageSynchroView, string>("Texte");

        public Produit Produit
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(ProduitId))
                {
                    BusinessResult<Produit> produitBR = Module.InstanceFor<ProduitUIService>().DonnerElement(ProduitId.Value);
                    if (CheckBusinessResult(produitBR))
                        return produitBR.Value;
                }
                return null;
            }
        }

        [DependOn("ProduitId")]
        public string CodeProduit
        {
            get 
            { 
                if(Produit != null)
                    return Produit.Code;
                
                return null;
            }
        }

        [DependOn("ProduitId")]
        public string LibelleProduit
        {
            get 
            {
                if (Produit != null)
                    return Produit.LibCourt;

                return null;
            }
        }

        [DependOn("TypeMessage")]
        public string IconeTypeMessage
        {
            get
            {
                if (TypeMessage == CodeOnLineRapportTypeLigneMessageSynchro.MessageSuccess)
                    return "IconeValide";
                else
                    return "IconeAnnuler";
            }
        }

        [DependOn("TypeMessage")]
        public string TexteTypeMessage
        {
            get
            {
                if (TypeMessage == CodeOnLineRapportTypeLigneMessageSynchro.MessageSuccess)
                    return ApplicationResources.Instance.GetString("GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLineForm.ProduitAccepte");
                else
                    return ApplicationResources.Instance.GetString("GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLineForm.ProduitRejete");
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid IdFictif
        {
            get { return GetValue<Guid>(IdFictifProperty); }
            set { SetValue(IdFictifProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<Guid> ProduitId
        {
            get { return GetValue<Nullable<Guid>>(ProduitIdProperty); }
            set { SetValue(ProduitIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public CodeOnLineRapportTypeLigneMessageSynchro TypeMessage
        {
            get { return GetValue<CodeOnLineRapportTypeLigneMessageSynchro>(TypeMessageProperty); }
            set { SetValue(TypeMessageProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Texte
        {
            get { return GetValue<string>(TexteProperty); }
            set { SetValue(TexteProperty, value); }
        }
    }
}
