// Flags of the menu scene, cleared by GameManagerMaster.Home before that scene loads.
public class VideoLogo
{
    public static bool showlogo;
}

public class LogoPresetation
{
    public static bool firstLaunch;
}

public class Adpack
{
    // The game's store id.
    public const string PACKAGE_NAME = "com.familyday.levels";
}
