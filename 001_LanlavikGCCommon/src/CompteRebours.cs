using System;
using System.Threading;
using System.Windows.Forms;

namespace Lanlavik.GC.Common
{
    /// <summary>Cette classe permet de créer un décompte vers une destination</summary>
    public class CompteRebours : IDisposable
    {
        #region Champs privés

        /// <summary>Millisecondes restantes au compte à rebours.</summary>
        private int _millisecondes;

        /// <summary>Indique si le temps est écoulé</summary>
        private bool _estTempsEcoule = false;

        /// <summary>Minuteur déclenché toutes les secondes.</summary>
        private System.Windows.Forms.Timer _timerSecondes = new System.Windows.Forms.Timer();

        #endregion Champs privés

        #region Évènements

        /// <summary>Déclenche toutes les secondes lorsqu'il est initialisé</summary>
        public event EventHandler<SecondeChangedEventArgs> Seconde_Changed;

        /// <summary>Lève l'événement "Secondes écoulées".</summary>
        /// <param name="millisecondes">Nombre de millisecondes restantes</param>
        private void OnSeconde_Changed(int millisecondes)
        {
            if (Seconde_Changed != null)
            {
                Seconde_Changed(this, new SecondeChangedEventArgs(millisecondes / 1000));
            }
        }

        /// <summary>Déclenche quand le temps est écoulé</summary>
        public event EventHandler Tick;

        /// <summary>Lève l'événement "Temps écoulé".</summary>
        private void OnTick()
        {
            // Copying to a local keeps the invocation valid if the last handler unsubscribes
            // between the check and the call.
            EventHandler handler = Tick;
            if (handler != null) handler(this, new EventArgs());
        }

        #endregion Évènements

        #region Constructeurs

        /// <summary>Créé un nouveau compte à rebours.</summary>
        public CompteRebours()
        {
            _timerSecondes.Tick += new System.EventHandler(this._timerSecondes_Tick);
            // A Windows Forms timer raises Tick on the UI thread through the message loop, so
            // handlers may update controls directly.
            _timerSecondes.Interval = 1000;
        }

        #endregion Constructeurs

        #region Propriétés

        public int MilliSecondes
        {
            get { return _millisecondes; }
            set
            {
                // Changing the duration stops any running countdown, so the caller must call Start
                // again.
                Stop();
                _millisecondes = value;
            }
        }

        #endregion Propriétés

        #region Méthodes publiques

        /// <summary>Démarre le décompte</summary>
        public void Start()
        {
            // Zero or a negative value raises Tick at once, synchronously, without starting the
            // timer or setting the elapsed flag.
            if (_millisecondes > 0)
            {
                _estTempsEcoule = false;
                OnSeconde_Changed(_millisecondes);
                _timerSecondes.Start();
            }
            else
                OnTick();
        }

        /// <summary>Arrête le décompte</summary>
        public void Stop()
        {
            _timerSecondes.Stop();
        }
        #endregion Méthodes publiques

        #region Méthodes privées

        /// <summary>Gestion de l'évènement de déclenchement du "_timerSecondes"</summary>
        private void _timerSecondes_Tick(object sender, EventArgs e)
        {
            // Each tick subtracts a full second, so the callback lags by one interval: for 3000
            // ms, Start reports 3, the ticks report 2, 1 and 0, and only the fourth tick raises
            // Tick. A value that is not a multiple of 1000 can go negative; for 2500 ms the ticks
            // report 1, 0 and then 0 again, because -500 / 1000 truncates to 0.
            if (_millisecondes > 0)
            {
                _millisecondes -= 1000;
                OnSeconde_Changed(_millisecondes);
            }
            else
                TempsEcoule();
        }

        /// <summary>Méthode appelée lorsque le temps est écoulé</summary>
        private void TempsEcoule()
        {
            // The flag makes Tick fire only once per Start, even if further timer ticks are
            // already queued.
            if (!_estTempsEcoule)
            {
                Stop();
                _millisecondes = 0;
                _estTempsEcoule = true;
                OnTick();
            }
        }
        #endregion Méthodes privées

        #region IDisposable

        /// <summary>Dispose the object</summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>Dispose the object</summary>
        /// <param name="disposing">Indicates if the object is disposing</param>
        protected virtual void Dispose(bool disposing)
        {
            // Setting the timer to null makes a second Dispose do nothing.
            if (disposing && _timerSecondes != null)
            {
                Stop();
                _timerSecondes.Dispose();
                _timerSecondes = null;
            }
        }

        #endregion IDisposable
    }

#if SECONDE_CHANGED_EVENT_ARGS_OTP // Left out: SecondeChangedEventArgs.cs holds the class that is built (its SecondesRestantes is what callers read).
    /// <summary>Classe qui stocke les informations sur le temps écoulé lors du décompte OTP.</summary>
    public class SecondeChangedEventArgs : EventArgs, IDisposable
    {
        /// <summary>Récupère ou définie le temps écoulé.</summary>
        public int SecondesEcoulees { get; set; }

        /// <summary>Initialise une nouvelle instance de la classe SecondeChangedEventArgs.</summary>
        /// <param name="secondes">Nombre de secondes</param>
        public SecondeChangedEventArgs(int secondes)
            : base()
        {
            this.SecondesEcoulees  = secondes;
        }
        #region IDisposable

        /// <summary>Dispose the object</summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>Dispose the object</summary>
        /// <param name="disposing">Indicates if the object is disposing</param>
        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion IDisposable
    }
#endif
}
