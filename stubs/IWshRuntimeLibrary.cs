// 代替 (stand-in): Windows Script Host の相互運用 IWshRuntimeLibrary の代わり。
// Mono には COM が無いため、呼ばれるメンバだけを持ち、.lnk ファイル (Shell Link 形式) を直接読んでリンク先を返す。
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    /// <summary>ショートカット</summary>
    public interface IWshShortcut
    {
        /// <summary>リンク先のパス</summary>
        string TargetPath { get; }
    }

    /// <summary>Windows Script Host のシェル</summary>
    public class WshShellClass
    {
        /// <summary>ショートカットファイルを読込む</summary>
        public object CreateShortcut(string path)
        {
            // A missing file throws here. The WSH CreateShortcut returns an empty shortcut
            // instead.
            return new WshShortcut(File.ReadAllBytes(path));
        }
    }

    /// <summary>.lnk ファイルから読んだショートカット</summary>
    public class WshShortcut : IWshShortcut
    {
        private string targetPath = "";

        /// <summary>コンストラクタ</summary>
        public WshShortcut(byte[] data)
        {
            // ヘッダ76バイトの後に LinkTargetIDList, LinkInfo が続く
            int flags = BitConverter.ToInt32(data, 20);
            int pos = 76;
            if ((flags & 1) != 0)
            {
                pos += 2 + BitConverter.ToUInt16(data, pos);
            }
            if ((flags & 2) != 0)
            {
                targetPath = ReadAnsi(data, pos + BitConverter.ToInt32(data, pos + 16))
                    + ReadAnsi(data, pos + BitConverter.ToInt32(data, pos + 24));
            }
        }

        /// <summary>リンク先のパス</summary>
        public string TargetPath
        {
            get
            {
                return targetPath;
            }
        }

        /// <summary>NUL 終端の ANSI 文字列を読む</summary>
        private static string ReadAnsi(byte[] data, int start)
        {
            int end = Array.IndexOf(data, (byte)0, start);
            return Encoding.Default.GetString(data, start, end - start);
        }
    }
}
