using System;
using System.Windows.Forms;

using Cypress.CyInstaller.Core;
using Cypress.CyInstaller.Gui;

namespace EZPDCCGXHOSSTSDKInstaller
{
    /// <summary>
    /// Entry class. Any launch failure ends the process with exit code 1. Otherwise the exit code
    /// is the wizard's, or Main returning normally on the silent path.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]

        static void Main(string[] commandLine)
        {
            try
            {
                //Check if another instance of the setup program is already running
                CyInstallerUtils.GetUtils().CheckIfSingleInstance(false);

                //Set Product ID
                CyInstallerCommonData.ProductID = "304";

                //load CyKitcustomizer dll
                cykitcustomizer.CyKitDb cyKitOps = new cykitcustomizer.CyKitDb();

                //Eliminate the Format version issues
                CyInstallerUtils.GetUtils().UpdateDataFormat();
                // Both format updates run before the installer core is created from the command
                // line.
                CyInstallerUtils.GetUtils().UpdatePrerequisiteFormat(cyKitOps.PrerequisiteID);

                //Create the installer core for the kit's product ID
                CyInstallerCore installerCore = new CyInstallerCore(commandLine, int.Parse(cyKitOps.ProductID));
                
                //Check if prerequisite product 278 is already installed
                ICyInstProd C4K = installerCore.PreqManager.GetPrerequisiteFromProductID("278");

                // Prerequisite 278 counts as present only when it is known (non-null) and in any
                // state other than not installed.
                if (C4K != null && C4K.State != CyPrerequisiteState.CY_NOT_INSTALLED)
                {
                    cyKitOps.OptimizeOnFinish(C4K);
                }

                //Checking the type of installation. Silent or GUI
                if (installerCore.ExecutionMode.Equals(CyInstallerMode.CY_SILENT_OP_MODE))
                {
                    //Perform Silent Installation
                    installerCore.PerformSilentOp();
                }
                else
                {
                    //Start User Interface
                    Application.EnableVisualStyles();

                    CyInstallerWizard dlg = new CyInstallerWizard(installerCore);

                    // Blocks until the wizard window closes.
                    Application.Run(dlg);

                    // Passes the wizard's result code on as the process exit code.
                    Environment.Exit(dlg.ExitCode);
                }
            }
            catch (Exception)
            {
                //This catch is for installer launch error/crash
                Environment.Exit(1);
            }
        }
    }
}
