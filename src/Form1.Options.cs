/*
 * Routes one menu choice to the analysis object for the chosen lottery game, then shows the text
 * output in Notepad or opens the results folder in Explorer. do_options compares the option string
 * against a fixed list of labels. Within each label it uses action and g.inputfilefound to choose
 * between running the analysis, opening its last output file, or falling back to
 * openResultsFolder. The object g carries state that the branches read or write, namely
 * inputfilefound, combos_find_matches and rng_range. Every output path is a fixed file name
 * appended to outputFolder, and an option label that matches no branch does nothing.
 */
using System;

using System.IO;
using System.Diagnostics;

using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Lottery_C_Sharp
{
    public partial class Form1 : Form
    {

        // start routines
        // ------------------------------------------------------------

        public void do_options(string game, string option, string action, string outputFolder, dynamic g)
        {
            // Dispatches one menu choice. option picks the analysis and action what to do with it,
            // compared as exact strings. "Run the option" runs it, "Open the last results" opens
            // its output in Notepad, and any other action value opens the results folder. g is
            // dynamic, so every member used on it is bound only at run time, and a misspelt name
            // fails only when that branch runs.
            int draws;

            // Labels must match character for character, including case and punctuation, so exact
            // equality keeps similar labels such as "Numbers Ranks" and "Numbers Ranks Averages"
            // from catching each other's choice.
            if (option == "Find Sorted Totals")
            {
                // "Run the option" needs both an input file and the matching action. If no input
                // file was found, the choice falls into the else branch. There a run request ends
                // up opening the results folder instead of running.
                if (g.inputfilefound && action == "Run the option")
                {
                    // Because g is dynamic, the returned value is converted to int only at run
                    // time, and a value that cannot be converted throws here; a result of -1 makes
                    // the branch skip both the sort and its output.
                    draws = g.sort_input_validate();
                    if (draws != -1)
                    {
                        // outputsort is called only after sort has been given the validated count;
                        // unlike most options this one opens no file after running, so
                        // sortnums.txt is reached through "Open the last results".
                        g.sort(draws);
                        g.outputsort();
                    }
                }
                else
                {
                    if (action == "Open the last results")
                    {
                        // outputFolder is joined by plain concatenation, so it must already end
                        // with a path separator; for example "results" plus "sortnums.txt" gives
                        // "resultssortnums.txt" rather than a file inside that folder. This
                        // applies to every path built below.
                        string file = outputFolder + "sortnums.txt";
                        // This branch is reached even when no input file was found, so earlier
                        // results can still be viewed; the existence check shows a message instead
                        // of launching Notepad on a missing path.
                        if (File.Exists(file))
                        {
                            // Process.Start launches Notepad with the path as its argument and
                            // returns without waiting, so do_options finishes while Notepad stays
                            // open.
                            Process.Start("Notepad.exe", (file));
                        }
                        else
                        {
                            MessageBox.Show("This option hasn't been run yet.\r\n\r\nSelect 'Run the option'.");
                            return;
                        }
                    }
                    else
                    {
                        // Any action other than the two known strings lands here, as does "Run the
                        // option" when g.inputfilefound is false.
                        openResultsFolder(outputFolder);
                    }
                }
            }
            else if (option == "Dates, Draws, and Numbers")
            {
                if (g.inputfilefound && action == "Run the option")
                {
                    // No output file is opened for this option, so "Open the last results" only
                    // points the user back to running it.
                    g.dates();
                }
                else
                {
                    if (action == "Open the last results")
                    {
                        MessageBox.Show("Select the option 'Run the option'.");
                    }
                    else
                    {
                        openResultsFolder(outputFolder);
                    }
                }
            }
            else if (option == "Update Numbers")
            {
                if (g.inputfilefound && action == "Run the option")
                {
                    // Like dates above, update has no stored result that this method reopens.
                    g.update();
                }
                else
                {
                    if (action == "Open the last results")
                    {
                        MessageBox.Show("Select the option 'Run the option'.");
                    }
                    else
                    {
                        openResultsFolder(outputFolder);
                    }
                }
            }
            else if (option == "Numbers Analysis")
            {
                if (g.inputfilefound && action == "Run the option")
                {
                    // The file is opened right after analysisnums returns, with no existence
                    // check, so this relies on numbersanalysis.txt being present in outputFolder
                    // at that point.
                    g.analysisnums();
                    string file = outputFolder + "numbersanalysis.txt";
                    Process.Start("Notepad.exe", (file));
                }
                else
                {
                    if (action == "Open the last results")
                    {
                        string file = outputFolder + "numbersanalysis.txt";
                        if (File.Exists(file))
                        {
                            Process.Start("Notepad.exe", (file));
                        }
                        else
                        {
                            MessageBox.Show("This option hasn't been run yet.\r\n\r\nSelect 'Run the option'.");
                            return;
                        }
                    }
                    else
                    {
                        openResultsFolder(outputFolder);
                    }
                }
            }
            else if (option == "Gameball Analysis")
            {
                // The game test comes before any action test, so for these two games every action,
                // including opening the folder, ends with the message. The single | is a
                // non-short-circuit OR on two bools: both comparisons run, and the result equals
                // what || would give.
                if (game == "Australian Oz Lotto" | game == "Brazilian Mega Sena")
                {
                    MessageBox.Show("There is no Gameball Analysis for this game");
                    return;
                }
                else
                {
                    if (g.inputfilefound && action == "Run the option")
                    {
                        g.analysisxball();
                        string file = outputFolder + "gameballanalysis.txt";
                        Process.Start("Notepad.exe", (file));
                    }
                    else
                    {
                        if (action == "Open the last results")
                        {
                            string file = outputFolder + "gameballanalysis.txt";
                            if (File.Exists(file))
                            {
                                Process.Start("Notepad.exe", (file));
                            }
                            else
                            {
                                MessageBox.Show("This option hasn't been run yet.\r\n\r\nSelect 'Run the option'.");
                                return;
                            }
                        }
                        else
                        {
                            openResultsFolder(outputFolder);
                        }
                    }
                }
            }
            else if (option == "Numbers Ranks")
            {
                // This entry always passes true to analysisnumsrank; no path in this method passes
                // false.
                bool sort = true;

                if (g.inputfilefound && action == "Run the option")
                {
                    g.analysisnumsrank(sort);
                    string file = outputFolder + "numbersranks.txt";
                    Process.Start("Notepad.exe", (file));
                }
                else
                {
                    if (action == "Open the last results")
                    {
                        string file = outputFolder + "numbersranks.txt";
                        if (File.Exists(file))
                        {
                            Process.Start("Notepad.exe", (file));
                        }
                        else
                        {
                            MessageBox.Show("This option hasn't been run yet.\r\n\r\nSelect 'Run the option'.");
                            return;
                        }
                    }
                    else
                    {
                        openResultsFolder(outputFolder);
                    }
                }
            }
            else if (option == "Numbers Ranks Averages")
            {
                if (g.inputfilefound && action == "Run the option")
                {
                    // Unlike analysisnumsrank above, analysisnumsrankavg takes no argument, and
                    // its results are read from a separate file, numbersranksaverages.txt.
                    g.analysisnumsrankavg();
                    string file = outputFolder + "numbersranksaverages.txt";
                    Process.Start("Notepad.exe", (file));
                }
                else
                {
                    if (action == "Open the last results")
                    {
                        string file = outputFolder + "numbersranksaverages.txt";
                        if (File.Exists(file))
                        {
                            Process.Start("Notepad.exe", (file));
                        }
                        else
                        {
                            MessageBox.Show("This option hasn't been run yet.\r\n\r\nSelect 'Run the option'.");
                            return;
                        }
                    }
                    else
                    {
                        openResultsFolder(outputFolder);
                    }
                }
            }
            else if (option == "Matching Combinations")
            {
                if (g.inputfilefound && action == "Run the option")
                {
                    // No file is opened after running; the two result files are reached only
                    // through the Yes/No prompt below.
                    g.matches();
                }
                else
                {
                    if (action == "Open the last results")
                    {
                        // Yes selects matchestotals.txt, and any other dialog result, including
                        // No, selects matchesnumbers.txt. Each file's existence is checked on its
                        // own, so one choice can succeed while the other shows the not-run
                        // message.
                        if (MessageBox.Show("Press YES to sort the results by totals.\r\n\r\nPress NO to sort the results by numbers.", "Choose how the results to see", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            string file = outputFolder + "matchestotals.txt";
                            if (File.Exists(file))
                            {
                                Process.Start("Notepad.exe", (file));
                            }
                            else
                            {
                                MessageBox.Show("This option hasn't been run yet.\r\n\r\nSelect 'Run the option'.");
                                return;
                            }
                        }
                        else
                        {
                            string file = outputFolder + "matchesnumbers.txt";
                            if (File.Exists(file))
                            {
                                Process.Start("Notepad.exe", (file));
                            }
                            else
                            {
                                MessageBox.Show("This option hasn't been run yet.\r\n\r\nSelect 'Run the option'.");
                                return;
                            }
                        }
                    }
                    else
                    {
                        openResultsFolder(outputFolder);
                    }
                }
            }
            else if (option == "Best Combinations (average)")
            {
                if (g.inputfilefound && action == "Run the option")
                {
                    // combos_find_matches is read only after combos_2 returns, so it holds
                    // whatever value g has at that point; when it is false, nothing is opened and
                    // no message is shown.
                    g.combos_2();
                    if (g.combos_find_matches == true)
                    {
                        string file = outputFolder + "combos_averages.txt";
                        Process.Start("Notepad.exe", (file));
                    }
                }
                else
                {
                    if (action == "Open the last results")
                    {
                        string file = outputFolder + "combos_averages.txt";
                        if (File.Exists(file))
                        {
                            Process.Start("Notepad.exe", (file));
                        }
                        else
                        {
                            MessageBox.Show("This option hasn't been run yet.\r\n\r\nSelect 'Run the option'.");
                            return;
                        }
                    }
                    else
                    {
                        openResultsFolder(outputFolder);
                    }
                }
            }
            else if (option == "Best Combinations (predict)")
            {
                if (g.inputfilefound && action == "Run the option")
                {
                    // Same flag check as the averages branch, here after combos_3 and for
                    // combos_predict.txt.
                    g.combos_3();
                    if (g.combos_find_matches == true)
                    {
                        string file = outputFolder + "combos_predict.txt";
                        Process.Start("Notepad.exe", (file));
                    }
                }
                else
                {
                    if (action == "Open the last results")
                    {
                        string file = outputFolder + "combos_predict.txt";
                        if (File.Exists(file))
                        {
                            Process.Start("Notepad.exe", (file));
                        }
                        else
                        {
                            MessageBox.Show("This option hasn't been run yet.\r\n\r\nSelect 'Run the option'.");
                            return;
                        }
                    }
                    else
                    {
                        openResultsFolder(outputFolder);
                    }
                }
            }
            else if (option == "Best Combinations (random)")
            {
                if (g.inputfilefound && action == "Run the option")
                {
                    // Same flag check again, after combos_4 and for combos_random.txt.
                    g.combos_4();
                    if (g.combos_find_matches == true)
                    {
                        string file = outputFolder + "combos_random.txt";
                        Process.Start("Notepad.exe", (file));
                    }
                }
                else
                {
                    if (action == "Open the last results")
                    {
                        string file = outputFolder + "combos_random.txt";
                        if (File.Exists(file))
                        {
                            Process.Start("Notepad.exe", (file));
                        }
                        else
                        {
                            MessageBox.Show("This option hasn't been run yet.\r\n\r\nSelect 'Run the option'.");
                            return;
                        }
                    }
                    else
                    {
                        openResultsFolder(outputFolder);
                    }
                }
            }
            else if (option == "Best Combinations (offset)")
            {
                if (g.inputfilefound && action == "Run the option")
                {
                    // Same flag check again, after combos_5 and for combos_offset.txt.
                    g.combos_5();
                    if (g.combos_find_matches == true)
                    {
                        string file = outputFolder + "combos_offset.txt";
                        Process.Start("Notepad.exe", (file));
                    }
                }
                else
                {
                    if (action == "Open the last results")
                    {
                        string file = outputFolder + "combos_offset.txt";
                        if (File.Exists(file))
                        {
                            Process.Start("Notepad.exe", (file));
                        }
                        else
                        {
                            MessageBox.Show("This option hasn't been run yet.\r\n\r\nSelect 'Run the option'.");
                            return;
                        }
                    }
                    else
                    {
                        openResultsFolder(outputFolder);
                    }
                }
            }
            else if (option == "Combinations All")
            {
                if (g.inputfilefound && action == "Run the option")
                {
                    // combos_all has no result file here, and "Open the last results" only shows a
                    // message saying so.
                    g.combos_all();
                }
                else
                {
                    if (action == "Open the last results")
                    {
                        MessageBox.Show("There is no last results for this option.");
                    }
                    else
                    {
                        openResultsFolder(outputFolder);
                    }
                }
            }
            else if (option == "Check Matches")
            {
                if (g.inputfilefound && action == "Run the option")
                {
                    // As with dates, check_matches has no file this method reopens, so the open
                    // action points the user back to running it.
                    g.check_matches();
                }
                else
                {
                    if (action == "Open the last results")
                    {
                        MessageBox.Show("Select the option 'Run the option'.");
                    }
                    else
                    {
                        openResultsFolder(outputFolder);
                    }
                }
            }
            else if (option == "Check Matches History")
            {
                if (g.inputfilefound && action == "Run the option")
                {
                    // The two calls run in this order, and checkmatcheshistory.txt is opened only
                    // after check_matches_history_output has returned.
                    g.check_matches_history();
                    g.check_matches_history_output();

                    string file = outputFolder + "checkmatcheshistory.txt";
                    Process.Start("Notepad.exe", (file));
                }
                else
                {
                    if (action == "Open the last results")
                    {
                        string file = outputFolder + "checkmatcheshistory.txt";
                        if (File.Exists(file))
                        {
                            Process.Start("Notepad.exe", (file));
                        }
                        else
                        {
                            MessageBox.Show("This option hasn't been run yet.\r\n\r\nSelect 'Run the option'.");
                            return;
                        }

                    }
                    else
                    {
                        openResultsFolder(outputFolder);
                    }
                }
            }
            else if (option == "Random Numbers Analysis")
            {
                // The path is built before the action test because both the run branch and the
                // open branch use it.
                string file = outputFolder + "randomnumbers.txt";

                // Unlike the other run branches, this one does not test g.inputfilefound, so the
                // random analysis runs even when no input file is loaded.
                if (action == "Run the option")
                {

                    // A StreamWriter on a path without an append flag creates or overwrites the
                    // file, so each run starts from randomnumbers.txt holding a single blank line;
                    // Close releases the file before the loop starts.
                    StreamWriter text_file = new StreamWriter(file);
                    text_file.WriteLine("");
                    text_file.Close();

                    // These eight sample sizes drive the loop below, one random run per size, from
                    // 2000 up to 1000000.
                    g.rng_range = new int[8] { 2000, 10000, 50000, 100000, 250000, 500000, 750000, 1000000 };

                    // For each size the three calls run in order, generate, sort, then output, and
                    // each gets the same size. With eight sizes that makes 24 calls: 2000 on the
                    // first pass and 1000000 on the last.
                    for (int i = 0; i < g.rng_range.Length; i++)
                    {
                        g.random_generator(g.rng_range[i]);
                        g.random_generator_sort(g.rng_range[i]);
                        g.random_generator_output(g.rng_range[i]);
                    }
                    // This reassignment gives the same path built before the action test, so
                    // Notepad opens the file that was reset before the loop.
                    file = outputFolder + "randomnumbers.txt";
                    Process.Start("Notepad.exe", (file));
                }
                else
                {
                    if (action == "Open the last results")
                    {
                        // Only the open action reaches this check; a run never tests for the file
                        // because it creates it itself.
                        if (File.Exists(file))
                        {
                            Process.Start("Notepad.exe", (file));
                        }
                        else
                        {
                            MessageBox.Show("This option hasn't been run yet.\r\n\r\nSelect 'Run the option'.");
                            return;
                        }

                    }
                    else
                    {
                        openResultsFolder(outputFolder);
                    }
                }

            }
            else if (option == "Random Numbers Analysis 2")
            {
                if (g.inputfilefound && action == "Run the option")
                {
                    // This second random analysis requires an input file, unlike the first one,
                    // and randomanalyze.txt is not opened after running.
                    g.random_analyze2();
                }
                else
                {
                    if (action == "Open the last results")
                    {
                        string file = outputFolder + "randomanalyze.txt";
                        if (File.Exists(file))
                        {
                            Process.Start("Notepad.exe", (file));
                        }
                        else
                        {
                            MessageBox.Show("This option hasn't been run yet.\r\n\r\nSelect 'Run the option'.");
                            return;
                        }
                    }
                    else
                    {
                        openResultsFolder(outputFolder);
                    }
                }
            }

            else if (option == "Open Input File")
            {
                // This is the only option that ignores action and g.inputfilefound.
                g.open_input_file();
            }
        }

        /// <summary>
        /// The folder string is handed unchanged to explorer.exe as its argument; every option in
        /// do_options except "Open Input File" uses this as its fallback.
        /// </summary>
        public void openResultsFolder(string folder)
        {
            Process.Start("explorer.exe", folder);
        }

        // ------------------------------------------------------------
        // end of routines

    }
}
