/*
 * Installer that registers the service to run as LocalSystem, start automatically, start once
 * installed, and restart after failures. A serviceName parameter given to installutil renames the
 * service and appends the name to its display name, so several copies can be installed side by
 * side. During commit the final name is written to svcname.cfg. Program reads that file at service
 * startup, and the uninstall path reads it back so that an uninstall without the parameter targets
 * the same name. Most serviceInstaller1_* handlers only echo each install phase to the console.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
using ServiceUtils;
using System.IO;
using System.Text;

namespace Micros9700v3Svc
{
    /// <summary>
    /// RunInstaller(true) is what makes installutil find and run this class.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : System.Configuration.Install.Installer
    {
        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;
        private ServiceUtils.ServiceInstallerEx serviceInstaller1;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The process installer is added ahead of the service installer, and each phase runs the
        /// child installers in that order.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceInstaller1 = new ServiceUtils.ServiceInstallerEx();
            // 
            // serviceProcessInstaller1
            // 
            this.serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller1.Password = null;
            this.serviceProcessInstaller1.Username = null;
            // 
            // serviceInstaller1
            // 
            this.serviceInstaller1.Description = "This process accepts TCP requests and processes them using the PellaRen network.  It's a real POS.";
            this.serviceInstaller1.DisplayName = "Pellaren POS Service";
            this.serviceInstaller1.FailCountResetTime = -1;
            this.serviceInstaller1.FailRebootMsg = "";
            this.serviceInstaller1.FailRunCommand = "";
            this.serviceInstaller1.FailureActions = new ServiceUtils.FailureAction[] {
                new ServiceUtils.FailureAction(ServiceUtils.RecoverAction.Restart, 1),
                new ServiceUtils.FailureAction(ServiceUtils.RecoverAction.Restart, 1),
                new ServiceUtils.FailureAction(ServiceUtils.RecoverAction.Restart, 1)};
            this.serviceInstaller1.ServiceName = "FPPOSService";
            this.serviceInstaller1.StartOnInstall = true;
            this.serviceInstaller1.StartTimeout = 15000;
            this.serviceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            this.serviceInstaller1.BeforeUninstall += new System.Configuration.Install.InstallEventHandler(this.serviceInstaller1_BeforeUninstall);
            this.serviceInstaller1.Committed += new System.Configuration.Install.InstallEventHandler(this.serviceInstaller1_Committed);
            this.serviceInstaller1.BeforeRollback += new System.Configuration.Install.InstallEventHandler(this.serviceInstaller1_BeforeRollback);
            this.serviceInstaller1.Committing += new System.Configuration.Install.InstallEventHandler(this.serviceInstaller1_Committing);
            this.serviceInstaller1.BeforeInstall += new System.Configuration.Install.InstallEventHandler(this.serviceInstaller1_BeforeInstall);
            this.serviceInstaller1.AfterUninstall += new System.Configuration.Install.InstallEventHandler(this.serviceInstaller1_AfterUninstall);
            this.serviceInstaller1.AfterRollback += new System.Configuration.Install.InstallEventHandler(this.serviceInstaller1_AfterRollback);
            this.serviceInstaller1.AfterInstall += new System.Configuration.Install.InstallEventHandler(this.serviceInstaller1_AfterInstall_1);
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
                this.serviceProcessInstaller1,
                this.serviceInstaller1});
        }

        public ProjectInstaller()
        {
            Console.WriteLine("ProjectInstaller constructed");
            InitializeComponent();
            // These installer-level events fire before the child installers run, so a name set
            // here is already in place when serviceInstaller1 registers or removes the service.
            BeforeInstall += new InstallEventHandler(ProjectInstaller_BeforeInstall);
            BeforeUninstall += new InstallEventHandler(ProjectInstaller_BeforeUninstall);
        }

        private void ProjectInstaller_BeforeUninstall(object sender, InstallEventArgs e)
        {
            // BUGFIX: serviceInstaller1.BeforeUninstall doesn't work
            // For uninstalls, re-hydrate the ServiceName value from what it was during installation

            // Relativizing is safe because it is a console application and the CurrentDirectory is actually where it's running from
            // It is not the Windows\System32 path or wherever the service is hosted from
            const string SvcNameCfg = "svcname.cfg";
            try
            {
                // Any failure, such as a missing file or an empty one that makes ReadLine return
                // null, is swallowed, and the name from InitializeComponent is kept.
                using (var reader = new StreamReader(SvcNameCfg, Encoding.UTF8, false))
                {
                    this.serviceInstaller1.ServiceName = reader.ReadLine().Trim();
                }
            }
            catch
            {
            }
        }

        private void ProjectInstaller_BeforeInstall(object sender, InstallEventArgs e)
        {
            var inst = this.serviceInstaller1;
            // Used for diagnostic purposes
            var origName = inst.ServiceName;
            // Parameters come from the installutil command line. For example, /serviceName="
            // Store2 " is trimmed to Store2, giving ServiceName Store2 and a DisplayName with "
            // (Store2)" appended.
            string svcName = Context.Parameters["serviceName"];
            // Disallow fooling around with the service name
            // The svcname.cfg file is being used to record this value
            // to support manual uninstall cases
            if (svcName == null || (svcName = svcName.Trim()).Length <= 0)
            {
                // No change to ServiceName
                return;
            }

            // 6/24/2013 - This change enables multiple instances of microspos3 to run
            // Add the serviceName to the DisplayName
            Context.LogMessage(string.Format("Overriding serviceName to '{0}'", svcName));
            inst.ServiceName = svcName;
            // Add service name to the display name
            inst.DisplayName = inst.DisplayName + " (" + svcName + ")";
        }

        private void serviceInstaller1_AfterInstall(object sender, InstallEventArgs e)
        {
            var sc = new ServiceController(serviceInstaller1.ServiceName);
            sc.Start();
        }

        private void serviceInstaller1_AfterInstall_1(object sender, InstallEventArgs e)
        {
            // The sender is the installer that raised the event, so the name printed is the one in
            // effect after any override.
            var instsvc = (ServiceInstaller)sender;
            Console.WriteLine("Installed service: {0}", instsvc.ServiceName);
        }

        private void serviceInstaller1_AfterRollback(object sender, InstallEventArgs e)
        {
            var instsvc = (ServiceInstaller)sender;
            Console.WriteLine("Rolled back service: {0}", instsvc.ServiceName);
        }

        private void serviceInstaller1_AfterUninstall(object sender, InstallEventArgs e)
        {
            var instsvc = (ServiceInstaller)sender;
            Console.WriteLine("Uninstalled service: {0}", instsvc.ServiceName);
        }

        private void serviceInstaller1_BeforeInstall(object sender, InstallEventArgs e)
        {
            var instsvc = (ServiceInstaller)sender;
            Console.WriteLine("Before installing service: {0}", instsvc.ServiceName);
        }

        private void serviceInstaller1_BeforeRollback(object sender, InstallEventArgs e)
        {
            var instsvc = (ServiceInstaller)sender;
            Console.WriteLine("Before rolling back service: {0}", instsvc.ServiceName);
        }

        private void serviceInstaller1_BeforeUninstall(object sender, InstallEventArgs e)
        {
            var instsvc = (ServiceInstaller)sender;
            Console.WriteLine("Before uninstalling service: {0}", instsvc.ServiceName);
        }

        private void serviceInstaller1_Committed(object sender, InstallEventArgs e)
        {
            var instsvc = (ServiceInstaller)sender;
            Console.WriteLine("Committed service: {0}", instsvc.ServiceName);
        }

        private void serviceInstaller1_Committing(object sender, InstallEventArgs e)
        {
            var instsvc = (ServiceInstaller)sender;
            Console.WriteLine("Committing service: {0}", instsvc.ServiceName);
            // Write out the ServiceName property so we can rehydrate it later for manual uninstalls (without the -svcname override)
            // Relativizing is safe because it is a console application and the CurrentDirectory is actually where it's running from
            // It is not the Windows\System32 path or wherever the service is hosted from
            const string SvcNameCfg = "svcname.cfg";
            // This runs only in the commit phase, so a rolled-back install leaves an earlier file
            // untouched. With append false the file is overwritten, so it always holds exactly the
            // last committed name, in UTF-8 without a byte order mark.
            using (var writer = new StreamWriter(SvcNameCfg, false, new UTF8Encoding(false)))
            {
                writer.WriteLine(instsvc.ServiceName);
            }
        }

    }
}
