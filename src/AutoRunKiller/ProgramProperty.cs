/*
 * Holds one auto-start entry as four public fields. ToString writes the comma-joined line that the
 * backup file stores. The == and != operators compare all four fields by value.
 */
using System;
using System.Text;
using Microsoft.Win32;
using System.IO;
using IWshRuntimeLibrary;

namespace AutoRunKill
{
    /// <summary>自動起動レジストリやフォルダのアイテムを表す構造体</summary>
    public struct ProgramProperty
    {
        /// <summary>プログラムの名前</summary>
        public string Name;

        /// <summary>自動起動種別</summary>
        public AutoRunType RunType;

        /// <summary>プログラムのパス</summary>
        public string Path;

        /// <summary>レジストリキー</summary>
        public string RegistryKey;

        /// <summary>文字列化して出力する</summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Field order Name, RunType, Path, RegistryKey is the order LoadBackups expects;
            // RunType prints its enum name.
            sb.Append(Name + ",");
            sb.Append(RunType + ",");
            sb.Append(Path + ",");
            sb.Append(RegistryKey);
            return sb.ToString();
        }

        public static bool operator ==(ProgramProperty x,ProgramProperty y)
        {
            // String == compares contents, so two separately built entries for the same item
            // compare equal.
            return (x.Name == y.Name && x.RunType == y.RunType && x.Path == y.Path && x.RegistryKey == y.RegistryKey);
        }

        public static bool operator !=(ProgramProperty x, ProgramProperty y)
        {
            return !(x.Name == y.Name && x.RunType == y.RunType && x.Path == y.Path && x.RegistryKey == y.RegistryKey);
        }
        public override int GetHashCode()
        {
            // These fall back to the ValueType implementations rather than calling the operators
            // defined above.
            return base.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
    }

    /// <summary>自動起動種別</summary>
    public enum AutoRunType
    {
        /// <summary>全ユーザのReg</summary>
        LM_Run,
        /// <summary>現ユーザのReg</summary>
        CU_Run,
        /// <summary>RunOnce</summary>
        LM_RunOnce,
        /// <summary>RunOnceEx</summary>
        LM_RunOnceEx,
        /// <summary>全ユーザスタートメニュー</summary>
        StartupLM,
        /// <summary>現ユーザスタートメニュー</summary>
        StartupCU,
        /// <summary>AUTOEXEC.bat</summary>
        AutoExecBat
    }
}
