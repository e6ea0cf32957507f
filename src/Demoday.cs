/*
 * Holds a global demo flag that other code can read; Start does nothing.
 */
using System;

public static class Demoday
{
    [NonSerialized]
    public static bool demo = false;
    public static void Start()
    {
    }
}
