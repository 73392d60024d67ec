/*
 * Spawns a player prefab and, on a GUI button press, moves it at constant speed along this
 * object's DOTweenPath. Start creates the player at the origin. The Start button parents the
 * player to this object and converts the waypoints to local offsets. It then builds a local
 * CatmullRom path tween and copies look-at settings from the player's own DOTweenPath.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using System.Collections.Generic;

public class test : MonoBehaviour
{

    private GameObject player;

    // Use this for initialization
    void Start()
    {
        player = Utils.CreateGameObject("Prefab/map/Role/player01", new Vector3(0f, 0f, 0f));

    }

    // Update is called once per frame
    void Update()
    {

    }

    public float speed = 2f;

    void OnGUI()
    {
        GUILayout.Space(50f);
        if (GUILayout.Button("Start"))
        {
            player.transform.parent = gameObject.transform;
            // Local waypoints are needed because DOLocalPath moves the player in its new parent's
            // space.
            Vector3[] target = WorldToLocalPath(GetComponent<DOTweenPath>().wps, gameObject.transform.position).ToArray();
            // For example, a path length of 10 with speed 2 gives a 5-second tween, and the Linear
            // ease keeps the speed even.
            float duration = this.GetComponent<DOTweenPath>().GetTween().PathLength() / speed;
            TweenerCore<Vector3, Path, PathOptions> tempTween = player.transform.DOLocalPath(target, duration, PathType.CatmullRom, PathMode.Full3D, 10);

            player.GetComponent<DOTweenPath>().orientType = OrientType.ToPath;
            player.GetComponent<DOTweenPath>().lookAhead = 0.01f;
            DOTweenPath tempPath = player.GetComponent<DOTweenPath>();
            // Killing the player's own path tween leaves only the new tween to move the transform.
            tempPath.GetTween().Kill();
            // Requires the player prefab to carry a DOTweenPath, whose lookAhead, forward and up
            // settings are reused here.
            tempTween.SetLookAt(tempPath.lookAhead, tempPath.forwardDirection, tempPath.upDirection);
            tempTween.SetEase(Ease.Linear);
            player.transform.DOPlay();
        }
    }

    List<Vector3> WorldToLocalPath(List<Vector3> wps, Vector3 parentPs)
    {
        List<Vector3> tempList = new List<Vector3>();
        foreach (Vector3 item in wps)
        {
            // Only the position is subtracted: a waypoint at (5,0,3) with the parent at (2,0,1)
            // becomes (3,0,2).
            Vector3 tempVector = new Vector3(item.x - parentPs.x, item.y - parentPs.y, item.z - parentPs.z);
            tempList.Add(tempVector);
        }
        return tempList;
    }
}
