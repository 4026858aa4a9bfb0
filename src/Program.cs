using System.Collections.Generic;
using System.ServiceProcess;

namespace EtikettenPrintService
{
    /// <summary>
    /// Klasse für den gesamten Service
    /// </summary>
    public class Tasks : ServiceBase
    {
        #region Class-Level Declarations

        public ServiceInstaller oServiceInstaller;
        public ServiceProcessInstaller oServiceProcessInstaller;

        // Designer-Komponenten
        private System.ComponentModel.IContainer components;

        // zu startende Tasks
        List<TaskWorker> liTasks = new List<TaskWorker>();

        #endregion

        #region Constructor

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public Tasks()
        {
            #region Initialize Designer components

            // Initialize components
            InitializeComponent();

            #endregion

            // Set properties
            this.CanHandleSessionChangeEvent = true;
            this.CanShutdown = true;
            this.CanStop = true;
            // ServiceName is set here after InitializeComponent, so this overrides the "Service1"
            // the designer sets; TaskPrint below receives this name.
            this.ServiceName = "MeldenoColor Etiketten Print Service";

            // Tasks initialisieren
            this.liTasks.Add(new TaskPrint(this.ServiceName));
        }

        #endregion

        #region Class Methods

        /// <summary>
        /// Wird vom Windows SCM beim Starten des Services aufgerufen (nicht von Visual C#)
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            // Tasks starten
            foreach (TaskWorker oTask in this.liTasks)
            {
                // Start reads the configuration first, so app settings are picked up only when the
                // service starts.
                oTask.Start();
            }
        }

        /// <summary>
        /// Wird vom Windows SCM beim Stoppen des Services aufgerufen (nicht von Visual C#)
        /// </summary>
        protected override void OnStop()
        {
            // Tasks stoppen
            foreach (TaskWorker oTask in this.liTasks)
            {
                // Stop only sets a cancel flag; a print cycle already running finishes before its
                // thread ends.
                oTask.Stop();
            }
        }

        /// <summary>
        /// Gibt die Designer-Komponenten frei
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null only if InitializeComponent never ran; the check avoids a
            // NullReferenceException during early disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Visual C# Windows Designer generated code

        /// <summary>
        /// Initialisierung des Standard-Servicenamens in den Designer-Komponenten
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "Service1";
        }

        #endregion
    }

    /// <summary>
    /// Einstiegspunkt des Services
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Startet den Service
        /// </summary>
        private static void Main()
        {
            // Blocks until the SCM stops the service; the Tasks constructor runs before the SCM
            // calls OnStart.
            ServiceBase.Run(new ServiceBase[] { new Tasks() });
        }
    }
}
