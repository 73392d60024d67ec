// Stand-in for NGUI's UILabel: a UI text label; only its text is kept (the host's `show` prints it).
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}
