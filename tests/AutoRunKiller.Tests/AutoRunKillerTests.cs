/*
 * Tests the autorun scan, stop and recover, the backup file round trip, the property rows and the
 * main window buttons. They use a test key under HKLM and HKCU and a temporary all-users startup
 * folder. The constructor first calls Dispose to clear anything left by an earlier run, and xUnit
 * calls Dispose again after each test. Dispose also deletes backup.txt and memo.txt from the
 * startup path, so no test sees the saved state of another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace AutoRunKill.Tests
{
    /// <summary>一覧・停止・復活・バックアップ・プロパティ表示・メインウィンドウの試験 (キーとフォルダはこの試験の App.config のもの)</summary>
    public class AutoRunKillerTests : IDisposable
    {
        private const string AllUserMenu = "/tmp/AutoRunKillerTest/StartUp";

        public AutoRunKillerTests()
        {
            // Clears leftovers from an aborted run; passing false to DeleteSubKeyTree and calling
            // File.Delete do not throw when the key or file is absent.
            Dispose();
            Directory.CreateDirectory(AllUserMenu);
        }

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\AutoRunKillerTest", false);
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\AutoRunKillerTest", false);
            if (Directory.Exists(AllUserMenu))
            {
                Directory.Delete(AllUserMenu, true);
            }
            File.Delete(Application.StartupPath + "\\backup.txt");
            File.Delete(Application.StartupPath + "\\memo.txt");
        }

        /// <summary>構成された各キーに値を1つずつ置く</summary>
        private static void SetValues()
        {
            // One value per key, so each registry AutoRunType can be checked on its own.
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\AutoRunKillerTest\Run").SetValue("A", "/bin/a");
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\AutoRunKillerTest\RunOnce").SetValue("B", "/bin/b");
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\AutoRunKillerTest\RunOnceEx").SetValue("C", "/bin/c");
            Registry.CurrentUser.CreateSubKey(@"Software\AutoRunKillerTest\Run").SetValue("D", "/bin/d");
        }

        /// <summary>ID リストと LinkInfo を持ち、リンク先が basePath + suffix の .lnk の中身</summary>
        private static byte[] Shortcut(string basePath, string suffix)
        {
            // Builds a minimal Shell Link file. Flags 3 at offset 20 mark both an ID list and a
            // LinkInfo block. The 4-byte ID list ends at offset 82, where LinkInfo begins. Its
            // fields at +16 and +24 give the offsets of the NUL-terminated base path (28) and
            // suffix (28 + b.Length). For "C:\Tools\" that is 9 bytes plus NUL, so the suffix
            // starts at 38.
            byte[] b = Encoding.Default.GetBytes(basePath + "\0");
            byte[] s = Encoding.Default.GetBytes(suffix + "\0");
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write(new byte[20]);
            w.Write(3);
            w.Write(new byte[52]);
            w.Write((ushort)4);
            w.Write(new byte[4]);
            w.Write(28 + b.Length + s.Length);
            foreach (int i in new int[] { 28, 1, 0, 28, 0, 28 + b.Length })
            {
                w.Write(i);
            }
            w.Write(b);
            w.Write(s);
            return ms.ToArray();
        }

        /// <summary>
        /// Setting fields on an unassigned local compiles only for a struct, so these items are
        /// compared with scanned ones through the struct's Equals.
        /// </summary>
        private static ProgramProperty Item(string name, AutoRunType type, string path, string key)
        {
            ProgramProperty p;
            p.Name = name;
            p.RunType = type;
            p.Path = path;
            p.RegistryKey = key;
            return p;
        }

        [Fact]
        public void ListsEachConfiguredKeyAndTheAllUsersFolder()
        {
            SetValues();
            File.WriteAllBytes(AllUserMenu + "/tool.lnk", Shortcut("C:\\Tools\\", "tool.exe"));
            File.WriteAllText(AllUserMenu + "/memo.txt", "memo");

            AutoRunList list = new AutoRunList();

            // Four registry values plus both files in the folder. memo.txt is listed even though
            // it is not a shortcut, with an empty RegistryKey, while tool.lnk carries its link
            // target in that field.
            Assert.Equal(6, list.Count);
            Assert.Contains(Item("A", AutoRunType.LM_Run, "/bin/a", @"HKLM\SOFTWARE\AutoRunKillerTest\Run"), list);
            Assert.Contains(Item("B", AutoRunType.LM_RunOnce, "/bin/b", @"HKLM\SOFTWARE\AutoRunKillerTest\RunOnce"), list);
            Assert.Contains(Item("C", AutoRunType.LM_RunOnceEx, "/bin/c", @"HKLM\SOFTWARE\AutoRunKillerTest\RunOnceEx"), list);
            Assert.Contains(Item("D", AutoRunType.CU_Run, "/bin/d", @"HKCU\Software\AutoRunKillerTest\Run"), list);
            Assert.Contains(Item("tool.lnk", AutoRunType.StartupLM, AllUserMenu + "/tool.lnk", "C:\\Tools\\tool.exe"), list);
            Assert.Contains(Item("memo.txt", AutoRunType.StartupLM, AllUserMenu + "/memo.txt", ""), list);

            // 存在しないキーからは何も挙がらない
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\AutoRunKillerTest\RunOnceEx");
            // Once the key is removed, the scan skips it and does not fail.
            Assert.DoesNotContain(new AutoRunList(), p => p.RunType == AutoRunType.LM_RunOnceEx);
        }

        [Fact]
        public void StopsAndBringsBackRegistryValuesAndAllUsersFiles()
        {
            SetValues();
            File.WriteAllText(AllUserMenu + "/memo.txt", "memo");
            AutoRunList list = new AutoRunList();

            // The same list is enumerated again below to recover each entry and is then compared
            // with a fresh scan, so the test relies on Delete leaving the in-memory items in
            // place.
            foreach (ProgramProperty p in list)
            {
                list.Delete(p);
            }
            Assert.Empty(new AutoRunList());
            Assert.False(File.Exists(AllUserMenu + "/memo.txt"));

            foreach (ProgramProperty p in list)
            {
                list.Recover(p);
            }
            Assert.Equal(list, new AutoRunList());
            Assert.Equal("memo", File.ReadAllText(AllUserMenu + "/memo.txt"));
        }

        [Fact]
        public void SavesAndLoadsBackupsInShiftJis()
        {
            List<ProgramProperty> list = new List<ProgramProperty>();
            // This path contains a comma, the same character that separates fields in backup.txt,
            // and the round trip must keep it intact.
            list.Add(Item("メモ帳", AutoRunType.CU_Run, "/bin/memo -geometry +0,0", @"HKCU\Software\AutoRunKillerTest\Run"));
            list.Add(Item("memo.txt", AutoRunType.StartupLM, AllUserMenu + "/memo.txt", ""));

            AutoRunList.SaveBackups(list);

            string backupFile = Application.StartupPath + "\\backup.txt";
            // The file is read as Shift_JIS; each line starts with the name and then the enum name
            // of the type.
            Assert.StartsWith("メモ帳,CU_Run,", File.ReadAllText(backupFile, Encoding.GetEncoding("Shift_JIS")));
            Assert.Equal(list, AutoRunList.LoadBackups());

            // 3項目の行はレジストリキーが空
            File.WriteAllText(backupFile, "AUTOEXEC.BAT,AutoExecBat,C:\\AUTOEXEC.BAT\r\n", Encoding.GetEncoding("Shift_JIS"));
            Assert.Equal(Item("AUTOEXEC.BAT", AutoRunType.AutoExecBat, "C:\\AUTOEXEC.BAT", ""), AutoRunList.LoadBackups()[0]);
        }

        [Fact]
        public void PropertyFormFillsItsRows()
        {
            PropertyForm2 form = new PropertyForm2();
            form.Property = Item("tool.lnk", AutoRunType.StartupLM, AllUserMenu + "/tool.lnk", "C:\\Tools\\tool.exe");

            ListView view = (ListView)form.Controls["listView1"];
            // Four rows: name, type label, path, and the link target of the shortcut.
            Assert.Equal(4, view.Items.Count);
            Assert.Equal("tool.lnk", view.Items[0].SubItems[1].Text);
            Assert.Equal("全ユーザ用スタートメニュー", view.Items[1].SubItems[1].Text);
            Assert.Equal("menu", view.Items[1].ImageKey);
            Assert.Equal(AllUserMenu + "/tool.lnk", view.Items[2].SubItems[1].Text);
            Assert.Equal("リンク先", view.Items[3].Text);
            Assert.Equal("C:\\Tools\\tool.exe", view.Items[3].SubItems[1].Text);
        }

        /// <summary>メインウィンドウのボタンを押す</summary>
        private static void Click(Form form, string button)
        {
            ((Button)form.Controls[button]).PerformClick();
        }

        [Fact]
        public void MainFormStopsAndBringsBackTheSelectedItem()
        {
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\AutoRunKillerTest\Run").SetValue("A", "/bin/a");
            // Only value A exists, so it is row 0 until it is stopped.
            MainForm form = new MainForm();
            form.Show();
            ListView view = (ListView)form.Controls["listView1"];

            // With no row selected, stop does nothing and the row stays enabled.
            Click(form, "button1");
            Assert.Equal("有効", view.Items[0].SubItems[3].Text);

            view.Items[0].Selected = true;
            Click(form, "button1");
            Assert.Null(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\AutoRunKillerTest\Run").GetValue("A"));
            // The active list is now empty, so the stopped entry moves up to row 0.
            Assert.Equal("停止中", view.Items[0].SubItems[3].Text);
            form.Close();

            // 起動し直しても backup.txt から停止中と分かる
            form = new MainForm();
            form.Show();
            view = (ListView)form.Controls["listView1"];
            Assert.Equal("停止中", view.Items[0].SubItems[3].Text);
            view.Items[0].Selected = true;
            Click(form, "button2");
            Assert.Equal("/bin/a", Registry.LocalMachine.OpenSubKey(@"SOFTWARE\AutoRunKillerTest\Run").GetValue("A"));
            Assert.Equal("有効", view.Items[0].SubItems[3].Text);
            // Recovery removes the entry from backups and saves the file, which leaves nothing to
            // load.
            Assert.Empty(AutoRunList.LoadBackups());
            form.Close();
        }
    }
}
