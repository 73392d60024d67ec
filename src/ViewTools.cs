using UnityEngine;
using System.Collections.Generic;

public class ViewTools
{
    /// <summary>
    /// Every object below root by name, inactive ones too; of two with one name the later is kept.
    /// </summary>
    public static Dictionary<string, GameObject> collectAllGameObjects(GameObject root)
    {
        Dictionary<string, GameObject> gameObjects = new Dictionary<string, GameObject>();
        collect(root.transform, gameObjects);
        return gameObjects;
    }

    private static void collect(Transform parent, Dictionary<string, GameObject> gameObjects)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            gameObjects[child.name] = child.gameObject;
            collect(child, gameObjects);
        }
    }

    public static void subscribeButtonEvent(GameObject go, EventDelegate eventDelegate)
    {
        UIEventListener.Get(go).onClick = delegate (GameObject obj) { eventDelegate.Execute(); };
    }
}
