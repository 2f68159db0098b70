//Plain stand-in for the CyInstaller framework and the cykitcustomizer kit library, which can't be
//had here. Installed products are kept one ID a line in installed.txt in the working folder.
using System;
using System.IO;
using System.Windows.Forms;

using Cypress.CyInstaller.Core;

namespace Cypress.CyInstaller.Core
{
    public enum CyInstallerMode { CY_GUI_MODE, CY_SILENT_OP_MODE }

    public enum CyPrerequisiteState { CY_NOT_INSTALLED, CY_INSTALLED }

    public interface ICyInstProd
    {
        CyPrerequisiteState State { get; }
    }

    public static class CyInstallerCommonData
    {
        public static string ProductID;
    }

    public class CyInstallerUtils
    {
        static readonly CyInstallerUtils utils = new CyInstallerUtils();
        FileStream instanceLock;

        public static CyInstallerUtils GetUtils()
        {
            return utils;
        }

        //Throws when another instance holds the lock
        public void CheckIfSingleInstance(bool showMessage)
        {
            instanceLock = File.Open(Path.GetTempPath() + "CyInstaller.lock", FileMode.OpenOrCreate);
            instanceLock.Lock(0, 1);
        }

        //The stand-in's data has one format only, so there is nothing to update
        public void UpdateDataFormat()
        {
        }

        public void UpdatePrerequisiteFormat(string prerequisiteID)
        {
        }
    }

    public class CyInstProd : ICyInstProd
    {
        public CyInstProd(string productID)
        {
            State = File.Exists("installed.txt") && Array.IndexOf(File.ReadAllLines("installed.txt"), productID) >= 0 ? CyPrerequisiteState.CY_INSTALLED : CyPrerequisiteState.CY_NOT_INSTALLED;
        }

        public CyPrerequisiteState State { get; }
    }

    public class CyPrerequisiteManager
    {
        public ICyInstProd GetPrerequisiteFromProductID(string productID)
        {
            return new CyInstProd(productID);
        }
    }

    public class CyInstallerCore
    {
        public readonly int ProductID;
        public readonly CyInstallerMode ExecutionMode;
        public readonly CyPrerequisiteManager PreqManager = new CyPrerequisiteManager();

        public CyInstallerCore(string[] commandLine, int productID)
        {
            ProductID = productID;
            ExecutionMode = Array.IndexOf(commandLine, "-silent") >= 0 ? CyInstallerMode.CY_SILENT_OP_MODE : CyInstallerMode.CY_GUI_MODE;
        }

        public void PerformSilentOp()
        {
            File.AppendAllText("installed.txt", ProductID + "\n");
            Console.WriteLine("Installed product " + ProductID);
        }
    }
}

namespace Cypress.CyInstaller.Gui
{
    public class CyInstallerWizard : Form
    {
        public int ExitCode = 1;

        public CyInstallerWizard(CyInstallerCore core)
        {
            Text = "Install product " + core.ProductID;
            Button install = new Button { Text = "Install", Dock = DockStyle.Fill };
            install.Click += delegate
            {
                core.PerformSilentOp();
                ExitCode = 0;
                Close();
            };
            Controls.Add(install);
        }
    }
}

namespace cykitcustomizer
{
    public class CyKitDb
    {
        public string ProductID = CyInstallerCommonData.ProductID;
        public string PrerequisiteID = "278";

        public void OptimizeOnFinish(ICyInstProd prerequisite)
        {
            Console.WriteLine("Installed prerequisite " + PrerequisiteID + " is optimized on finish");
        }
    }
}
