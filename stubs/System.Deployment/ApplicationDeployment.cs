// Stand-in for System.Deployment.Application.ApplicationDeployment (ClickOnce). The program is
// installed, never network-deployed, so IsNetworkDeployed is false and there is no current
// deployment: callers fall back to the entry assembly's version and the program's own folder.
using System;

namespace System.Deployment.Application
{
    public sealed class ApplicationDeployment
    {
        private ApplicationDeployment()
        {
        }

        public static bool IsNetworkDeployed
        {
            get { return false; }
        }

        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidDeploymentException("Application identity is not set."); }
        }

        public Version CurrentVersion { get; private set; }

        public string DataDirectory { get; private set; }
    }

    public class InvalidDeploymentException : SystemException
    {
        public InvalidDeploymentException(string message) : base(message)
        {
        }
    }
}
