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
