namespace Pz.Contexts.GameDataContext.Data.Local
{
    /// <summary>
    /// The player's stored values: hard currency, lives, the time of the last life, the end of unlimited lives, boosters and tutorials.
    /// </summary>
    public class PlayerDataVo
    {
        public int hardCurrency;

        public int lives;

        public uint lastLife;

        public int infiniteLivesTimeStamp;

        public BoostersData Boosters;

        public TutorialsData Tutorials;
    }
}
