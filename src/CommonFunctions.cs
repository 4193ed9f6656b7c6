/*
 * Reads and writes the comma-separated time-dependent parameter file, which holds one row per Run.
 * Writing puts each Run's conditions and per-column parameters into a row. Loading hands parsing
 * and column-name checking to SelectForm.Import on a scratch ZacData, then recovers the leading *
 * comment lines. After a run, consecutive rows are compared to list the columns dropped between
 * Runs, using the shared reader that skips comments. Helpers also build name-to-index and
 * name-to-ZacFix lookups and copy fixed per-column values into ZacInVar.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ZacCe
{
    /// <summary>
    /// 共通の定数
    /// </summary>
    public static class CommonConstants
    {
        /// <summary>
        /// 計算開始日時、計算終了日時の書式
        /// </summary>
        public const string DATE_TIME_FORMAT = "yyyy/MM/dd HH:mm:ss";
    }

    /// <summary>
    /// SelectForm、RunFormから呼ばれる共通の処理
    /// </summary>
    public static class CommonFunctions
    {
        /// <summary>
        /// 時間依存パラメータファイルのヘッダー行
        /// </summary>
        private const string CsvHeader = "*No.,開始日時,終了日時,出力数,通水速度[cm/min],流入濃度[ppm],塩化物イオン濃度[ppm],カラム数,カラム名..."
            + ",(カラム毎に)液相軸方向拡散係数,粒子拡散係数,フィルムフラグ,物質移動係数,フィルムa,フィルムb,吸着則フラグ,HybridA,HybridB,HybridMa,HybridMb,HybridBeta,Kd_A,Kd_B";

        /// <summary>
        /// コメント行（*で始まる行）と空行を除いてcsvファイルを読み込む
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>各行の項目</returns>
        public static List<string[]> read_csv_file_without_comments(string fileName)
        {
            List<string[]> rows = new List<string[]>();
            // Encoding.Default is also used when the file is written in
            // create_csv_for_zac_objects, so reading and writing use the same encoding.
            foreach (string line in File.ReadAllLines(fileName, Encoding.Default))
            {
                // StartsWith checks the raw line, so a line with spaces before * is not treated as
                // a comment, while a whitespace-only line is skipped.
                if (line.Trim() == "" || line.StartsWith("*"))
                {
                    continue;
                }

                List<string> items = new List<string>();
                // Split keeps empty fields, so "1,,a" yields three items and every field keeps its
                // position in the row.
                foreach (string item in line.Split(','))
                {
                    items.Add(item.Trim());
                }
                //行末の空の項目は除く
                while (items.Count > 0 && items[items.Count - 1] == "")
                {
                    items.RemoveAt(items.Count - 1);
                }
                // Only trailing empties from trailing commas were removed, so "1,a,,," becomes
                // ["1","a"], and a row made only of commas ends up empty and is dropped here.
                if (items.Count > 0)
                {
                    rows.Add(items.ToArray());
                }
            }
            return rows;
        }

        /// <summary>
        /// カラム名からZacData.ColumnNameのインデックスを引くディクショナリーを作成する
        /// </summary>
        /// <param name="columnName">カラム名</param>
        public static Dictionary<string, int> create_column_name_index_dic(string[] columnName)
        {
            Dictionary<string, int> dic = new Dictionary<string, int>();
            for (int i = 0; i < columnName.Length; i++)
            {
                // A repeated name is overwritten, so it maps to its last index.
                dic[columnName[i]] = i;
            }
            return dic;
        }

        /// <summary>
        /// カラム名から同じインデックスのZacFixを引くディクショナリーを作成する
        /// </summary>
        /// <param name="columnName">カラム名</param>
        /// <param name="zacFix">カラム毎の一定データ</param>
        public static Dictionary<string, ZacFix> get_dictinary_for_columns(string[] columnName, ZacFix[] zacFix)
        {
            Dictionary<string, ZacFix> dic = new Dictionary<string, ZacFix>();
            for (int i = 0; i < columnName.Length; i++)
            {
                // Pairs by position, so zacFix must be at least as long as columnName; a repeated
                // name keeps the last ZacFix.
                dic[columnName[i]] = zacFix[i];
            }
            return dic;
        }

        /// <summary>
        /// ZacFixからZacInVarへ共通の値をコピーする
        /// </summary>
        public static void copy_from_zac_fix_to_ZacInVarData(ZacFix zacFix, ZacInVar zacInVar)
        {
            // Only the properties listed here are assigned; other ZacInVar members keep their
            // current values.
            zacInVar.InitialValue = zacFix.InitialValue;
            zacInVar.DiffusivityCol = zacFix.DiffusivityCol;
            zacInVar.DiffusivityPar = zacFix.DiffusivityPar;
            zacInVar.FlagFilm = zacFix.FlagFilm;
            zacInVar.FilmTransferPar = zacFix.FilmTransferPar;
            zacInVar.FilmA = zacFix.FilmA;
            zacInVar.FilmB = zacFix.FilmB;
            zacInVar.FlagAdsorption = zacFix.FlagAdsorption;
            zacInVar.HybridA = zacFix.HybridA;
            zacInVar.HybridB = zacFix.HybridB;
            zacInVar.HybridMa = zacFix.HybridMa;
            zacInVar.HybridMb = zacFix.HybridMb;
            zacInVar.HybridBeta = zacFix.HybridBeta;
            zacInVar.Kd_A = zacFix.Kd_A;
            zacInVar.Kd_B = zacFix.Kd_B;
        }

        /// <summary>
        /// ZAC-CE情報から時間依存パラメータファイル（TempCsvFileName）を作成する
        /// </summary>
        /// <param name="zacDat">ZAC-CE情報のインスタンス</param>
        public static void create_csv_for_zac_objects(ZacData zacDat)
        {
            // Passing false overwrites any existing file.
            using (StreamWriter sw = new StreamWriter(zacDat.TempCsvFileName, false, Encoding.Default))
            {
                //ユーザのコメント
                if (zacDat.CommentFromTheUser != null)
                {
                    foreach (string comment in zacDat.CommentFromTheUser)
                    {
                        // A user comment may span several lines; each physical line gets its own *
                        // prefix so readers skip it and load_csv_and_check_for_wrong_columns can
                        // recover it.
                        foreach (string line in comment.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None))
                        {
                            sw.WriteLine("*" + line);
                        }
                    }
                }
                // The header also starts with *, so it is always the last * line before the data,
                // which load_csv_and_check_for_wrong_columns relies on.
                sw.WriteLine(CsvHeader);

                //Run毎に１行
                for (int i = 0; i < zacDat.ZacVarData.Count; i++)
                {
                    ZacVar zacVar = zacDat.ZacVarData[i];
                    List<string> items = new List<string>();
                    // Field 0 is the 1-based Run number and field 2 the end time;
                    // find_removed_columns_and_generate_csv writes both back out.
                    items.Add((i + 1).ToString());
                    items.Add(zacVar.ZacExVarData.DateTimeRunStart);
                    items.Add(zacVar.ZacExVarData.DateTimeRunEnd);
                    items.Add(zacVar.ZacExVarData.OutputTimeStep.ToString());
                    // The "R" round-trip format keeps enough digits to parse back the same double.
                    items.Add(zacVar.ZacExVarData.FlowVelocity.ToString("R"));
                    // Inlet concentration is written through Convert_mgPml2ppm to match the ppm
                    // unit in the header.
                    items.Add(zacDat.Convert_mgPml2ppm(zacVar.ZacExVarData.ConcInlet).ToString("R"));
                    items.Add(zacVar.ZacExVarData.ConcCl.ToString("R"));
                    // Field 7 is the count of linked columns, followed by exactly that many names
                    // from field 8; LinkedColumnNames reads them back in this layout.
                    items.Add(zacVar.NumberLinkedColumns.ToString());
                    items.AddRange(zacVar.NameLinkedColumn);
                    // Appends 14 values for each column, in ZacInVarData order, after the names.
                    foreach (ZacInVar inVar in zacVar.ZacInVarData)
                    {
                        items.Add(inVar.DiffusivityCol.ToString("R"));
                        items.Add(inVar.DiffusivityPar.ToString("R"));
                        items.Add(inVar.FlagFilm.ToString());
                        //Importで60倍される
                        items.Add((inVar.FilmTransferPar / 60).ToString("R"));
                        items.Add(inVar.FilmA.ToString("R"));
                        items.Add(inVar.FilmB.ToString("R"));
                        items.Add(inVar.FlagAdsorption.ToString());
                        items.Add(inVar.HybridA.ToString("R"));
                        items.Add(inVar.HybridB.ToString("R"));
                        items.Add(inVar.HybridMa.ToString("R"));
                        items.Add(inVar.HybridMb.ToString("R"));
                        items.Add(inVar.HybridBeta.ToString("R"));
                        items.Add(inVar.Kd_A.ToString("R"));
                        items.Add(inVar.Kd_B.ToString("R"));
                    }
                    sw.WriteLine(string.Join(",", items));
                }
            }
        }

        /// <summary>
        /// 時間依存パラメータファイルを読み込み、入力ファイルにないカラム名がないか確認する
        /// </summary>
        /// <param name="fileName">時間依存パラメータファイル</param>
        /// <param name="zacDat">ZAC-CE情報のインスタンス</param>
        /// <returns>読込めたか、Run毎のデータ、ユーザのコメント</returns>
        public static Tuple<bool, List<ZacVar>, List<string>> load_csv_and_check_for_wrong_columns(string fileName, ZacData zacDat)
        {
            //読込みとカラム名の確認、エラーの表示はImportで行う
            ZacData tmpDat = new ZacData();
            // Import reads TempCsvFileName and checks names against ColumnName; using a scratch
            // object leaves zacDat untouched when the load fails.
            tmpDat.ColumnName = zacDat.ColumnName;
            tmpDat.TempCsvFileName = fileName;
            SelectForm.Import(tmpDat);
            // A null ZacVarData after Import is taken as a failed load.
            if (tmpDat.ZacVarData == null)
            {
                return Tuple.Create(false, (List<ZacVar>)null, (List<string>)null);
            }

            //データ行の前の*行がコメント、その最後の行はヘッダー
            List<string> comments = new List<string>();
            // Only the leading block of * lines is collected; the scan stops at the first line
            // that does not start with *, including a blank line.
            foreach (string line in File.ReadAllLines(fileName, Encoding.Default))
            {
                if (!line.StartsWith("*"))
                {
                    break;
                }
                // Substring(1) strips the * prefix added on writing.
                comments.Add(line.Substring(1));
            }
            if (comments.Count > 0)
            {
                // Removes the last * line, which is the header written by
                // create_csv_for_zac_objects, so only user comments remain.
                comments.RemoveAt(comments.Count - 1);
            }
            return Tuple.Create(true, tmpDat.ZacVarData, comments);
        }

        /// <summary>
        /// 次のRunで外されたカラムを探し、出力フォルダにRemovedColumns.csvを作成する
        /// </summary>
        /// <param name="outputDir">出力フォルダ</param>
        /// <param name="tempCsvFileName">時間依存パラメータファイル</param>
        public static void find_removed_columns_and_generate_csv(string outputDir, string tempCsvFileName)
        {
            // Rows come back in file order with comments and the header skipped.
            List<string[]> runs = read_csv_file_without_comments(tempCsvFileName);
            using (StreamWriter sw = new StreamWriter(Path.Combine(outputDir, "RemovedColumns.csv"), false, Encoding.Default))
            {
                sw.WriteLine("*Run No.,終了日時,カラム名");
                // Each Run is compared with the next one, and the last Run has no successor; with
                // zero or one Run only the header line is written.
                for (int i = 0; i < runs.Count - 1; i++)
                {
                    List<string> nextColumns = LinkedColumnNames(runs[i + 1]);
                    foreach (string name in LinkedColumnNames(runs[i]))
                    {
                        if (!nextColumns.Contains(name))
                        {
                            // Example: if Run 1 links A,B and Run 2 links B,C, the line written is
                            // "1,<Run 1 end time>,A".
                            sw.WriteLine(runs[i][0] + "," + runs[i][2] + "," + name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 時間依存パラメータファイルの１行から直列するカラム名を取り出す
        /// </summary>
        private static List<string> LinkedColumnNames(string[] run)
        {
            // int.Parse throws on a non-integer count, and GetRange throws if the row has fewer
            // than 8 + count fields.
            int numberLinkedColumns = int.Parse(run[7]);
            return new List<string>(run).GetRange(8, numberLinkedColumns);
        }
    }
}
