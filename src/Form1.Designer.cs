namespace Lottery_C_Sharp
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.Items.AddRange(new object[] {
            "USA Powerball",
            "USA Mega Millions",
            "USA Lucky For Life",
            "Australian Powerball",
            "Australian Oz Lotto",
            "EuroMillions",
            "EuroJackpot",
            "Brazilian Mega Sena"});
            this.comboBox1.Location = new System.Drawing.Point(12, 12);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(260, 21);
            this.comboBox1.Text = "Select a game";
            // 
            // comboBox2
            // 
            this.comboBox2.Items.AddRange(new object[] {
            "Find Sorted Totals",
            "Dates, Draws, and Numbers",
            "Update Numbers",
            "Numbers Analysis",
            "Gameball Analysis",
            "Numbers Ranks",
            "Numbers Ranks Averages",
            "Matching Combinations",
            "Best Combinations (average)",
            "Best Combinations (predict)",
            "Best Combinations (random)",
            "Best Combinations (offset)",
            "Combinations All",
            "Check Matches",
            "Check Matches History",
            "Random Numbers Analysis",
            "Random Numbers Analysis 2",
            "Open Input File"});
            this.comboBox2.Location = new System.Drawing.Point(12, 42);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(260, 21);
            this.comboBox2.Text = "Select an option";
            // 
            // comboBox4
            // 
            this.comboBox4.Items.AddRange(new object[] {
            "Run the option",
            "Open the last results",
            "Open the results folder"});
            this.comboBox4.Location = new System.Drawing.Point(12, 72);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(260, 21);
            this.comboBox4.SelectedIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 102);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(260, 28);
            this.button1.Text = "Run";
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(284, 142);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.comboBox4);
            this.Controls.Add(this.button1);
            this.Name = "Form1";
            this.Text = "Lottery";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.Button button1;
    }
}
