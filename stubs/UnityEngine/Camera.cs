// Stand-in for the Unity engine's Camera: an orthographic camera looking along +z, mapping screen points to the world.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;

        // The enabled camera tagged MainCamera on an active object.
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.AllObjects)
                {
                    if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
                    Camera cam = go.GetComponent<Camera>();
                    if (cam != null && cam.enabled) return cam;
                }
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float w = Screen.width, h = Screen.height;
            return new Vector3(c.x + (p.x / w * 2f - 1f) * orthographicSize * w / h,
                               c.y + (p.y / h * 2f - 1f) * orthographicSize,
                               c.z + p.z);
        }
    }
}
