using System;
using System.Threading;
using System.Configuration;

namespace EtikettenPrintService
{
    /// <summary>
    /// Klasse, die Methoden für einen Worker beinhaltet
    /// </summary>
    public class TaskWorker : IDisposable
    {
        #region Class-Level-Declarations
        
        /// <summary>
        /// Threadobjekt des Workers
        /// </summary>
        private Thread workerThread;

        // sonstiges
        protected volatile bool CancelThread = false;
        /// <summary>
        /// Only set in ReadConfig, read nowhere in this class.
        /// </summary>
        protected bool isDebug;
        protected string ServiceName = "";
        /// <summary>
        /// Subclasses set this in their constructor; it is read each cycle.
        /// </summary>
        protected int IntervallSeconds = 30;
        #endregion

        #region Constructor

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        /// <param name="inServiceName"></param>
        public TaskWorker(string inServiceName)
        {
            // Kept for subclasses only.
            this.ServiceName = inServiceName;
        }

        #endregion

        #region Class Methods

        /// <summary>
        /// Startet den Thread, erst Konfiguration lesen, dann Thread setzen
        /// </summary>
        public void Start()
        {
            // Zuerst Variablen-Inits durchführen mit ReadConfig
            this.ReadConfig();
            // The flag is reset before the thread check, so a restart after Stop runs again: a
            // thread that has not ended yet goes on with its loop, else a new one is started.
            this.CancelThread = false;

            //Falls noch nicht gestartet
            if ((workerThread == null) || ((workerThread.ThreadState & (ThreadState.Unstarted | ThreadState.Stopped)) != 0))
            {
                //Thread erzeugen auf die Startmethode TaskWorkerMethod zeigend
                this.workerThread = new Thread(this.TaskWorkerMethod);

                //Thread starten
                this.workerThread.Start();
            }
        }

        /// <summary>
        /// Methode, um den Task zum Stoppen anzustupsen
        /// </summary>
        public void Stop()
        {
            // Thread soll nach Beendigung einer aktuellen Schleife beendet werden
            this.CancelThread = true;
        }

        /// <summary>
        /// Hauptmethode als neuer Thread, die keine Parameter erhält
        /// </summary>
        public void TaskWorkerMethod()
        {
            // The first cycle runs at once after start.
            DateTime nextStartTime = DateTime.Now;

            // Läuft, solange der Service nicht abgebrochen wurde
            while (!this.CancelThread)
            {
                // Prüfen, ob eine neuer Task behandelt werden muss
                if (nextStartTime > DateTime.Now)
                {
                    // Sleeping in 100 ms steps lets Stop take effect within about a tenth of a
                    // second when idle.
                    Thread.Sleep(100);
                }
                else
                {
                    // The next time is set before the action, so a cycle longer than the interval
                    // is followed by the next one at once.
                    nextStartTime = DateTime.Now.AddSeconds(this.IntervallSeconds);
                    // Exceptions are dropped so one failed cycle does not end the worker thread.
                    try
                    {
                        // Hauptaktion der Tasks
                        this.TaskWorkerAction();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Methode zum Lesen von Konfigurationsdaten, hier ist allgemein Debugging verfügbar
        /// </summary>
        protected virtual void ReadConfig()
        {
            // Debug lesen
            this.isDebug = (string.Compare(ConfigurationManager.AppSettings["Debug"], "true", true) == 0);
        }

        /// <summary>
        /// Hauptmethode des Tasks, alle Prüfungen und Aktionen hier ausführen, kann bei den Kindklassen überschrieben werden
        /// </summary>
        protected virtual void TaskWorkerAction()
        {
        }

        /// <summary>
        /// Falls Objekt zerstört wird, Thread stoppen und Objektvariablen löschen
        /// </summary>
        public void Dispose()
        {
            // Only sets the cancel flag; it does not wait for the thread to end.
            this.Stop();
        }

        #endregion
    }
}
