/*
 * Stand-in for Outlook itself, the program that hosts List Leaker: it loads ListLeaker.dll, creates
 * ThisAddIn as the VSTO runtime does, starts it and shows the ribbons it returns, a click raising
 * the control's Click. Usage: OutlookHost.exe <mail store folder> [path of ListLeaker.dll].
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Tools.Outlook;
using Microsoft.Office.Tools.Ribbon;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookHost
{
    public class HostWindow : Form, IServiceProvider
    {
        private readonly Outlook.Application application;

        public HostWindow(string store, string addInPath)
        {
            application = new Outlook.Application(store);
            Text = "Outlook";
            Width = 700;
            Ribbon = new TabControl { Dock = DockStyle.Top, Height = 90 };
            Controls.Add(Ribbon);

            var addInType = Assembly.LoadFrom(addInPath).GetType("ListLeaker.ThisAddIn");
            var addIn = (OutlookAddInBase)Activator.CreateInstance(addInType, new Factory(), this);
            foreach (RibbonBase ribbon in addIn.Start())
            {
                foreach (var tab in ribbon.Tabs)
                {
                    // A tab with an Office id is shown here as a separate page named by that id.
                    // Outlook instead adds the tab's groups to its own built-in tab of that id.
                    var page = new TabPage(tab.ControlId.OfficeId ?? tab.Label) { Name = tab.ControlId.OfficeId ?? tab.Name };
                    foreach (var group in tab.Groups)
                    {
                        var bar = new MenuStrip { Name = group.Label, Dock = DockStyle.Top };
                        bar.Items.Add(new ToolStripLabel(group.Label + ":"));
                        foreach (var control in group.Items)
                            bar.Items.Add(CreateItem(control));
                        page.Controls.Add(bar);
                    }
                    Ribbon.TabPages.Add(page);
                }
            }
        }

        public TabControl Ribbon { get; }

        object IServiceProvider.GetService(Type serviceType)
        {
            return serviceType == typeof(Outlook.Application) ? application : null;
        }

        private ToolStripMenuItem CreateItem(RibbonControl control)
        {
            var item = new ToolStripMenuItem(control.Label) { Name = control.Name, Available = control.Visible };
            var menu = control as RibbonMenu;
            if (menu != null)
            {
                foreach (var menuControl in menu.Items)
                    item.DropDownItems.Add(CreateItem(menuControl));
            }
            else
            {
                item.Click += (sender, e) => Raise(control);
            }
            return item;
        }

        private static void Raise(RibbonControl control)
        {
            try
            {
                control.PerformClick();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), control.Label);
            }
        }

        [STAThread]
        public static void Main(string[] args)
        {
            var addInPath = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ListLeaker.dll");
            System.Windows.Forms.Application.Run(new HostWindow(args[0], addInPath));
        }
    }
}
