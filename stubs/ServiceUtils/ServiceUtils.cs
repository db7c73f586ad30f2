// Stand-in for the ServiceUtils library: a ServiceInstaller that holds the Windows
// service-recovery settings (failure actions, reset time, reboot message, run command, start on
// install). It only keeps the values; setting them on a Windows service is the host's work.
using System.ServiceProcess;

namespace ServiceUtils
{
	public enum RecoverAction
	{
		None = 0,
		Restart = 1,
		Reboot = 2,
		RunCommand = 3
	}

	public class FailureAction
	{
		public FailureAction(RecoverAction type, int delay)
		{
			Type = type;
			Delay = delay;
		}

		public RecoverAction Type { get; private set; }

		/// <summary>Delay before the action, in milliseconds.</summary>
		public int Delay { get; private set; }
	}

	public class ServiceInstallerEx : ServiceInstaller
	{
		/// <summary>Seconds after which the failure count is reset; -1 never resets.</summary>
		public int FailCountResetTime { get; set; }
		public string FailRebootMsg { get; set; }
		public string FailRunCommand { get; set; }
		public FailureAction[] FailureActions { get; set; }
		public bool StartOnInstall { get; set; }
		/// <summary>Milliseconds to wait for the service to start after install.</summary>
		public int StartTimeout { get; set; }
	}
}
