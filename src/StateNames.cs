/*
 * Holds the name that GameState returns from GetName.
 */
using UnityEngine;

public class StateNames
{
    public static string GameState = "GameState";
}
