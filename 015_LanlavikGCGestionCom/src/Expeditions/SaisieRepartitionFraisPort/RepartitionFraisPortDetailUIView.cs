using System;
using System.Text;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Compta;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieRepartitionFraisPort
{
    using Client = Lanlavik.GC.GestionCom.Tiers.Client; // the namespace Lanlavik.GC.GestionCom.Client would hide it otherwise
    /// <summary>Defines an typed entity view.</summary>
    public class RepartitionFraisPortDetailUIView : EntityViewBase<RepartitionFraisPortDetailUI>
    {
        /// <summary>Describes the instance property of the RepartitionFraisPortDetailUIView.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<RepartitionFraisPortDetailUI, RepartitionFraisPortDetailUIView> RepartitionFraisPortDetailUIViewInstance = new EntityInstanceProperty <RepartitionFraisPortDetailUI, RepartitionFraisPortDetailUIView >();
        /// <summary>Describes the DocumentId property of the RepartitionFraisPortDetailUIView.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RepartitionFraisPortDetailUI, RepartitionFraisPortDetailUIView, System.Guid> DocumentIdProperty = new EntityValueProperty <RepartitionFraisPortDetailUI, RepartitionFraisPortDetailUIView , System.Guid >("DocumentId");
        /// <summary>Describes the TypeUniteTransporteur property of the RepartitionFraisPortDetailUIView.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RepartitionFraisPortDetailUI, RepartitionFraisPortDetailUIView, ExpeditionCst.UniteTransportEnum> TypeUniteTransporteurProperty = new EntityValueProperty <RepartitionFraisPortDetailUI, RepartitionFraisPortDetailUIView , ExpeditionCst.UniteTransportEnum >("TypeUniteTransporteur");
        /// <summary>Describes the PortTTC property of the RepartitionFraisPortDetailUIView.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RepartitionFraisPortDetailUI, RepartitionFraisPortDetailUIView, double?> PortTTCProperty = new EntityValueProperty <RepartitionFraisPortDetailUI, RepartitionFraisPortDetailUIView , double? >("PortTTC");
        /// <summary>Describes the PortHT property of the RepartitionFraisPortDetailUIView.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RepartitionFraisPortDetailUI, RepartitionFraisPortDetailUIView, double?> PortHTProperty = new EntityValueProperty <RepartitionFraisPortDetailUI, RepartitionFraisPortDetailUIView , double? >("PortHT");
        /// <summary>Describes the TauxTVA property of the RepartitionFraisPortDetailUIView.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RepartitionFraisPortDetailUI, RepartitionFraisPortDetailUIView, double?> TauxTVAProperty = new EntityValueProperty <RepartitionFraisPortDetailUI, RepartitionFraisPortDetailUIView , double? >("TauxTVA");
        /// <summary>Describes the TotalNbUnite property of the RepartitionFraisPortDetailUIView.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RepartitionFraisPortDetailUI, RepartitionFraisPortDetailUIView, double?> TotalNbUniteProperty = new EntityValueProperty <RepartitionFraisPortDetailUI, RepartitionFraisPortDetailUIView , double? >("TotalNbUnite");

        private DocumentDataProvider _documentDataProvider
        {
            get { return this.Module.InstanceFor<DocumentDataProvider>(DocumentDataProvider.DefaultDescription); }
        }
        private DocumentBase _documentCourant;
        private Lanlavik.GC.GestionCom.Tiers.TiersDoc _tiersCourant;
        private Lanlavik.GC.GestionCom.Tiers.TiersDoc _tiersDocument;

        static RepartitionFraisPortDetailUIView()
        {
            PortHTProperty.FormatText = "#0.00";
            PortHTProperty.FixedDecimal = true;
            PortTTCProperty.FormatText = "#0.00";
            PortTTCProperty.FixedDecimal = true;
            // The handlers are attached once to the static properties and run on the row view that
            // raised the change.
            PortHTProperty.Changed += (sender, e) => e.EntityView.PortHTProperty_Changed(sender, e);
            PortTTCProperty.Changed += (sender, e) => e.EntityView.PortTTCProperty_Changed(sender, e);
        }

        private void PortTTCProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<RepartitionFraisPortDetailUI, RepartitionFraisPortDetailUIView, double?> e)
        {
            if (PortTTC.HasValue && TauxTVA.HasValue)
                PortHT = TVARules.TTCVersHT((Double)PortTTC, (Double)TauxTVA);
        }

        private void PortHTProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<RepartitionFraisPortDetailUI, RepartitionFraisPortDetailUIView, double?> e)
        {
            if (PortHT.HasValue && TauxTVA.HasValue)
                PortTTC = TVARules.HTVersTTC((Double)PortHT, (Double)TauxTVA);
        }

        /// <summary>Gets the Document courant.</summary>
        public Lanlavik.GC.GestionCom.Documents.DocumentBase DocumentCourant
        {
            get
            {
                if ((_documentCourant != null) && (_documentCourant.Id == DocumentId))
                    return _documentCourant;

                BusinessResult businessResult;
                _documentCourant = _documentDataProvider.DocumentUIService.DonnerDocumentBaseParId(DocumentId, DocumentChargementEnum.AvecDocumentSynthese | DocumentChargementEnum.AvecDocumentInformation, DocumentDetailChargementEnum.AvecCalculTotaux, out businessResult);
                ThrowBusinessResult(businessResult);

                return _documentCourant;
            }
        }

        [DependOn("DocumentId")]
        public string TypeDocument
        {
            get
            {
                if (DocumentCourant == null)
                    return "";
                return EnumHelper.GetDataValue(DocumentCourant.TypeDocument);
            }
        }

        [DependOn("DocumentId")]
        public string NrDocument
        {
            get
            {
                if (DocumentCourant == null)
                    return "";
                return DocumentCourant.NrDocument;
            }
        }

        [DependOn("DocumentId")]
        public DateTime DateDocument
        {
            get
            {
                if (DocumentCourant == null)
                    return DateTime.MinValue;
                return DocumentCourant.Dt;
            }
        }

        /// <summary>
        /// Retourne le tiers livré
        /// </summary>
        public TiersDoc TiersLivreCourant
        {
            get
            {
                Client tiersCourant = null;

                if (DocumentCourant != null && DocumentCourant.DocumentTiers != null)
                {
                    if (!GuidHelper.IsNullOrEmpty(DocumentCourant.DocumentTiers.TiersLivreId))
                    {
                        if (DocumentCourant.DocumentTiers.TiersLivreId.HasValue)
                        {
                            if (_tiersCourant != null)
                            {
                                if (_tiersCourant.TiersId == DocumentCourant.DocumentTiers.TiersLivreId.Value)
                                {
                                    return _tiersCourant;
                                }
                            }

                            BusinessResult reponse;
                            tiersCourant = this.Module.InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).ClientUIService.DonnerElement(DocumentCourant.DocumentTiers.TiersLivreId.Value, out reponse);
                            if (reponse.IsSuccess && tiersCourant != null)
                            {
                                _tiersCourant = TiersTransformation.ClientVersTiersDoc(tiersCourant);
                            }
                            ThrowBusinessResult(reponse);
                        }
                    }
                }
                return _tiersCourant;
            }
        }

        /// <summary>Gets the TiersDocument.</summary>
        [DependOn("DocumentId")]
        public Lanlavik.GC.GestionCom.Tiers.TiersDoc TiersDocument
        {
            get
            {
                if (DocumentCourant == null || Module == null)
                {
                    _tiersDocument = null;
                    return _tiersDocument;
                }

                if ((_tiersDocument == null) || (DocumentCourant.DocumentTiers.TiersId != _tiersDocument.TiersId))
                {
                    BusinessResult reponse;
                    var tiers = this.Module.InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).ClientUIService.DonnerElement(DocumentCourant.DocumentTiers.TiersId, out reponse);

                    if (reponse.IsSuccess && tiers != null)
                    {
                        _tiersDocument = TiersTransformation.ClientVersTiersDoc(tiers);
                    }
                    ThrowBusinessResult(reponse);
                }
                return _tiersDocument;
            }
        }

        /// <summary>Gets the code of the TiersDocument.</summary>
        [DependOn("DocumentId")]
        public string CodeTiers
        {
            get
            {
                if (TiersDocument != null)
                    return TiersDocument.Code;

                return String.Empty;
            }
        }

        /// <summary>Gets the billing address of the TiersDocument.</summary>
        [DependOn("DocumentId")]
        public string AdresseTiers
        {
            get
            {
                if (TiersDocument != null && TiersDocument.AdresFac != null)
                {
                    return String.Format(System.Globalization.CultureInfo.CurrentUICulture,
                        ApplicationResources.Instance.GetString("GestionCom.Expeditions.SaisieRepartitionFraisPortForm.LibelleAdresseTiers"),
                        TiersDocument.AdresFac.Libelle, TiersDocument.AdresFac.Cp, TiersDocument.AdresFac.Commune);
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>Gets the total amount including tax of the document.</summary>
        [DependOn("DocumentId")]
        public decimal MontantTotalTTC
        {
            get
            {
                if (DocumentCourant == null || DocumentCourant.DocumentSynthese == null)
                    return 0M;

                return DocumentCourant.DocumentSynthese.MontantTTC;
            }
        }

        /// <summary>
        /// Gets the PortHTRightType.
        /// </summary>
        [DependOn("DocumentId")]
        public RightType PortHTRightType
        {
            get
            {
                if (DocumentCourant != null && DocumentCourant.DocumentInformation.TypeFacturation == DocumentCst.TypeFacturationEnum.HorsTaxe)
                    return RightType.Modification;
                else
                    return RightType.Consultation;
            }
        }

        /// <summary>
        /// Gets the PortTTCRightType.
        /// </summary>
        [DependOn("DocumentId")]
        public RightType PortTTCRightType
        {
            get
            {
                if (DocumentCourant != null && DocumentCourant.DocumentInformation.TypeFacturation == DocumentCst.TypeFacturationEnum.TaxeComprise)
                    return RightType.Modification;
                else
                    return RightType.Consultation;
            }
        }

        /// <summary>Gets or sets the DocumentId.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid DocumentId
        {
            get { return this.GetValue<System.Guid>(DocumentIdProperty); }
            set { this.SetValue<System.Guid>(DocumentIdProperty, value); }
        }

        /// <summary>Gets or sets the TypeUniteTransporteur.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ExpeditionCst.UniteTransportEnum TypeUniteTransporteur
        {
            get { return this.GetValue<ExpeditionCst.UniteTransportEnum>(TypeUniteTransporteurProperty); }
            set { this.SetValue<ExpeditionCst.UniteTransportEnum>(TypeUniteTransporteurProperty, value); }
        }

        /// <summary>Gets or sets the PortTTC.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? PortTTC
        {
            get { return this.GetValue<double?>(PortTTCProperty); }
            set { this.SetValue<double?>(PortTTCProperty, value); }
        }

        /// <summary>Gets or sets the PortHT.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? PortHT
        {
            get { return this.GetValue<double?>(PortHTProperty); }
            set { this.SetValue<double?>(PortHTProperty, value); }
        }

        /// <summary>Gets or sets the TauxTVA.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? TauxTVA
        {
            get { return this.GetValue<double?>(TauxTVAProperty); }
            set { this.SetValue<double?>(TauxTVAProperty, value); }
        }

        /// <summary>Gets or sets the TotalNbUnite.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? TotalNbUnite
        {
            get { return this.GetValue<double?>(TotalNbUniteProperty); }
            set { this.SetValue<double?>(TotalNbUniteProperty, value); }
        }
    }
}
