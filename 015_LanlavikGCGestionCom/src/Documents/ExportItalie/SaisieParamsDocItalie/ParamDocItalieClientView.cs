using System;
using System.CodeDom.Compiler;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie
{
    /// <summary>
    /// GesCom Italie - Affecte des paramètres supplémentaires au client (code sdi, pec)
    /// </summary>
    public class ParamDocItalieClientView : EntityViewBase<ParamDocItalieClient>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ParamDocItalieClient, ParamDocItalieClientView> ParamDocItalieClientViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ParamDocItalieClient, ParamDocItalieClientView>();

        public ClientListe ClientCourant
        {
            get
            {
                var clientCourant = new ClientListe();
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(TiersId))
                {
                    BusinessResult<ClientListe> result = ((IObjectProvider)Module).InstanceFor<ClientListeUIService>(ClientListeUIService.DefaultDescription).DonnerElement(TiersId);
                    if (CheckBusinessResult(result) && result.Value != null)
                    {
                        clientCourant = result.Value;
                    }
                }

                return clientCourant;
            }
        }

        public string Province
        {
            get { return ParamsDocItalieRules.DonnerProvince(ClientCourant); }
        }

        public string CodeIdentificationFiscale
        {
            get
            {
                var codeIdentificationFiscale = ParamsDocItalieRules.DonnerCodeIdentificationFiscal(ClientCourant);
                if (!Lanlavik.GC.Common.StringHelperGc.IsNullOrEmptyWithTrim(codeIdentificationFiscale))
                {
                    return codeIdentificationFiscale;
                }

                return ParamsDocItalieUIRules.DonnerLibelleNonRenseigne();
            }
        }

        public string NrCodeFiscal
        {
            get
            {
                var nrCodeFiscal = ParamsDocItalieRules.DonnerNrCodeFiscal(ClientCourant);
                if (!Lanlavik.StringHelper.IsNullOrEmpty(nrCodeFiscal))
                {
                    return nrCodeFiscal;
                }

                return ParamsDocItalieUIRules.DonnerLibelleNonRenseigne();
            }
        }

        [DependOn("CodeSDI")]
        public RightType AdressePECCellRightType
        {
            get { return Equals(CodeSDI, "0000000") ? RightType.Full : RightType.ReadOnly; }
        }

        public RightType ClientDematFactureRightType
        {
            get
            {
                if (ClientCourant.InfosEDI != null && ClientCourant.InfosEDI.DematerialisationFactures)
                {
                    return RightType.ReadOnly;
                }

                return RightType.Full;
            }
        }

        static ParamDocItalieClientView()
        {
            CodeSDIProperty.MaxLength = 7;
            AdressePECProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.EMAIL_CFGIP_TAILLE;
            BaliseFournisseurProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.BaliseEdiTaille;
            BaliseLieuLivraisonProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.BaliseEdiTaille;
            BaliseArticlesProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.BaliseEdiTaille;
            BalisePointVenteProperty.MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.BaliseEdiTaille;
            CodeSDIProperty.Changed += CodeSDIProperty_Changed;
        }

        private static void CodeSDIProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<ParamDocItalieClient, ParamDocItalieClientView, string> e)
        {
            //Effacement du champ Pec si on n'a plus le code SDI à Zero
            if (!Equals(e.CurrentValue, "0000000"))
            {
                e.EntityView.AdressePEC = string.Empty;
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamDocItalieClient, ParamDocItalieClientView, string> AdressePECProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamDocItalieClient, ParamDocItalieClientView, string>("AdressePEC");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamDocItalieClient, ParamDocItalieClientView, string> CodeSDIProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamDocItalieClient, ParamDocItalieClientView, string>("CodeSDI");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamDocItalieClient, ParamDocItalieClientView, ITATypeFormatTransmissionEnum?> FormatTransmissionProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamDocItalieClient, ParamDocItalieClientView, ITATypeFormatTransmissionEnum?>("FormatTransmission");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamDocItalieClient, ParamDocItalieClientView, bool?> EstOrganisationStableItalieProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamDocItalieClient, ParamDocItalieClientView, bool?>("EstOrganisationStableItalie");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamDocItalieClient, ParamDocItalieClientView, bool?> EstRepresentantFiscalProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamDocItalieClient, ParamDocItalieClientView, bool?>("EstRepresentantFiscal");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamDocItalieClient, ParamDocItalieClientView, System.Guid> TiersIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamDocItalieClient, ParamDocItalieClientView, System.Guid>("TiersId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamDocItalieClient, ParamDocItalieClientView, string> BaliseFournisseurProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamDocItalieClient, ParamDocItalieClientView, string>("BaliseFournisseur");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamDocItalieClient, ParamDocItalieClientView, string> BaliseLieuLivraisonProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamDocItalieClient, ParamDocItalieClientView, string>("BaliseLieuLivraison");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamDocItalieClient, ParamDocItalieClientView, string> BaliseArticlesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamDocItalieClient, ParamDocItalieClientView, string>("BaliseArticles");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamDocItalieClient, ParamDocItalieClientView, string> BalisePointVenteProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamDocItalieClient, ParamDocItalieClientView, string>("BalisePointVente");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string AdressePEC
        {
            get
            {
                return GetValue<string>(AdressePECProperty);
            }

            set
            {
                SetValue(AdressePECProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeSDI
        {
            get
            {
                return GetValue<string>(CodeSDIProperty);
            }

            set
            {
                SetValue(CodeSDIProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ITATypeFormatTransmissionEnum? FormatTransmission
        {
            get
            {
                return GetValue<ITATypeFormatTransmissionEnum?>(FormatTransmissionProperty);
            }

            set
            {
                SetValue(FormatTransmissionProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstOrganisationStableItalie
        {
            get
            {
                return GetValue<bool?>(EstOrganisationStableItalieProperty);
            }

            set
            {
                SetValue(EstOrganisationStableItalieProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstRepresentantFiscal
        {
            get
            {
                return GetValue<bool?>(EstRepresentantFiscalProperty);
            }

            set
            {
                SetValue(EstRepresentantFiscalProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid TiersId
        {
            get
            {
                return GetValue<System.Guid>(TiersIdProperty);
            }

            set
            {
                SetValue(TiersIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string BaliseFournisseur
        {
            get
            {
                return GetValue<string>(BaliseFournisseurProperty);
            }

            set
            {
                SetValue(BaliseFournisseurProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string BaliseLieuLivraison
        {
            get
            {
                return GetValue<string>(BaliseLieuLivraisonProperty);
            }

            set
            {
                SetValue(BaliseLieuLivraisonProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string BaliseArticles
        {
            get
            {
                return GetValue<string>(BaliseArticlesProperty);
            }

            set
            {
                SetValue(BaliseArticlesProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string BalisePointVente
        {
            get
            {
                return GetValue<string>(BalisePointVenteProperty);
            }

            set
            {
                SetValue(BalisePointVenteProperty, value);
            }
        }
    }

}
