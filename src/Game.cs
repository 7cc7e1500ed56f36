using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Lottery_C_Sharp
{
    /// <summary>
    /// The draw history of one game and the analyses that do_options runs on it.
    /// </summary>
    public class Game
    {
        Form1 form;
        string name, inputFile;
        int count, max, balls, ballmax;
        public string outputFolderGame;
        public bool inputfilefound;
        // The draws, oldest first.
        List<string> days = new List<string>();
        List<int[]> nums = new List<int[]>();
        List<int[]> xballs = new List<int[]>();
        // Find Sorted Totals: the draws totalled, each number's total and the numbers in order.
        int sortDraws;
        int[] sortTotals, sortOrder;

        public Game(Form1 form, string name, int count, int max, int balls, int ballmax)
        {
            this.form = form;
            this.name = name;
            this.count = count;
            this.max = max;
            this.balls = balls;
            this.ballmax = ballmax;
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            inputFile = Path.Combine(folder, "Data", name + ".txt");
            outputFolderGame = Path.Combine(folder, "Results", name) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(outputFolderGame);
            inputfilefound = File.Exists(inputFile);
            if (inputfilefound)
            {
                foreach (string line in File.ReadAllLines(inputFile))
                {
                    int[] n = valid(line, true);
                    if (n != null)
                    {
                        add(line, n);
                    }
                }
            }
        }

        // The numbers of a draw written as in the data file (without its date unless dated), or null when
        // the count is wrong, the date is not yyyy-MM-dd, or a number is out of range or twice in its group.
        int[] valid(string line, bool dated)
        {
            string[] parts = line.Split(',');
            int first = dated ? 1 : 0;
            DateTime day;
            if (parts.Length != first + count + balls || dated && !DateTime.TryParseExact(parts[0].Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out day))
            {
                return null;
            }
            int[] n = new int[count + balls];
            for (int i = 0; i < n.Length; i++)
            {
                int group = i < count ? 0 : count;
                if (!int.TryParse(parts[first + i].Trim(), out n[i]) || n[i] < 1 || n[i] > (group == 0 ? max : ballmax) || Array.IndexOf(n, n[i], group, i - group) >= 0)
                {
                    return null;
                }
            }
            return n;
        }

        void add(string line, int[] n)
        {
            days.Add(line.Split(',')[0].Trim());
            nums.Add(n.Take(count).ToArray());
            xballs.Add(n.Skip(count).ToArray());
        }

        // Asks for a draw written as in the data file (with its date when dated); null when nothing was
        // entered or the entry is not valid, which a message then says.
        int[] entry(string title, bool dated, out string line)
        {
            string prompt = "Enter " + (dated ? "the date (yyyy-MM-dd),\r\n" : "") + count + " numbers from 1 to " + max + (balls > 0 ? "\r\nand " + balls + " gameballs from 1 to " + ballmax : "");
            line = Interaction.InputBox(prompt + ",\r\nseparated by commas.", title, "").Trim();
            int[] n = line == "" ? null : valid(line, dated);
            if (line != "" && n == null)
            {
                MessageBox.Show(form, "This is not a valid entry: " + line);
            }
            return n;
        }

        // Writes a results file and returns its path.
        string write(string file, IEnumerable<string> lines)
        {
            File.WriteAllLines(outputFolderGame + file, lines);
            return outputFolderGame + file;
        }

        // Times each number from 1 to top came in the draws (index 0 unused).
        static int[] tally(IEnumerable<int[]> draws, int top)
        {
            int[] times = new int[top + 1];
            foreach (int[] d in draws)
            {
                foreach (int n in d)
                {
                    times[n]++;
                }
            }
            return times;
        }

        // The numbers, most times first, ties by number.
        static int[] most(int[] times)
        {
            return Enumerable.Range(1, times.Length - 1).OrderByDescending(n => times[n]).ToArray();
        }

        // Rank of each number: 1 + how many numbers came more often.
        static int[] ranks(int[] times)
        {
            return times.Select(t => 1 + times.Skip(1).Count(u => u > t)).ToArray();
        }

        // Draws since n was last drawn (0 = in the last draw); the count of draws when never.
        static int since(List<int[]> draws, int n)
        {
            return draws.Count - 1 - draws.FindLastIndex(d => d.Contains(n));
        }

        string show(int d)
        {
            return days[d] + "   " + string.Join(", ", nums[d]) + (balls > 0 ? "   " + string.Join(", ", xballs[d]) : "");
        }

        public int sort_input_validate()
        {
            int r;
            string text = Interaction.InputBox("How many of the latest draws to total?\r\n(1 to " + nums.Count + ")", "Find Sorted Totals", nums.Count.ToString());
            if (int.TryParse(text.Trim(), out r) && r >= 1 && r <= nums.Count)
            {
                return r;
            }
            MessageBox.Show(form, "Enter a whole number from 1 to " + nums.Count + ".");
            return -1;
        }

        public void sort(int r)
        {
            sortDraws = r;
            sortTotals = tally(nums.Skip(nums.Count - r), max);
            sortOrder = most(sortTotals);
        }

        public void outputsort()
        {
            string heading = name + ": totals of the last " + sortDraws + " draws";
            Process.Start("Notepad.exe", write("sortnums.txt", new[] { heading }.Concat(sortOrder.Select(n => n + "\t" + sortTotals[n]))));
        }

        public void dates()
        {
            MessageBox.Show(form, nums.Count + " draws.\r\n\r\nFirst draw: " + show(0) + "\r\nLast draw: " + show(nums.Count - 1));
        }

        public void update()
        {
            string line;
            int[] n = entry("Update Numbers", true, out line);
            if (n != null)
            {
                File.AppendAllLines(inputFile, new[] { line });
                add(line, n);
                MessageBox.Show(form, "The draw was added. The file now holds " + nums.Count + " draws.");
            }
        }

        public void analysisnums()
        {
            analysis(nums, max, "numbersanalysis.txt", "numbers");
        }

        public void analysisxball()
        {
            analysis(xballs, ballmax, "gameballanalysis.txt", "gameballs");
        }

        void analysis(List<int[]> draws, int top, string file, string what)
        {
            int[] times = tally(draws, top);
            string heading = name + " " + what + " in " + draws.Count + " draws: number, times drawn, percent of draws, draws since last drawn (- = never)";
            write(file, new[] { heading }.Concat(Enumerable.Range(1, top).Select(n => n + "\t" + times[n] + "\t" + (100.0 * times[n] / draws.Count).ToString("0.00") + "\t" + (times[n] == 0 ? "-" : since(draws, n).ToString()))));
        }

        public void analysisnumsrank(bool sort)
        {
            int[] times = tally(nums, max), rank = ranks(times);
            write("numbersranks.txt", (sort ? most(times) : Enumerable.Range(1, max)).Select(n => rank[n] + "\t" + n + "\t" + times[n]));
        }

        public void analysisnumsrankavg()
        {
            int[] rank = ranks(tally(nums, max));
            double[] avg = nums.Select(d => d.Average(n => rank[n])).ToArray();
            write("numbersranksaverages.txt", Enumerable.Range(0, nums.Count).Reverse().Select(d => days[d] + "\t" + string.Join(",", nums[d]) + "\t" + avg[d].ToString("0.00"))
                .Concat(new[] { "Average of all draws\t\t" + avg.Average().ToString("0.00") }));
        }

        public void matches()
        {
            int[,] together = new int[max + 1, max + 1];
            foreach (int[] d in nums)
            {
                foreach (int a in d)
                {
                    foreach (int b in d.Where(b => b > a))
                    {
                        together[a, b]++;
                    }
                }
            }
            var pairs = (from a in Enumerable.Range(1, max)
                         from b in Enumerable.Range(a + 1, max - a)
                         where together[a, b] > 0
                         select new { times = together[a, b], line = a + "-" + b + "\t" + together[a, b] }).ToList();
            write("matchestotals.txt", pairs.OrderByDescending(p => p.times).Select(p => p.line));
            write("matchesnumbers.txt", pairs.Select(p => p.line));
            MessageBox.Show(form, "The pairs are in matchestotals.txt (by totals) and matchesnumbers.txt (by numbers) in " + outputFolderGame);
        }

        public void open_input_file()
        {
            if (inputfilefound)
            {
                Process.Start("Notepad.exe", inputFile);
            }
            else
            {
                MessageBox.Show(form, "The input file was not found:\r\n\r\n" + inputFile);
            }
        }
    }
}
