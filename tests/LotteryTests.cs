/*
 * xUnit tests that run each option on Form1.do_options as the window would, with Dialogs answering
 * the input boxes and collecting the messages shown. Each test first writes its own data file into
 * the program's Data folder, since Game reads it in its constructor, then checks either the
 * messages or the results file written. Expected values are worked out by hand from small fixed
 * draw sets described in comments. Tests share the same data and results files, so the assembly
 * attribute turns parallel runs off.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lottery_C_Sharp.Tests
{
    public class LotteryTests
    {
        /// <summary>
        /// The same folder Game reads, since both start from the program's base directory.
        /// </summary>
        static readonly string dataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own form.
        /// </summary>
        readonly Form1 form = new Form1();

        // Writes the draws as the data file of the game, or deletes the file when there are none.
        static void data(string file, params string[] draws)
        {
            string path = Path.Combine(dataFolder, file + ".txt");
            if (draws.Length == 0)
            {
                // Lets a test build a game without a data file.
                File.Delete(path);
            }
            else
            {
                // Overwrites, so each test starts from exactly these draws whatever an earlier
                // test appended.
                File.WriteAllLines(path, draws);
            }
        }

        // Three Powerball draws: 1 in all, 2 and 3 in two, 4 to 11 once; gameball 2 twice, 1 once.
        static readonly string[] draws = { "2024-01-02,1,2,3,4,5,1", "2024-01-05,1,2,3,6,7,2", "2024-01-09,1,8,9,10,11,2" };

        Powerball powerball()
        {
            // The file must exist before the constructor, which loads it.
            data("Powerball", draws);
            return new Powerball(form);
        }

        // Runs the option for the game as the window does and returns the messages shown.
        List<string> run(Game g, string option, params string[] answers)
        {
            // OzLotto goes by its own name; every other game is passed with the Powerball name
            // text, while its own Game object is the last argument.
            return Dialogs.Run(() => form.do_options(g is OzLotto ? "Australian Oz Lotto" : "USA Powerball", option, "Run the option", g.outputFolderGame, g), answers);
        }

        static string[] results(Game g, string file)
        {
            return File.ReadAllLines(g.outputFolderGame + file);
        }

        [Fact]
        public void run_with_nothing_chosen_asks_for_a_game_and_an_option()
        {
            // The click handler is private, so it is reached by reflection; the new form has
            // nothing selected.
            MethodInfo click = typeof(Form1).GetMethod("button1_Click_1", BindingFlags.NonPublic | BindingFlags.Instance);
            var shown = Dialogs.Run(() => click.Invoke(form, new object[] { null, EventArgs.Empty }));
            Assert.Equal(new[] { "You must select a game and an option." }, shown);
        }

        [Fact]
        public void open_input_file_without_data_file_says_not_found()
        {
            // No draws given, so OzLotto.txt is deleted.
            data("OzLotto");
            var g = new OzLotto(form);
            var shown = Dialogs.Run(() => form.do_options("Australian Oz Lotto", "Open Input File", "Run the option", g.outputFolderGame, g));
            Assert.StartsWith("The input file was not found:", shown[0]);
            // The message ends with the data file's path.
            Assert.EndsWith(Path.Combine("Data", "OzLotto.txt"), shown[0]);
        }

        [Fact]
        public void open_last_results_before_a_run_says_not_run_yet()
        {
            var g = new EuroJackpot(form);
            // Removes any earlier results so the option counts as not yet run.
            File.Delete(g.outputFolderGame + "numbersranks.txt");
            var shown = Dialogs.Run(() => form.do_options("EuroJackpot", "Numbers Ranks", "Open the last results", g.outputFolderGame, g));
            Assert.Equal(new[] { "This option hasn't been run yet.\r\n\r\nSelect 'Run the option'." }, shown);
        }

        [Fact]
        public void find_sorted_totals_orders_the_last_draws_totals()
        {
            var g = powerball();
            // "2" totals the last two draws; no message is expected.
            Assert.Empty(run(g, "Find Sorted Totals", "2"));
            string[] lines = results(g, "sortnums.txt");
            Assert.Equal("Powerball: totals of the last 2 draws", lines[0]);
            // 1 came in both draws; 2, 3 and 6 once each, ties in number order.
            Assert.Equal(new[] { "1\t2", "2\t1", "3\t1", "6\t1" }, lines.Skip(1).Take(4));
            // After the nine numbers drawn, the numbers not drawn follow in number order, 4 first.
            Assert.Equal("4\t0", lines[10]);
            // Heading plus 69 numbers.
            Assert.Equal(70, lines.Length);
        }

        [Fact]
        public void find_sorted_totals_refuses_a_count_out_of_range()
        {
            var g = powerball();
            File.Delete(g.outputFolderGame + "sortnums.txt");
            // "" fails to parse; "0" and "4" lie outside 1 to 3.
            foreach (string answer in new[] { "", "0", "4" })
            {
                Assert.Equal(new[] { "Enter a whole number from 1 to 3." }, run(g, "Find Sorted Totals", answer));
            }
            Assert.False(File.Exists(g.outputFolderGame + "sortnums.txt"));
        }

        [Fact]
        public void dates_shows_the_count_and_the_first_and_last_draw()
        {
            string shown = run(powerball(), "Dates, Draws, and Numbers").Single();
            // Draws are separated by three spaces as show writes them.
            Assert.Equal("3 draws.\r\n\r\nFirst draw: 2024-01-02   1, 2, 3, 4, 5   1\r\nLast draw: 2024-01-09   1, 8, 9, 10, 11   2", shown);
        }

        [Fact]
        public void update_appends_a_valid_draw()
        {
            var g = powerball();
            // The space after the date's comma stays in the file as typed.
            Assert.Equal(new[] { "The draw was added. The file now holds 4 draws." }, run(g, "Update Numbers", "2024-01-12, 5,6,7,8,9,3"));
            Assert.Equal("2024-01-12, 5,6,7,8,9,3", File.ReadAllLines(Path.Combine(dataFolder, "Powerball.txt"))[3]);
        }

        [Fact]
        public void update_refuses_an_invalid_draw_and_ignores_an_empty_one()
        {
            var g = powerball();
            // Refused in turn: 70 above 69, one number short, 8 twice, gameball 27 above 26, month
            // 13.
            string[] refused = { "2024-01-12,5,6,7,8,70,3", "2024-01-12,5,6,7,8,3", "2024-01-12,5,6,7,8,8,3", "2024-01-12,5,6,7,8,9,27", "2024-13-12,5,6,7,8,9,3" };
            foreach (string answer in refused)
            {
                Assert.Equal(new[] { "This is not a valid entry: " + answer }, run(g, "Update Numbers", answer));
            }
            // An empty entry shows no message and adds nothing.
            Assert.Empty(run(g, "Update Numbers", ""));
            Assert.Equal(draws, File.ReadAllLines(Path.Combine(dataFolder, "Powerball.txt")));
        }

        [Fact]
        public void numbers_analysis_counts_every_number()
        {
            var g = powerball();
            run(g, "Numbers Analysis");
            string[] lines = results(g, "numbersanalysis.txt");
            Assert.Equal(70, lines.Length);
            // 1 came in all 3 draws and in the last, so 0 since; 2 came in 2 draws, last in the
            // middle one, so 1 since.
            Assert.Equal(new[] { "1\t3\t100.00\t0", "2\t2\t66.67\t1" }, lines.Skip(1).Take(2));
            // 4 came only in the first draw, 2 draws ago.
            Assert.Equal("4\t1\t33.33\t2", lines[4]);
            Assert.Equal("69\t0\t0.00\t-", lines[69]);
        }

        [Fact]
        public void gameball_analysis_counts_every_gameball_and_not_for_oz_lotto()
        {
            var g = powerball();
            run(g, "Gameball Analysis");
            string[] lines = results(g, "gameballanalysis.txt");
            // Heading plus 26 gameballs.
            Assert.Equal(27, lines.Length);
            Assert.Equal(new[] { "1\t1\t33.33\t2", "2\t2\t66.67\t0", "3\t0\t0.00\t-" }, lines.Skip(1).Take(3));
            // A game without gameballs is expected to get this message instead.
            Assert.Equal(new[] { "There is no Gameball Analysis for this game" }, run(new OzLotto(form), "Gameball Analysis"));
        }

        [Fact]
        public void numbers_ranks_share_ranks_for_equal_counts()
        {
            var g = powerball();
            run(g, "Numbers Ranks");
            string[] lines = results(g, "numbersranks.txt");
            // No heading, just the 69 numbers.
            Assert.Equal(69, lines.Length);
            // Rank, number, times: 2 and 3 share rank 2, so 4 gets rank 4.
            Assert.Equal(new[] { "1\t1\t3", "2\t2\t2", "2\t3\t2", "4\t4\t1" }, lines.Take(4));
            // 11 numbers came more often than a number never drawn, so its rank is 12.
            Assert.Equal("12\t12\t0", lines[11]);
        }

        [Fact]
        public void numbers_ranks_averages_newest_first()
        {
            var g = powerball();
            run(g, "Numbers Ranks Averages");
            // 1, 8, 9, 10, 11 has ranks 1, 4, 4, 4, 4, averaging 3.40; 1, 2, 3, 4, 5 has 1, 2, 2,
            // 4, 4, averaging 2.60, as does 1, 2, 3, 6, 7.
            Assert.Equal(new[] { "2024-01-09\t1,8,9,10,11\t3.40", "2024-01-05\t1,2,3,6,7\t2.60", "2024-01-02\t1,2,3,4,5\t2.60", "Average of all draws\t\t2.87" }, results(g, "numbersranksaverages.txt"));
        }

        [Fact]
        public void matching_combinations_counts_pairs()
        {
            var g = powerball();
            Assert.StartsWith("The pairs are in matchestotals.txt", run(g, "Matching Combinations").Single());
            // The three pairs drawn twice come first in number order, then the pairs drawn once
            // from 1-4 on.
            Assert.Equal(new[] { "1-2\t2", "1-3\t2", "2-3\t2", "1-4\t1" }, results(g, "matchestotals.txt").Take(4));
            Assert.Equal(new[] { "1-2\t2", "1-3\t2", "1-4\t1" }, results(g, "matchesnumbers.txt").Take(3));
            // Three draws of 10 pairs each, less the 3 pairs shared by the first two draws: 27.
            Assert.Equal(27, results(g, "matchesnumbers.txt").Length);
        }

        // Three Australian Powerball draws totalling 28, 224 and 126: average 126, standard deviation 80.02,
        // so kept totals lie from 46 to 206. Drawn once: 1-7, 8, 10, 12, 18, 24, 26, 28, 29-35.
        Aus_Powerball aus_powerball()
        {
            data("AusPowerball", "2024-01-02,1,2,3,4,5,6,7,1", "2024-01-09,29,30,31,32,33,34,35,2", "2024-01-16,8,10,12,18,24,26,28,3");
            return new Aus_Powerball(form);
        }

        // The combinations written, each with its total last.
        static int[][] combos(Game g, string file)
        {
            // Splitting on commas and tabs gives the seven numbers then the total at index 7.
            return results(g, file).Select(l => l.Split(',', '\t').Select(int.Parse).ToArray()).ToArray();
        }

        /// <summary>
        /// Each row: the option, its file, how many combinations are kept, the pool's numbers as
        /// seen across them, and the expected first line or null when it is not checked.
        /// </summary>
        [Theory]
        // Average 0.6 times drawn: the ten lowest drawn once; totals 46 to 52 kept.
        [InlineData("Best Combinations (average)", "combos_averages.txt", 22, "1,2,3,4,5,6,7,8,10,12", "4,5,6,7,8,10,12,52")]
        // Never drawn, lowest first.
        [InlineData("Best Combinations (predict)", "combos_predict.txt", 120, "9,11,13,14,15,16,17,19,20,21", "14,15,16,17,19,20,21,122")]
        // Next to the last draw 8,10,12,18,24,26,28.
        [InlineData("Best Combinations (offset)", "combos_offset.txt", 120, "7,9,11,13,17,19,23,25,27,29", null)]
        public void best_combinations_keep_the_pools_combinations_within_the_range(string option, string file, int kept, string pool, string nearest)
        {
            var g = aus_powerball();
            Assert.Empty(run(g, option));
            int[][] c = combos(g, file);
            Assert.Equal(kept, c.Length);
            // The numbers used across the kept combinations are exactly the pool.
            Assert.Equal(pool, string.Join(",", c.SelectMany(x => x.Take(7)).Distinct().OrderBy(n => n)));
            Assert.All(c, x => Assert.InRange(x[7], 46, 206));
            // Distances from the average 126 never decrease down the file.
            Assert.Equal(c.Select(x => Math.Abs(x[7] - 126)).OrderBy(d => d), c.Select(x => Math.Abs(x[7] - 126)));
            if (nearest != null)
            {
                Assert.Equal(nearest, string.Join(",", c[0]));
            }
        }

        [Fact]
        public void best_combinations_random_keeps_new_draws_of_ten_numbers_within_the_range()
        {
            var g = aus_powerball();
            run(g, "Best Combinations (random)");
            int[][] c = combos(g, "combos_random.txt");
            Assert.True(g.combos_find_matches);
            // The pool is 10 random numbers, so the combinations use from 7 to 10 of them.
            Assert.InRange(c.SelectMany(x => x.Take(7)).Distinct().Count(), 7, 10);
            Assert.All(c, x => Assert.Equal(7, x.Take(7).Distinct().Count()));
            Assert.All(c, x => Assert.InRange(x[7], 46, 206));
            // The last draw totals exactly 126 but is excluded because it was drawn.
            Assert.DoesNotContain("8,10,12,18,24,26,28\t126", results(g, "combos_random.txt"));
        }

        [Fact]
        public void best_combinations_with_nothing_kept_say_so()
        {
            // One draw gives deviation 0, and the offset pool is only 8, too few for seven
            // numbers.
            data("AusPowerball", "2024-01-02,1,2,3,4,5,6,7,1");
            var g = new Aus_Powerball(form);
            Assert.Equal(new[] { "No combinations found." }, run(g, "Best Combinations (offset)"));
            Assert.False(g.combos_find_matches);
            // The file is still written, empty.
            Assert.Empty(results(g, "combos_offset.txt"));
        }

        [Fact]
        public void combinations_all_writes_the_four_files_and_shows_the_counts()
        {
            var g = aus_powerball();
            string shown = run(g, "Combinations All").Single();
            // The random count varies, so it is matched by pattern; the others equal the theory's
            // counts.
            Assert.Matches("^Combinations kept: average 22, predict 120, random [0-9]+, offset 120.$", shown);
            Assert.All(new[] { "combos_averages.txt", "combos_predict.txt", "combos_random.txt", "combos_offset.txt" }, f => Assert.NotEmpty(results(g, f)));
        }

        [Fact]
        public void check_matches_names_the_numbers_of_the_last_draw_matched()
        {
            var g = powerball();
            const string last = "Last draw: 2024-01-09   1, 8, 9, 10, 11   2\r\n\r\n";
            // Order of the entry does not matter.
            Assert.Equal(new[] { last + "Numbers matched: 5 (1, 8, 9, 10, 11)\r\nGameballs matched: 1 (2)" }, run(g, "Check Matches", "11,10,9,8,1,2"));
            // 50 is a main number and 5 the gameball; only 1 and 9 are in the last draw.
            Assert.Equal(new[] { last + "Numbers matched: 2 (1, 9)\r\nGameballs matched: 0 ()" }, run(g, "Check Matches", "9, 2,3,50,1,5"));
        }

        [Fact]
        public void check_matches_refuses_a_wrong_count_or_a_number_out_of_range()
        {
            var g = powerball();
            // The first has five fields instead of six; the second holds 70.
            foreach (string answer in new[] { "1,2,3,4,2", "1,2,3,4,70,2" })
            {
                Assert.Equal(new[] { "This is not a valid entry: " + answer }, run(g, "Check Matches", answer));
            }
        }

        [Fact]
        public void check_matches_history_lists_the_draws_matched_and_sums_them_by_count()
        {
            var g = powerball();
            run(g, "Check Matches History", "1,2,3,50,60,2");
            // 2024-01-05 shares 1, 2, 3 and gameball 2; two draws match 3 main numbers and one
            // matches 1.
            Assert.Equal(new[] { "Numbers checked: 1,2,3,50,60,2", "2024-01-09\t1\t1", "2024-01-05\t3\t1", "2024-01-02\t3\t0",
                "5 numbers matched in 0 draws", "4 numbers matched in 0 draws", "3 numbers matched in 2 draws",
                "2 numbers matched in 0 draws", "1 numbers matched in 1 draws", "0 numbers matched in 0 draws" }, results(g, "checkmatcheshistory.txt"));
            // An empty entry leaves checkNums null, so the output writes the note.
            run(g, "Check Matches History", "");
            Assert.Equal(new[] { "No numbers were entered." }, results(g, "checkmatcheshistory.txt"));
        }

        [Fact]
        public void random_numbers_analysis_counts_eight_sizes_of_random_draws_without_a_data_file()
        {
            // Random analysis needs no draw history.
            data("Powerball");
            var g = new Powerball(form);
            Assert.False(g.inputfilefound);
            run(g, "Random Numbers Analysis");
            string[] lines = results(g, "randomnumbers.txt");
            // One line, then eight sections each of a heading and 69 numbers.
            Assert.Equal(1 + 8 * 70, lines.Length);
            int[] sizes = { 2000, 10000, 50000, 100000, 250000, 500000, 750000, 1000000 };
            for (int i = 0; i < 8; i++)
            {
                string[] section = lines.Skip(1 + 70 * i).Take(70).ToArray();
                Assert.Equal("Powerball: " + sizes[i] + " random draws: number, count, percent of draws", section[0]);
                int[][] rows = section.Skip(1).Select(l => l.Split('\t').Take(2).Select(int.Parse).ToArray()).ToArray();
                Assert.Equal(Enumerable.Range(1, 69), rows.Select(r => r[0]).OrderBy(n => n));
                // Every random draw picks 5 numbers, so counts total 5 × the size.
                Assert.Equal(sizes[i] * 5, rows.Sum(r => r[1]));
                // Rows come most frequent first.
                Assert.Equal(rows.Select(r => r[1]).OrderByDescending(n => n), rows.Select(r => r[1]));
            }
        }

        [Fact]
        public void random_numbers_analysis_2_compares_times_drawn_with_as_many_random_draws()
        {
            var g = powerball();
            Assert.Equal(new[] { "The analysis is in " + g.outputFolderGame + "randomanalyze.txt" }, run(g, "Random Numbers Analysis 2"));
            int[][] rows = results(g, "randomanalyze.txt").Select(l => l.Split('\t').Select(int.Parse).ToArray()).ToArray();
            Assert.Equal(Enumerable.Range(1, 69), rows.Select(r => r[0]));
            // Times drawn in the history for 1 to 4: 3, 2, 2, 1.
            Assert.Equal(new[] { 3, 2, 2, 1 }, rows.Take(4).Select(r => r[1]));
            // Three random draws of 5 numbers give 15.
            Assert.Equal(15, rows.Sum(r => r[2]));
            // The last column is times drawn minus random times.
            Assert.All(rows, r => Assert.Equal(r[1] - r[2], r[3]));
        }
    }
}
