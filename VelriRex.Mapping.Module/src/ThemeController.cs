/*
 * ThemeController maps theme display names to XAML style files in a Styles folder beside the
 * running assembly. It applies a choice by rebuilding Application.Current.Resources: a shared
 * StyleResource.xaml first, then the theme's own file, then matching Infragistics theme
 * dictionaries. The chosen name is stored in OperatorFacade.Theme only when it is found in the
 * theme table. Authentication hides a parent window, shows a LoginView, and on success shows the
 * parent again and raises OnAuthenticationVerified; one overload takes a Windows Forms parent and
 * one takes a WPF parent.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using System.Reflection;
using Infragistics.Windows.Themes;
using VelriRex.Mapping.Facade;
using System.Data;
using System.IO;

namespace VelriRex.Mapping.Module
{
    public class ThemeController
    {
        public ThemeController()
        {
        }

        private ResourceDictionary GetResource(String resourceName)
        {
            ResourceDictionary resource = null;
            // The path is the folder of the executing assembly's first module plus Styles\ plus
            // the file name; FileMode.Open throws when the file does not exist.
            using (FileStream stream = new FileStream(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + @"\Styles\" + resourceName, FileMode.Open, FileAccess.Read))
            {
                // XamlReader.Load parses the whole stream before the using block closes it, and
                // the cast throws if the root element is not a ResourceDictionary.
                resource = (ResourceDictionary)XamlReader.Load(stream);
            }
            return resource;
        }

        public DataTable getStyles()
        {
            // Each call builds a new table from display name to file name; "None" has a DBNull
            // file and is the only row for which setTheme loads no theme file.
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("Theme", typeof(string)));
            dt.Columns.Add(new DataColumn("File", typeof(string)));
            dt.Rows.Add("Aero Normal", "aero.normalcolor.xaml");
            dt.Rows.Add("Luna Normal", "luna.normalcolor.xaml");
            dt.Rows.Add("Luna Metallic", "luna.metallic.xaml");
            dt.Rows.Add("Luna Homestead", "luna.homestead.xaml");
            dt.Rows.Add("Classic", "classic.xaml");
            dt.Rows.Add("Royale Normal", "royale.normalcolor.xaml");
            dt.Rows.Add("None", DBNull.Value);
            return dt;
        }

        public void setTheme(string theme)
        {
            // Finds the theme with a DataTable filter expression; single quotes are doubled so a
            // name such as O'Neil stays a literal, and null becomes an empty name that matches no
            // row.
            DataRow[] rows = getStyles().Select("Theme = '" + (theme ?? string.Empty).Replace("'", "''") + "'");

            // An unknown theme name leaves both the application resources and OperatorFacade.Theme
            // unchanged.
            if (rows.Length > 0)
            {
                Application.Current.Resources = null;
                // StyleResource.xaml goes in first because later merged dictionaries take
                // precedence, so the theme file and Infragistics dictionaries override its
                // duplicate keys.
                Application.Current.Resources.MergedDictionaries.Add(this.GetResource("StyleResource.xaml"));
                if (theme != "None")
                    Application.Current.Resources.MergedDictionaries.Add(this.GetResource(rows[0]["File"].ToString()));

                // "Classic" and "None" match no case and get no Infragistics dictionaries; only
                // Aero also adds an editors dictionary.
                switch (theme)
                {
                    case "Aero Normal":
                        Application.Current.Resources.MergedDictionaries.Add(new EditorsAero().Resources);
                        Application.Current.Resources.MergedDictionaries.Add(new PrimitivesAero().Resources);
                        Application.Current.Resources.MergedDictionaries.Add(new DataPresenterAero().Resources);
                        break;
                    case "Luna Normal":
                        Application.Current.Resources.MergedDictionaries.Add(new PrimitivesLunaNormal().Resources);
                        Application.Current.Resources.MergedDictionaries.Add(new DataPresenterLunaNormal().Resources);
                        break;
                    case "Luna Metallic":
                        Application.Current.Resources.MergedDictionaries.Add(new PrimitivesLunaSilver().Resources);
                        Application.Current.Resources.MergedDictionaries.Add(new DataPresenterLunaSilver().Resources);
                        break;
                    case "Luna Homestead":
                        Application.Current.Resources.MergedDictionaries.Add(new PrimitivesLunaOlive().Resources);
                        Application.Current.Resources.MergedDictionaries.Add(new DataPresenterLunaOlive().Resources);
                        break;
                    case "Royale Normal":
                        Application.Current.Resources.MergedDictionaries.Add(new PrimitivesRoyale().Resources);
                        Application.Current.Resources.MergedDictionaries.Add(new DataPresenterRoyale().Resources);
                        break;
                }
                OperatorFacade.Theme = theme;
            }
        }
    }

    public class Authentication
    {
        public delegate void AuthenticationVerified();
        public event AuthenticationVerified OnAuthenticationVerified;

        /// <summary>
        /// Hides the parent, and when either UserName or Password is missing from the AppDomain
        /// data shows the login dialog. On acceptance it copies LogOffTime, shows the parent,
        /// raises OnAuthenticationVerified and returns true; every other path returns false with
        /// the parent still hidden.
        /// </summary>
        public bool Run(System.Windows.Forms.Form parent, ref int logOffTimer)
        {
            LoginView loginView = new LoginView();
            parent.Hide();
            if (AppDomain.CurrentDomain.GetData("UserName") == null ||
                AppDomain.CurrentDomain.GetData("Password") == null)
            {
                if (loginView.ShowDialog() == true)
                {
                    logOffTimer = loginView.LogOffTime;
                    loginView.Dispose();
                    parent.Show();
                    OnAuthenticationVerified();
                    return true;
                }
            }
            else
            {
                MessageBox.Show("Invalid Security Credential.", "Wrong Credential");
                loginView.ShowDialog();
            }
            loginView.Dispose();
            return false;
        }

        /// <summary>
        /// Same flow as the Windows Forms overload for a WPF parent, and on success also passes
        /// back the dialog's DisableAutoLogOff choice.
        /// </summary>
        public bool Run(Window parent, ref int logOffTimer, ref bool disableAutoLogoff)
        {
            LoginView loginView = new LoginView();
            parent.Hide(); 

            if (AppDomain.CurrentDomain.GetData("UserName") == null ||
                AppDomain.CurrentDomain.GetData("Password") == null)
            {
                if (loginView.ShowDialog() == true)
                {
                    logOffTimer = loginView.LogOffTime;
                    disableAutoLogoff = loginView.DisableAutoLogOff;
                    loginView.Dispose();
                    parent.Show();
                    OnAuthenticationVerified();
                    return true;
                }
            }
            else
            {
                MessageBox.Show("Invalid Security Credential.", "Wrong Credential");
                loginView.ShowDialog();
            }
            loginView.Dispose();
            return false;
        }
    }
}
