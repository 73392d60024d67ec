/*
 * Holds string event identifiers as static fields, each equal to its own name.
 */
using UnityEngine;

public class GAEventType
{
    public static string PLAYSTART = "PLAYSTART";
    public static string PLAYFINISH = "PLAYFINISH";
    public static string SCORE = "SCORE";
}
