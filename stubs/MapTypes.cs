// Stand-in for the game engine's map types; they are not the engine. Areas and objects log what
// they are built or placed as on the map being made; placement rules (classes, constraints,
// distances, coherence) are taken but not applied.
using System.Collections.Generic;
using System.Threading;

public class TerrainData { }
public class TerrainPickerRegionType { }
public class AnimalCollective { }

public class Class
{
    public readonly string Name;

    public Class(string name)
    {
        Name = name;
    }
}

public class Constraint
{
    public Constraint(string name) { }
}

public class EdgeDistanceConstraint : Constraint
{
    public EdgeDistanceConstraint(string name, Area area, float distance) : base(name) { }
}

public class ClassDistanceConstraint : Constraint
{
    public ClassDistanceConstraint(string name, Class other, float distance) : base(name) { }
}

public class TypeDistanceConstraint : Constraint
{
    public TypeDistanceConstraint(string name, string type, float distance) : base(name) { }
}

public class Area
{
    public readonly string Name;
    internal float X, Z;
    private float minSize, maxSize;
    private string mix;

    public Area(string name)
    {
        Name = name;
    }

    public void SetSize(float min, float max)
    {
        minSize = min;
        maxSize = max;
    }

    public void SetLocation(float x, float z)
    {
        X = x;
        Z = z;
    }

    public void SetMix(string mixName) => mix = mixName;
    public void SetCoherence(float coherence) { }
    public void SetSmoothDistance(float distance) { }
    public void AddConstraint(Constraint constraint) { }

    public void Build() => RandomMap.Current.Log("Area.Build", Name, X, Z, minSize, maxSize, mix);
}

public class ObjectDef
{
    private static int lastID;

    public readonly int mID = Interlocked.Increment(ref lastID);
    private readonly string name;
    private string item;
    private readonly Dictionary<int, int> unitOfPlayer = new Dictionary<int, int>();

    public ObjectDef(string name)
    {
        this.name = name;
    }

    public void AddItem(string unit, int count, float clusterDistance) => item = unit;
    public void AddToClass(Class objectClass) { }
    public void AddConstraint(Constraint constraint) { }
    public void SetMinDistance(float distance) { }
    public void SetMaxDistance(float distance) { }

    // x and z are map fractions; the placed unit's position is kept in meters.
    public void PlaceAtLoc(int playerID, float x, float z, int count)
    {
        RandomMap map = RandomMap.Current;
        map.Log("ObjectDef.Place", name, item, playerID, x, z, count);
        map.Units.Add(new float[] { map.XFractionToMeters(x), map.ZFractionToMeters(z) });
        unitOfPlayer[playerID] = map.Units.Count - 1;
    }

    public void PlaceInArea(int playerID, Area area, int count) => PlaceAtLoc(playerID, area.X, area.Z, count);

    public int GetUnitPlacedOfPlayer(int playerID)
    {
        return unitOfPlayer.TryGetValue(playerID, out int unitID) ? unitID : -1;
    }
}
