using System;
using Lanlavik.Data;
using Lanlavik.Data.Entities;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Data.SchemaDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Parametre.ParamGenTiers
{
    /// <summary>
    /// Représente la vue d'une Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreListeValeur,qui contient uniquement les propriétés nécessaires pour chaque présentation.
    /// </summary>
    public class TiersZoneLibreListeValeurView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreListeValeur>
    {



        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Code
        {
            get
            {
                return GetValue(CodeProperty);
            }
            set
            {
                SetValue(CodeProperty, value);
            }
        }




        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get
            {
                return GetValue(IdProperty);
            }
            set
            {
                SetValue(IdProperty, value);
            }
        }




        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Libelle
        {
            get
            {
                return GetValue(LibelleProperty);
            }
            set
            {
                SetValue(LibelleProperty, value);
            }
        }




        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid TiersZoneLibreId
        {
            get
            {
                return GetValue(TiersZoneLibreIdProperty);
            }
            set
            {
                SetValue(TiersZoneLibreIdProperty, value);
            }
        }






        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreListeValeur, TiersZoneLibreListeValeurView> TiersZoneLibreListeValeurViewInstance
         = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreListeValeur, TiersZoneLibreListeValeurView>();
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreListeValeur, TiersZoneLibreListeValeurView, System.String> CodeProperty
            = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreListeValeur, TiersZoneLibreListeValeurView, System.String>("Code");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreListeValeur, TiersZoneLibreListeValeurView, System.Guid> IdProperty
            = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreListeValeur, TiersZoneLibreListeValeurView, System.Guid>("Id");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreListeValeur, TiersZoneLibreListeValeurView, System.String> LibelleProperty
            = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreListeValeur, TiersZoneLibreListeValeurView, System.String>("Libelle");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreListeValeur, TiersZoneLibreListeValeurView, System.Guid> TiersZoneLibreIdProperty
            = new EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreListeValeur, TiersZoneLibreListeValeurView, System.Guid>("TiersZoneLibreId");



    }
}
