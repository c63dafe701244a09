/*
 * Keeps the action and program settings of one launcher button, which it loads from and saves to
 * two registry keys under the current user. The constructor reads the stored action code and
 * program entry. If no action is stored, it writes the table default first, then snapshots the
 * result as the defaults. Callers edit through Set_Setting, which validates, then compare with
 * IsUpdate, undo with Reset, or save with Regist_Setting, which makes the current values the new
 * defaults. In memory a speed dial is the telephone action with a bare number, but it is stored as
 * an execute whose path carries the TEL: prefix.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace OmLauSetting
{
    /// <summary>
    /// motionControlのボタンの状態を初期化し、更新を行う。
    /// </summary>
    public class ButtonKey
    {
        /// <summary>
        /// Marks "no stored action"; int.MinValue cannot clash with any action code, including None
        /// (-1).
        /// </summary>
        const int ERROR = int.MinValue;
        OmLauncherStatic OLS = new OmLauncherStatic();

        /// <summary>
        /// 登録したコードの位置を確保したもの。
        /// </summary>
        int IndexNumber;
        /// <summary>
        /// Holds a bare phone number, without TEL:, while IndexNumber points at the telephone
        /// action.
        /// </summary>
        string AppPath;
        string Argument;

        /// <summary>
        /// Value name used for this button in both the action key and the program key.
        /// </summary>
        string RegKeyEntry;

        /// <summary>
        /// Snapshot taken at construction and after each Regist_Setting; IsUpdate compares against
        /// it and Reset restores it.
        /// </summary>
        int DefaultIndex;
        string DefaultAppPath;
        string DefaultArgument;

        public ButtonKey(OmLauncherStatic.SettingTable Initial)
        {
            RegKeyEntry = Initial.Name;
            // IndexNumber is a position in OLS.ActionOf, not an action code; the table default is
            // kept unless the registry holds a code.
            IndexNumber=OLS.IndexOf(Initial.Action);
            AppPath=""; Argument="";
            int Action=ActionValueOf(RegKeyEntry);
            if(Action!=ERROR){
                IndexNumber=OLS.IndexOf(Action);
            }else{
                // A button with no stored action gets its table default written, so the next load
                // finds it.
                WriteActionValue(RegKeyEntry,Initial.Action);
            }
            GetProgram(RegKeyEntry,ref AppPath,ref Argument);
            // Example: a stored execute with path "TEL:117" becomes AppPath "117" and the index of
            // A_TELEPHONE, which is 2. The length check leaves a bare "TEL:" unchanged.
            if(AppPath.Length>OmLauncherStatic.TELCODE.Length
                &&AppPath.StartsWith(OmLauncherStatic.TELCODE)){
                AppPath=AppPath.Substring(OmLauncherStatic.TELCODE.Length).Trim();
                // Action is the raw registry value here, so a missing entry (ERROR) never switches
                // the button to telephone.
                if(Action==OmLauncherStatic.A_EXECUTE){
                    IndexNumber=OLS.IndexOf(OmLauncherStatic.A_TELEPHONE);
                }
            }
            DefaultIndex=IndexNumber;
            DefaultAppPath=AppPath;
            DefaultArgument=Argument;
        }
        public void Get_Setting(ref int IndexNumber,ref string App,ref string Arg)
        {
            IndexNumber=this.IndexNumber;
            App=AppPath;
            Arg=Argument;
        }
        /// <summary>
        /// Stores the edited values, then falls back to the None index (position 0) when they are
        /// invalid. That covers an execute without a path, or a phone number that after trimming is
        /// shorter than 4 characters or holds anything besides digits, * and #. For example,
        /// "12-34" is cleared.
        /// </summary>
        public void Set_Setting(int IndexNumber, string App, string Arg)
        {
            this.IndexNumber=IndexNumber;
            AppPath=App;
            Argument=Arg;
            if(OLS.ActionOf[this.IndexNumber]==OmLauncherStatic.A_EXECUTE){
                if(AppPath.Length==0){
                    this.IndexNumber=OLS.IndexOf(OmLauncherStatic.None);
                }
            }else if(OLS.ActionOf[this.IndexNumber]==OmLauncherStatic.A_TELEPHONE){
                AppPath=AppPath.Trim();
                if(AppPath.Length<4
                    ||Regex.IsMatch(AppPath,@"[^0-9*#]"))
                {
                    this.IndexNumber=OLS.IndexOf(OmLauncherStatic.None);
                    AppPath="";
                }
            }
        }
        /// <summary>
        /// 初期値から変更されているかを返す。
        /// </summary>
        /// <returns>更新している場合はTrue</returns>
        public bool IsUpdate()
        {
            return DefaultIndex!=IndexNumber||DefaultAppPath!=AppPath||DefaultArgument!=Argument;
        }
        /// <summary>
        /// Checks candidate values against the defaults without storing them.
        /// </summary>
        public bool IsUpdate(int IndexNumber,string AppPath, string Argument)
        {
            return DefaultIndex!=IndexNumber||DefaultAppPath!=AppPath||DefaultArgument!=Argument;
        }
        /// <summary>
        /// 初期値に戻します。
        /// </summary>
        public void Reset()
        {
            IndexNumber=DefaultIndex;
            AppPath=DefaultAppPath;
            Argument=DefaultArgument;
        }
        /// <summary>
        /// 登録されているコード番号
        /// </summary>
        public int IndexOf()
        {
            return IndexNumber;
        }
        /// <summary>
        /// 登録を行い、初期値に戻します。
        /// </summary>
        public void Regist_Setting()
        {
            // A speed dial is written as an execute of "TEL:number", which the constructor turns
            // back into a speed dial on load; the key itself stays a speed dial.
            int Action=OLS.ActionOf[IndexNumber];
            string Path=AppPath;
            if(Action==OmLauncherStatic.A_TELEPHONE){  // 電話コールなら電話の起動コード挿入
                Path = OmLauncherStatic.TELCODE + AppPath;
                Action=OmLauncherStatic.A_EXECUTE;
            }
            // Write failures are ignored, and the defaults below are still moved to the current
            // values.
            try{
                WriteActionValue(RegKeyEntry,Action);
                WriteProgram(RegKeyEntry,Path,Argument);
            }catch{
            }
            // 初期化しておく。
            DefaultIndex=IndexNumber;
            DefaultAppPath=AppPath;
            DefaultArgument=Argument;
        }

        //--------- Local Registly Handling -----------//
        int ActionValueOf(string Key)
        {
            RegistryKey RK;
            // Stays ERROR when the key is missing, has no values, or lacks this name (compared
            // case-sensitively). It also stays ERROR when the stored value is not an int, since
            // the failed cast is swallowed.
            int Action = ERROR;
            RK=Registry.CurrentUser.OpenSubKey(OmLauncherStatic.INILISTFILE);
            if(RK != null)
            {
                if(RK.ValueCount == 0){
                    RK.Close();
                    return ERROR;
                }
                foreach(string Val in RK.GetValueNames())
                {
                    if(string.Compare(Val,Key)==0)
                    {
                        try{
                            Action = (int)RK.GetValue(Key);
                        }catch{
                        }
                        break;
                    }
                }
                RK.Close();
            }
            return Action;
        }
        void WriteActionValue(string Key,int Action)
        {
            try{
                RegistryKey RK;
                // CreateSubKey opens the key, or creates it if absent.
                RK=Registry.CurrentUser.CreateSubKey(OmLauncherStatic.INILISTFILE);
                if(RK == null) return;
                RK.SetValue(Key,Action);
                RK.Flush();
                RK.Close();
            }catch{
            }
        }
        void GetProgram(string Key,ref string Path,ref string Arg)
        {
            RegistryKey RK;
            string[] Str;
            RK=Registry.CurrentUser.OpenSubKey(OmLauncherStatic.INIEXECFILE);
            // Without the key the ref arguments are left as passed; the constructor sets them to
            // "" beforehand.
            if(RK == null) return;
            try{
                // A value that is missing or not a two-string array gives empty path and argument,
                // and so does an empty string, which Mono's registry reads back as null.
                Str=(string[])RK.GetValue(Key);
                Path=Str[0]??"";
                Arg=Str[1]??"";
            }catch{
                Path=""; Arg="";
            }
            RK.Close();
        }
        void WriteProgram(string Key,string Path,string Arg)
        {
            RegistryKey RK;
            // Stored as a two-string array, path first, matching the Str[0] and Str[1] read in
            // GetProgram.
            string[] Value=new string[]{Path,Arg};
            try{
                RK=Registry.CurrentUser.CreateSubKey(OmLauncherStatic.INIEXECFILE);
                if(RK == null) return;
                RK.SetValue(Key,Value);
                RK.Flush();
                RK.Close();
            }catch{
            }
        }
    }
}
