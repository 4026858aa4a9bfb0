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
            ServiceProcessInstaller ProcessInstaller = new ServiceProcessInstaller();
            ServiceInstaller Installer = new ServiceInstaller();

            // Processinstaller einrichten
            ProcessInstaller.Account = ServiceAccount.LocalSystem;
            // With LocalSystem the account fields are ignored, so no credentials are stored.
            ProcessInstaller.Username = null;
            ProcessInstaller.Password = null;

            // Serviceinstaller einrichten
            Installer.DisplayName = "MeldenoColorEtikettenPrintService_IM.Radix";
            // Automatic start keeps label printing running after a reboot without a logon.
            Installer.StartType = ServiceStartMode.Automatic;
            // The installed service name differs from the ServiceName set in Tasks at runtime.
            Installer.ServiceName = "MeldenoColorEtikettenPrintService_IM.Radix";

            // Installer hinzufügen
            this.Installers.Add(ProcessInstaller);
            this.Installers.Add(Installer);
        }
    }
}
