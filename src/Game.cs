/*
 * Loads one game's draw history from Data/<name>.txt under the program folder and writes each
 * analysis as a text file in Results/<name>/. The constructor parses every valid line into three
 * parallel lists of dates, main numbers and gameballs, and update appends to both the file and the
 * lists, so later analyses in the same session see the new draw. Most analyses are built on tally,
 * which counts how often each number came, and on most or ranks, which order or rank those counts.
 * Some options need calls in order and share state in fields: sort then outputsort,
 * check_matches_history then check_matches_history_output, and random_generator,
 * random_generator_sort, then random_generator_output.
 */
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
        /// <summary>
        /// Owner of every message box the game shows.
        /// </summary>
        Form1 form;
        /// <summary>
        /// name builds the data file name, the results folder and the file headings.
        /// </summary>
        string name, inputFile;
        /// <summary>
        /// Each draw holds count main numbers from 1 to max and balls gameballs from 1 to ballmax;
        /// with balls 0 every xballs entry is empty.
        /// </summary>
        int count, max, balls, ballmax;
        /// <summary>
        /// Ends with a directory separator, so a file name can be appended directly.
        /// </summary>
        public string outputFolderGame;
        /// <summary>
        /// Set once in the constructor from whether the data file existed then.
        /// </summary>
        public bool inputfilefound;
        // The draws, oldest first.
        List<string> days = new List<string>();
        /// <summary>
        /// Index d is the same draw in days, nums and xballs, so the three lists must stay the same
        /// length; add is the only method that grows them.
        /// </summary>
        List<int[]> nums = new List<int[]>();
        List<int[]> xballs = new List<int[]>();
        // Find Sorted Totals: the draws totalled, each number's total and the numbers in order.
        int sortDraws;
        int[] sortTotals, sortOrder;
        /// <summary>
        /// True when the most recent combos call kept at least one combination.
        /// </summary>
        public bool combos_find_matches;
        /// <summary>
        /// One generator shared by every pick call.
        /// </summary>
        Random rng = new Random();
        // Check Matches History: the numbers and gameballs entered, null when none.
        int[] checkNums;
        // Random Numbers Analysis: the sizes do_options runs, the last run's count of each number and their order.
        public int[] rng_range;
        int[] rngTimes, rngOrder;

        public Game(Form1 form, string name, int count, int max, int balls, int ballmax)
        {
            this.form = form;
            this.name = name;
            this.count = count;
            this.max = max;
            this.balls = balls;
            this.ballmax = ballmax;
            // Paths hang off the program's folder, not the working directory.
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            inputFile = Path.Combine(folder, "Data", name + ".txt");
            outputFolderGame = Path.Combine(folder, "Results", name) + Path.DirectorySeparatorChar;
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(outputFolderGame);
            inputfilefound = File.Exists(inputFile);
            if (inputfilefound)
            {
                // Lines that valid refuses are skipped without a message, so a blank or malformed
                // line does not stop loading.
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
            // Parts are trimmed later, so spaces after the commas are accepted.
            string[] parts = line.Split(',');
            int first = dated ? 1 : 0;
            DateTime day;
            // The part count must match exactly: a dated Powerball line needs 1 + 5 + 1 = 7 parts.
            if (parts.Length != first + count + balls || dated && !DateTime.TryParseExact(parts[0].Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out day))
            {
                return null;
            }
            int[] n = new int[count + balls];
            for (int i = 0; i < n.Length; i++)
            {
                // group is the index where the number's group starts, 0 for main numbers and count
                // for gameballs, so range and duplicate checks apply per group and a gameball may
                // equal a main number.
                int group = i < count ? 0 : count;
                // IndexOf searches only the i - group earlier entries of the same group; in
                // "2024-01-12,5,6,7,8,8,3" the second 8 at i = 4 finds 8 at index 3, so the line
                // is refused.
                if (!int.TryParse(parts[first + i].Trim(), out n[i]) || n[i] < 1 || n[i] > (group == 0 ? max : ballmax) || Array.IndexOf(n, n[i], group, i - group) >= 0)
                {
                    return null;
                }
            }
            return n;
        }

        void add(string line, int[] n)
        {
            // Keeps the trimmed first field; both callers pass dated lines.
            days.Add(line.Split(',')[0].Trim());
            // Splits the combined array back into main numbers and gameballs.
            nums.Add(n.Take(count).ToArray());
            xballs.Add(n.Skip(count).ToArray());
        }

        // Asks for a draw written as in the data file (with its date when dated); null when nothing was
        // entered or the entry is not valid, which a message then says.
        int[] entry(string title, bool dated, out string line)
        {
            string prompt = "Enter " + (dated ? "the date (yyyy-MM-dd),\r\n" : "") + count + " numbers from 1 to " + max + (balls > 0 ? "\r\nand " + balls + " gameballs from 1 to " + ballmax : "");
            // InputBox returns an empty string on cancel, so cancelling behaves like an empty
            // entry: null and no message.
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
            // WriteAllLines replaces any earlier file, so each run overwrites that option's last
            // results.
            File.WriteAllLines(outputFolderGame + file, lines);
            return outputFolderGame + file;
        }

        // Times each number from 1 to top came in the draws (index 0 unused).
        static int[] tally(IEnumerable<int[]> draws, int top)
        {
            // Sized top + 1 so index n counts number n directly.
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
            // OrderByDescending is stable, which gives the tie order: times 3, 2, 2 for numbers 1,
            // 2, 3 order them 1, 2, 3.
            return Enumerable.Range(1, times.Length - 1).OrderByDescending(n => times[n]).ToArray();
        }

        // Rank of each number: 1 + how many numbers came more often.
        static int[] ranks(int[] times)
        {
            // Counts 3, 2, 2, 1 give ranks 1, 2, 2, 4; a number never drawn while 11 numbers came
            // gets rank 12.
            return times.Select(t => 1 + times.Skip(1).Count(u => u > t)).ToArray();
        }

        // Draws since n was last drawn (0 = in the last draw); the count of draws when never.
        static int since(List<int[]> draws, int n)
        {
            // FindLastIndex gives -1 when n never came, which yields draws.Count; in three draws a
            // number last in the first draw gives 3 - 1 - 0 = 2.
            return draws.Count - 1 - draws.FindLastIndex(d => d.Contains(n));
        }

        static string percent(int times, int draws)
        {
            // Two of three draws gives 66.67.
            return (100.0 * times / draws).ToString("0.00");
        }

        string show(int d)
        {
            // For example "2024-01-09   1, 8, 9, 10, 11   2"; the gameball part is left out when
            // the game has none.
            return days[d] + "   " + string.Join(", ", nums[d]) + (balls > 0 ? "   " + string.Join(", ", xballs[d]) : "");
        }

        public int sort_input_validate()
        {
            int r;
            // The default answer is every draw.
            string text = Interaction.InputBox("How many of the latest draws to total?\r\n(1 to " + nums.Count + ")", "Find Sorted Totals", nums.Count.ToString());
            if (int.TryParse(text.Trim(), out r) && r >= 1 && r <= nums.Count)
            {
                return r;
            }
            MessageBox.Show(form, "Enter a whole number from 1 to " + nums.Count + ".");
            // -1 tells the caller the entry was refused.
            return -1;
        }

        public void sort(int r)
        {
            sortDraws = r;
            // Draws are oldest first, so skipping Count - r leaves the latest r.
            sortTotals = tally(nums.Skip(nums.Count - r), max);
            sortOrder = most(sortTotals);
        }

        public void outputsort()
        {
            string heading = name + ": totals of the last " + sortDraws + " draws";
            // The path that write returns is opened in Notepad.
            Process.Start("Notepad.exe", write("sortnums.txt", new[] { heading }.Concat(sortOrder.Select(n => n + "\t" + sortTotals[n]))));
        }

        public void dates()
        {
            // Index 0 is the oldest draw and Count - 1 the newest.
            MessageBox.Show(form, nums.Count + " draws.\r\n\r\nFirst draw: " + show(0) + "\r\nLast draw: " + show(nums.Count - 1));
        }

        public void update()
        {
            string line;
            int[] n = entry("Update Numbers", true, out line);
            if (n != null)
            {
                // The file gets the line as typed, spaces included, while the lists get the parsed
                // numbers.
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
            // Never-drawn numbers show "-" instead of since's count of draws.
            write(file, new[] { heading }.Concat(Enumerable.Range(1, top).Select(n => n + "\t" + times[n] + "\t" + percent(times[n], draws.Count) + "\t" + (times[n] == 0 ? "-" : since(draws, n).ToString()))));
        }

        public void analysisnumsrank(bool sort)
        {
            int[] times = tally(nums, max), rank = ranks(times);
            // sort picks most-times-first order instead of number order; lines are rank, number,
            // times, with no heading.
            write("numbersranks.txt", (sort ? most(times) : Enumerable.Range(1, max)).Select(n => rank[n] + "\t" + n + "\t" + times[n]));
        }

        public void analysisnumsrankavg()
        {
            int[] rank = ranks(tally(nums, max));
            // Each draw's average rank: 1, 8, 9, 10, 11 with ranks 1, 4, 4, 4, 4 gives 17 / 5 =
            // 3.40.
            double[] avg = nums.Select(d => d.Average(n => rank[n])).ToArray();
            // Newest first; the last line averages the per-draw averages, e.g. (3.40 + 2.60 +
            // 2.60) / 3 = 2.87.
            write("numbersranksaverages.txt", Enumerable.Range(0, nums.Count).Reverse().Select(d => days[d] + "\t" + string.Join(",", nums[d]) + "\t" + avg[d].ToString("0.00"))
                .Concat(new[] { "Average of all draws\t\t" + avg.Average().ToString("0.00") }));
        }

        public void matches()
        {
            // together[a, b] counts the draws holding both a and b; only a < b is filled, so each
            // pair counts once per draw.
            int[,] together = new int[max + 1, max + 1];
            foreach (int[] d in nums)
            {
                foreach (int a in d)
                {
                    foreach (int b in d.Where(x => x > a))
                    {
                        together[a, b]++;
                    }
                }
            }
            // Pairs come in number order and only when drawn together at least once; the stable
            // sort below keeps that order among equal counts.
            var pairs = (from a in Enumerable.Range(1, max)
                         from b in Enumerable.Range(a + 1, max - a)
                         where together[a, b] > 0
                         select new { times = together[a, b], line = a + "-" + b + "\t" + together[a, b] }).ToList();
            write("matchestotals.txt", pairs.OrderByDescending(p => p.times).Select(p => p.line));
            write("matchesnumbers.txt", pairs.Select(p => p.line));
            MessageBox.Show(form, "The pairs are in matchestotals.txt (by totals) and matchesnumbers.txt (by numbers) in " + outputFolderGame);
        }

        // k distinct random numbers from 1 to max.
        int[] pick(int k)
        {
            List<int> p = new List<int>();
            while (p.Count < k)
            {
                // The upper bound of Next is exclusive, so max + 1 lets max be picked; the loop
                // ends only once k distinct numbers are found, so k must not exceed max.
                int n = rng.Next(1, max + 1);
                if (!p.Contains(n))
                {
                    p.Add(n);
                }
            }
            return p.ToArray();
        }

        // Every combination of k numbers of the pool from index first on.
        static IEnumerable<int[]> combine(int[] pool, int k, int first)
        {
            if (k == 0)
            {
                // One empty combination ends the recursion.
                return new[] { new int[0] };
            }
            // Each index i becomes the next element and the rest come from after i, so a sorted
            // pool yields ascending combinations; 10 numbers taken 7 at a time gives 120.
            return Enumerable.Range(first, pool.Length - first).SelectMany(i => combine(pool, k - 1, i + 1).Select(c => new[] { pool[i] }.Concat(c).ToArray()));
        }

        // Writes the combinations of the pool whose total lies within the average total of the draws plus or
        // minus one standard deviation and that never came as a draw, nearest the average first; returns how many.
        int combos(IEnumerable<int> pool, string file)
        {
            double[] totals = nums.Select(d => (double)d.Sum()).ToArray();
            // Population standard deviation: totals 28, 224, 126 give average 126 and deviation
            // 80.02, keeping totals 46 to 206.
            double average = totals.Average(), deviation = Math.Sqrt(totals.Average(t => (t - average) * (t - average)));
            // Keys are sorted numbers joined by commas, the same form as an ascending combination,
            // so past draws are skipped.
            HashSet<string> drawn = new HashSet<string>(nums.Select(d => string.Join(",", d.OrderBy(n => n))));
            List<int[]> kept = combine(pool.OrderBy(n => n).ToArray(), count, 0)
                .Where(c => Math.Abs(c.Sum() - average) <= deviation && !drawn.Contains(string.Join(",", c)))
                .OrderBy(c => Math.Abs(c.Sum() - average)).ToList();
            // The file is written even when empty.
            write(file, kept.Select(c => string.Join(",", c) + "\t" + c.Sum()));
            combos_find_matches = kept.Count > 0;
            if (!combos_find_matches)
            {
                MessageBox.Show(form, "No combinations found.");
            }
            return kept.Count;
        }

        // Pool: the numbers whose times drawn are nearest the average times drawn.
        public int combos_2()
        {
            int[] times = tally(nums, max);
            // Times each number would come if all came equally: 3 draws × 7 / 35 = 0.6.
            double average = (double)nums.Count * count / max;
            // Takes count + 3 numbers; equal distances keep number order.
            return combos(Enumerable.Range(1, max).OrderBy(n => Math.Abs(times[n] - average)).Take(count + 3), "combos_averages.txt");
        }

        // Pool: the numbers longest since drawn, never drawn first.
        public int combos_3()
        {
            // since gives draws.Count for a number never drawn, so those come first, then the
            // longest gaps, lower numbers first on ties.
            return combos(Enumerable.Range(1, max).OrderByDescending(n => since(nums, n)).Take(count + 3), "combos_predict.txt");
        }

        public int combos_4()
        {
            // The pool is random, so the kept count changes from run to run.
            return combos(pick(count + 3), "combos_random.txt");
        }

        // Pool: the numbers one above or below a number of the last draw, in range and not in it.
        public int combos_5()
        {
            int[] last = nums.Last();
            // A last draw of 8, 10, 12, 18, 24, 26, 28 gives 7, 9, 11, 13, 17, 19, 23, 25, 27, 29;
            // a pool smaller than count keeps nothing.
            return combos(last.SelectMany(n => new[] { n - 1, n + 1 }).Where(n => n >= 1 && n <= max && !last.Contains(n)).Distinct(), "combos_offset.txt");
        }

        public void combos_all()
        {
            // The four run left to right, so combos_find_matches ends up reflecting combos_5.
            MessageBox.Show(form, "Combinations kept: average " + combos_2() + ", predict " + combos_3() + ", random " + combos_4() + ", offset " + combos_5() + ".");
        }

        public void check_matches()
        {
            string line;
            int[] n = entry("Check Matches", false, out line);
            if (n != null)
            {
                // The entry is undated, so n is the main numbers then the gameballs; Intersect
                // lists matches in the last draw's order.
                int[] m = nums.Last().Intersect(n.Take(count)).ToArray(), b = xballs.Last().Intersect(n.Skip(count)).ToArray();
                MessageBox.Show(form, "Last draw: " + show(nums.Count - 1) + "\r\n\r\nNumbers matched: " + m.Length + " (" + string.Join(", ", m) + ")"
                    + (balls > 0 ? "\r\nGameballs matched: " + b.Length + " (" + string.Join(", ", b) + ")" : ""));
            }
        }

        public void check_matches_history()
        {
            string line;
            // Null when nothing valid was entered, which check_matches_history_output then
            // reports.
            checkNums = entry("Check Matches History", false, out line);
        }

        public void check_matches_history_output()
        {
            if (checkNums == null)
            {
                write("checkmatcheshistory.txt", new[] { "No numbers were entered." });
                return;
            }
            // Per draw, how many main numbers and gameballs the entry shares with it.
            int[] m = nums.Select(d => d.Intersect(checkNums.Take(count)).Count()).ToArray(), b = xballs.Select(d => d.Intersect(checkNums.Skip(count)).Count()).ToArray();
            // Lists only draws with some match, newest first, then for each main-number match
            // count from count down to 0 how many draws had it.
            write("checkmatcheshistory.txt", new[] { "Numbers checked: " + string.Join(",", checkNums) }
                .Concat(Enumerable.Range(0, nums.Count).Reverse().Where(d => m[d] + b[d] > 0).Select(d => days[d] + "\t" + m[d] + "\t" + b[d]))
                .Concat(Enumerable.Range(0, count + 1).Reverse().Select(k => k + " numbers matched in " + m.Count(x => x == k) + " draws")));
        }

        public void random_generator(int n)
        {
            // n random draws of count distinct numbers; only their totals per number are kept.
            rngTimes = tally(Enumerable.Range(0, n).Select(i => pick(count)), max);
        }

        public void random_generator_sort(int n)
        {
            // Needs rngTimes from random_generator first.
            rngOrder = most(rngTimes);
        }

        public void random_generator_output(int n)
        {
            // Appends, so sections from successive runs accumulate in the file.
            File.AppendAllLines(outputFolderGame + "randomnumbers.txt", new[] { name + ": " + n + " random draws: number, count, percent of draws" }
                .Concat(rngOrder.Select(x => x + "\t" + rngTimes[x] + "\t" + percent(rngTimes[x], n))));
        }

        public void random_analyze2()
        {
            // As many random draws as real ones, so the two totals compare directly.
            random_generator(nums.Count);
            int[] times = tally(nums, max);
            // Columns: number, times drawn, times in the random draws, and drawn minus random.
            write("randomanalyze.txt", Enumerable.Range(1, max).Select(x => x + "\t" + times[x] + "\t" + rngTimes[x] + "\t" + (times[x] - rngTimes[x])));
            MessageBox.Show(form, "The analysis is in " + outputFolderGame + "randomanalyze.txt");
        }

        public void open_input_file()
        {
            if (inputfilefound)
            {
                // inputfilefound reflects the file as it was when the game was built.
                Process.Start("Notepad.exe", inputFile);
            }
            else
            {
                MessageBox.Show(form, "The input file was not found:\r\n\r\n" + inputFile);
            }
        }
    }
}
