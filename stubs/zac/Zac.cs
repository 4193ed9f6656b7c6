// zac.exe の代わりのスタブ（stand-in）です。本物の ZAC（吸着カラムのソルバー）はここでは手に入らないため、
// ZacCe の計算実行（RunForm）が動くように、zac.inp を読んで簡単なモデルを計算し、ZAC と同じ形式のファイルを出力します。
// 計算するのは ZAC のモデルではありません: 直列カラムの陰的風上差分と線形推進力近似（k = 15*Dp/R^2）、
// 吸着等温式 q* = a*c^Ma/(beta + b*c^Mb) だけの簡単なモデルです。
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Zac
{
    /// <summary> カラム１本の条件と状態 </summary>
    class Column
    {
        public string Name;
        public int CollocationsCol, CollocationsPar, Elements, NumPts;
        public double U, L, Eps, Dz, R, EpsP, Dp, Kf, A, B, Ma, Mb, Beta;
        public double[] C, Q;

        /// <summary> 吸着等温式 </summary>
        public double Isotherm(double c)
        {
            c = Math.Max(c, 0.0);
            return A * Math.Pow(c, Ma) / (Beta + B * Math.Pow(c, Mb));
        }

        public double Step => L / (NumPts - 1);
        public int NumNodes => CollocationsPar + 2;
    }

    static class Program
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        static int Main(string[] args)
        {
            string logDir = args.Length > 0 ? Path.GetDirectoryName(Path.GetFullPath(args[0])) : ".";
            var log = new StringBuilder();
            try
            {
                log.AppendLine("ZAC stand-in (plain model, not ZAC): " + args[0]);
                // zac.inp の読込み
                var lines = new Queue<string>(File.ReadAllLines(args[0], Encoding.Default)
                    .Where(l => l.Trim() != "" && !l.StartsWith("*")));
                Func<string> next = () =>
                {
                    if (lines.Count == 0) throw new InvalidDataException("zac.inp が途中で終わっています。");
                    return lines.Dequeue().Trim();
                };
                int numTimes = int.Parse(next(), Inv);
                var times = new List<double>();
                while (times.Count < numTimes)
                {
                    string[] pairs = Split(next(), ',');
                    for (int i = 0; i + 1 < pairs.Length && times.Count < numTimes; i += 2)
                    {
                        times.Add(double.Parse(pairs[i], Inv));
                    }
                }
                string outDir = next();
                logDir = outDir;
                next(); // 許容誤差（使わない）
                string histFile = next();
                double concInlet = double.Parse(next(), Inv);
                int numColumns = int.Parse(next(), Inv);
                var columns = new List<Column>();
                for (int i = 0; i < numColumns; i++)
                {
                    var col = new Column { Name = next() };
                    next(); // 初期値
                    double[] v = Numbers(next());
                    col.CollocationsCol = (int)v[0];
                    col.CollocationsPar = (int)v[1];
                    col.Elements = int.Parse(next(), Inv);
                    v = Numbers(next());
                    col.U = v[0]; col.L = v[1]; col.Eps = v[2]; col.Dz = v[3];
                    v = Numbers(next());
                    col.R = v[0]; col.EpsP = v[1]; col.Dp = v[2]; col.Kf = v[3];
                    v = Numbers(next());
                    col.A = v[0]; col.B = v[1]; col.Ma = v[2]; col.Mb = v[3]; col.Beta = v[4];
                    col.NumPts = col.Elements * (col.CollocationsCol + 1) + 1;
                    col.C = new double[col.NumPts];
                    col.Q = new double[col.NumPts];
                    columns.Add(col);
                }
                if (times.Count == 0 || numColumns == 0 || times.Any(t => t <= 0))
                {
                    throw new InvalidDataException("出力時間またはカラム数が正しくありません。");
                }
                Directory.CreateDirectory(outDir);
                if (!histFile.Equals("no", StringComparison.OrdinalIgnoreCase))
                {
                    ReadHistory(histFile, columns);
                    log.AppendLine("history: " + histFile);
                }
                Run(outDir, times, concInlet, columns);
                log.AppendLine("NOMAL END");
                File.WriteAllText(Path.Combine(outDir, "zac.out"), log.ToString());
                return 0;
            }
            catch (Exception ex)
            {
                log.AppendLine("ERROR: " + ex.Message);
                File.WriteAllText(Path.Combine(logDir, "zac.out"), log.ToString());
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }

        static string[] Split(string line, char sep)
        {
            return line.Split(new[] { sep }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).Where(s => s != "").ToArray();
        }

        static double[] Numbers(string line)
        {
            return Split(line, ',').Select(s => double.Parse(s, Inv)).ToArray();
        }

        static string F(double v)
        {
            return v.ToString("E6", Inv);
        }

        static string TimeName(double t)
        {
            return t.ToString("000000000.000", Inv) + ".out";
        }

        /// <summary> 前のRunの状態（histZac.out）から、そこにあるカラムの C と q を読む </summary>
        static void ReadHistory(string histFile, List<Column> columns)
        {
            var t = new Queue<string>(File.ReadAllText(histFile, Encoding.Default)
                .Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
            int num = int.Parse(t.Dequeue(), Inv);
            var pts = new int[num];
            var nodes = new int[num];
            for (int i = 0; i < num; i++)
            {
                for (int k = 0; k < 5; k++) t.Dequeue(); // 名前 配置点 配置点 要素数 長さ
                pts[i] = int.Parse(t.Dequeue(), Inv);
                for (int k = 0; k < pts[i]; k++) t.Dequeue();
                nodes[i] = int.Parse(t.Dequeue(), Inv);
                for (int k = 0; k < nodes[i]; k++) t.Dequeue();
            }
            for (int i = 0; i < num; i++)
            {
                string name = t.Dequeue();
                Column col = columns.FirstOrDefault(c => c.Name == name);
                if (col != null && col.NumPts != pts[i])
                {
                    throw new InvalidDataException("履歴ファイルのカラム " + name + " の点の数が違います。");
                }
                for (int p = 0; p < pts[i]; p++)
                {
                    double c = double.Parse(t.Dequeue(), Inv);
                    for (int k = 0; k < nodes[i]; k++) t.Dequeue(); // 細孔内濃度（C と同じ）
                    double q = 0.0;
                    for (int k = 0; k < nodes[i]; k++) q += double.Parse(t.Dequeue(), Inv) / nodes[i];
                    if (col != null)
                    {
                        col.C[p] = c;
                        col.Q[p] = q;
                    }
                }
            }
        }

        /// <summary> 出力時間まで時間を進め、結果を出力する </summary>
        static void Run(string outDir, List<double> times, double concInlet, List<Column> columns)
        {
            double tEnd = times.Max();
            double dt = Math.Max(columns.Min(c => c.Step / c.U), tEnd / 100000);
            Column first = columns[0], last = columns[columns.Count - 1];
            double inflow = 0.0, outflow = 0.0, total0 = Amounts(columns)[3];
            var breakthrough = new StringBuilder("Time[min] C[mg/ml]" + Environment.NewLine);
            var massBalance = new StringBuilder("Time[min] In[mg/cm2] Out[mg/cm2] Liquid[mg/cm2] Pore[mg/cm2] Adsorbed[mg/cm2] Total[mg/cm2] Balance[-]" + Environment.NewLine);
            double time = 0.0;
            foreach (double tOut in times.OrderBy(x => x))
            {
                while (time < tOut - 1e-9)
                {
                    double h = Math.Min(dt, tOut - time);
                    double inlet = concInlet;
                    foreach (Column col in columns)
                    {
                        double k = 15.0 * col.Dp / (col.R * col.R);
                        double r = col.U * h / col.Step;
                        col.Q[0] = (col.Q[0] + k * h * col.Isotherm(col.C[0])) / (1 + k * h);
                        col.C[0] = inlet;
                        for (int i = 1; i < col.NumPts; i++)
                        {
                            double qNew = (col.Q[i] + k * h * col.Isotherm(col.C[i])) / (1 + k * h);
                            col.C[i] = (col.C[i] + r * col.C[i - 1] - (1 - col.Eps) / col.Eps * (qNew - col.Q[i])) / (1 + r);
                            col.Q[i] = qNew;
                        }
                        inlet = col.C[col.NumPts - 1];
                    }
                    inflow += first.Eps * first.U * concInlet * h;
                    outflow += last.Eps * last.U * last.C[last.NumPts - 1] * h;
                    time += h;
                }

                double[] a = Amounts(columns);
                double denominator = total0 + inflow;
                double balance = denominator == 0.0 ? 1.0 : (a[3] + outflow) / denominator;
                breakthrough.AppendLine(F(tOut) + " " + F(last.C[last.NumPts - 1]));
                massBalance.AppendLine(string.Join(" ", new[] { tOut, inflow, outflow, a[0], a[1], a[2], a[3], balance }.Select(F)));
                WriteColumns(Path.Combine(outDir, "col" + TimeName(tOut)), tOut, columns);
            }
            File.WriteAllText(Path.Combine(outDir, "Breakthrough.out"), breakthrough.ToString());
            File.WriteAllText(Path.Combine(outDir, "MassBalance.out"), massBalance.ToString());
            WriteState(Path.Combine(outDir, "zac" + TimeName(tEnd)), columns);
        }

        /// <summary> 液相、細孔、吸着の量と合計（単位断面積あたり） </summary>
        static double[] Amounts(List<Column> columns)
        {
            double liquid = 0.0, pore = 0.0, adsorbed = 0.0;
            foreach (Column col in columns)
            {
                for (int i = 1; i < col.NumPts; i++)
                {
                    liquid += col.Eps * col.C[i] * col.Step;
                    pore += (1 - col.Eps) * col.EpsP * col.C[i] * col.Step;
                    adsorbed += (1 - col.Eps) * col.Q[i] * col.Step;
                }
            }
            return new[] { liquid, pore, adsorbed, liquid + pore + adsorbed };
        }

        /// <summary> カラム内の分布（col*.out） </summary>
        static void WriteColumns(string file, double time, List<Column> columns)
        {
            var s = new StringBuilder();
            s.AppendLine(F(time));
            s.AppendLine(columns.Count.ToString(Inv));
            foreach (Column col in columns)
            {
                s.AppendLine(col.Name + " " + col.NumPts);
                s.AppendLine("z[cm] C[mg/ml] Cp[mg/ml] q[mg/ml]");
                for (int i = 0; i < col.NumPts; i++)
                {
                    s.AppendLine(F(col.Step * i) + " " + F(col.C[i]) + " " + F(col.C[i]) + " " + F(col.Q[i]));
                }
            }
            File.WriteAllText(file, s.ToString());
        }

        /// <summary> 最後の出力時間の状態（zac*.out）: RunForm.MakeZacHistory が次のRunの histZac.out にする </summary>
        static void WriteState(string file, List<Column> columns)
        {
            var s = new StringBuilder();
            s.AppendLine(columns.Count.ToString(Inv));
            foreach (Column col in columns)
            {
                s.AppendLine(col.Name + " " + col.CollocationsCol + " " + col.CollocationsPar + " " + col.Elements + " " + F(col.L));
                s.AppendLine(col.NumPts.ToString(Inv));
                AppendRows(s, Enumerable.Range(0, col.NumPts).Select(i => col.Step * i));
                s.AppendLine(col.NumNodes.ToString(Inv));
                AppendRows(s, Enumerable.Range(0, col.NumNodes).Select(j => col.R * j / (col.NumNodes - 1)));
            }
            foreach (Column col in columns)
            {
                s.AppendLine(col.Name);
                for (int i = 0; i < col.NumPts; i++)
                {
                    s.Append(" " + F(col.C[i]));
                    for (int j = 0; j < col.NumNodes; j++) s.Append(" " + F(col.C[i]));
                    for (int j = 0; j < col.NumNodes; j++) s.Append(" " + F(col.Q[i]));
                    s.AppendLine();
                }
            }
            File.WriteAllText(file, s.ToString());
        }

        /// <summary> 値を１行に１０個ずつ書く </summary>
        static void AppendRows(StringBuilder s, IEnumerable<double> values)
        {
            double[] v = values.ToArray();
            for (int i = 0; i < v.Length; i += 10)
            {
                s.AppendLine(string.Concat(v.Skip(i).Take(10).Select(x => " " + F(x))));
            }
        }
    }
}
