/*
 * Instantiates a prefab loaded through ResourcesManager from a path, placing the copy at a world
 * position or under a parent at a local position.
 */
using UnityEngine;

public class Utils
{
    public static GameObject CreateGameObject(string path, Vector3 position)
    {
        GameObject clone = GameObject.Instantiate(ResourcesManager.Load<GameObject>(path));
        clone.transform.position = position;
        return clone;
    }

    public static GameObject CreateGameObject(string path, GameObject parent, Vector3 localPosition)
    {
        GameObject clone = GameObject.Instantiate(ResourcesManager.Load<GameObject>(path));
        clone.transform.parent = parent.transform;
        clone.transform.localPosition = localPosition;
        return clone;
    }
}
