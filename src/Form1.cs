using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.CSharp;

namespace Lottery_C_Sharp
{
    /// <summary>
    /// A form with all the relevant lottery options.
    /// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		public Form1()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runs the analysis chosen in comboBox2 for the game named in comboBox1, passing the
		/// action from comboBox4. Does nothing beyond the message when either required
		/// selection is missing.
		/// </summary>
		private void button1_Click_1(object sender, EventArgs e)
		{
			// The game is matched by its exact displayed text, so a renamed combo item silently
			// matches no branch and nothing runs.
			string game = this.comboBox1.Text;
			string option = this.comboBox2.Text;
			string action = this.comboBox4.Text;

			// Test if no game or option have been selected.
			if (comboBox1.SelectedItem == null || comboBox2.SelectedItem == null)
			{
				System.Windows.Forms.MessageBox.Show("You must select a game and an option.");
				return;
			}

			if (game == "USA Powerball")
			{	
				// The analysis object is held as dynamic so each game class can be passed to the
				// same do_options call; outputFolderGame is resolved only at run time, and a class
				// without it throws then.
				dynamic crunchC = new Powerball(this);
				string outputFolder = crunchC.outputFolderGame;
				do_options(game, option, action, outputFolder, crunchC);
				return;
			}

			if (game == "USA Mega Millions")
			{
				dynamic crunchC = new Megamillions(this);
				string outputFolder = crunchC.outputFolderGame;
				do_options(game, option, action, outputFolder, crunchC);
				return;
			}

			if (game == "USA Lucky For Life")
			{
				dynamic crunchC = new LuckyForLife(this);
				string outputFolder = crunchC.outputFolderGame;
				do_options(game, option, action, outputFolder, crunchC);
				return;
			}

			if (game == "Australian Powerball")
			{
				dynamic crunchC = new Aus_Powerball(this);
				string outputFolder = crunchC.outputFolderGame;
				do_options(game, option, action, outputFolder, crunchC);
				return;
			}

			if (game == "Australian Oz Lotto")
			{
				dynamic crunchC = new OzLotto(this);
				string outputFolder = crunchC.outputFolderGame;
				do_options(game, option, action, outputFolder, crunchC);
				return;
			}
			if (game == "EuroMillions")
			{
				dynamic crunchC = new EuroMillions(this);
				string outputFolder = crunchC.outputFolderGame;
				do_options(game, option, action, outputFolder, crunchC);
				return;
			}

			if (game == "EuroJackpot")
			{
				dynamic crunchC = new EuroJackpot(this);
				string outputFolder = crunchC.outputFolderGame;
				do_options(game, option, action, outputFolder, crunchC);
				return;
			}
			// This last branch has no return of its own because the method returns right after it
			// anyway.
			if (game == "Brazilian Mega Sena")
			{
				dynamic crunchC = new MegaSena(this);
				string outputFolder = crunchC.outputFolderGame;
				do_options(game, option, action, outputFolder, crunchC);
			}
			return;
		}
	}
}
