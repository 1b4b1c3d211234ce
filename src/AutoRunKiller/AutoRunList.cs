/*
 * Builds a list of auto-start entries from the Run registry keys and the startup folders, and can
 * disable or restore any one entry. The constructor reads the subkey paths from app settings and
 * then scans the registry and the startup folders, appending to the list itself. Delete removes a
 * registry value or moves a startup file into the application folder. Recover reverses either step
 * from the same ProgramProperty, so the entry must keep the Name, RunType, Path and RegistryKey it
 * was scanned with. SaveBackups and LoadBackups keep such entries in backup.txt between runs, as
 * one comma-separated line per entry.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Text;
using Microsoft.Win32;
using System.Windows.Forms;
using IWshRuntimeLibrary;

namespace AutoRunKill
{
    /// <summary>自動起動項目のリスト</summary>
    public class AutoRunList : List<ProgramProperty>
    {
        /// <summary>
        /// Subkey paths relative to their hive, read once in the constructor; they are also folded
        /// into each entry's RegistryKey, which Delete and Recover split back apart.
        /// </summary>
        private string LM_Run;
        private string LM_RunOnce;
        private string LM_RunOnceEx;
        private string CU_Run;

        /// <summary>コンストラクタ</summary>
        public AutoRunList()
        {
            // 構成ファイルから読み込み
            LM_Run = ConfigurationManager.AppSettings["HKEY_LM_Run"];
            LM_RunOnce = ConfigurationManager.AppSettings["HKEY_LM_RunOnce"];
            LM_RunOnceEx = ConfigurationManager.AppSettings["HKEY_LM_RunOnceEx"];
            CU_Run = ConfigurationManager.AppSettings["HKEY_CU_Run"];

            // 現在の自動起動レジストリ・スタートメニュー内容をリストに読込む
            ScanRegistry();
            // ScanAutoexec is not part of construction, so AUTOEXEC.BAT appears only if a caller
            // adds it explicitly.
            ScanStartup();
        }

        /// <summary>自動起動レジストリを走査</summary>
        public void ScanRegistry()
        {
            // 全ユーザの自動起動レジストリ
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(LM_Run);
            // A missing key returns null, and its section is skipped.
            if (rk != null)
            {
                foreach (string valueName in rk.GetValueNames())
                {
                    // Declared without new, so the compiler requires every field to be assigned
                    // before Add; a field added to ProgramProperty must also be set in each of
                    // these blocks.
                    ProgramProperty p;
                    p.Name = valueName;
                    p.RunType = AutoRunType.LM_Run;
                    // The cast assumes a string value, such as REG_SZ or REG_EXPAND_SZ.
                    p.Path = (string)rk.GetValue(valueName);
                    // The hive prefix lets Delete and Recover recover the subkey by splitting on
                    // the first backslash; for example, config value "A\B" gives "HKLM\A\B".
                    p.RegistryKey = "HKLM\\" + LM_Run;
                    this.Add(p);
                }
            }

            // LocalMachine上の自動起動Once用レジストリ
            {
                RegistryKey rkOnce = Registry.LocalMachine.OpenSubKey(LM_RunOnce);
                if (rkOnce != null)
                {
                    foreach (string valueName in rkOnce.GetValueNames())
                    {
                        ProgramProperty p;
                        p.Name = valueName;
                        p.RunType = AutoRunType.LM_RunOnce;
                        p.Path = (string)rkOnce.GetValue(valueName);
                        p.RegistryKey = "HKLM\\" + LM_RunOnce;
                        this.Add(p);
                    }
                }
            }

            // LocalMachine上の自動起動OnceEx用レジストリ
            {
                RegistryKey rkOnceEx = Registry.LocalMachine.OpenSubKey(LM_RunOnceEx);
                if (rkOnceEx != null)
                {
                    foreach (string valueName in rkOnceEx.GetValueNames())
                    {
                        ProgramProperty p;
                        p.Name = valueName;
                        p.RunType = AutoRunType.LM_RunOnceEx;
                        p.Path = (string)rkOnceEx.GetValue(valueName);
                        p.RegistryKey = "HKLM\\" + LM_RunOnceEx;
                        this.Add(p);
                    }
                }
            }

            // CurrentUser上の自動起動レジストリ
            {
                RegistryKey rkCU = Registry.CurrentUser.OpenSubKey(CU_Run);
                if (rkCU != null)
                {
                    foreach (string valueName in rkCU.GetValueNames())
                    {
                        ProgramProperty p;
                        p.Name = valueName;
                        p.RunType = AutoRunType.CU_Run;
                        p.Path = (string)rkCU.GetValue(valueName);
                        // The HKCU prefix only labels the hive; Delete and Recover select
                        // Registry.CurrentUser from RunType, not from this prefix.
                        p.RegistryKey = "HKCU\\" + CU_Run;
                        this.Add(p);
                    }
                }
            }
        }

        /// <summary>自動起動フォルダを走査</summary>
        public void ScanStartup()
        {
            // A single COM shell object serves both folder loops to resolve .lnk targets.
            WshShellClass WshShell = new WshShellClass();

            // カレントユーザの自動起動フォルダ
            string startDir = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
            // A missing folder yields an empty array, so the loop adds nothing rather than
            // throwing.
            string[] fileList = Directory.Exists(startDir) ? Directory.GetFiles(startDir) : new string[0];
            foreach (string path in fileList)
            {
                ProgramProperty p = new ProgramProperty();
                p.Name = new FileInfo(path).Name;
                p.RunType = AutoRunType.StartupCU;
                p.Path = path;
                // For startup entries, RegistryKey is reused to hold the shortcut target path, and
                // it stays empty for files that are not shortcuts.
                p.RegistryKey = "";
                // The comparison is case-sensitive, so a file ending in ".LNK" is not resolved and
                // keeps an empty RegistryKey.
                if (new FileInfo(path).Extension == ".lnk")
                {
                    IWshShortcut ws = (IWshShortcut)WshShell.CreateShortcut(path);
                    p.RegistryKey = ws.TargetPath;
                }
                this.Add(p);
            }

            // LocalMachine上の自動起動フォルダ
            startDir = ConfigurationManager.AppSettings["AllUserMenu"];
            fileList = Directory.Exists(startDir) ? Directory.GetFiles(startDir) : new string[0];
            foreach (string path in fileList)
            {
                ProgramProperty p = new ProgramProperty();
                p.Name = new FileInfo(path).Name;
                p.RunType = AutoRunType.StartupLM;
                p.Path = path;
                p.RegistryKey = "";
                if (new FileInfo(path).Extension == ".lnk")
                {
                    IWshShortcut ws = (IWshShortcut)WshShell.CreateShortcut(path);
                    p.RegistryKey = ws.TargetPath;
                }
                this.Add(p);
            }
        }

        /// <summary>AUTOEXEC.batを走査</summary>
        public void ScanAutoexec()
        {
            // Added only when the file exists, with a fixed name and path.
            if (File.Exists("C:\\AUTOEXEC.BAT"))
            {
                ProgramProperty p;
                p.Name = "AUTOEXEC.BAT";
                p.RunType = AutoRunType.AutoExecBat;
                p.Path = "C:\\AUTOEXEC.BAT";
                p.RegistryKey = "";
                this.Add(p);
            }
        }

        /// <summary>自動起動を喪失させる</summary>
        public void Delete(ProgramProperty p)
        {
            char[] del = { '\\' };
            // Splitting into at most 2 parts keeps the rest of the path intact; "HKLM\A\B" becomes
            // ["HKLM", "A\B"]. For startup entries this result is not used.
            string[] regKeyName = p.RegistryKey.Split(del, 2);

            string file;
            RegistryKey rk;

            switch (p.RunType)
            {
                case AutoRunType.LM_Run:
                    // CreateSubKey opens the key with write access, or creates it if it is absent.
                    // DeleteValue throws if the named value is not there, for example when the
                    // entry was already removed.
                    rk = Registry.LocalMachine.CreateSubKey(regKeyName[1]);
                    rk.DeleteValue(p.Name);
                    rk.Close();
                    break;
                case AutoRunType.CU_Run:
                    rk = Registry.CurrentUser.CreateSubKey(regKeyName[1]);
                    rk.DeleteValue(p.Name);
                    rk.Close();
                    break;
                case AutoRunType.LM_RunOnce:
                    rk = Registry.LocalMachine.CreateSubKey(regKeyName[1]);
                    rk.DeleteValue(p.Name);
                    rk.Close();
                    break;
                case AutoRunType.LM_RunOnceEx:
                    rk = Registry.LocalMachine.CreateSubKey(regKeyName[1]);
                    rk.DeleteValue(p.Name);
                    rk.Close();
                    break;
                // The file is moved into the application folder under the same name, which is
                // where Recover looks for it. The move only happens while the file is still in the
                // startup folder.
                case AutoRunType.StartupLM:
                    file = ConfigurationManager.AppSettings["AllUserMenu"];
                    file = Path.Combine(file, p.Name);
                    if (File.Exists(file))
                    {
                        FileInfo fileInfo = new FileInfo(file);
                        // If a file with the same name already exists in the application folder,
                        // File.Move throws.
                        File.Move(file, Application.StartupPath + "\\" + fileInfo.Name);
                        File.Delete(file);
                    }
                    break;
                case AutoRunType.StartupCU:
                    file = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
                    file = Path.Combine(file, p.Name);
                    if (File.Exists(file))
                    {
                        FileInfo fileInfo = new FileInfo(file);
                        File.Move(file, Application.StartupPath + "\\" + fileInfo.Name);
                        File.Delete(file);
                    }
                    break;
            }
        }

        /// <summary>自動起動を復活させる</summary>
        public void Recover(ProgramProperty p)
        {
            char[] del = { '\\' };
            string[] regKeyName = p.RegistryKey.Split(del, 2);

            RegistryKey rk;

            switch (p.RunType)
            {
                // The value is rewritten as a plain string from the saved Path, under the saved
                // Name, in the subkey taken from RegistryKey.
                case AutoRunType.LM_Run:
                    rk = Registry.LocalMachine.CreateSubKey(regKeyName[1]);
                    rk.SetValue(p.Name, p.Path);
                    rk.Close();
                    break;
                case AutoRunType.CU_Run:
                    rk = Registry.CurrentUser.CreateSubKey(regKeyName[1]);
                    rk.SetValue(p.Name, p.Path);
                    rk.Close();
                    break;
                case AutoRunType.LM_RunOnce:
                    rk = Registry.LocalMachine.CreateSubKey(regKeyName[1]);
                    rk.SetValue(p.Name, p.Path);
                    rk.Close();
                    break;
                case AutoRunType.LM_RunOnceEx:
                    rk = Registry.LocalMachine.CreateSubKey(regKeyName[1]);
                    rk.SetValue(p.Name, p.Path);
                    rk.Close();
                    break;
                case AutoRunType.StartupLM:
                    string file = Path.Combine(ConfigurationManager.AppSettings["AllUserMenu"], p.Name);
                    // The file is restored only when the startup folder does not already hold one
                    // with that name. File.Move throws if the moved-out copy is missing from the
                    // application folder.
                    if (!File.Exists(file))
                    {
                        File.Move(Application.StartupPath + "\\" + p.Name, file);
                    }
                    break;
                case AutoRunType.StartupCU:
                    file = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
                    file = Path.Combine(file, p.Name);
                    if (!File.Exists(file))
                    {
                        File.Move(Application.StartupPath + "\\" + p.Name, file);
                    }
                    break;
            }
        }

        /// <summary>バックアップの読込み</summary>
        public static List<ProgramProperty> LoadBackups()
        {
            // The backup sits beside the executable; when it is absent, an empty list is returned.
            string backupFile = Application.StartupPath + "\\backup.txt";
            List<ProgramProperty> list = new List<ProgramProperty>();
            if (!File.Exists(backupFile))
            {
                return list;
            }
            // Shift_JIS matches the encoding SaveBackups writes, so names with Japanese characters
            // round-trip correctly.
            using (StreamReader sr = new StreamReader(backupFile
                , Encoding.GetEncoding("Shift_JIS")))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] items = line.Split(',');
                    ProgramProperty p = new ProgramProperty();
                    p.Name = items[0];
                    // The labels match the enum names that ToString writes. Any other text,
                    // including "AutoExecBat", falls to the default branch.
                    switch (items[1])
                    {
                        case "LM_Run":
                            p.RunType = AutoRunType.LM_Run;
                            break;
                        case "LM_RunOnce":
                            p.RunType = AutoRunType.LM_RunOnce;
                            break;
                        case "LM_RunOnceEx":
                            p.RunType = AutoRunType.LM_RunOnceEx;
                            break;
                        case "CU_Run":
                            p.RunType = AutoRunType.CU_Run;
                            break;
                        case "StartupLM":
                            p.RunType = AutoRunType.StartupLM;
                            break;
                        case "StartupCU":
                            p.RunType = AutoRunType.StartupCU;
                            break;
                        default:
                            p.RunType = AutoRunType.AutoExecBat;
                            break;
                    }
                    p.Path = items[2];
                    // For example, "App,LM_Run,C:\a,b.exe,HKLM\X" splits into 5 items. The path
                    // becomes "C:\a,b.exe" (items 2 through 3 rejoined), and RegistryKey becomes
                    // "HKLM\X".
                    if (items.Length > 3)
                    {
                        // パスはカンマを含み得るので、最後の項目をレジストリキーとし、その前までをパスとする
                        p.Path = string.Join(",", items, 2, items.Length - 3);
                        p.RegistryKey = items[items.Length - 1];
                    }
                    else
                    {
                        p.RegistryKey = "";
                    }
                    list.Add(p);
                }
                sr.Close();
            }
            return list;
        }

        /// <summary>バックアップの保存</summary>
        public static void SaveBackups(List<ProgramProperty> list)
        {
            // Passing false overwrites the file, so the list given is the complete backup. Each
            // line is produced by ProgramProperty.ToString, which LoadBackups parses.
            using (StreamWriter sw = new StreamWriter(Application.StartupPath + "\\backup.txt"
                , false, Encoding.GetEncoding("Shift_JIS")))
            {
                for (int i = 0; i < list.Count; i++)
                {
                    sw.WriteLine(list[i].ToString());
                }
                sw.Close();
            }
        }
    }
}
