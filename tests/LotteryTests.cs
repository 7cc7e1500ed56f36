using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lottery_C_Sharp.Tests
{
    public class LotteryTests
    {
        static readonly string dataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
        readonly Form1 form = new Form1();

        // Writes the draws as the data file of the game, or deletes the file when there are none.
        static void data(string file, params string[] draws)
        {
            string path = Path.Combine(dataFolder, file + ".txt");
            if (draws.Length == 0)
            {
                File.Delete(path);
            }
            else
            {
                File.WriteAllLines(path, draws);
            }
        }

        [Fact]
        public void run_with_nothing_chosen_asks_for_a_game_and_an_option()
        {
            MethodInfo click = typeof(Form1).GetMethod("button1_Click_1", BindingFlags.NonPublic | BindingFlags.Instance);
            var shown = Dialogs.Run(() => click.Invoke(form, new object[] { null, EventArgs.Empty }));
            Assert.Equal(new[] { "You must select a game and an option." }, shown);
        }

        [Fact]
        public void open_input_file_without_data_file_says_not_found()
        {
            data("OzLotto");
            var g = new OzLotto(form);
            var shown = Dialogs.Run(() => form.do_options("Australian Oz Lotto", "Open Input File", "Run the option", g.outputFolderGame, g));
            Assert.StartsWith("The input file was not found:", shown[0]);
            Assert.EndsWith(Path.Combine("Data", "OzLotto.txt"), shown[0]);
        }

        [Fact]
        public void open_last_results_before_a_run_says_not_run_yet()
        {
            var g = new EuroJackpot(form);
            File.Delete(g.outputFolderGame + "numbersranks.txt");
            var shown = Dialogs.Run(() => form.do_options("EuroJackpot", "Numbers Ranks", "Open the last results", g.outputFolderGame, g));
            Assert.Equal(new[] { "This option hasn't been run yet.\r\n\r\nSelect 'Run the option'." }, shown);
        }
    }
}
