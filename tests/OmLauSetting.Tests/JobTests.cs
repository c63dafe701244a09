/*
 * Tests each job of the settings form, one per test, as a user would do it. Every test opens a
 * fresh form on a registry the FormDriver constructor has wiped, then clicks keys, menus and the
 * Reference button. It then checks key captions, key colours, field visibility and registry
 * values. Where a click opens a modal dialog or pop-up menu, the answer is queued with Answer
 * first, because PerformClick returns only after the dialog or menu closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>One test for each job of the settings form.</summary>
public class JobTests : FormDriver
{
    /// <summary>
    /// The three key background colours are kept as ARGB ints and compared through ToArgb, because
    /// Color's own equality also compares how a colour was made, not only its channels. Selected
    /// marks the key being edited, Changed marks an unsaved edit, and SelectedChanged marks both.
    /// </summary>
    static readonly int Selected = Color.FromArgb(100, 100, 150).ToArgb();
    static readonly int Changed = Color.FromArgb(0, 200, 0).ToArgb();
    static readonly int SelectedChanged = Color.FromArgb(0, 150, 100).ToArgb();

    [Fact]
    public void StartShowsEveryKeyWithItsDefaultAndSelectsTheLeftSoftKey()
    {
        Open();

        Assert.Equal(new Size(240, 268), Form.ClientSize);
        Assert.Equal("保存", Menu(0).Text);
        Assert.Equal("その他", Menu(1).Text);
        Assert.Equal("← 輝度下", Key("buttonLeft").Text);
        Assert.Equal("0 WiFi", Key("button0").Text);
        Assert.Equal("XcL 文字大", Key("buttonLBanded").Text);
        Assert.Equal("SL", Key("buttonLeftSoft").Text);
        Assert.Equal(Selected, Key("buttonLeftSoft").BackColor.ToArgb());
        Assert.Equal("なし", Action.Text);
        // The wiped registry had no KEY_0, so simply opening the form must have written that key's
        // default.
        Assert.Equal(OmLauncherStatic.A_WIFI, Reg(OmLauncherStatic.INILISTFILE).GetValue("KEY_0"));
    }

    [Fact]
    public void TheKeyLeftKeepsWhatWasTypedAndTurnsGreen()
    {
        Open();
        Key("button1").PerformClick();
        Action.SelectedIndex = 1;
        Get<TextBox>("textPath").Text = "/opt/tools";
        Get<TextBox>("textName").Text = "run.exe";
        Get<TextBox>("textArg").Text = "-q";

        // Leaving button1 is what stores the typed fields in it; the key turns green, and button2
        // takes the Selected colour.
        Key("button2").PerformClick();
        Assert.Equal(Changed, Key("button1").BackColor.ToArgb());
        Assert.Equal(Selected, Key("button2").BackColor.ToArgb());

        // Coming back must reload the three fields exactly as typed, and show the blend colour for
        // a key that is both selected and changed.
        Key("button1").PerformClick();
        Assert.Equal("1 実行", Key("button1").Text);
        Assert.Equal("/opt/tools", Get<TextBox>("textPath").Text);
        Assert.Equal("run.exe", Get<TextBox>("textName").Text);
        Assert.Equal("-q", Get<TextBox>("textArg").Text);
        Assert.Equal(SelectedChanged, Key("button1").BackColor.ToArgb());
    }

    [Fact]
    public void ChoosingADeviceActionRenamesTheKeyAndHidesTheFields()
    {
        Open();
        Key("button1").PerformClick();
        Action.SelectedIndex = 1;

        // Index 3 is a device action: the key's caption follows the action at once, and the path
        // and name boxes are hidden because that action takes no file.
        Action.SelectedIndex = 3;

        Assert.Equal("1 音量上", Key("button1").Text);
        Assert.False(Get<TextBox>("textName").Visible);
        Assert.False(Get<TextBox>("textPath").Visible);
        Assert.Equal(SelectedChanged, Key("button1").BackColor.ToArgb());
    }

    [Fact]
    public void TheFileChooserFillsFolderAndNameAndAnEmptyLaunchFallsBackToNone()
    {
        string folder = Path.Combine(Path.GetTempPath(), "omlau-apps");
        Directory.CreateDirectory(folder);
        string file = Path.Combine(folder, "tool.exe");
        File.WriteAllText(file, "");
        Open();
        Action.SelectedIndex = 1;
        Assert.True(Get<TextBox>("textArg").Visible);

        // The dialog's combo box showing openFileDialog1 is filled with the full path. The chooser
        // must then split it into folder and file name.
        Answer(Press("Open", d => d.Controls.OfType<ComboBox>().First(c => c.Text == "openFileDialog1").Text = file));
        Get<Button>("Reference").PerformClick();

        Assert.Equal(folder, Get<TextBox>("textPath").Text);
        Assert.Equal("tool.exe", Get<TextBox>("textName").Text);

        // With Execute chosen on the left soft key, which is still selected, both fields are
        // emptied. Leaving the key must turn it back to None, whose caption is the bare SL.
        Get<TextBox>("textPath").Text = "";
        Get<TextBox>("textName").Text = "";
        Key("button1").PerformClick();
        Assert.Equal("SL", Key("buttonLeftSoft").Text);
    }

    [Fact]
    public void TheContactChooserAndTheNumbersMenuFillNameAndNumber()
    {
        Open();
        // Index 2 is the telephone action: the path box is relabelled as the number, and the
        // argument box is hidden.
        Action.SelectedIndex = 2;
        Assert.Equal("番号", Get<Label>("label1").Text);
        Assert.False(Get<TextBox>("textArg").Visible);

        // 鈴木 花子 has two numbers, so after the contact dialog a numbers menu appears. Place 1 of
        // that menu must give her mobile number 09012345678.
        Answer(Press("OK", d => ((ListBox)d.Controls["list"]).SelectedItem = "鈴木 花子"), Choose(1));
        Get<Button>("Reference").PerformClick();

        Assert.Equal("鈴木 花子", Get<TextBox>("textName").Text);
        Assert.Equal("09012345678", Get<TextBox>("textPath").Text);
        Assert.Equal(SelectedChanged, Key("buttonLeftSoft").BackColor.ToArgb());
    }

    [Fact]
    public void NameSearchFindsTheContactOfTheNumberOrSaysNoneIsRegistered()
    {
        Open();
        Action.SelectedIndex = 2;
        TextBox name = Get<TextBox>("textName");
        Get<TextBox>("textPath").Text = "09012345678";

        // Place 3 of the name box's context menu looks up the number in the contact store. A match
        // fills in last name then first name; no match writes 登録無し.
        MenuItem[] items = RightClick(name, 3);
        Assert.Equal("名前検索", items[3].Text);
        Assert.Equal("鈴木 花子", name.Text);

        Get<TextBox>("textPath").Text = "0399999999";
        RightClick(name, 3);
        Assert.Equal("登録無し", name.Text);
    }

    [Fact]
    public void CutCopyAndPasteWorkThroughTheContextMenu()
    {
        Open();
        Action.SelectedIndex = 1;
        TextBox name = Get<TextBox>("textName");
        TextBox arg = Get<TextBox>("textArg");
        name.Text = "abc";
        name.Focus();
        name.SelectAll();

        // The menu has three items, and the results below show their order is cut, copy, paste.
        // With all of abc selected, cut is enabled, and place 1 copies abc.
        MenuItem[] items = RightClick(name, 1);
        Assert.Equal(3, items.Length);
        Assert.True(items[0].Enabled);
        Assert.False(items[2].Enabled);

        arg.Text = "x";
        arg.Focus();
        arg.Select(1, 0);
        // With the caret at the end and nothing selected, copy is disabled. Pasting at place 2
        // appends abc to x.
        items = RightClick(arg, 2);
        Assert.False(items[1].Enabled);
        Assert.True(items[2].Enabled);
        Assert.Equal("xabc", arg.Text);

        arg.Select(0, 1);
        // Cutting the selected x leaves abc and puts x on the clipboard.
        RightClick(arg, 0);
        Assert.Equal("abc", arg.Text);
        Assert.Equal("x", Clipboard.GetText());
    }

    [Fact]
    public void SaveWritesEveryKeyAndASpeedDialStaysASpeedDial()
    {
        Open();
        Key("button1").PerformClick();
        Action.SelectedIndex = 2;
        Get<TextBox>("textPath").Text = "0312345678";
        Get<TextBox>("textName").Text = "Yamada";
        Key("button2").PerformClick();

        // Menu 0 is 保存. The speed dial must be stored as list value 0, with an exec entry holding
        // the number prefixed TEL: and the name.
        Menu(0).PerformClick();

        Assert.Equal(0, Reg(OmLauncherStatic.INILISTFILE).GetValue("KEY_1"));
        Assert.Equal(new[] { "TEL:0312345678", "Yamada" }, Reg(OmLauncherStatic.INIEXECFILE).GetValue("KEY_1"));
        // Twenty-six exec values means saving writes every key, not just the changed one.
        Assert.Equal(26, Reg(OmLauncherStatic.INIEXECFILE).ValueCount);
        // Saved keys lose the Changed colour and look like untouched button3. Reselecting button1
        // must still show a speed dial, not an execute.
        Assert.Equal(Key("button3").BackColor, Key("button1").BackColor);
        Key("button1").PerformClick();
        Assert.Equal("1 短縮", Key("button1").Text);
        Assert.Equal(2, Action.SelectedIndex);
        Assert.Equal("0312345678", Get<TextBox>("textPath").Text);
        Key("button2").PerformClick();
        Assert.Equal(Key("button3").BackColor, Key("button1").BackColor);

        // A new form reads the saved registry, so the speed dial must survive a restart.
        Open();
        Assert.Equal("1 短縮", Key("button1").Text);
    }

    [Fact]
    public void RevertPutsEveryKeyBackToItsSavedSetting()
    {
        Open();
        Key("button1").PerformClick();
        Action.SelectedIndex = 3;
        Key("button2").PerformClick();
        Action.SelectedIndex = 1;
        Get<TextBox>("textName").Text = "run.exe";

        // Menu 1, item 2 reverts. button1 has an unsaved device action and button2 has fields
        // typed but not yet stored. Both must return to their saved defaults, and button2 stays
        // selected.
        Menu(1, 2).PerformClick();

        Assert.Equal("1 T変更", Key("button1").Text);
        Assert.Equal(Key("button3").BackColor, Key("button1").BackColor);
        Assert.Equal("2 画面逆", Key("button2").Text);
        Assert.Equal(Selected, Key("button2").BackColor.ToArgb());
        Assert.Equal("画面回転  逆", Action.Text);
        Assert.False(Get<TextBox>("textName").Visible);
    }

    [Fact]
    public void LeftSoftKeyIsSetToTheLauncherAndRestored()
    {
        using (var key = Reg(OmLauncherStatic.LEFTSOFTKEY))
        {
            key.SetValue("Open", "\\Windows\\Start.exe");
            key.SetValue("Default", "スタート");
        }
        Open();

        // Menu 1, item 3 asks Yes/No, then shows an OK notice. Here it sets the launcher on the
        // left soft key, and keeps the old Open value in LEFTSOFTTMP.
        Answer(Press("Yes"), Press("OK"));
        Menu(1, 3).PerformClick();
        Assert.Equal(OmLauncherStatic.MyEXEC, Reg(OmLauncherStatic.LEFTSOFTKEY).GetValue("Open"));
        Assert.Equal(OmLauncherStatic.MyNAME, Reg(OmLauncherStatic.LEFTSOFTKEY).GetValue("Default"));
        Assert.Equal("\\Windows\\Start.exe", Reg(OmLauncherStatic.LEFTSOFTTMP).GetValue("Open"));

        Answer(Press("Yes"), Press("OK"));
        // The same item used again restores both the saved Open and Default values.
        Menu(1, 3).PerformClick();
        Assert.Equal("\\Windows\\Start.exe", Reg(OmLauncherStatic.LEFTSOFTKEY).GetValue("Open"));
        Assert.Equal("スタート", Reg(OmLauncherStatic.LEFTSOFTKEY).GetValue("Default"));
    }

    [Fact]
    public void ExitClosesTheProgram()
    {
        Form = new OmLauSetting.OmLauSetting();
        // Application.Run is needed so the close can end a real message loop. BeginInvoke from
        // Shown runs the Exit item inside that loop, and Run returns only once the form has
        // closed.
        Form.Shown += (s, e) => Form.BeginInvoke((Action)(() => Menu(1, 0).PerformClick()));

        Application.Run(Form);

        Assert.False(Form.Visible);
    }
}
