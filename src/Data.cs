/// <summary>
/// The game's shared state: the menu status that Escape reads, the run's score, gold and kills,
/// the saved gold and best score, revives, the shop upgrades and the sound settings.
/// </summary>
public static class Data
{
    public static int status;
    public static int score;
    public static int gold;
    public static int goldsave;
    public static int highscore;
    public static int kill;
    public static int revive;
    public static int price2;
    public static int price3;
    public static int price4;
    public static bool checkhealth;
    public static bool checkshuriken;
    public static bool checkfulldevil;
    public static bool changemusic;
    public static bool changesound;
}
