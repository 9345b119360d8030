// Stand-in for the Vectrosity plug-in (lines drawn by a dedicated vector camera). A line keeps its
// points and visible range on its own GameObject; nothing is rasterised.
using UnityEngine;

public class VectorLine
{
    private static Camera vectorCamera;

    private readonly Vector2[] points2;
    private readonly GameObject vectorObject;
    private int drawStartIndex;
    private int drawEndIndex;

    public Color color;
    public Material material;
    public float lineWidth;

    public VectorLine(string name, Vector2[] points, Color color, Material material, float width)
    {
        points2 = points;
        this.color = color;
        this.material = material;
        lineWidth = width;
        vectorObject = new GameObject("Vector " + name);
        drawEndIndex = points.Length - 1;
    }

    /// <summary>First point drawn, clamped to the points (so -1 draws from the first).</summary>
    public int drawStart
    {
        get { return drawStartIndex; }
        set { drawStartIndex = Mathf.Clamp(value, 0, points2.Length - 1); }
    }

    public int drawEnd
    {
        get { return drawEndIndex; }
        set { drawEndIndex = Mathf.Clamp(value, 0, points2.Length - 1); }
    }

    /// <summary>The camera that draws the lines, created when first needed.</summary>
    public static Camera GetCamera()
    {
        if (vectorCamera == null)
            vectorCamera = new GameObject("VectorCam").AddComponent<Camera>();
        return vectorCamera;
    }

    public static void Destroy(ref VectorLine line)
    {
        if (line == null)
            return;
        Object.Destroy(line.vectorObject);
        line = null;
    }

    /// <summary>Writes a circle of the given segments into the points from index, as a discrete line (two points per segment).</summary>
    public void MakeCircle(Vector2 origin, Vector3 upVector, float radius, int segments, float pointRotation, int index)
    {
        if (segments < 3 || index < 0 || index + segments * 2 > points2.Length)
        {
            Debug.LogError("VectorLine.MakeCircle: the line has too few points for " + segments + " segments");
            return;
        }
        for (int i = 0; i < segments; i++)
        {
            points2[index + i * 2] = CirclePoint(origin, radius, pointRotation + 360f * i / segments);
            points2[index + i * 2 + 1] = CirclePoint(origin, radius, pointRotation + 360f * (i + 1) / segments);
        }
    }

    /// <summary>Draws points drawStart to drawEnd through the vector camera.</summary>
    public void Draw()
    {
        GetCamera();
    }

    private static Vector2 CirclePoint(Vector2 origin, float radius, float degrees)
    {
        float radians = degrees * Mathf.Deg2Rad;
        return new Vector2(origin.x + radius * Mathf.Sin(radians), origin.y + radius * Mathf.Cos(radians));
    }
}
