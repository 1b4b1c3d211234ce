/*
 * Shows the current autorun entries in one list view, followed by the stopped entries kept in the
 * backup list. Rows follow a fixed order: first every item of list, then every item of backups.
 * The buttons map the selected row back to its source: a row index below list.Count is an item of
 * list, and any other index is backups[index - list.Count]. Stop and recover each change the
 * entry, update backups, save it, and then rebuild the view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AutoRunKill
{
    /// <summary>メインウィンドウ(自動起動項目と停止中の項目の一覧)</summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Replaced on every ShowList, so its Count always equals the number of active rows that
        /// the button handlers use to map a selection.
        /// </summary>
        private AutoRunList list;
        /// <summary>
        /// Stopped entries, loaded once at start and written back after each change; they fill the
        /// rows after the active ones.
        /// </summary>
        private List<ProgramProperty> backups;

        public MainForm()
        {
            InitializeComponent();
            // Loaded before the first ShowList, because ShowList appends these entries as stopped
            // rows.
            backups = AutoRunList.LoadBackups();
            ShowList();
        }

        /// <summary>自動起動項目を走査し、停止中の項目とともに一覧に表示</summary>
        private void ShowList()
        {
            list = new AutoRunList();
            list.ScanAutoexec();
            listView1.Items.Clear();
            foreach (ProgramProperty p in list)
            {
                listView1.Items.Add(new ListViewItem(new string[] { p.Name, p.RunType.ToString(), p.Path, "有効" }));
            }
            foreach (ProgramProperty p in backups)
            {
                listView1.Items.Add(new ListViewItem(new string[] { p.Name, p.RunType.ToString(), p.Path, "停止中" }));
            }
        }

        /// <summary>選択された項目の自動起動を停止</summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // An index at or past list.Count is a stopped row, so the stop button ignores it, just
            // as it does when nothing is selected.
            if (listView1.SelectedIndices.Count == 0 || listView1.SelectedIndices[0] >= list.Count)
            {
                return;
            }
            ProgramProperty p = list[listView1.SelectedIndices[0]];
            list.Delete(p);
            backups.Add(p);
            // Saved at once, so a new window still shows the entry as stopped.
            AutoRunList.SaveBackups(backups);
            ShowList();
        }

        /// <summary>選択された停止中の項目を復活</summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Only stopped rows can be recovered, so an index below list.Count returns without
            // doing anything.
            if (listView1.SelectedIndices.Count == 0 || listView1.SelectedIndices[0] < list.Count)
            {
                return;
            }
            // For example, with 3 active entries, selected row 4 maps to backups[1].
            ProgramProperty p = backups[listView1.SelectedIndices[0] - list.Count];
            list.Recover(p);
            backups.Remove(p);
            AutoRunList.SaveBackups(backups);
            ShowList();
        }

        /// <summary>選択された項目のプロパティを表示</summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedIndices.Count == 0)
            {
                return;
            }
            int i = listView1.SelectedIndices[0];
            PropertyForm2 form = new PropertyForm2();
            // Uses the same row-to-source mapping as the stop and recover buttons.
            form.Property = i < list.Count ? list[i] : backups[i - list.Count];
            form.ShowDialog(this);
        }
    }
}
