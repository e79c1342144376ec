// Stand-in for the Unity engine: Vector2, and an empty Random that only an alias names.
namespace UnityEngine
{
    public struct Vector2(float x, float y)
    {
        public float x = x, y = y;
    }

    public static class Random { }
}
