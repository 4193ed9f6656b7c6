/*
 * Reads a line-based text input of column simulation parameters into a ZacData instance, and saves
 * or restores that instance as XML. SetZacData reads the file in a fixed order through
 * getCommLine, which skips lines starting with "*" and keeps them as the comment for the next data
 * line. The parsed values fill one ZacFix per column and a single ZacVar, whose ZacExVar holds
 * run-wide values and whose ZacInVar array holds per-column values for at most four linked
 * columns. Save and Load move the whole object through XmlSerializer, and PathZacData gives a
 * per-process file path for it. The other methods are stand-alone formulas, unit conversions and
 * an output-time generator in minutes.
 */
using System;
using System.Collections.Generic;

namespace ZacCe
{
    /// <summary>
    /// Zacシミュレーションに必要な全てのデータ
    /// </summary>
    public class ZacData
    {
        //-----------------------------------
        // Zacシミュレーションデータ
        //-----------------------------------

        /// <summary>
        /// カラム名
        /// </summary>
        public string[] ColumnName { get; set; }

        /// <summary>
        /// 結果出力フォルダ
        /// </summary>
        public string OutputDir { get; set; }


        /// <summary>
        /// 一時的に使用するCSVファイルのファイル名
        /// </summary>
        public string TempCsvFileName { get; set; }

        /// <summary>
        /// 絶対誤差
        /// </summary>
        public double AbsToleranceDae { get; set; }

        /// <summary>
        /// 相対誤差
        /// </summary>
        public double RelToleranceDae { get; set; }


        /// <summary>
        /// 一定シミュレーションデータ
        /// </summary>
        public ZacFix[] ZacFixData { get; set; }


        /// <summary>
        /// カラム結果の可変シミュレーションデータ
        /// </summary>
        public List<ZacVar> ZacVarData { get; set; }

        /// <summary>
        /// ユーザが入力したコメント
        /// </summary>
        public List<string> CommentFromTheUser { get; set; }

        /// <summary>
        /// 入力ファイルの各コメント
        /// </summary>
        public ZacInputComments Comments { get; set; }

        //////////////////////////////////////

        /// <summary>
        /// 空白の部分も含めて１行取得する
        /// </summary>
        /// <param name="sr"></param>
        /// <param name="comm"></param>
        /// <returns></returns>
        private static string getCommLine(System.IO.StreamReader sr, System.Text.StringBuilder comm)
        {
            // Holds each line read; a blank line or the end of the stream makes the Substring test
            // throw, so every data item must sit on a non-empty line before the file ends.
            string tmpRead = null;

            //コメントのクリア
            comm.Clear();

            //各コメントを読む
            while ((tmpRead = sr.ReadLine()).Substring(0, 1) == "*")
            {
                //コメントを記録
                comm.Append(tmpRead);
                // Each comment line is kept with a trailing newline, so several consecutive "*"
                // lines become one multi-line string in comm.
                comm.Append(System.Environment.NewLine);
            }

            // Returns the data line untrimmed, and callers Trim or Split it themselves; comm now
            // holds only the comments directly above it, because it was cleared on entry.
            return tmpRead;
        }

        /// <summary>
        /// TSM出力ファイルからZACデータをセットする
        /// </summary>
        /// <param name="zacInputFile"></param>
        public void SetZacData(string zacInputFile)
        {
            //コメントのクリア
            this.Comments = new ZacInputComments();

            //データ数
            int numData, numResultCol;

            
            // Per-column staging arrays, sized once the column count is read and filled in file
            // order; they are copied into ZacFixData and ZacInVarData only after the reader is
            // closed.
            double[] tmpInitValList, tmpLenColList, tmpFlowVelocityList, tmpPorosityColList, tmpPorosityParList, tmpRadiusParList, tmpDiffCol, tmpDiffPar, tmpFilmTransfer, tmpHybridA, tmpHybridB, tmpHybridMa, tmpHybridMb, tmpHybridBeta;
            // strTmp ends up holding the derived output folder.
            string strTmp;

            // Run-wide scalars from the tolerance line and the inlet concentration line.
            double tmpRelDaeErr, tmpAbsDaeErr, tmpConcInlet;

            string[] tmpColumnName;
            // Integer grid settings per column: two collocation counts read from one line and an
            // element count from the next.
            int[] tmpNumCocColData, tmpNumCocParData, tmpNumElmColData;

            //出力時間と出力フラグ
            double[] tmpTimeList;
            // tmpFlagOutList[k] is the flag read next to tmpTimeList[k], and both arrays stay
            // parallel through to ZacExVar.
            int[] tmpFlagOutList;

            //入力ファイルのデータを基に各Zacデータをセットする
            using (System.IO.StreamReader sr = new System.IO.StreamReader(zacInputFile, System.Text.Encoding.Default))
            {
                //各行の文字列を得る
                string tmpRead = null;

                //コメント
                System.Text.StringBuilder comment = new System.Text.StringBuilder();

                //1行目：データ数
                tmpRead = getCommLine(sr, comment);
                //コメント記録
                Comments.CommentTime = comment.ToString();

                //追加
                //-------------------------------
                numData = int.Parse(tmpRead.Trim());
                // numData fixes how many time/flag pairs are read below; it must be at least 1,
                // because a first pair is always stored and the last time is indexed later.
                tmpTimeList = new double[numData];
                tmpFlagOutList = new int[numData];

                // nIndex counts the pairs stored so far across all time lines.
                int nIndex = 0;
                string[] tmpNumData;
                //do while の構造で記述し、データの欠損に対応
                do
                {

                    //時間
                    tmpRead = getCommLine(sr, comment);
                    // Fields alternate time, flag, time, flag, and the flag is taken from i + 1 on
                    // the same line, so a pair cannot be split across two lines; comments above
                    // these lines are read but not kept.
                    tmpNumData = tmpRead.Split(',');
                    for (int i = 0; i < tmpNumData.Length; i += 2)
                    {
                        // An empty field ends this line early: "10,1,20,0," yields five fields,
                        // and the fifth stops the scan after two pairs, so the outer loop reads
                        // another line.
                        if (tmpNumData[i].Trim() == "")
                        {
                            break;
                        }
                        // Times are parsed as doubles and flags as integers; double.Parse follows
                        // the current culture, so the decimal separator in the file must match it.
                        tmpTimeList[nIndex] = double.Parse(tmpNumData[i].Trim());
                        tmpFlagOutList[nIndex] = int.Parse(tmpNumData[i + 1].Trim());
                        nIndex++;
                        // Stops once numData pairs are stored, so extra fields are ignored:
                        // numData = 3 with lines "10,1,20,0," and "30,1,40,0" stores 10, 20 and 30
                        // and never stores 40.
                        if (nIndex == numData)
                        {
                            break;
                        }
                    }
                } while (nIndex != numData);

                //--------------------------------
                //追加ここまで


                //2行目：結果ファイルの格納場所
                tmpRead = getCommLine(sr, comment);
                Comments.CommentOutDir = comment.ToString();
                strTmp = tmpRead.Trim();
                // OutputDir is the input file's folder plus an "out" subfolder with a trailing
                // separator; with '\' as separator, C:\work\case.txt gives C:\work\out\ and a bare
                // case.txt gives out\.
                string[] chkPath = zacInputFile.Split(System.IO.Path.DirectorySeparatorChar);
                chkPath[chkPath.Length - 1] = "out";
                strTmp = "";
                for (int i = 0; i < chkPath.Length; i++)
                {
                    strTmp += chkPath[i] + System.IO.Path.DirectorySeparatorChar;
                }

                //3行目：絶対誤差，相対誤差
                tmpRead = getCommLine(sr, comment);
                Comments.CommentTolerance = comment.ToString();
                // Absolute tolerance comes first and relative second; only the first two fields
                // are used.
                string[] tmpData = tmpRead.Split(',');
                tmpAbsDaeErr = System.Double.Parse(tmpData[0].Trim());
                tmpRelDaeErr = System.Double.Parse(tmpData[1].Trim());

                //4行目：号のタイトル＆内容
                tmpRead = getCommLine(sr, comment);
                // The comments above the title line are kept in CommentHistory.
                Comments.CommentHistory = comment.ToString();
                tmpRead = tmpRead.Trim();

                //5行目：入口濃度
                tmpRead = getCommLine(sr, comment);
                Comments.CommentChromatography = comment.ToString();
                // The inlet concentration is a single number and later becomes ConcInlet of the
                // run-wide data.
                tmpConcInlet = double.Parse(tmpRead.Trim());

                //6行目：結果カラム数
                tmpRead = getCommLine(sr, comment);
                // numResultCol sets the size of every staging array and the number of column
                // blocks that follow; the comment above this line is not stored.
                numResultCol = int.Parse(tmpRead.Trim());

                tmpColumnName = new string[numResultCol];
                tmpInitValList = new double[numResultCol];
                tmpNumCocColData = new int[numResultCol];
                tmpNumCocParData = new int[numResultCol];
                tmpNumElmColData = new int[numResultCol];
                tmpLenColList = new double[numResultCol];
                tmpPorosityColList = new double[numResultCol];
                tmpFlowVelocityList = new double[numResultCol];
                tmpRadiusParList = new double[numResultCol];
                tmpPorosityParList = new double[numResultCol];
                tmpDiffCol = new double[numResultCol];
                tmpDiffPar = new double[numResultCol];
                tmpFilmTransfer = new double[numResultCol];
                tmpHybridA = new double[numResultCol];
                tmpHybridB = new double[numResultCol];
                tmpHybridMa = new double[numResultCol];
                tmpHybridMb = new double[numResultCol];
                tmpHybridBeta = new double[numResultCol];


                // Each column block is exactly seven data lines in this order: name, initial
                // value, two collocation counts, element count, four flow and bed values, four
                // particle values, five hybrid parameters; comments inside the block are
                // discarded.
                for (int i = 0; i < numResultCol; i++)
                {
                    //カラム名
                    tmpRead = getCommLine(sr, comment);
                    // Names are trimmed and later become ColumnName and the linked-column names.
                    tmpColumnName[i] = tmpRead.Trim();

                    //初期値
                    tmpRead = getCommLine(sr, comment);
                    tmpInitValList[i] = double.Parse(tmpRead.Trim());

                    //各配置点、元素数
                    tmpRead = getCommLine(sr, comment);
                    // Two comma-separated integers: collocation points for the column, then for
                    // the particle.
                    tmpData = tmpRead.Split(',');
                    tmpNumCocColData[i] = int.Parse(tmpData[0].Trim());
                    tmpNumCocParData[i] = int.Parse(tmpData[1].Trim());

                    //元素数

                    tmpRead = getCommLine(sr, comment);
                    // The element count has its own line, separate from the collocation pair.
                    tmpNumElmColData[i] = int.Parse(tmpRead.Trim());

                    //平均線流速，カラムの全長，空隙率，液相軸方向拡散係数
                    tmpRead = getCommLine(sr, comment);
                    tmpData = tmpRead.Split(',');
                    tmpFlowVelocityList[i] = double.Parse(tmpData[0].Trim());
                    tmpLenColList[i] = double.Parse(tmpData[1].Trim());
                    tmpPorosityColList[i] = double.Parse(tmpData[2].Trim());
                    tmpDiffCol[i] = double.Parse(tmpData[3].Trim());

                    //粒子半径，粒子間空隙率，粒子拡散係数，物質移動係数
                    tmpRead = getCommLine(sr, comment);
                    tmpData = tmpRead.Split(',');
                    tmpRadiusParList[i] = double.Parse(tmpData[0].Trim());
                    tmpPorosityParList[i] = double.Parse(tmpData[1].Trim());
                    tmpDiffPar[i] = double.Parse(tmpData[2].Trim());
                    tmpFilmTransfer[i]= double.Parse(tmpData[3].Trim());

                    //HYBRID
                    tmpRead = getCommLine(sr, comment);
                    // Five fields here, unlike the four on the two lines above; a missing field
                    // throws IndexOutOfRangeException.
                    tmpData = tmpRead.Split(',');
                    tmpHybridA[i] = double.Parse(tmpData[0].Trim());
                    tmpHybridB[i] = double.Parse(tmpData[1].Trim());
                    tmpHybridMa[i] = double.Parse(tmpData[2].Trim());
                    tmpHybridMb[i] = double.Parse(tmpData[3].Trim());
                    tmpHybridBeta[i] = double.Parse(tmpData[4].Trim());
                }

            }

            //データのセット
            this.ColumnName = tmpColumnName;
            // These properties are assigned only after the whole file parsed, so a parse failure
            // leaves them as they were, although Comments has already been replaced by then.
            this.OutputDir = strTmp;
            this.AbsToleranceDae = tmpAbsDaeErr;
            this.RelToleranceDae = tmpRelDaeErr;

            //一定データ
            this.ZacFixData = new ZacFix[numResultCol];
            // One ZacFix per result column in file order, so ZacFixData[i] matches ColumnName[i].
            for (int i = 0; i < numResultCol; i++)
            {
                this.ZacFixData[i] = new ZacFix();
                this.ZacFixData[i].NumberCollocationsCol = tmpNumCocColData[i];
                this.ZacFixData[i].NumberCollocationsPar = tmpNumCocParData[i];
                this.ZacFixData[i].NumberElementsCol = tmpNumElmColData[i];
                this.ZacFixData[i].LengthCol = tmpLenColList[i];
                this.ZacFixData[i].PorosityCol = tmpPorosityColList[i];
                this.ZacFixData[i].PorosityPar = tmpPorosityParList[i];
                this.ZacFixData[i].RadiusPar = tmpRadiusParList[i];
                this.ZacFixData[i].InitialValue = tmpInitValList[i];
                this.ZacFixData[i].DiffusivityCol = tmpDiffCol[i];
                this.ZacFixData[i].DiffusivityPar = tmpDiffPar[i];
                // Both flags and the film and Kd coefficients are fixed values set here, not read
                // from the file.
                this.ZacFixData[i].FlagFilm = 0;
                this.ZacFixData[i].FilmTransferPar = tmpFilmTransfer[i];
                this.ZacFixData[i].FilmA = 0.0277;
                this.ZacFixData[i].FilmB = 0.00514;
                this.ZacFixData[i].FlagAdsorption = 0;
                this.ZacFixData[i].HybridA = tmpHybridA[i];
                this.ZacFixData[i].HybridB = tmpHybridB[i];
                this.ZacFixData[i].HybridMa = tmpHybridMa[i];
                this.ZacFixData[i].HybridMb = tmpHybridMb[i];
                this.ZacFixData[i].HybridBeta = tmpHybridBeta[i];
                this.ZacFixData[i].Kd_A = -0.894;
                this.ZacFixData[i].Kd_B = 22.8;
            }

            //カラム計算毎の変数
            this.ZacVarData = new List<ZacVar>();
            {
                //可変データ
                ZacVar zacVar = new ZacVar();

                //実行条件格納
                zacVar.ZacExVarData = new ZacExVar();
                // One timestamp serves both ends, so their difference is exactly the last output
                // time taken as minutes: a last time of 120 puts the end two hours after the
                // start.
                DateTime tmpDateTime = DateTime.Now;
                zacVar.ZacExVarData.DateTimeRunStart = tmpDateTime.ToString(CommonConstants.DATE_TIME_FORMAT);
                zacVar.ZacExVarData.DateTimeRunEnd = tmpDateTime.AddMinutes(tmpTimeList[numData - 1]).ToString(CommonConstants.DATE_TIME_FORMAT);
                // OutputTimeStep is the count of output times, not a step size.
                zacVar.ZacExVarData.OutputTimeStep = numData;
                // ElapsedTime refers to the same array filled above, not a copy.
                zacVar.ZacExVarData.ElapsedTime = tmpTimeList;
                // Every output time starts checked, and ChkElapsedTime runs parallel to
                // ElapsedTime.
                zacVar.ZacExVarData.ChkElapsedTime = new bool[numData];
                for (int i = 0; i < numData; i++)
                {
                    zacVar.ZacExVarData.ChkElapsedTime[i] = true;
                }
                zacVar.ZacExVarData.FlagOut = tmpFlagOutList;
                zacVar.ZacExVarData.HistoryFile = "dummy";
                zacVar.ZacExVarData.ConcInlet = tmpConcInlet;
                // The run-wide velocity is the first column's value.
                zacVar.ZacExVarData.FlowVelocity = tmpFlowVelocityList[0];

                // ConcCl is set to 1.0 here rather than read from the file.
                zacVar.ZacExVarData.ConcCl = 1.0;

                //直列した際のカラム数、最大４
                if (numResultCol >= 4)
                {
                    // Caps the chain at four: six columns give 4 linked columns, two columns give
                    // 2.
                    zacVar.NumberLinkedColumns = 4;
                }
                else
                {
                    zacVar.NumberLinkedColumns = numResultCol;
                }

                //直列する結果カラム
                zacVar.NameLinkedColumn = new string[zacVar.NumberLinkedColumns];
                //ZacFixDataのインデックスが格納されている
                zacVar.IndexLinkedColumn = new int[zacVar.NumberLinkedColumns];
                //カラム数分確保する
                for (int i = 0; i < zacVar.NumberLinkedColumns; i++)
                {
                    // Links the first columns in file order, and IndexLinkedColumn[i] = i points
                    // into ZacFixData.
                    zacVar.NameLinkedColumn[i] = this.ColumnName[i];
                    zacVar.IndexLinkedColumn[i] = i;
                }

                //確保されているカラム数分のこの値を持つ
                zacVar.ZacInVarData = new ZacInVar[zacVar.NumberLinkedColumns];

                // ZacInVarData[i] starts with the same per-column values put into ZacFixData[i];
                // only the first NumberLinkedColumns columns get one.
                for (int i = 0; i < zacVar.NumberLinkedColumns; i++)
                {
                    zacVar.ZacInVarData[i] = new ZacInVar();
                    zacVar.ZacInVarData[i].InitialValue = tmpInitValList[i];
                    zacVar.ZacInVarData[i].DiffusivityCol = tmpDiffCol[i];
                    zacVar.ZacInVarData[i].DiffusivityPar = tmpDiffPar[i];
                    zacVar.ZacInVarData[i].FlagFilm = 0;
                    zacVar.ZacInVarData[i].FilmTransferPar = tmpFilmTransfer[i];
                    zacVar.ZacInVarData[i].FilmA = 0.0277;
                    zacVar.ZacInVarData[i].FilmB = 0.00514;
                    zacVar.ZacInVarData[i].FlagAdsorption = 0;
                    zacVar.ZacInVarData[i].HybridA = tmpHybridA[i];
                    zacVar.ZacInVarData[i].HybridB = tmpHybridB[i];
                    zacVar.ZacInVarData[i].HybridMa = tmpHybridMa[i];
                    zacVar.ZacInVarData[i].HybridMb = tmpHybridMb[i];
                    zacVar.ZacInVarData[i].HybridBeta = tmpHybridBeta[i];
                    zacVar.ZacInVarData[i].Kd_A = -0.894;
                    zacVar.ZacInVarData[i].Kd_B = 22.8;
                }

                // ZacVarData holds a single entry after loading from the text file.
                this.ZacVarData.Add(zacVar);
            }
        }

        //--------------------------------------
        //①設定ファイルデータの操作
        //--------------------------------------
        /// <summary>
        /// 設定ファイルの格納場所（ユーザごと）
        /// </summary>
        public string PathZacData
        {
            get
            {
                // Each running process gets its own folder under the user's application data,
                // named by process ID (for example ...\Company\Product\1234\ZacData.xml), with the
                // middle parts taken from the assembly's company and product attributes; being
                // get-only, this property is not written by XmlSerializer.
                return System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                                             , System.Windows.Forms.Application.CompanyName
                                             , System.Windows.Forms.Application.ProductName
                                             , System.Diagnostics.Process.GetCurrentProcess().Id.ToString()
                                             ,"ZacData.xml");
            }
        }


        /// <summary>
        /// 設定ファイルを読込みこの値をセットする
        /// </summary>
        public void Load(string fileZacData)
        {
            // Opens read-only, and FileMode.Open throws FileNotFoundException for a missing file.
            using (System.IO.FileStream fs = new System.IO.FileStream(fileZacData, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                // Deserializes into a separate object, so this instance is unchanged when the
                // check below fails.
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(ZacData));
                var loaded = (ZacData)serializer.Deserialize(fs);

                // A file without TempCsvFileName is rejected with an exception before any property
                // is copied.
                if (loaded.TempCsvFileName == null)
                {
                    throw new Exception("古いバージョンのXMLファイルです。");
                }

                // Values are taken over by reference, so the arrays and lists of the loaded object
                // now belong to this instance.
                this.ColumnName = loaded.ColumnName;
                this.OutputDir = loaded.OutputDir;
                this.CommentFromTheUser = loaded.CommentFromTheUser;
                this.AbsToleranceDae = loaded.AbsToleranceDae;
                this.RelToleranceDae = loaded.RelToleranceDae;
                this.TempCsvFileName = loaded.TempCsvFileName;
                this.ZacFixData = loaded.ZacFixData;
                this.ZacVarData = loaded.ZacVarData;
                // Comments from the XML replace those set by any earlier SetZacData call.
                this.Comments = loaded.Comments;
            }
        }

        /// <summary>
        /// 設定ファイルに現在のデータを書き込む
        /// </summary>
        public void Save(string fileZacData)
        {
            System.IO.FileStream fs = null;

            //フォルダが存在しないときは作る
            string dirTmp = System.IO.Path.GetDirectoryName(fileZacData);
            // Creates missing folders, such as the per-process folder from PathZacData on the
            // first save.
            if (!System.IO.Directory.Exists(dirTmp))
            {
                System.IO.Directory.CreateDirectory(dirTmp);
            }

            try
            {
                // FileMode.Create replaces any existing file at this path.
                fs = new System.IO.FileStream(fileZacData, System.IO.FileMode.Create);
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(ZacData));
                // Writes all public read-write properties, including the nested ZacFix, ZacVar and
                // comment objects.
                serializer.Serialize(fs, this);
            }
            finally
            {
                // Closes the file even when serialization throws, so a failed save does not keep
                // it open, though the file may then be partly written.
                if (fs != null) fs.Close();
            }

        }

        /// <summary>
        /// カラムを直列した際の流速変化を求める
        /// </summary>
        /// <param name="flowIn"></param>
        /// <param name="porosityColIn"></param>
        /// <param name="porosityCol"></param>
        /// <returns></returns>
        public double CalcFlowLinkedColumn(double flowIn, double porosityColIn, double porosityCol)
        {
            // Scales the velocity by the ratio of porosities when moving into the next column:
            // flowIn 2.0, porosityColIn 0.4 and porosityCol 0.5 give 1.6; a zero porosityCol
            // yields infinity or NaN, not an exception.
            return flowIn * porosityColIn / porosityCol;
        }

        /// <summary>
        /// 濾過与える影響の計算（放射能除去装置の処理実績による層流比例則の確認について（依頼））
        /// </summary>
        /// <param name="aa"></param>
        /// <param name="bb"></param>
        /// <param name="uu"></param>
        /// <returns></returns>
        public double CalcKf(double aa, double bb, double uu)
        {
            // A straight line in uu: aa = 2, bb = 1 and uu = 3 give 7.
            return aa * uu + bb;
        }

        /// <summary>
        /// 分配係数の計算（放射能除去装置の処理実績による層流比例則の確認について（依頼））
        /// </summary>
        /// <param name="aa"></param>
        /// <param name="bb"></param>
        /// <param name="concCl"></param>
        /// <returns></returns>
        public double CalcKd(double aa, double bb, double concCl)
        {
            //電気伝導度を求める
            double con = concCl * 0.034 / 19000;
            // Derives con from concCl with fixed factors, then returns bb * con^aa: concCl = 19000
            // gives con = 0.034, and with aa = -1 and bb = 1 the result is about 29.4; concCl = 0
            // with a negative aa gives positive infinity.
            return bb * System.Math.Pow(con, aa);
        }

        /// <summary>
        /// ppmからmg/mlに変換する
        /// </summary>
        /// <param name="conc"></param>
        /// <returns></returns>
        public double Convert_ppm2mgPml(double conc)
        {
            // 5 ppm becomes 0.005; Convert_mgPml2ppm is the inverse.
            return conc * 0.001;
        }

        /// <summary>
        /// mg/mlからppmに変換する
        /// </summary>
        /// <param name="conc"></param>
        /// <returns></returns>
        public double Convert_mgPml2ppm(double conc)
        {
            // 0.005 becomes 5, undoing Convert_ppm2mgPml.
            return conc * 1000;
        }

        /// <summary>
        /// 出力する経過時刻データを作成する
        /// </summary>
        /// <param name="tSpan"></param>
        /// <param name="tMin"></param>
        /// <returns></returns>
        public double[] ElapsedTime(TimeSpan tSpan, double tMin)
        {
            // The step is rounded to two decimals away from zero and made positive, so -0.125
            // becomes 0.13; a step that rounds to zero, such as 0.004, makes the decimal remainder
            // below throw DivideByZeroException.
            tMin = System.Math.Abs(System.Math.Round(tMin, 2, MidpointRounding.AwayFromZero));

            //条件の代入
            double[] elapsedTimeMinutes = null;

            //経過時間（分）は小数値で考慮する
            int numdata = (int)(tSpan.TotalMinutes / tMin);
            // numdata is the count of whole steps, truncated: 60 minutes with a step of 25 gives
            // 2; the remainder is then recomputed in decimal, because in double 1.0 % 0.1 is about
            // 0.09999999999999995 rather than 0, which would add a duplicate final point of 1.0.
            double restTime = tSpan.TotalMinutes % tMin;
            //何故か、(double)(tSpan.TotalMinutes % tMin)が0にならないでおかしなくなる
            restTime = (double)((decimal)tSpan.TotalMinutes % (decimal)tMin);

            //日に１回とかは未対応
            if (numdata == 0)
            {
                // A span shorter than one step gives a single point, the span itself: 10 minutes
                // with a step of 30 gives [10].
                elapsedTimeMinutes = new double[] { tSpan.TotalMinutes };
            }
            else
            {
                //余りがあるときは1データ追加
                bool flag = restTime > 0;
                // One extra slot holds the span end when the span is not a multiple of the step:
                // 60 with 25 gives [25, 50, 60], while 60 with 20 gives [20, 40, 60].
                elapsedTimeMinutes = new double[numdata + (flag == true ? 1 : 0)];

                for (int i = 0; i < numdata; i++)
                {
                    // Each point is rounded to two decimals to remove product error, so 3 * 0.1
                    // becomes 0.3 instead of 0.30000000000000004.
                    elapsedTimeMinutes[i] = System.Math.Round((i + 1) * tMin, 2, MidpointRounding.AwayFromZero);
                }

                // The added last point is the unrounded span, so it can carry more than two
                // decimals.
                if (flag == true)
                {   
                    //余りがあるときは1データ追加
                    elapsedTimeMinutes[numdata] = tSpan.TotalMinutes;
                }
            }

            return elapsedTimeMinutes;
        }
    }

    /// <summary>
    /// 可変状態の計算を行うのに必要なデータを格納する
    /// </summary>
    public class ZacVar
    {
        /// <summary>
        /// このオブジェクトの設定データを作成する
        /// </summary>
        public ZacVar()
        {
            //実行条件格納
            this.ZacExVarData = new ZacExVar();
            // Defaults for a fresh object: a one-hour run from now with 60 output points, velocity
            // 1.0, ConcCl 1.0 and inlet 0.001, while the time arrays, ZacInVarData and
            // linked-column arrays stay null; XmlSerializer also uses this constructor when
            // loading and then replaces values present in the XML.
            DateTime tmpDateTime = DateTime.Now;
            this.ZacExVarData.DateTimeRunStart = tmpDateTime.ToString(CommonConstants.DATE_TIME_FORMAT);
            this.ZacExVarData.DateTimeRunEnd = tmpDateTime.AddHours(1).ToString(CommonConstants.DATE_TIME_FORMAT);
            this.ZacExVarData.OutputTimeStep = 60;
            this.ZacExVarData.FlowVelocity = 1.0;

            this.ZacExVarData.ConcCl = 1.0;
            this.ZacExVarData.ConcInlet = 0.001;
        }

        /// <summary>
        /// このオブジェクトの設定データを作成する
        /// </summary>
        /// <param name="source"></param>
        public ZacVar(ZacVar source)
        {
            //結合するカラム数
            this.NumberLinkedColumns = source.NumberLinkedColumns;

            //直列するカラム名
            this.NameLinkedColumn = new string[NumberLinkedColumns];
            // Linked-column names and indexes go into new arrays, and the source arrays must hold
            // at least NumberLinkedColumns entries.
            Array.Copy(source.NameLinkedColumn, this.NameLinkedColumn, NumberLinkedColumns);
            //カラムの順番、オブジェクト#を指定する
            this.IndexLinkedColumn = new int[NumberLinkedColumns];
            Array.Copy(source.IndexLinkedColumn, this.IndexLinkedColumn, NumberLinkedColumns);

            //実行条件格納
            this.ZacExVarData = new ZacExVar();
            // Run-wide scalars are copied field by field into a new ZacExVar, so changing them on
            // the copy leaves the source unchanged.
            this.ZacExVarData.DateTimeRunStart = source.ZacExVarData.DateTimeRunStart;
            this.ZacExVarData.DateTimeRunEnd = source.ZacExVarData.DateTimeRunEnd;
            this.ZacExVarData.OutputTimeStep = source.ZacExVarData.OutputTimeStep;

            this.ZacExVarData.FlowVelocity = source.ZacExVarData.FlowVelocity;
            this.ZacExVarData.ConcInlet = source.ZacExVarData.ConcInlet;
            this.ZacExVarData.ConcCl = source.ZacExVarData.ConcCl;
            // The source's ElapsedTime, ChkElapsedTime and FlagOut must be non-null, which holds
            // after SetZacData but not for an object made only by the parameterless constructor.
            this.ZacExVarData.ElapsedTime = new double[source.ZacExVarData.ElapsedTime.Length];
            this.ZacExVarData.ChkElapsedTime = new bool[source.ZacExVarData.ChkElapsedTime.Length];
            this.ZacExVarData.FlagOut = new int[source.ZacExVarData.FlagOut.Length];
            this.ZacExVarData.HistoryFile = source.ZacExVarData.HistoryFile;

            //値のセット
            Array.Copy(source.ZacExVarData.ElapsedTime, this.ZacExVarData.ElapsedTime, source.ZacExVarData.ElapsedTime.Length);
            Array.Copy(source.ZacExVarData.ChkElapsedTime, this.ZacExVarData.ChkElapsedTime, source.ZacExVarData.ChkElapsedTime.Length);
            Array.Copy(source.ZacExVarData.FlagOut, this.ZacExVarData.FlagOut, source.ZacExVarData.FlagOut.Length);

            //出力カラム毎のパラメータ
            int numberColumn = source.NumberLinkedColumns;
            this.ZacInVarData = new ZacInVar[numberColumn];

            // Array.Copy copies references here, so both ZacVar objects share the same ZacInVar
            // instances, and a change to one column's parameters shows in both.
            Array.Copy(source.ZacInVarData, this.ZacInVarData, numberColumn);
        }


        /// <summary>
        /// カラム毎、カラム数分のZacInVarを持つ
        /// </summary>
        public ZacInVar[] ZacInVarData { get; set; }

        /// <summary>
        /// カラム毎ではなく、全体に影響を及ぼすZacData
        /// </summary>
        public ZacExVar ZacExVarData { get; set; }


        /// <summary>
        /// 結合するカラム数
        /// </summary>
        public int NumberLinkedColumns { get; set; }

        /// <summary>
        /// 直列するカラム名
        /// </summary>
        public string[] NameLinkedColumn { get; set; }

        /// <summary>
        /// カラムの順番、オブジェクト#を指定する
        /// </summary>
        public int[] IndexLinkedColumn { get; set; }

    }

    /// <summary>
    /// カラム毎の変更しないZac因子を格納する
    /// </summary>
    public class ZacFix
    {
        /// <summary>
        /// 主体内部の配置点数
        /// </summary>
        public int NumberCollocationsCol { get; set; }

        /// <summary>
        /// 粒子内部の配置点数
        /// </summary>
        public int NumberCollocationsPar { get; set; }

        /// <summary>
        /// 領域分割数
        /// </summary>
        public int NumberElementsCol { get; set; }

        /// <summary>
        /// カラム長さ（cm）
        /// </summary>
        public double LengthCol { get; set; }

        /// <summary>
        /// カラム空隙率
        /// </summary>
        public double PorosityCol { get; set; }

        /// <summary>
        /// 粒子間空隙率
        /// </summary>
        public double PorosityPar { get; set; }

        /// <summary>
        /// 粒子半径
        /// </summary>
        public double RadiusPar { get; set; }

        /// <summary>
        /// カラム初期濃度（ppm）
        /// </summary>
        public double InitialValue { get; set; }

        /// <summary>
        /// 液相軸方向拡散係数
        /// </summary>
        public double DiffusivityCol { get; set; }

        /// <summary>
        /// 粒子拡散係数
        /// </summary>
        public double DiffusivityPar { get; set; }

        /// <summary>
        /// フィルム係数 0:計算に含めない、もしくは、1：計算に含める
        /// </summary>
        public int FlagFilm { get; set; }

        /// <summary>
        /// 物質移動係数
        /// </summary>
        public double FilmTransferPar { get; set; }

        /// <summary>
        /// フィルム推算式パラメータ
        /// </summary>
        public double FilmA { get; set; }

        /// <summary>
        /// フィルム推算式パラメータ
        /// </summary>
        public double FilmB { get; set; }

        /// <summary>
        /// 吸着則のカップリング 0：吸着はカップリングしない．もしくは，1：カップリングする．
        /// </summary>
        public int FlagAdsorption { get; set; }

        /// <summary>
        /// 吸着則のカップリングに使用されるパラメータ
        /// </summary>
        public double HybridA { get; set; }

        /// <summary>
        /// 吸着則のカップリングに使用されるパラメータ
        /// </summary>
        public double HybridB { get; set; }

        /// <summary>
        /// 吸着則のカップリングに使用されるパラメータ
        /// </summary>
        public double HybridMa { get; set; }

        /// <summary>
        /// 吸着則のカップリングに使用されるパラメータ
        /// </summary>
        public double HybridMb { get; set; }

        /// <summary>
        /// 吸着則のカップリングに使用されるパラメータ
        /// </summary>
        public double HybridBeta { get; set; }

        /// <summary>
        /// 分配係数に使用されるパラメータ
        /// </summary>
        public double Kd_A { get; set; }

        /// <summary>
        /// 分配係数に使用されるパラメータ
        /// </summary>
        public double Kd_B { get; set; }
    }

    /// <summary>
    /// カラム毎にこの値が変化する
    /// </summary>
    public class ZacInVar
    {
        /// <summary>
        /// カラム初期濃度（ppm）
        /// </summary>
        public double InitialValue { get; set; }

        /// <summary>
        /// 液相軸方向拡散係数
        /// </summary>
        public double DiffusivityCol { get; set; }

        /// <summary>
        /// 粒子拡散係数
        /// </summary>
        public double DiffusivityPar { get; set; }

        /// <summary>
        /// フィルム係数 0:計算に含めない、もしくは、1：計算に含める
        /// </summary>
        public int FlagFilm { get; set; }

        /// <summary>
        /// 物質移動係数
        /// </summary>
        public double FilmTransferPar { get; set; }

        /// <summary>
        /// フィルム推算式パラメータ
        /// </summary>
        public double FilmA { get; set; }

        /// <summary>
        /// フィルム推算式パラメータ
        /// </summary>
        public double FilmB { get; set; }

        /// <summary>
        /// 吸着則のカップリング 0：吸着はカップリングしない．もしくは，1：カップリングする．
        /// </summary>
        public int FlagAdsorption { get; set; }

        /// <summary>
        /// 吸着則のカップリングに使用されるパラメータ
        /// </summary>
        public double HybridA { get; set; }

        /// <summary>
        /// 吸着則のカップリングに使用されるパラメータ
        /// </summary>
        public double HybridB { get; set; }

        /// <summary>
        /// 吸着則のカップリングに使用されるパラメータ
        /// </summary>
        public double HybridMa { get; set; }

        /// <summary>
        /// 吸着則のカップリングに使用されるパラメータ
        /// </summary>
        public double HybridMb { get; set; }

        /// <summary>
        /// 吸着則のカップリングに使用されるパラメータ
        /// </summary>
        public double HybridBeta { get; set; }

        /// <summary>
        /// 分配係数に使用されるパラメータ
        /// </summary>
        public double Kd_A { get; set; }

        /// <summary>
        /// 分配係数に使用されるパラメータ
        /// </summary>
        public double Kd_B { get; set; }
    }

    /// <summary>
    /// ４カラム共通の値を格納する
    /// </summary>
    public class ZacExVar
    {

        /// <summary>
        /// ZAC計算開始日時
        /// </summary>
        public string DateTimeRunStart { get; set; }   //計算開始日時(文字列で格納する)

        /// <summary>
        /// ZAC計算終了日時
        /// </summary>
        public string DateTimeRunEnd { get; set; }     //計算終了日時

        /// <summary>
        /// 出力濃度のデータ数
        /// </summary>
        public int OutputTimeStep { get; set; }

        /// <summary>
        /// 出力経過時間
        /// </summary>
        public double[] ElapsedTime { get; set; }

        /// <summary>
        /// チェックボックスの値
        /// </summary>
        public bool[] ChkElapsedTime { get; set; }

        /// <summary>
        /// 出力するデータのフラグ
        /// </summary>
        public int[] FlagOut { get; set; }                         //出力データのフラグ

        /// <summary>
        /// 時系列データのパス
        /// </summary>
        public string HistoryFile { get; set; }

        /// <summary>
        /// 入口濃度
        /// </summary>
        public double ConcInlet { get; set; }          //入口濃度(mg/ml)

        /// <summary>
        /// 平均線速度
        /// </summary>
        public double FlowVelocity { get; set; }       //平均線速度(cm/min)

        /// <summary>
        /// 電気伝導度（分配係数で使用）
        /// </summary>
        public double ConcCl { get; set; }
    }

    /// <summary>
    /// 入力ファイルの各コメント
    /// </summary>
    public class ZacInputComments
    {
        /// <summary>
        /// 出力時間のコメント
        /// </summary>
        public string CommentTime { get; set; }

        /// <summary>
        /// 出力データの保存場所
        /// </summary>
        public string CommentOutDir { get; set; }

        /// <summary>
        /// 絶対誤差、相対誤差
        /// </summary>
        public string CommentTolerance { get; set; }

        /// <summary>
        /// 号のタイトル＆内容
        /// </summary>
        public string CommentHistory { get; set; }

        /// <summary>
        /// 入口濃度のコメント
        /// </summary>
        public string CommentChromatography { get; set; }
    }
}
