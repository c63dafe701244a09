/*
 * Holds the shared action codes, registry paths and lookup tables of the launcher. ActionOf and
 * NameOf are parallel 22-entry arrays: a position selects an action code and its short label, and
 * IndexOf maps a code back to its position. Default_List gives each of the 26 buttons its value
 * name and starting action, in the same order as the 26 symbols of IndicateOf.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// アクションの位置の定義など
/// </summary>
public class OmLauncherStatic
{
    /// <summary>
    /// 使われていない場合のシグネチャ
    /// </summary>
    public const int None = -1;

    /// <summary>
    /// アクション番号
    /// </summary>
    public const int A_EXECUTE = 0;
    /// <summary>
    /// Never written to the registry as such; ButtonKey stores it as A_EXECUTE with a TEL:-prefixed
    /// path.
    /// </summary>
    public const int A_TELEPHONE = 1000;
    public const int A_VOLUME_UP = 1;
    public const int A_VOLUME_DOWN = 2;
    public const int A_LIGHT_UP = 3;
    public const int A_LIGHT_DOWN = 4;
    public const int A_SCREEN_NORMAL = 5;
    public const int A_SCREEN_RIGHT = 6;
    public const int A_SCREEN_LEFT = 7;
    public const int A_SCREEN_OPP = 8;
    public const int A_S_TOGGLE_R = 9;
    public const int A_S_TOGGLE_L = 10;
    public const int A_WIFI = 11;
    public const int A_FONT_UP = 12;
    public const int A_FONT_DOWN = 13;

    public const int A_REBOOT = 100;
    public const int A_SUSPEND = 101;
    public const int A_ACTIVE_APP = 102;
    public const int A_DELETE_APP = 103;
    public const int A_ALL_DEL_APP = 104;
    public const int A_VIDEO_OFF = 105;
        
    /// <summary>
    /// キーの登録位置を文字列で定義
    /// </summary>
    public const string INILISTFILE = "Software\\OmLauncher\\KeyList";
    /// <summary>
    /// Program entries per button, each a path and argument pair, keyed by the same names as
    /// KeyList.
    /// </summary>
    public const string INIEXECFILE = "Software\\OmLauncher\\ExeList";
    public const string LEFTSOFTTMP = "Software\\OmLauncher\\OldSoftKey";
    public const string LEFTSOFTKEY = "Software\\Microsoft\\Today\\Keys\\112";
    public const string LEFTSOFTEXEC = "Open";
    public const string LEFTSOFTNAME = "Default";

    /// <summary>
    /// Prefix that marks a stored program path as a speed-dial number.
    /// </summary>
    public const string TELCODE = "TEL:";

    public const string MyEXEC = "\\Program Files\\OmLauncher\\OmLauncher.exe";
    public const string MyNAME = "キー拡張";

    /// <summary>
    /// 見つからない場合は None
    /// </summary>
    /// <param name="Action">アクションコード</param>
    /// <returns>動作コードの位置</returns>
    public int IndexOf(int Action)
    {
        // Linear search that returns the first matching position. A_TELEPHONE gives 2, and None
        // gives 0 because None is itself entry 0. An unknown code such as 50 gives None (-1),
        // which is not a valid position.
        for (int i = 0; i < ActionOf.Length; i++)
        {
            if (Action == ActionOf[i])
            {
                return i;
            }
        }
        return None;
    }

    /// <summary>
    /// Position 0 is the None action, so index 0 means "no action" while -1 means "not found".
    /// </summary>
    public int[] ActionOf = new int[] {None, A_EXECUTE,A_TELEPHONE,A_VOLUME_UP,A_VOLUME_DOWN,
                                        A_LIGHT_UP,A_LIGHT_DOWN, A_FONT_UP, A_FONT_DOWN, A_WIFI, A_ACTIVE_APP, A_DELETE_APP,
                                        A_ALL_DEL_APP, A_VIDEO_OFF, A_SUSPEND, A_REBOOT,A_SCREEN_NORMAL, A_SCREEN_RIGHT,
                                        A_SCREEN_LEFT, A_SCREEN_OPP, A_S_TOGGLE_R, A_S_TOGGLE_L
    };
    public string[] NameOf = new string[]{"","実行","短縮","音量上","音量下",
                                        "輝度上","輝度下", "文字大", "文字小", "WiFi", "T変更", "T終了",
                                        "T全終", "画面切", "省電力","再起動","画面縦",
                                        "画面右","画面左","画面逆","回転右","回転左"
    };
    /// <summary>
    /// Button symbols that line up with Default_List by position, for example "Du" with DOUBLE and
    /// "XcL" with SCROLL_U.
    /// </summary>
    public string[] IndicateOf = new string[]{"←","↑","→","↓","○",
                                        "1","2","3","4","5","6","7","8","9","*","0","#",
                                        "Du","SL","SR","┌","┐","└","┘","XcL","XcR"
    };
    public struct SettingTable{
        public string Name;
        public int Action;
        public SettingTable(string Name,int Action){
            this.Name=Name; this.Action=Action;
        }
    }
    /// <summary>
    /// Buttons set to None start with no action. ButtonKey writes these defaults to the registry
    /// when it is built for a button that has no stored action.
    /// </summary>
    public SettingTable[] Default_List = new SettingTable[]{
        new SettingTable("LEFT",A_LIGHT_DOWN),
        new SettingTable("TOP",A_VOLUME_UP),
        new SettingTable("RIGHT",A_LIGHT_UP),
        new SettingTable("BOTTOM",A_VOLUME_DOWN),
        new SettingTable("CENTER",A_ALL_DEL_APP),
        new SettingTable("KEY_1",A_ACTIVE_APP),
        new SettingTable("KEY_2",A_SCREEN_OPP),
        new SettingTable("KEY_3",A_S_TOGGLE_R),
        new SettingTable("KEY_4",A_ALL_DEL_APP),
        new SettingTable("KEY_5",None),
        new SettingTable("KEY_6",None),
        new SettingTable("KEY_7",A_VIDEO_OFF),
        new SettingTable("KEY_8",None),
        new SettingTable("KEY_9",None),
        new SettingTable("ASTERISK",A_SUSPEND),
        new SettingTable("KEY_0",A_WIFI),
        new SettingTable("SHARP",A_REBOOT),
        new SettingTable("DOUBLE",A_SUSPEND),
        new SettingTable("SOFT_L",None),
        new SettingTable("SOFT_R",None),
        new SettingTable("TOP_L",None),
        new SettingTable("TOP_R",None),
        new SettingTable("BOTTOM_L",None),
        new SettingTable("BOTTOM_R",None),
        new SettingTable("SCROLL_U",A_FONT_UP),
        new SettingTable("SCROLL_D",A_FONT_DOWN),
    };
}
