/*
 * Name strings for data modules; several modules return one from GetName.
 */
using UnityEngine;

public class DataNames {
    public static string GameDataModule = "GameDataModule";
    public static string LANGUAGE = "LanguageDataModule";
    public static string AUDIO = "AudioDataModule";
    public static string SHARE = "ShareDataModule";
    public static string SONG = "SongDataModule";
}
