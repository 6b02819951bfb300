/*
 * Converts a resolution into an aspect ratio, returned as a Vector2 of (width term, height term).
 * The height term is the smallest positive integer multiplier that turns width/height into a whole
 * number once rounded to two decimals. All four overloads run the same search, and the bool
 * overloads also log the result through Debug.Log when asked.
 */
using System;
using UnityEngine;

/// <summary>Aspect Ratio</summary>
public static class AspectRatio
{
    /// <summary>Get the aspect ratio of a specified resolution.</summary>
    public static Vector2 GetAspectRatio(int x, int y)
    {
        // Despite its name, gcd holds the plain width/height ratio. For example, 1920x1080 gives
        // about 1.7778.
        var gcd = (x / (float)y);
        int multiplier = 0;

        // Counts the multiplier up from 1 until ratio*multiplier, rounded to two decimals, equals
        // its nearest integer. For 1.7778, multipliers 1 to 8 give 1.78, 3.56, 5.33 and so on, and
        // 9 gives 16.00, so 1920x1080 yields (16, 9).
        while (true)
        {
            multiplier += 1;
            if (Math.Round((gcd * multiplier), 2) == Mathf.RoundToInt(gcd * multiplier))
                break;
        }

        // The first component is rounded to two decimals, so a product such as 16.004 that passed
        // the two-decimal test is returned as 16.
        return new Vector2((float)Math.Round(gcd * multiplier, 2), multiplier);
    }

    /// <summary>Get the aspect ratio of a specified resolution.</summary>
    public static Vector2 GetAspectRatio(Vector2 xy)
    {
        var gcd = xy.x / xy.y;
        int multiplier = 0;

        while (true)
        {
            multiplier += 1;
            if (Math.Round((gcd * multiplier), 2) == Mathf.RoundToInt(gcd * multiplier))
                break;
        }

        return new Vector2((float)Math.Round(gcd * multiplier, 2), multiplier);
    }

    /// <summary>Get the aspect ratio of a specified resolution.</summary>
    public static Vector2 GetAspectRatio(int x, int y, bool debug)
    {
        var gcd = (x / (float) y);
        int multiplier = 0;

        while (true)
        {
            multiplier += 1;
            if (Math.Round((gcd*multiplier), 2) == Mathf.RoundToInt(gcd*multiplier))
                break;
        }

        // The logged width term is the unrounded product, so it can show more decimals than the
        // returned value.
        if (debug)
            Debug.Log("Aspect ratio is " + (gcd * multiplier) + ":" + multiplier + " (Resolution: " + x + "x" + y + ")");

        return new Vector2((float)Math.Round(gcd * multiplier, 2), multiplier);
    }

    /// <summary>Get the aspect ratio of a specified resolution.</summary>
    public static Vector2 GetAspectRatio(Vector2 xy, bool debug)
    {
        var gcd = xy.x / xy.y;
        int multiplier = 0;

        while (true)
        {
            multiplier += 1;
            if (Math.Round((gcd * multiplier), 2) == Mathf.RoundToInt(gcd * multiplier))
                break;
        }

        if (debug)
            Debug.Log("Aspect ratio is " + (gcd * multiplier) + ":" + multiplier + " (Resolution: " + xy.x + "x" + xy.y + ")");

        return new Vector2((float)Math.Round(gcd * multiplier, 2), multiplier);
    }
}
