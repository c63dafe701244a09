/*
 * Tests the rules under the jobs: how a ButtonKey loads, falls back, changes and resets its
 * registry setting, and a few dialog branches of the form. ButtonKey reports list indices rather
 * than action codes, so every expected action passes through Index first.
 */
using System.Windows.Forms;
using OmLauSetting;
using Xunit;

/// <summary>The rules the jobs rest on: a key's stored setting, and the branches of the dialogs.</summary>
public class RuleTests : FormDriver
{
    static readonly OmLauncherStatic OLS = new OmLauncherStatic();

    static int Index(int action)
    {
        return OLS.IndexOf(action);
    }

    [Fact]
    public void AMissingKeyGetsItsDefaultWrittenAndAStoredOneOverridesIt()
    {
        var key = new ButtonKey(new OmLauncherStatic.SettingTable("KEY_0", OmLauncherStatic.A_WIFI));
        // With no stored KEY_0, creating the key writes its default to the registry. A stored
        // value is then preferred over the default passed in.
        Assert.Equal(Index(OmLauncherStatic.A_WIFI), key.IndexOf());
        Assert.Equal(OmLauncherStatic.A_WIFI, Reg(OmLauncherStatic.INILISTFILE).GetValue("KEY_0"));

        Reg(OmLauncherStatic.INILISTFILE).SetValue("KEY_0", OmLauncherStatic.A_REBOOT);
        key = new ButtonKey(new OmLauncherStatic.SettingTable("KEY_0", OmLauncherStatic.A_WIFI));
        Assert.Equal(Index(OmLauncherStatic.A_REBOOT), key.IndexOf());
    }

    [Fact]
    public void AStoredTelExecuteLoadsAsASpeedDial()
    {
        // An execute whose path starts with TEL: is a saved speed dial. It must load as the
        // telephone action, with the prefix stripped and the name in the argument.
        Reg(OmLauncherStatic.INILISTFILE).SetValue("KEY_1", OmLauncherStatic.A_EXECUTE);
        Reg(OmLauncherStatic.INIEXECFILE).SetValue("KEY_1", new[] { "TEL:0312345678", "Yamada" });

        var key = new ButtonKey(new OmLauncherStatic.SettingTable("KEY_1", OmLauncherStatic.A_ACTIVE_APP));
        int index = 0;
        string path = null, arg = null;
        key.Get_Setting(ref index, ref path, ref arg);

        Assert.Equal(Index(OmLauncherStatic.A_TELEPHONE), index);
        Assert.Equal("0312345678", path);
        Assert.Equal("Yamada", arg);
        // Loading a stored value is not a change, so IsUpdate stays false.
        Assert.False(key.IsUpdate());
    }

    [Fact]
    public void IncompleteSettingsFallBackToNone()
    {
        var key = new ButtonKey(new OmLauncherStatic.SettingTable("KEY_5", OmLauncherStatic.None));

        // An execute with an empty path falls back to None, whatever its argument.
        key.Set_Setting(Index(OmLauncherStatic.A_EXECUTE), "", "-q");
        Assert.Equal(Index(OmLauncherStatic.None), key.IndexOf());

        // A three-character number falls back to None, while a four-character one stays a
        // telephone setting.
        key.Set_Setting(Index(OmLauncherStatic.A_TELEPHONE), "123", "Yamada");
        Assert.Equal(Index(OmLauncherStatic.None), key.IndexOf());

        key.Set_Setting(Index(OmLauncherStatic.A_TELEPHONE), "1234", "Yamada");
        Assert.Equal(Index(OmLauncherStatic.A_TELEPHONE), key.IndexOf());
    }

    [Fact]
    public void ResetUndoesAChangeThatIsUpdateReports()
    {
        var key = new ButtonKey(new OmLauncherStatic.SettingTable("KEY_7", OmLauncherStatic.A_VIDEO_OFF));
        key.Set_Setting(Index(OmLauncherStatic.A_EXECUTE), "/bin/run", "");
        Assert.True(key.IsUpdate());

        // Reset returns the key to the setting it was loaded with, which also clears the change
        // that IsUpdate reported.
        key.Reset();

        Assert.False(key.IsUpdate());
        Assert.Equal(Index(OmLauncherStatic.A_VIDEO_OFF), key.IndexOf());
    }

    [Fact]
    public void TheNumberBoxKeepsOnlyDigitsStarAndSharp()
    {
        Open();
        Action.SelectedIndex = 2;
        TextBox number = Get<TextBox>("textPath");

        // The dash and the letter are dropped as the text is set, e.g. 03-12x*# becomes 0312*#.
        number.Text = "03-12x*#";

        Assert.Equal("0312*#", number.Text);
    }

    [Fact]
    public void AContactWithOneNumberNeedsNoMenuAndCancelLeavesTheFields()
    {
        Open();
        Action.SelectedIndex = 2;

        // 山田 太郎 has a single number, so OK fills both fields directly and no numbers menu is
        // answered.
        Answer(Press("OK", d => ((ListBox)d.Controls["list"]).SelectedItem = "山田 太郎"));
        Get<Button>("Reference").PerformClick();
        Assert.Equal("山田 太郎", Get<TextBox>("textName").Text);
        Assert.Equal("0312345678", Get<TextBox>("textPath").Text);

        // Cancelling the dialog must leave the fields as they were.
        Answer(Press("Cancel"));
        Get<Button>("Reference").PerformClick();
        Assert.Equal("山田 太郎", Get<TextBox>("textName").Text);
        Assert.Equal("0312345678", Get<TextBox>("textPath").Text);
    }

    [Fact]
    public void WithTheLauncherSetAndNoneKeptTheLeftSoftKeyIsDeleted()
    {
        using (var key = Reg(OmLauncherStatic.LEFTSOFTKEY))
        {
            key.SetValue("Open", OmLauncherStatic.MyEXEC);
            key.SetValue("Default", OmLauncherStatic.MyNAME);
        }
        Open();

        // The launcher is already set and LEFTSOFTTMP was wiped, so there is nothing to restore.
        // Toggling must remove every value under LEFTSOFTKEY.
        Answer(Press("Yes"), Press("OK"));
        Menu(1, 3).PerformClick();

        Assert.Equal(0, Reg(OmLauncherStatic.LEFTSOFTKEY).ValueCount);
    }
}
