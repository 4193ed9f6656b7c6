/*
 * Shared helpers that give each test its own temporary folder, copy example files into it, build
 * ZacVar runs the way a line of the column exchange file would, and reach non-public form members.
 * Run takes the column names, the column indexes and the fixed per-column data from a ZacData that
 * Load filled from the example input, so Load has to come first.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

// フォームと PathZacData を共有するので、テストは順に実行する
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZacCe.Tests
{
    /// <summary> テストの準備: 例のファイル、Runの作成、非公開メソッドの呼び出し </summary>
    static class TestData
    {
        public static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "zacce-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary> examples/ のファイルを dir にコピーしてそのパスを返す </summary>
        public static string Example(string dir, string name)
        {
            string file = Path.Combine(dir, name);
            // File.Copy without overwrite throws if the name already exists in dir, so each
            // example can be copied only once per folder.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "examples", name), file);
            return file;
        }

        /// <summary> examples/zacDefault.inp を dir で読んだ ZacData </summary>
        public static ZacData Load(string dir)
        {
            var zacDat = new ZacData();
            zacDat.SetZacData(Example(dir, "zacDefault.inp"));
            return zacDat;
        }

        /// <summary> カラム交換ファイルの１行と同じように、names を直列にした minutes 分のRun </summary>
        public static ZacVar Run(ZacData zacDat, double minutes, params string[] names)
        {
            var index = CommonFunctions.create_column_name_index_dic(zacDat.ColumnName);
            var fix = CommonFunctions.get_dictinary_for_columns(zacDat.ColumnName, zacDat.ZacFixData);
            var run = new ZacVar();
            // The end time is the default start of a new ZacVar plus the given minutes, written
            // back in the program's date format.
            run.ZacExVarData.DateTimeRunEnd = DateTime.Parse(run.ZacExVarData.DateTimeRunStart).AddMinutes(minutes).ToString(CommonConstants.DATE_TIME_FORMAT);
            run.ZacExVarData.OutputTimeStep = 2;
            // RunFormTests expects this to give output times at half the duration and at the full
            // duration, for example 60 and 120 for a 120-minute run.
            run.ZacExVarData.ElapsedTime = zacDat.ElapsedTime(TimeSpan.FromMinutes(minutes), minutes / 2);
            run.ZacExVarData.ChkElapsedTime = new[] { true, true };
            run.ZacExVarData.FlagOut = new[] { 1, 1 };
            run.ZacExVarData.HistoryFile = "dummy";
            run.NumberLinkedColumns = names.Length;
            run.NameLinkedColumn = names;
            // The index of each name in ZacData.ColumnName, in the order the names are given.
            run.IndexLinkedColumn = names.Select(n => index[n]).ToArray();
            run.ZacInVarData = names.Select(n =>
            {
                var inVar = new ZacInVar();
                // Each linked column starts from its fixed data in the example input.
                CommonFunctions.copy_from_zac_fix_to_ZacInVarData(fix[n], inVar);
                return inVar;
            }).ToArray();
            return run;
        }

        public static object Call(object target, string method, params object[] args)
        {
            // Finds only non-public instance methods by name. A public one gives null and so a
            // NullReferenceException, and an exception thrown inside the method arrives wrapped in
            // TargetInvocationException.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        public static T Control<T>(System.Windows.Forms.Form form, string name) where T : System.Windows.Forms.Control
        {
            // Searches nested containers too and requires exactly one control with that name.
            return (T)form.Controls.Find(name, true).Single();
        }
    }
}
