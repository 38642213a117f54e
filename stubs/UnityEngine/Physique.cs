// Plain stand-in for the Unity engine, written from what src/ calls, not the engine.
using System.Collections.Generic;
using System.Linq;
using static System.MathF;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 zero => new(0, 0, 0);
    public static Vector3 one => new(1, 1, 1);
    public static Vector3 right => new(1, 0, 0);
    public static Vector3 left => new(-1, 0, 0);
    public static Vector3 forward => new(0, 0, 1);
    public static Vector3 back => new(0, 0, -1);

    public float this[int i]
    {
        // An index other than 0 or 1 reads or writes z here, where Unity throws for an index
        // outside 0 to 2.
        get => i == 0 ? x : i == 1 ? y : z;
        set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
    public static Vector3 operator -(Vector3 a) => a * -1;
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
    /// <summary>
    /// Equality is exact here, unlike Unity, whose == treats vectors closer than about 1e-5 as
    /// equal.
    /// </summary>
    public static bool operator ==(Vector3 a, Vector3 b) => (a.x, a.y, a.z) == (b.x, b.y, b.z);
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct LayerMask { }

public record struct Ray(Vector3 origin, Vector3 direction);

public record struct RaycastHit(Vector3 point, Collider collider);

public record ControllerColliderHit(Collider collider)
{
    public GameObject gameObject => collider.gameObject;
}

// An axis-aligned box centred on the transform's position; faces that only touch do not overlap.
public class Collider : Component
{
    public Vector3 size = Vector3.one;
    public bool isTrigger;
    internal Vector3 Min => transform.position - size * 0.5f;
    internal Vector3 Max => transform.position + size * 0.5f;

    internal static bool Chevauche(Vector3 amin, Vector3 amax, Collider b, int sauf = -1) =>
        Enumerable.Range(0, 3).All(a => a == sauf || amin[a] < b.Max[a] - 1e-4f && b.Min[a] < amax[a] - 1e-4f);
}

public class CharacterController : Collider
{
    public bool isGrounded;
    public Vector3 velocity;
    List<Collider> dedans = new();

    // Sweeps the box axis by axis and stops it at the first solid box on its way.
    public void Move(Vector3 deplacement)
    {
        Vector3 depart = transform.position, p = depart, demi = size * 0.5f;
        var touches = new List<Collider>();
        isGrounded = false;
        for (int a = 0; a < 3; a++)
        {
            float d = deplacement[a];
            Collider arret = null;
            foreach (var c in Moteur.Composants<Collider>().Where(c => d != 0 && c != this && !c.isTrigger && Chevauche(p - demi, p + demi, c, a)))
            {
                float ecart = d > 0 ? c.Min[a] - p[a] - demi[a] : c.Max[a] - p[a] + demi[a];
                if (d > 0 ? ecart > -1e-3f && ecart < d : ecart < 1e-3f && ecart > d) (d, arret) = (ecart, c);
            }
            p[a] += d;
            if (arret == null) continue;
            touches.Add(arret);
            isGrounded |= a == 1 && deplacement.y < 0;
        }
        transform.position = p;
        velocity = (p - depart) * (1 / Time.deltaTime);
        touches.ForEach(c => gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit(c)));
        // Triggers are met by the box swept from the start to the end of the move.
        Vector3 min = new(Min(depart.x, p.x), Min(depart.y, p.y), Min(depart.z, p.z)), max = new(Max(depart.x, p.x), Max(depart.y, p.y), Max(depart.z, p.z));
        var avant = dedans;
        dedans = Moteur.Composants<Collider>().Where(c => c.isTrigger && Chevauche(min - demi, max + demi, c)).ToList();
        foreach (var c in dedans.Except(avant)) gameObject.SendMessage("OnTriggerEnter", c);
    }
}

public static class Physics
{
    public static Vector3 gravity = new(0, -9.81f, 0);

    // Nearest box along the ray, trigger or solid; point is where the ray enters it.
    public static bool Raycast(Ray ray, out RaycastHit hit)
    {
        hit = default;
        float plusPres = float.MaxValue;
        foreach (var c in Moteur.Composants<Collider>())
        {
            float entree = 0, sortie = float.MaxValue;
            for (int a = 0; a < 3; a++)
            {
                float o = ray.origin[a], d = ray.direction[a], t1 = (c.Min[a] - o) / d, t2 = (c.Max[a] - o) / d;
                if (d == 0 && (o < c.Min[a] || o > c.Max[a])) entree = float.PositiveInfinity;
                if (d == 0) continue;
                entree = Max(entree, Min(t1, t2));
                sortie = Min(sortie, Max(t1, t2));
            }
            if (entree <= sortie && entree < plusPres)
            {
                plusPres = entree;
                hit = new(ray.origin + ray.direction * entree, c);
            }
        }
        return hit.collider != null;
    }
}

// A plain top-down camera: one screen unit is one world unit.
public class Camera : Component
{
    public Ray ScreenPointToRay(Vector3 p) => new(transform.position + new Vector3(p.x, 0, p.y), new(0, -1, 0));
}
