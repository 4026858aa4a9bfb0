/*
 * Registers the service for installation: RunInstaller marks this class for the installer tool,
 * which runs the process installer and the service installer added in the constructor. The service
 * runs under the LocalSystem account and starts automatically.
 */
using System.Configuration.Install;
using System.ServiceProcess;
using System.ComponentModel;

namespace EtikettenPrintService
{
    /// <summary>
    /// Klasse zum Installieren des Services
    /// </summary>
    [RunInstaller(true)]
    public class TasksInstaller : Installer
    {
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public TasksInstaller()
        {
            ServiceProcessInstaller oServiceProcessInstaller = new ServiceProcessInstaller();
            ServiceInstaller oServiceInstaller = new ServiceInstaller();

            // Processinstaller einrichten
            oServiceProcessInstaller.Account = ServiceAccount.LocalSystem;
            // No credentials are needed, as they apply only to a user account.
            oServiceProcessInstaller.Username = null;
            oServiceProcessInstaller.Password = null;

            // Serviceinstaller einrichten
            oServiceInstaller.DisplayName = "MeldenoColorEtikettenPrintService_IM.Radix";
            // Automatic means the service control manager starts the service at system startup.
            oServiceInstaller.StartType = ServiceStartMode.Automatic;
            oServiceInstaller.ServiceName = "MeldenoColorEtikettenPrintService_IM.Radix";

            // Installer hinzufügen
            this.Installers.Add(oServiceProcessInstaller);
            this.Installers.Add(oServiceInstaller);
        }
    }
}
