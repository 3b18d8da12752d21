// Messages and data of the accounting web service wsrvDossierCptaNetSoap (DossierCptaNet_ServiceServer.cs),
// in the form that its client code builds and reads: each operation's request and response wrap a
// body (namespace http://tempuri.org/) holding the operation's parameters or results.
namespace Lanlavik.GC.GestionCom.wsrvDossierCptaNet {
    using System;
    using System.Runtime.Serialization;
    using System.ServiceModel;

    [MessageContract(IsWrapped=false)]
    public partial class MAJDossierRequest {
        [MessageBodyMember(Name="MAJDossier", Namespace="http://tempuri.org/", Order=0)]
        public MAJDossierRequestBody Body;

        public MAJDossierRequest() {
        }

        public MAJDossierRequest(MAJDossierRequestBody Body) {
            this.Body = Body;
        }
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class MAJDossierRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Login;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string pwd;
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string Nom;
        [DataMember(EmitDefaultValue=false, Order=3)]
        public byte[] FluxInterface;
    }

    [MessageContract(IsWrapped=false)]
    public partial class MAJDossierResponse {
        [MessageBodyMember(Name="MAJDossierResponse", Namespace="http://tempuri.org/", Order=0)]
        public MAJDossierResponseBody Body;

        public MAJDossierResponse() {
        }

        public MAJDossierResponse(MAJDossierResponseBody Body) {
            this.Body = Body;
        }
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class MAJDossierResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class MAJDossierEtPjRequest {
        [MessageBodyMember(Name="MAJDossierEtPj", Namespace="http://tempuri.org/", Order=0)]
        public MAJDossierEtPjRequestBody Body;

        public MAJDossierEtPjRequest() {
        }

        public MAJDossierEtPjRequest(MAJDossierEtPjRequestBody Body) {
            this.Body = Body;
        }
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class MAJDossierEtPjRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Login;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string pwd;
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string Nom;
        [DataMember(EmitDefaultValue=false, Order=3)]
        public byte[] FluxInterfaceDossier;
        [DataMember(EmitDefaultValue=false, Order=4)]
        public PieceJointe[] PiecesJointes;
    }

    [MessageContract(IsWrapped=false)]
    public partial class MAJDossierEtPjResponse {
        [MessageBodyMember(Name="MAJDossierEtPjResponse", Namespace="http://tempuri.org/", Order=0)]
        public MAJDossierEtPjResponseBody Body;

        public MAJDossierEtPjResponse() {
        }

        public MAJDossierEtPjResponse(MAJDossierEtPjResponseBody Body) {
            this.Body = Body;
        }
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class MAJDossierEtPjResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class ChargeMAJDossierRequest {
        [MessageBodyMember(Name="ChargeMAJDossier", Namespace="http://tempuri.org/", Order=0)]
        public ChargeMAJDossierRequestBody Body;

        public ChargeMAJDossierRequest() {
        }

        public ChargeMAJDossierRequest(ChargeMAJDossierRequestBody Body) {
            this.Body = Body;
        }
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ChargeMAJDossierRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Login;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string pwd;
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string Nom;
    }

    [MessageContract(IsWrapped=false)]
    public partial class ChargeMAJDossierResponse {
        [MessageBodyMember(Name="ChargeMAJDossierResponse", Namespace="http://tempuri.org/", Order=0)]
        public ChargeMAJDossierResponseBody Body;

        public ChargeMAJDossierResponse() {
        }

        public ChargeMAJDossierResponse(ChargeMAJDossierResponseBody Body) {
            this.Body = Body;
        }
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ChargeMAJDossierResponseBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public byte[] FluxInterface;
    }

    [MessageContract(IsWrapped=false)]
    public partial class ChargeMAJDossierEtPjRequest {
        [MessageBodyMember(Name="ChargeMAJDossierEtPj", Namespace="http://tempuri.org/", Order=0)]
        public ChargeMAJDossierEtPjRequestBody Body;

        public ChargeMAJDossierEtPjRequest() {
        }

        public ChargeMAJDossierEtPjRequest(ChargeMAJDossierEtPjRequestBody Body) {
            this.Body = Body;
        }
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ChargeMAJDossierEtPjRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Login;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string pwd;
        [DataMember(EmitDefaultValue=false, Order=2)]
        public string Nom;
    }

    [MessageContract(IsWrapped=false)]
    public partial class ChargeMAJDossierEtPjResponse {
        [MessageBodyMember(Name="ChargeMAJDossierEtPjResponse", Namespace="http://tempuri.org/", Order=0)]
        public ChargeMAJDossierEtPjResponseBody Body;

        public ChargeMAJDossierEtPjResponse() {
        }

        public ChargeMAJDossierEtPjResponse(ChargeMAJDossierEtPjResponseBody Body) {
            this.Body = Body;
        }
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ChargeMAJDossierEtPjResponseBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public byte[] FluxInterfaceDossier;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public PieceJointe[] PiecesJointes;
    }

    [MessageContract(IsWrapped=false)]
    public partial class ChargeDossiersModifiesRequest {
        [MessageBodyMember(Name="ChargeDossiersModifies", Namespace="http://tempuri.org/", Order=0)]
        public ChargeDossiersModifiesRequestBody Body;

        public ChargeDossiersModifiesRequest() {
        }

        public ChargeDossiersModifiesRequest(ChargeDossiersModifiesRequestBody Body) {
            this.Body = Body;
        }
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ChargeDossiersModifiesRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Login;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string pwd;
    }

    [MessageContract(IsWrapped=false)]
    public partial class ChargeDossiersModifiesResponse {
        [MessageBodyMember(Name="ChargeDossiersModifiesResponse", Namespace="http://tempuri.org/", Order=0)]
        public ChargeDossiersModifiesResponseBody Body;

        public ChargeDossiersModifiesResponse() {
        }

        public ChargeDossiersModifiesResponse(ChargeDossiersModifiesResponseBody Body) {
            this.Body = Body;
        }
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class ChargeDossiersModifiesResponseBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public Dossier[] ChargeDossiersModifiesResult;
    }

    [MessageContract(IsWrapped=false)]
    public partial class MAJUtilisateursParAnnuaireRequest {
        [MessageBodyMember(Name="MAJUtilisateursParAnnuaire", Namespace="http://tempuri.org/", Order=0)]
        public MAJUtilisateursParAnnuaireRequestBody Body;

        public MAJUtilisateursParAnnuaireRequest() {
        }

        public MAJUtilisateursParAnnuaireRequest(MAJUtilisateursParAnnuaireRequestBody Body) {
            this.Body = Body;
        }
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class MAJUtilisateursParAnnuaireRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Login;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string pwd;
        [DataMember(Order=2)]
        public bool CreeDroitDossierSiDossierEgalUtil;
    }

    [MessageContract(IsWrapped=false)]
    public partial class MAJUtilisateursParAnnuaireResponse {
        [MessageBodyMember(Name="MAJUtilisateursParAnnuaireResponse", Namespace="http://tempuri.org/", Order=0)]
        public MAJUtilisateursParAnnuaireResponseBody Body;

        public MAJUtilisateursParAnnuaireResponse() {
        }

        public MAJUtilisateursParAnnuaireResponse(MAJUtilisateursParAnnuaireResponseBody Body) {
            this.Body = Body;
        }
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class MAJUtilisateursParAnnuaireResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class MAJDroitsDossiersRequest {
        [MessageBodyMember(Name="MAJDroitsDossiers", Namespace="http://tempuri.org/", Order=0)]
        public MAJDroitsDossiersRequestBody Body;

        public MAJDroitsDossiersRequest() {
        }

        public MAJDroitsDossiersRequest(MAJDroitsDossiersRequestBody Body) {
            this.Body = Body;
        }
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class MAJDroitsDossiersRequestBody {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Login;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string pwd;
        [DataMember(EmitDefaultValue=false, Order=2)]
        public DroitDossier[] aDnTabListeDroitsDossier;
    }

    [MessageContract(IsWrapped=false)]
    public partial class MAJDroitsDossiersResponse {
        [MessageBodyMember(Name="MAJDroitsDossiersResponse", Namespace="http://tempuri.org/", Order=0)]
        public MAJDroitsDossiersResponseBody Body;

        public MAJDroitsDossiersResponse() {
        }

        public MAJDroitsDossiersResponse(MAJDroitsDossiersResponseBody Body) {
            this.Body = Body;
        }
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class MAJDroitsDossiersResponseBody {
    }

    [MessageContract(IsWrapped=false)]
    public partial class MAJUtilisateursRequest {
        [MessageBodyMember(Name="MAJUtilisateurs", Namespace="http://tempuri.org/", Order=0)]
        public MAJUtilisateursRequestBody Body;

        public MAJUtilisateursRequest() {
        }

        public MAJUtilisateursRequest(MAJUtilisateursRequestBody Body) {
            this.Body = Body;
        }
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class PieceJointe {
        [DataMember(EmitDefaultValue=false, Order=0)]
        public string Nom;
        [DataMember(EmitDefaultValue=false, Order=1)]
        public string Titre;
        [DataMember(EmitDefaultValue=false, Order=2)]
        public DateTime DateDepot;
        [DataMember(EmitDefaultValue=false, Order=3)]
        public string Utilisateur;
        [DataMember(EmitDefaultValue=false, Order=4)]
        public string Extension;
        [DataMember(EmitDefaultValue=false, Order=5)]
        public byte[] Contenu;
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class Dossier {
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class DroitDossier {
    }

    [DataContract(Namespace="http://tempuri.org/")]
    public partial class Utilisateur {
    }
}
