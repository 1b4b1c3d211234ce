/*
 * Shows one entry's details as label and value rows in a list view. Assigning Property fills the
 * rows: name, location with an icon, file path, and for Run-key and startup entries a fourth row.
 * For startup entries, that row shows the shortcut target stored in RegistryKey.
 */
using System;
using System.Windows.Forms;

namespace AutoRunKill
{
    /// <summary>プロパティウィンドウ(簡易化されたバージョン)</summary>
    public partial class PropertyForm2 : Form
    {
        public PropertyForm2()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void PropertyForm2_Load(object sender, EventArgs e)
        {
        }

        private ProgramProperty prop;

        public ProgramProperty Property
        {
            get
            {
                return prop;
            }
            set
            {
                // Rows are appended without clearing the list view, so assigning Property a second
                // time adds a second set of rows.
                prop = value;

                // 名前表示
                ListViewItem item = new ListViewItem();
                item.Text = "名前";
                item.SubItems.Add(prop.Name);
                listView1.Items.Add(item);

                // 場所表示
                item = new ListViewItem();
                item.Text = "場所";
                switch (prop.RunType)
                {
                    case AutoRunType.LM_Run:
                        item.SubItems.Add("全ユーザ用レジストリ");
                        // "registry" and "menu" are key names given to the image list in the
                        // designer; unmatched types get no icon.
                        item.ImageKey = "registry";
                        break;
                    case AutoRunType.CU_Run:
                        item.SubItems.Add("現ユーザ用レジストリ");
                        item.ImageKey = "registry";
                        break;
                    case AutoRunType.StartupLM:
                        item.SubItems.Add("全ユーザ用スタートメニュー");
                        item.ImageKey = "menu";
                        break;
                    case AutoRunType.StartupCU:
                        item.SubItems.Add("現ユーザ用スタートメニュー");
                        item.ImageKey = "menu";
                        break;
                    default:
                        // RunOnce, RunOnceEx and AutoExecBat entries fall here and show their raw
                        // enum name.
                        item.SubItems.Add(prop.RunType.ToString());
                        break;
                }
                listView1.Items.Add(item);

                // パス表示
                item = new ListViewItem();
                item.Text = "ファイルのパス";
                item.SubItems.Add(prop.Path);
                listView1.Items.Add(item);

                // レジストリキー
                item = new ListViewItem();
                // Only the four cases below add a row; other types, such as the RunOnce keys, show
                // no registry row even though they have a key. For startup types, the value shown
                // is the shortcut target, or empty for files that are not .lnk.
                switch (prop.RunType)
                {
                    case AutoRunType.LM_Run:
                        item.Text = "レジストリ";
                        item.SubItems.Add(prop.RegistryKey);
                        listView1.Items.Add(item);
                        break;
                    case AutoRunType.CU_Run:
                        item.Text = "レジストリ";
                        item.SubItems.Add(prop.RegistryKey);
                        listView1.Items.Add(item);
                        break;
                    case AutoRunType.StartupLM:
                        item.Text = "リンク先";
                        item.SubItems.Add(prop.RegistryKey);
                        listView1.Items.Add(item);
                        break;
                    case AutoRunType.StartupCU:
                        item.Text = "リンク先";
                        item.SubItems.Add(prop.RegistryKey);
                        listView1.Items.Add(item);
                        break;
                }
            }
        }
    }
}
