using System;
using System.Windows.Forms;
using SharedTypes;
using Engine;

namespace Launcher
{
    static class Program
    {
        /// <summary>
        /// Creates the licence check, the plugin engine and the main window. When the trial has
        /// expired the program asks to register and ends unless that succeeds. The plugins'
        /// configs are written at exit.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            IShield shield = ShieldHelper.CreateShield();
            if (shield == null)
            {
                MessageBox.Show("The licence check could not be started.", MainForm.Title);
                return;
            }

            PluginEngine engine = new PluginEngine(new ParamList());
            MainForm mainForm = new MainForm(shield, engine);
            if (shield.IsTrialExpired())
            {
                MessageBox.Show("The trial period has expired. Please register.", MainForm.Title);
                if (!mainForm.Register())
                {
                    return;
                }
            }
            Application.Run(mainForm);

            // The plugins' windows are gone by now, so what they keep at their end is saved too.
            engine.SaveConfigs();
        }
    }
}
