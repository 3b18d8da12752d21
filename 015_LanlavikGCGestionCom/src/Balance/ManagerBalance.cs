// GC's own scale driver (Lanlavik.GC.GestionCom.Balance), written from its callers in the till (LienBalanceUIRules,
// TPVUIRules, SaisieTicketModule, the waiting-for-weight screen): it checks a weighing request against the settings and asks
// the scale on the serial link (Lanlavik.Devices.LienBalanceSerie, a stand-in: no scale is connected on these machines, so
// every status and weighing answers PortCOMIntrouvable with no weight).
using System;
using System.Reflection;
using Lanlavik.Devices;

namespace Lanlavik.GC.GestionCom.Balance
{
    public sealed class ManagerBalance : IDisposable
    {
        private readonly ParametresBalance _parametres;
        private LienBalanceSerie _lien;

        public ManagerBalance(ParametresBalance parametres)
        {
            if (parametres == null) throw new ArgumentNullException("parametres");
            _parametres = parametres;
        }

        /// <summary>Set by the user's cancel: a weighing under way stops waiting.</summary>
        public bool EstInterruptionUtilisateur { get; set; }

        private LienBalanceSerie Lien
        {
            get
            {
                if (_lien == null)
                {
                    var port = _parametres.PortSerieConfiguration;
                    _lien = new LienBalanceSerie(port == null ? null : port.PortName);
                }
                return _lien;
            }
        }

        /// <summary>The scale's status: Aucune when it answers, PortCOMIntrouvable when no scale is reached.</summary>
        public CodeErreurEnum DemanderStatut()
        {
            if (_parametres.PortSerieConfiguration == null || string.IsNullOrEmpty(_parametres.PortSerieConfiguration.PortName))
            {
                return CodeErreurEnum.PortCOMIntrouvable;
            }
            return Lien.EstConnectee ? CodeErreurEnum.Aucune : CodeErreurEnum.PortCOMIntrouvable;
        }

        /// <summary>Asks the scale for the net weight of the article on it.</summary>
        public ReponsePesee DemanderPoidsNet(ParametrePesee parametrePesee)
        {
            var reponse = new ReponsePesee();
            if (parametrePesee == null)
            {
                reponse.CodesErreurs = CodeErreurEnum.DemandeInvalide;
                return reponse;
            }
            if (parametrePesee.Tare < 0 || parametrePesee.Tare > _parametres.TareMaximale)
            {
                reponse.CodesErreurs = CodeErreurEnum.DemandeInvalide;
                return reponse;
            }
            var statut = DemanderStatut();
            if (statut != CodeErreurEnum.Aucune)
            {
                reponse.CodesErreurs = statut;
                return reponse;
            }
            double? poids = EstInterruptionUtilisateur ? null : Lien.LirePoidsNet(parametrePesee.PrixUnitaire, parametrePesee.Tare);
            if (poids == null)
            {
                reponse.CodesErreurs = CodeErreurEnum.ImpossibleLireBalance;
                return reponse;
            }
            if (poids.Value < 0)
            {
                reponse.CodesErreurs = CodeErreurEnum.PoidsNegatif;
                return reponse;
            }
            reponse.CodesErreurs = CodeErreurEnum.SuccesReponse;
            reponse.ValeursMesurees = new ValeursMesurees { PoidsNet = poids.Value };
            return reponse;
        }

        public void FermerPortCom()
        {
            if (_lien != null) _lien.Fermer();
        }

        public void Dispose()
        {
            if (_lien != null)
            {
                _lien.Dispose();
                _lien = null;
            }
        }

        /// <summary>The driver's identity. No file shows the driver file's expected checksum: none is given (null), so the
        /// till's driver-file check never passes.</summary>
        public static InfoAssemblyBalance About()
        {
            var nom = typeof(ManagerBalance).Assembly.GetName();
            return new InfoAssemblyBalance { NomDLL = nom.Name, VersionDLL = nom.Version.ToString(), Checksum = null };
        }
    }
}
