/*
 * Integer pair for grid cells, with value equality, component-wise add and subtract, integer and
 * float scaling, and mixing with Vector2 to get positions.
 */
using UnityEngine;

/// <summary>
/// Integer 2D vector for grid cells; a value type, so copies kept for undo stay apart.
/// </summary>
public struct Inctor2
{
    public int x;
    public int y;

    public Inctor2(int x_, int y_)
    {
        x = x_;
        y = y_;
    }

    /// <summary>
    /// Each part becomes its sign: (3, -2) gives (1, -1).
    /// </summary>
    public void Normalize()
    {
        x = System.Math.Sign(x);
        y = System.Math.Sign(y);
    }

    public static Inctor2 operator +(Inctor2 a, Inctor2 b) { return new Inctor2(a.x + b.x, a.y + b.y); }
    public static Inctor2 operator -(Inctor2 a, Inctor2 b) { return new Inctor2(a.x - b.x, a.y - b.y); }
    public static Inctor2 operator *(Inctor2 a, int k) { return new Inctor2(a.x * k, a.y * k); }
    /// <summary>
    /// Scaling by a float gives a Vector2, so a cell times a spacing is a position; an int factor
    /// picks the integer overload instead.
    /// </summary>
    public static Vector2 operator *(Inctor2 a, float k) { return new Vector2(a.x * k, a.y * k); }
    public static Vector2 operator +(Inctor2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
    /// <summary>
    /// Compares both parts; Equals and GetHashCode agree with it, so Inctor2 can serve as a
    /// dictionary key.
    /// </summary>
    public static bool operator ==(Inctor2 a, Inctor2 b) { return a.x == b.x && a.y == b.y; }
    public static bool operator !=(Inctor2 a, Inctor2 b) { return !(a == b); }

    public override bool Equals(object obj)
    {
        return obj is Inctor2 && this == (Inctor2)obj;
    }

    public override int GetHashCode()
    {
        // (1, 2) hashes to 7921; the multiplier keeps (1, 0) and (0, 1) apart.
        return x * 7919 + y;
    }

    public override string ToString()
    {
        return "(" + x + ", " + y + ")";
    }
}
