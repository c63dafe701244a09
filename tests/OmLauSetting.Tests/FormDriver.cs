using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// The forms share one registry and one display: run the tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens the settings form as Program.Main does, on a registry without the program's keys, and
/// drives it: controls by Name, menu items by place, modal dialogs and menus answered on the form's thread.
/// </summary>
public abstract class FormDriver : IDisposable
{
    protected const string Contacts = "山田\t太郎\t0312345678\n鈴木\t花子\t0311112222\t\t\t09012345678\n佐藤\t次郎\n";
    protected OmLauSetting.OmLauSetting Form;

    protected FormDriver()
    {
        Registry.CurrentUser.DeleteSubKeyTree("Software\\OmLauncher", false);
        Registry.CurrentUser.DeleteSubKeyTree("Software\\Microsoft\\Today", false);
        string file = Path.Combine(Path.GetTempPath(), "omlau-contacts.txt");
        File.WriteAllText(file, Contacts);
        Environment.SetEnvironmentVariable("POCKETOUTLOOK_CONTACTS", file);
    }

    protected void Open()
    {
        Form?.Dispose();
        Form = new OmLauSetting.OmLauSetting();
        Form.Show();
        Application.DoEvents();
    }

    public void Dispose()
    {
        Form?.Dispose();
    }

    protected T Get<T>(string name) where T : Control
    {
        return (T)Form.Controls[name];
    }

    protected Button Key(string name)
    {
        return Get<Button>(name);
    }

    protected ComboBox Action
    {
        get { return Get<ComboBox>("Action"); }
    }

    protected MenuItem Menu(int top, int sub = -1)
    {
        MenuItem item = Form.Menu.MenuItems[top];
        return sub < 0 ? item : item.MenuItems[sub];
    }

    protected static RegistryKey Reg(string key)
    {
        return Registry.CurrentUser.CreateSubKey(key);
    }

    /// <summary>
    /// Runs the steps, one at a time, on the form's thread while it waits in a modal dialog or
    /// menu; each step is tried again until it returns true.
    /// </summary>
    protected void Answer(params Func<bool>[] steps)
    {
        Control owner = Form;
        new Thread(() =>
        {
            try
            {
                foreach (Func<bool> step in steps)
                {
                    do { Thread.Sleep(200); } while (!(bool)owner.Invoke(step));
                }
            }
            catch (Exception)
            {
                // The form closed before the step came: the test has already failed.
            }
        }) { IsBackground = true }.Start();
    }

    /// <summary>The open dialog's button with that caption is pressed.</summary>
    protected Func<bool> Press(string button, Action<Form> fill = null)
    {
        return () =>
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Form && f.Visible);
            if (dialog == null) return false;
            fill?.Invoke(dialog);
            dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            return true;
        };
    }

    /// <summary>The open pop-up menu's item at that place is chosen, as a click on it does.</summary>
    protected Func<bool> Choose(int place)
    {
        return () =>
        {
            PropertyInfo tracking = typeof(Control).GetProperty("ActiveTracker", BindingFlags.NonPublic | BindingFlags.Instance);
            object tracker = tracking.GetValue(Form);
            if (tracker == null) return false;
            Menu menu = (Menu)tracker.GetType().GetField("TopMenu").GetValue(tracker);
            tracker.GetType().GetMethod("Deactivate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tracker, null);
            menu.MenuItems[place].PerformClick();
            return true;
        };
    }

    /// <summary>Right-click in the box: its context menu opens, and the item at that place is chosen.</summary>
    protected MenuItem[] RightClick(TextBox box, int place)
    {
        box.Focus();
        Application.DoEvents();
        ContextMenu menu = box.ContextMenu;
        Answer(Choose(place));
        menu.Show(box, new System.Drawing.Point(1, 1));
        return menu.MenuItems.Cast<MenuItem>().ToArray();
    }
}
