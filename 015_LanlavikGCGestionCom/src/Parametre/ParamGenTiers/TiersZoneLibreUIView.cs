using System;
using Lanlavik.Data;
using Lanlavik.Data.Entities;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Data.SchemaDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Parametre.ParamGenTiers
{
    /// <summary>
    /// Représente la vue d'une Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreUI,qui contient uniquement les propriétés nécessaires pour chaque présentation.
    /// </summary>
    public class TiersZoneLibreUIView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreUI>
    {

        public TiersZoneLibreUIView()
        {
            TiersZoneLibreView.TiersZoneLibreViewInstance.SetDefaultValues +=
                TiersZoneLibreViewInstance_SetDefaultValues;

            //Abonnement à l'évènement sur la propriété libellé
            TiersZoneLibreView.LibelleProperty.Changing += LibelleProperty_Changing;
        }

        /// <summary>
        /// Contrôle si le libellé introduit dans la zone n'est pas déjà existant
        /// </summary>
        private void LibelleProperty_Changing(object sender,
            UpdatablePropertyChangingEventArgs<TiersZoneLibre,
            TiersZoneLibreView, string> e)
        {
            BusinessResult resultat = new BusinessResult();
            foreach (var tiersAlphaView in this.TiersZoneLibreListe)
            {
                if (e.ProposedValue != null && String.Equals(e.ProposedValue, tiersAlphaView.Libelle, StringComparison.Ordinal))
                {
                    resultat.AddError(
                    () => e.EntityView.Libelle,
                    BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja,
                    BusinessErrorResGestionCom.CodificationTiers.LibelleZoneLibreListeIdentique);
                    e.EntityView.CheckBusinessResult(resultat);
                }
            }
        }
        void TiersZoneLibreViewInstance_SetDefaultValues(object sender,
            EntityInstancePropertySetDefaultValuesEventArgs<TiersZoneLibre,
            TiersZoneLibreView> e)
        {

            //Initialisation de la zone libre alphanumérique
            if (String.Compare(e.EntityView.OwnerPropertyName, TiersZoneLibreAlphaProperty.Name,
                StringComparison.Ordinal) == 0)
            {
                ParamGenTiersRules.InitialiserZoneLibre(Entity.TiersZoneLibreAlpha, e.NewEntity,
                    TypeZoneLibreTiersEnum.TiersAlphaNumerique);
            }
            //Initialisation de la zone libre numérique
            else if (String.Compare(e.EntityView.OwnerPropertyName, TiersZoneLibreNumProperty.Name,
                StringComparison.Ordinal) == 0)
            {
                ParamGenTiersRules.InitialiserZoneLibre(Entity.TiersZoneLibreNum, e.NewEntity,
                    TypeZoneLibreTiersEnum.TiersNumerique);
            }
            //Initialisation de la zone libre date
            else if (String.Compare(e.EntityView.OwnerPropertyName, TiersZoneLibreDateProperty.Name,
                StringComparison.Ordinal) == 0)
            {
                ParamGenTiersRules.InitialiserZoneLibre(Entity.TiersZoneLibreDate, e.NewEntity,
                    TypeZoneLibreTiersEnum.TiersDate);
            }
            //Initialisation de la zone libre liste
            else if (String.Compare(e.EntityView.OwnerPropertyName, TiersZoneLibreListeProperty.Name,
                StringComparison.Ordinal) == 0)
            {
                ParamGenTiersRules.InitialiserZoneLibre(Entity.TiersZoneLibreListe, e.NewEntity,
                    TypeZoneLibreTiersEnum.TiersListeValeurs);
            }

        }


        #region Classes utilisées

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<TiersZoneLibreView> TiersZoneLibreAlpha
        {
            get
            {
                return GetValue(TiersZoneLibreAlphaProperty);
            }
        }




        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<TiersZoneLibreView> TiersZoneLibreDate
        {
            get
            {
                return GetValue(TiersZoneLibreDateProperty);
            }
        }




        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<TiersZoneLibreView> TiersZoneLibreListe
        {
            get
            {
                return GetValue(TiersZoneLibreListeProperty);
            }
        }




        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<TiersZoneLibreView> TiersZoneLibreNum
        {
            get
            {
                return GetValue(TiersZoneLibreNumProperty);
            }
        }






        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreUI, TiersZoneLibreUIView> TiersZoneLibreUIViewInstance
         = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreUI, TiersZoneLibreUIView>();
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreUI, TiersZoneLibreUIView, Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView> TiersZoneLibreAlphaProperty
            = new EntityListProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreUI, TiersZoneLibreUIView, Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView>("TiersZoneLibreAlpha");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreUI, TiersZoneLibreUIView, Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView> TiersZoneLibreDateProperty
            = new EntityListProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreUI, TiersZoneLibreUIView, Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView>("TiersZoneLibreDate");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreUI, TiersZoneLibreUIView, Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView> TiersZoneLibreListeProperty
            = new EntityListProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreUI, TiersZoneLibreUIView, Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView>("TiersZoneLibreListe");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreUI, TiersZoneLibreUIView, Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView> TiersZoneLibreNumProperty
            = new EntityListProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreUI, TiersZoneLibreUIView, Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView>("TiersZoneLibreNum");



        #endregion
    }
}
