/*
 * Defines each supported game as a Game with its fixed file name, number counts and ranges;
 * nothing else differs between them. EuroMillions and EuroJackpot share their rules but keep
 * separate data and results.
 */
namespace Lottery_C_Sharp
{
    // Each game: its data file name, main numbers picked and the highest, gameballs picked and the highest.
    public class Powerball : Game
    {
        public Powerball(Form1 form) : base(form, "Powerball", 5, 69, 1, 26) { }
    }

    public class Megamillions : Game
    {
        public Megamillions(Form1 form) : base(form, "MegaMillions", 5, 70, 1, 25) { }
    }

    public class LuckyForLife : Game
    {
        public LuckyForLife(Form1 form) : base(form, "LuckyForLife", 5, 48, 1, 18) { }
    }

    public class Aus_Powerball : Game
    {
        public Aus_Powerball(Form1 form) : base(form, "AusPowerball", 7, 35, 1, 20) { }
    }

    public class OzLotto : Game
    {
        /// <summary>
        /// No gameballs: a data line holds the date and seven numbers only.
        /// </summary>
        public OzLotto(Form1 form) : base(form, "OzLotto", 7, 47, 0, 0) { }
    }

    public class EuroMillions : Game
    {
        public EuroMillions(Form1 form) : base(form, "EuroMillions", 5, 50, 2, 12) { }
    }

    public class EuroJackpot : Game
    {
        public EuroJackpot(Form1 form) : base(form, "EuroJackpot", 5, 50, 2, 12) { }
    }

    public class MegaSena : Game
    {
        /// <summary>
        /// Like OzLotto, a line holds only the date and main numbers.
        /// </summary>
        public MegaSena(Form1 form) : base(form, "MegaSena", 6, 60, 0, 0) { }
    }
}
